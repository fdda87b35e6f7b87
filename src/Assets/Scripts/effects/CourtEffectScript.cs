using UnityEngine;

/// <summary>
/// CourtEffectScript.
/// - Changes the court textures
/// - Adds effects to the ringboard
/// - Changes the sizes of the ringboard
/// </summary>
public class CourtEffectScript : MonoBehaviour {
	/// <summary>
	/// Spawned ring effects get this name so that RemoveRingEffect can find them among the target's
	/// children.
	/// </summary>
	private const string DUMMY_NAME 	= "RingEffectPrefab";
	
	private static Vector3 m_bigScale 		= new Vector3(0.3f, 0.0f, 0.3f);
	private static Vector3 m_defaultScale	= new Vector3(0.1f, 0.0f, 0.1f);
	
	private static Transform m_net = null;
	private static Transform m_ring = null;
	
	/// <summary>
	/// Sets the court object texture.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_texture">P_texture.</param>
	public static void SetCourtObjectTexture(Transform p_target, string p_texture) {
		// A missing path or an asset of another type gives null here, and then the current texture
		// is kept.
		Texture tex = Resources.Load(p_texture) as Texture;
		
		if(tex != null) {
			p_target.renderer.material.mainTexture = tex;
		}
	}
	
	/// <summary>
	/// Sets the court object material.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_texture">P_texture.</param>
	public static void SetCourtObjectMaterial(Transform p_target, string p_texture) {
		Material mat = Resources.Load(p_texture) as Material;
		
		if(mat != null) {
			p_target.renderer.material = mat;
		}
	}
	
	/// <summary>
	/// Adds the ring effect.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	/// <param name="p_effectName">P_effect name.</param>
	public static void AddRingEffect(Transform p_target, string p_effectName) {
		GameObject emitObj = Resources.Load(p_effectName) as GameObject;
		
		if(emitObj != null) {
			// Create particle effect prefab
			GameObject effect = Instantiate(emitObj, p_target.position, Quaternion.identity) as GameObject;
			// Find looks up a child by name, so this name ties the effect to RemoveRingEffect.
			effect.name = DUMMY_NAME;
			// Parenting the effect makes it follow the target and get destroyed along with it.
			effect.transform.parent = p_target;
		}
	}
	
	/// <summary>
	/// Removes the ring effect.
	/// </summary>
	/// <param name="p_target">P_target.</param>
	public static void RemoveRingEffect(Transform p_target) {
		Transform it = p_target.Find(DUMMY_NAME);
		
		if(it != null) {
			Destroy(it.gameObject);
		}
	}
	
	/// <summary>
	/// Plays the net animation.
	/// </summary>
	public static void PlayNetAnimation() {
		// The net and ring references are static caches, so the scene lookup runs only while they
		// are unset.
		if(m_net == null) {
			GameObject holder = GameObject.Find ("RingBoardHolder");
			
			if(holder != null && m_ring == null) {
				m_ring = holder.transform.FindChild("RingNet").FindChild("Ring");
			}
			
			m_net = m_ring.FindChild("Net");
		}
		
		m_net.animation.Play();
	}
	
	/// <summary>
	/// Sets the size of the ring.
	/// </summary>
	/// <param name="p_bigRing">If set to <c>true</c> p_big ring.</param>
	public static void SetRingSize(bool p_bigRing) {
		Debug.Log("Increase size");
		GameObject holder = GameObject.Find("RingBoardHolder");
		if(m_ring == null && holder != null) {
			m_ring = holder.transform.FindChild("RingNet").FindChild("Ring");
		}
		if(m_ring != null) {
			
			// A big ring is the holder's scale times 1.5, so a holder scale of (1,1,1) gives
			// (1.5,1.5,1.5). Otherwise the ring copies the holder's scale.
			m_ring.localScale = p_bigRing ? new Vector3(holder.transform.localScale.x*1.5f, holder.transform.localScale.y*1.5f, holder.transform.localScale.z*1.5f)
										  : new Vector3(holder.transform.localScale.x, holder.transform.localScale.y, holder.transform.localScale.z);
			
			Transform child = m_ring.FindChild("checkerOne");
			// The checkers change only in x and z: 0.3 when big against 0.1 by default, three
			// times the size.
			child.localScale = p_bigRing ? m_bigScale : m_defaultScale;
			
			child = m_ring.FindChild("checkerTwo");
			child.localScale = p_bigRing ? m_bigScale : m_defaultScale;
		}
	}
}
