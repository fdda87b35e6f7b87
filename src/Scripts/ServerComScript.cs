using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The game's side of the exchange with its server, on the main camera: the player's items
// (fetched at the start, sent on each change) and the global high-score list.
// Requests go one at a time through EvtarelCallWebExt, whose answers EvtarelExt.WebRequests keeps.
//   GET  {serverUrl}items?player=STORAGE_ID   answers lines "id,quantity"
//   POST {serverUrl}items                      fields id, quantity
//   GET  {serverUrl}scores                     answers lines "rank,name,score"
public class ServerComScript : MonoBehaviour {
	// The server's base URL: a setting the host makes (the player's --server option); empty: no server.
	public static string serverUrl = string.Empty;

	private const uint GLOBAL_SCORES_REQUEST_ID = 0x20000000;

	private class Request {
		public uint id;
		public string url;
		public WWWForm form;
		public ArrayList args;		//the item sent, for EVENT_SETTER_FAILED_FALLBACK
	}

	private EventManagerScript m_eventManager;
	private EventObjectScript m_event = new EventObjectScript();
	private Queue<Request> m_requests = new Queue<Request>();
	private Request m_current;
	private WWW m_previousWww;		//the answer kept under the current id before this request

	void Awake() {
		m_eventManager = EventManagerScript.GetInstance();
		m_eventManager.AddEventListener(EventHandlerMethod);
	}

	void EventHandlerMethod(EventObjectScript p_eventData) {
		switch (p_eventData.ID) {
			case GameEventScript.EVENT_REQUEST_NET_ITEMS:
				AddRequest(ItemListScript.ITEM_REQUEST_ID, "items?player=" + ItemListScript.STORAGE_ID, null, null);
				break;
			case GameEventScript.EVENT_SEND_ITEMS:
				ArrayList t_args = (ArrayList)p_eventData.data;
				WWWForm t_form = new WWWForm();
				t_form.AddField("id", t_args[0].ToString());
				t_form.AddField("quantity", t_args[1].ToString());
				AddRequest(ItemListScript.STORAGE_ID, "items", t_form, t_args);
				break;
			case GameEventScript.EVENT_DOWNLOAD_GLOBAL_SCORES:
				AddRequest(GLOBAL_SCORES_REQUEST_ID, "scores", null, null);
				break;
		}
	}

	void AddRequest(uint p_id, string p_path, WWWForm p_form, ArrayList p_args) {
		Request t_request = new Request();
		t_request.id = p_id;
		t_request.url = (serverUrl.EndsWith("/") ? serverUrl : serverUrl + "/") + p_path;
		t_request.form = p_form;
		t_request.args = p_args;
		m_requests.Enqueue(t_request);
	}

	void Update() {
		if (m_current == null) {
			if (m_requests.Count > 0) {
				m_current = m_requests.Dequeue();
				m_previousWww = GetRequest(m_current.id);
				EvtarelCallWebExt t_call = gameObject.AddComponent<EvtarelCallWebExt>();
				t_call.url = m_current.url;
				t_call.wwwForm = m_current.form;
				t_call.CallWeb(m_current.id);
			}
			return;
		}

		WWW t_www = GetRequest(m_current.id);
		if (t_www == null || t_www == m_previousWww || !t_www.isDone) {
			return;
		}
		Request t_done = m_current;
		m_current = null;
		bool t_failed = !string.IsNullOrEmpty(t_www.error);

		if (t_done.id == ItemListScript.ITEM_REQUEST_ID) {
			if (t_failed) {
				Dispatch(GameEventScript.EVENT_GETTER_FAILED_FALLBACK, null);
			} else {
				Dispatch(GameEventScript.EVENT_FEEDBACK_NET_ITEMS, ReadItems(EvtarelExt.WebRequests.GetWebRequestValue(t_done.id)));
			}
		} else if (t_done.id == ItemListScript.STORAGE_ID) {
			if (t_failed) {
				Dispatch(GameEventScript.EVENT_SETTER_FAILED_FALLBACK, t_done.args);
			}
		} else if (t_failed) {
			Debug.LogWarning("Global scores not loaded: " + t_www.error);
		} else {
			HighScoreManagerScript.SaveGlobalScores(EvtarelExt.WebRequests.GetWebRequestValue(t_done.id));
		}
	}

	WWW GetRequest(uint p_id) {
		WWW t_www;
		EvtarelExt.WebRequests.GetWebRequests().TryGetValue(p_id, out t_www);
		return t_www;
	}

	// Lines "id,quantity" to item id -> quantity.
	Dictionary<int, int> ReadItems(string p_text) {
		Dictionary<int, int> t_items = new Dictionary<int, int>();
		foreach (string t_line in p_text.Split('\n')) {
			string[] t_fields = t_line.Trim().Split(',');
			int t_id;
			int t_quantity;
			if (t_fields.Length == 2 && int.TryParse(t_fields[0], out t_id) && int.TryParse(t_fields[1], out t_quantity)) {
				t_items[t_id] = t_quantity;
			}
		}
		return t_items;
	}

	void Dispatch(GameEventScript p_id, object p_data) {
		m_event.ID = p_id;
		m_event.data = p_data;
		m_eventManager.DispatchEvent(m_event);
	}

	void OnDestroy() {
		m_eventManager.RemoveEventListener(EventHandlerMethod);
	}
}
