using UnityEngine;

public class BallEffectScript : MonoBehaviour {
	public const string PARTICLE_DUMMY_NAME 	= "ParticleEffectPrefab";
	public const string TRAIL_DUMMY_NAME 		= "TrailEffectPrefab";
	
	public const int BALL_SIZE_DEFAULT 	= 0;
	public const int BALL_SIZE_SMALL 	= 1;
	
	static private Vector3 m_defaultBallSize 	= new Vector3(1f, 1f, 1f);
	static private Vector3 m_smallBallSize 		= new Vector3(0.75f, 0.75f, 0.75f);
	
	/// <summary>
	/// Sets the ball theme.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_texture">P_texture.</param>
	public static void SetBallTheme(Transform p_target, string p_texture) {
		Texture tex = Resources.Load(p_texture) as Texture;
		
		if(tex != null) {
			p_target.renderer.material.mainTexture = tex;
		}
	}
	
	/// <summary>
	/// Sets the ball theme.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_material">P_material.</param>
	public static void SetBallTheme(Transform p_target, Material p_material) {
		if(p_material != null) {
			p_target.renderer.material = p_material;
		}
	}
	
	/// <summary>
	/// Adds the particle to target.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_effectDummyName">P_effect dummy name.</param>
	public static void AddParticleToTarget(Transform p_target, string p_effectName, string p_effectDummyName) {
		GameObject emitObj = Resources.Load(p_effectName) as GameObject;
		
		if(emitObj != null) {
			// Create particle effect prefab
			GameObject effect = Instantiate(emitObj, p_target.position, Quaternion.identity) as GameObject;
			effect.name = p_effectDummyName;
			effect.transform.parent = p_target;
		}
	}
	
	/// <summary>
	/// Removes the particle from target.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_effectDummyName">P_effect dummy name.</param>
	public static void RemoveParticleFromTarget(Transform p_target, string p_effectDummyName) {
		Transform it = p_target.FindChild(p_effectDummyName);
		
		if(it != null) {
			Destroy(it.gameObject);
		}
	}
	
	/// <summary>
	/// Updates the size of the ball according to the ball type.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_sizeType">P_size type.</param>
	public static void SetBallSize(Transform p_target, int p_sizeType) {
		if(p_sizeType == BALL_SIZE_DEFAULT) {
			p_target.localScale = m_defaultBallSize;
		} else if(p_sizeType == BALL_SIZE_SMALL) {
			p_target.localScale = m_smallBallSize;
		}
	}
}
