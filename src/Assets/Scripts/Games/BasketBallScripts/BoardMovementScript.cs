using UnityEngine;

// Moves the ring board to and fro about where it stood when it first moved, while enabled: the moving boards of arcade stages 2 and 3.
public abstract class BoardMovementScript : MonoBehaviour {
	public float m_range = 1.5f;	//farthest distance from the start, each way
	public float m_speed = 1f;		//units a second

	protected Vector3 m_startPosition;
	private float m_offset;
	private float m_direction = 1f;

	void Start() {
		m_startPosition = transform.position;
	}

	void Update() {
		m_offset += m_direction * m_speed * Time.deltaTime;
		if (m_offset > m_range) {
			m_offset = m_range;
			m_direction = -1f;
		} else if (m_offset < -m_range) {
			m_offset = -m_range;
			m_direction = 1f;
		}
		transform.position = Place(transform.position, m_offset);
	}

	protected abstract Vector3 Place(Vector3 p_position, float p_offset);
}
