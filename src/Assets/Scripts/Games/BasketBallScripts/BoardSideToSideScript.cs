using UnityEngine;

// Moves the ring board side to side (x) about where it stood when it first moved, while enabled (arcade stage 2).
public class BoardSideToSideScript : MonoBehaviour {
	public float m_range = 1.5f;	//farthest distance from the start, each side
	public float m_speed = 1f;		//units a second

	private Vector3 m_startPosition;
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
		Vector3 t_position = transform.position;
		transform.position = new Vector3(m_startPosition.x + m_offset, t_position.y, t_position.z);
	}
}
