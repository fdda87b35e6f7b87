/*
 * Spawns a shadow from the "prefabs/shadowprefab" resource at Start and moves it every physics
 * step under this object's x and z. While this object is inside a trigger named "ShadowLimit", the
 * shadow is dropped to y = -1. The shadow is destroyed along with this object.
 */
using UnityEngine;

public class ShadowScript : MonoBehaviour {
	private GameObject m_shadow;
	
	private bool m_shadowAllow;
	
	private Transform m_instance;
	
	private Transform m_shadowInstance;
	
	private Vector3 m_shadowPosition;

	void Start () {
		this.m_instance = this.transform;
		
		this.m_shadow 			= Instantiate(Resources.Load("prefabs/shadowprefab"), 
				new Vector3(this.transform.position.x, 0, this.transform.position.z), Quaternion.Euler(349, 0, 0)) as GameObject;
		this.m_shadowAllow 		= true;
		this.m_shadowInstance 	= this.m_shadow.transform;
	}
	
	void FixedUpdate () {
		m_shadowPosition.x 	= m_instance.position.x;
		m_shadowPosition.z 	= m_instance.position.z;
		
		if(this.m_shadowAllow) {
			// The height grows linearly with depth. For example, z = 2 gives 0.205 * 2 + 0.695 =
			// 1.105.
			m_shadowPosition.y 	= 0.205f * m_instance.position.z + 0.695f;
		} else {
			m_shadowPosition.y 	= -1;
		}
		
		m_shadowInstance.position = m_shadowPosition;
	}
	
	void OnDestroy() {
		if(m_shadow != null) {
			Destroy(m_shadow);
		}
	}
	
	void OnTriggerEnter(Collider p_collider) {
		string col_name = p_collider.name;
		
		if(col_name == "ShadowLimit") {
			m_shadowAllow = false;
		}
	}
	
	void OnTriggerExit(Collider p_collider) {
		string col_name = p_collider.name;
		
        // Leaving the limit trigger restores the normal shadow height.
        if(col_name == "ShadowLimit") {
			m_shadowAllow = true;
		}
	}
}
