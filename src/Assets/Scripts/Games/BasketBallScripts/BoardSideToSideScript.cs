using UnityEngine;

// Moves the ring board side to side (x) while enabled (arcade stage 2).
public class BoardSideToSideScript : BoardMovementScript {
	protected override Vector3 Place(Vector3 p_position, float p_offset) {
		return new Vector3(m_startPosition.x + p_offset, p_position.y, p_position.z);
	}
}
