using UnityEngine;

// Moves the ring board back and forth (z) while enabled (arcade stage 3).
public class BoardBackForwardScript : BoardMovementScript {
	protected override Vector3 Place(Vector3 p_position, float p_offset) {
		return new Vector3(p_position.x, p_position.y, m_startPosition.z + p_offset);
	}
}
