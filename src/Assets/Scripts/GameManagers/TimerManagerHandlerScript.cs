using UnityEngine;
using System.Collections.Generic;

// Countdown timers by id, on the main camera. They count game time (Time.deltaTime),
// so a slowed time scale slows them and a time scale of 0 stops them.
public class TimerManagerHandlerScript : MonoBehaviour {

	private enum TimerState { Idle, Running, Paused, Ended }

	private class Timer {
		public float duration;
		public float timeLeft;
		public TimerState state;
	}

	// what float sums of frame times may leave over
	private const float EPSILON = 0.0001f;

	private Dictionary<int, Timer> m_timers = new Dictionary<int, Timer>();

	void Update() {
		foreach (Timer t_timer in m_timers.Values) {
			if (t_timer.state == TimerState.Running) {
				t_timer.timeLeft -= Time.deltaTime;
				if (t_timer.timeLeft <= EPSILON) {
					t_timer.timeLeft = 0;
					t_timer.state = TimerState.Ended;
				}
			}
		}
	}

	// Sets (or replaces) a timer of p_seconds; p_startNow starts it at once, else StartTimer does.
	public void SetTimer(int p_id, int p_seconds, bool p_startNow) {
		Timer t_timer = new Timer();
		t_timer.duration = p_seconds;
		t_timer.timeLeft = p_seconds;
		t_timer.state = p_startNow ? TimerState.Running : TimerState.Idle;
		m_timers[p_id] = t_timer;
	}

	// Starts an idle timer from its full time, continues a paused one; a running or ended timer is left as it is.
	public void StartTimer(int p_id) {
		Timer t_timer;
		if (!m_timers.TryGetValue(p_id, out t_timer)) {
			return;
		}
		if (t_timer.state == TimerState.Idle) {
			t_timer.timeLeft = t_timer.duration;
			t_timer.state = TimerState.Running;
		} else if (t_timer.state == TimerState.Paused) {
			t_timer.state = TimerState.Running;
		}
	}

	public void PauseTimer(int p_id) {
		Timer t_timer;
		if (m_timers.TryGetValue(p_id, out t_timer) && t_timer.state == TimerState.Running) {
			t_timer.state = TimerState.Paused;
		}
	}

	public void ResumeTimer(int p_id) {
		Timer t_timer;
		if (m_timers.TryGetValue(p_id, out t_timer) && t_timer.state == TimerState.Paused) {
			t_timer.state = TimerState.Running;
		}
	}

	// Stops the timer and sets it back to its full time: it stays valid, and StartTimer runs it again.
	public void EndTimer(int p_id) {
		Timer t_timer;
		if (m_timers.TryGetValue(p_id, out t_timer)) {
			t_timer.timeLeft = t_timer.duration;
			t_timer.state = TimerState.Idle;
		}
	}

	public void RemoveTimer(int p_id) {
		m_timers.Remove(p_id);
	}

	public void ClearAllTimer() {
		m_timers.Clear();
	}

	public bool IsTimerValid(int p_id) {
		return m_timers.ContainsKey(p_id);
	}

	// True once a started timer has run out (until it is ended, set again or removed).
	public bool IsTimerEnd(int p_id) {
		Timer t_timer;
		return m_timers.TryGetValue(p_id, out t_timer) && t_timer.state == TimerState.Ended;
	}

	// The whole seconds left: a countdown of 4 shows 3, 2, 1, 0 ("Go").
	public int GetState(int p_id) {
		Timer t_timer;
		if (!m_timers.TryGetValue(p_id, out t_timer)) {
			return 0;
		}
		return (int)(t_timer.timeLeft + EPSILON);
	}
}
