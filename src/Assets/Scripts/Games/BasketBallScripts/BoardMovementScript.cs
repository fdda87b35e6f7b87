using UnityEngine;

// Moves the ring board to and fro about where the scene placed it, while enabled: the moving boards of arcade stages 2 and 3.
public abstract class BoardMovementScript : MonoBehaviour {
	const float RANGE = 1.5f;	//farthest distance from the centre, each way
	const float SPEED = 1f;		//units a second

	protected Vector3 m_startPosition;
	private float m_offset;
	private float m_direction = 1f;

	void Awake() {
		m_startPosition = transform.position;
	}

	void Update() {
		m_offset += m_direction * SPEED * Time.deltaTime;
		if (m_offset > RANGE) {
			m_offset = RANGE;
			m_direction = -1f;
		} else if (m_offset < -RANGE) {
			m_offset = -RANGE;
			m_direction = 1f;
		}
		transform.position = Place(transform.position, m_offset);
	}

	protected abstract Vector3 Place(Vector3 p_position, float p_offset);
}
