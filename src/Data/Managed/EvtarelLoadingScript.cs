/*
 * Draws a full-screen background label every frame while Start loads the main menu scene
 * asynchronously. Before that, Awake creates the IABAndroidManager prefab if no object with that
 * name exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EvtarelLoadingScript : MonoBehaviour
{
    public GUISkin bbSkin = null;

    private void Awake()
    {
        // Find matches by name, so an existing object with this name prevents a second instance.
        if(!GameObject.Find("IABAndroidManager"))
            Instantiate(Resources.Load("prefabs/IABAndroidManager"));
    }

	// Use this for initialization
	private IEnumerator Start () 
    {
		AsyncOperation async = Application.LoadLevelAsync ("MainMenuScene");
		
        // Wait for the operation to fully complete
		yield return async;
		
        Debug.Log ("Loading complete");
	}
	
	private void OnGUI()
    {
        GUI.skin = bbSkin;

        GUI.Label(new Rect(0.0f, 0.0f, Screen.width, Screen.height),
                    string.Empty,
                    "EvtarelLoadingBg");
    }
}
