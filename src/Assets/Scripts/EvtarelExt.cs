using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvtarelExt {

	/// <summary>
	/// The strings of EvtarelExtValues in the device's language, English where that language has none.
	/// </summary>
	public static class Localization {
		private static EvtarelExtValues s_values = new EvtarelExtValues();

		public static object GetValue(EvtarelExtValues.id p_id) {
			int t_index = (int)p_id;
			object[] t_strings = GetStrings(GetLanguage());

			// An index past this language's array falls back to English, then to the enum name.
			if (t_index < t_strings.Length) {
				return t_strings[t_index];
			}
			if (t_index < s_values.en.Length) {
				return s_values.en[t_index];
			}
			//no language has a string for it
			return p_id.ToString();
		}

		// The language as _ILocalizedResource_Impl.SetLanguage chooses it.
		private static _ILocalizedResource_Impl.Languages GetLanguage() {
			// The editor always uses English. A device reads the default java.util.Locale.
			if (Application.isEditor) {
				return _ILocalizedResource_Impl.Languages.EN;
			}
			string t_lang = null;
			using (AndroidJavaClass t_locale = new AndroidJavaClass("java.util.Locale")) {
				using (AndroidJavaObject t_default = t_locale.CallStatic<AndroidJavaObject>("getDefault")) {
					t_lang = t_default.Call<string>("getLanguage");
					// Chinese adds the country, for example "zh" becomes "zh_CN", which is parsed
					// as "ZH_CN".
					if (t_lang.CompareTo("zh") == 0) {
						t_lang += "_" + t_default.Call<string>("getCountry");
					}
				}
			}
			_ILocalizedResource_Impl.Languages t_result;
			// Parsing is case-sensitive, so the upper-cased code must match the member as written.
			// Unknown Chinese variants fall back to ZH and all others to EN.
			if (!Enum.TryParse(t_lang.ToUpper(), out t_result)) {
				t_result = t_lang.StartsWith("zh") ? _ILocalizedResource_Impl.Languages.ZH : _ILocalizedResource_Impl.Languages.EN;
			}
			return t_result;
		}

		// The field of EvtarelExtValues for the language: "en", "de", "zh_CN", ...
		private static object[] GetStrings(_ILocalizedResource_Impl.Languages p_lang) {
			string t_name = p_lang.ToString();
			int t_cut = t_name.IndexOf('_');
			// "ZH_CN" becomes "zh_CN" and "EN" becomes "en". Only the part before the underscore
			// is lowered.
			t_name = t_cut < 0 ? t_name.ToLower() : t_name.Substring(0, t_cut).ToLower() + t_name.Substring(t_cut);

			FieldInfo t_field = typeof(EvtarelExtValues).GetField(t_name);
			object[] t_strings = t_field == null ? null : t_field.GetValue(s_values) as object[];
			// A missing or empty field means English.
			if (t_strings == null || t_strings.Length == 0) {
				return s_values.en;
			}
			return t_strings;
		}
	}

	/// <summary>
	/// The web requests in flight or done, by the caller's id (EvtarelCallWebExt registers them).
	/// </summary>
	public static class WebRequests {
		private static Dictionary<uint, WWW> s_requests = new Dictionary<uint, WWW>();

		public static void AddValueToWebRequestDicitonary(uint p_id, WWW p_www) {
			// A later request with the same id replaces the earlier one.
			s_requests[p_id] = p_www;
		}

		public static Dictionary<uint, WWW> GetWebRequests() {
			// Returns the live dictionary, not a copy.
			return s_requests;
		}

		// The answer of request p_id once it is done, null while there is none.
		public static string GetWebRequestValue(uint p_id) {
			WWW t_www;
			// Null both for an unknown id and for a request still running.
			if (s_requests.TryGetValue(p_id, out t_www) && t_www != null && t_www.isDone) {
				return t_www.text;
			}
			return null;
		}
	}
}
