/*
 * Sends a WWW request to url, posting wwwForm when set, and registers it by id in the shared
 * EvtarelExt.WebRequests dictionary once no registered request is pending; the component then
 * destroys itself after its request finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EvtarelCallWebExt: MonoBehaviour{

	private WWW m_www;
	private bool m_isRequestProcessed = false;

	public uint id;                   // unique identifier for multiple calls, limits to 4294967295
	public string url;                // url to access
	public WWWForm wwwForm;           // WWWForm, leave empty if you want to access data only
    
	public WWW CallWeb(uint p_id)
	{
        id = p_id;
        m_isRequestProcessed = false;
		if(this.wwwForm != null)
			m_www = new WWW(this.url, this.wwwForm);
		else
			m_www = new WWW(this.url);
		return this.m_www;
	}

	IEnumerator CallWebIE() {
		
		EvtarelExt.WebRequests.AddValueToWebRequestDicitonary(id, m_www);

		yield return m_www;

		Destroy(this);
		yield break;
	}

	void LateUpdate()
	{
		foreach(KeyValuePair<uint, WWW> www in EvtarelExt.WebRequests.GetWebRequests())
		{
			if(www.Value == null)
				continue;
			// Returning here, not continuing, delays this registration until every non-null
			// registered request is done.
			if(www.Value.isDone == false)
				return;
		}
		if(m_isRequestProcessed == false)
		{
			// Set first so each CallWeb starts the coroutine once.
			m_isRequestProcessed = true;
			StartCoroutine(CallWebIE());
		}
	}
}
