/*
 * A process-wide event hub: one component that survives scene loads and forwards each dispatched
 * EventObjectScript synchronously to every subscribed handler.
 */
using UnityEngine;

public class EventManagerScript : MonoBehaviour {
	private static EventManagerScript 	s_instance;

	private event EventHandler OnExternalHandler;

	void Awake() {
		if (s_instance != null) {
			Debug.LogWarning("Game component can only be added once.");
		}

		// A later instance replaces the earlier one after the warning.
		s_instance = this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	public static EventManagerScript GetInstance() {
		if (s_instance == null) {
			GameObject 		gameObj 	= new GameObject("Event Manager");
			// AddComponent runs Awake immediately, which sets s_instance before it is returned
			// below.
			gameObj.AddComponent<EventManagerScript>();
			DontDestroyOnLoad(gameObj);
		}
		
		return s_instance;
	}
	
	public void DispatchEvent(EventObjectScript p_data) {
		OnExternalHandler(p_data);
	}
	
	public void AddEventListener(EventHandler p_function) {
		OnExternalHandler += p_function;
	}
	
	public void RemoveEventListener(EventHandler p_function) {
		OnExternalHandler -= p_function;
	}
}
