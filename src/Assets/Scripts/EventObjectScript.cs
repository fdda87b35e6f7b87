using UnityEngine;

//In this function you don't need to add : MonoBehavior
public class EventObjectScript  {
	/// <summary>
	/// Callers reuse one instance and overwrite ID and data before each dispatch.
	/// </summary>
	public GameEventScript ID {
		get;
		set;
	}
	
	public object data {
		get;
		set;
	}
}
