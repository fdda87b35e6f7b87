using UnityEngine;

/// <summary>
/// BallIconScript.
/// - Behaviors for the ball icon
/// </summary>
public class BallIconScript : MonoBehaviour {
	/// <summary>
	/// The icon prefab.
	/// </summary>
	public Texture iconPrefab;
	
	/// <summary>
	/// The <see cref="GameObject"/> containing the icon. (holder)
	/// This is what will be displayed on screen.
	/// </summary>
	private GameObject m_iconHolder;
	
	/// <summary>
	/// The cached instance of this <see cref="Transform"/> instance.
	/// </summary>
	private Transform m_instance;
	
	/// <summary>
	/// Whether the icon texture has been set.
	/// </summary>
	private bool m_set;
	
	/// <summary>
	/// Cached variable holding the up-to-date position of the icon.
	/// </summary>
	private Vector3 m_position;
	
	void Awake() {
		m_instance 								= transform;	
		m_iconHolder 							= GameObject.CreatePrimitive(PrimitiveType.Cube);
		m_iconHolder.name 						= "iconholder";
		m_iconHolder.transform.localScale 		= new Vector3(0.15f, 0.15f, 0.0001f);
		m_iconHolder.transform.renderer.material.shader 		= Shader.Find("Unlit/Transparent");
		m_iconHolder.transform.rotation 		= Quaternion.Euler(0, 0, 180);
		m_iconHolder.transform.collider.enabled = false;
		
		m_set = false;
		
		GameEffectsReceiverScript.iconHolder 	= m_iconHolder;
		m_position 								= new Vector3(0, 0, 0);
	}
	
	void Update() {
		// Set texture ONCE
		if(!m_set) {
			m_set = true;
			m_iconHolder.transform.renderer.material.SetTexture("_MainTex", iconPrefab);
		}
		
		m_position.x 			= m_instance.position.x;
		m_position.y 			= m_instance.position.y + 0.25f;
		m_position.z 			= m_instance.position.z;
		m_iconHolder.transform.position = m_position;
	}
	
	void OnDestroy() {
		Destroy(m_iconHolder);
	}
}
