/*
 * Picks a language and loads fonts, resources and strings from that language's folder under
 * RESOURCE_PATH, falling back to English. init runs SetLanguage once, which reads the Android
 * device locale, before getFont, LoadResource and GetString build their paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class _ILocalizedResource_Impl : MonoBehaviour, ILocalizedResource
{
	/// <summary>
	/// Enum.Parse matches member names against the upper-cased locale code, so each name must be
	/// spelled as that code.
	/// </summary>
	public enum Languages
	{
		EN = 0
	,
		DE


	,
		JA


	,
		ZH_CN


	,
		ZH


	,
		CS


	,
		DA


	,
		NL


	,
		FI


	,
		FR


	,
		EL


	,
		HE


	,
		HI


	,
		IT


	,
		KO


	,
		NB


	,
		PL


	,
		PT


	,
		RU


	,
		ES


	,
		SV


	,
		TR


	,
		TL


	,
		TH


	,
		IN


	,
		AR


	,
		MS


	,
		NO

	}

	#region DATA MEMBERS

	/// <summary>
	/// The m_cur lang.
	/// </summary>
	private Languages m_curLang;

	/// <summary>
	/// The m_ has init.
	/// </summary>
	private bool m_hasInit;

	#endregion

	/// <summary>
	/// Attempt to get Language based on
	/// system locale
	/// </summary>
	private void SetLanguage()
	{
		if (Application.isEditor)
		{
			this.m_curLang = Languages.EN;
			return;
		}
		string _sLang = null;
		using (AndroidJavaClass _cLocale = new AndroidJavaClass("java.util.Locale"))
		{
			using (AndroidJavaObject aLocInst = _cLocale.CallStatic<AndroidJavaObject>("getDefault"))
			{
				_sLang = aLocInst.Call<string>("getLanguage");
				// Only Chinese gets the country appended, so zh with CN becomes ZH_CN. zh with TW
				// has no member, so the parse throws and the catch picks ZH; any other unknown
				// code gets EN.
				if (_sLang.CompareTo("zh") == 0)
				{
					_sLang += "_" + aLocInst.Call<string>("getCountry");
				}
			}
		}

		try
		{
			this.m_curLang = (Languages)Enum.Parse(typeof(Languages), _sLang.ToUpper());
		}
		catch (Exception)
		{
			//Chinese of another country than the mainland's
			this.m_curLang = _sLang.StartsWith("zh") ? Languages.ZH : Languages.EN;
		}
	}

	private void init()
	{
		if (this.m_hasInit)
		{
			return;
		}
		this.SetLanguage();
		this.m_hasInit = true;
	}

	public string encode(string p_str)
	{
		// Uses m_curLang as it stands without calling init; if there is no charmap, the text comes
		// back unchanged.
		TextAsset _charmap = Resources.Load(RESOURCE_PATH + this.m_curLang + "/charmap") as TextAsset;
		if (_charmap == null)
			return p_str;
		
		Dictionary<int, int> _chrMap = new Dictionary<int, int>();
		string[] _split = _charmap.text.Split(',');
		
		// Stops one short to skip the empty entry after the trailing comma; each code point maps
		// to its position, so "65,66," maps A to 0 and B to 1.
		for (int i = 0; i < _split.Length - 1; ++i)
		{
			_chrMap[int.Parse(_split[i])] = i;
		}

		string _ret = string.Empty;
		var _chArray = p_str.ToCharArray();
		for (int i = 0; i < _chArray.Length; ++i)
		{
			// A character absent from the charmap has no entry, so this lookup throws
			// KeyNotFoundException.
			_ret += Char.ConvertFromUtf32(_chrMap[Convert.ToInt32(_chArray[i])]);
		}

		return _ret;
	}

	public Font getFont(string p_font)
	{
		this.init();
		UnityEngine.Object _font = null;
		Font _ret = null;
		_font = Resources.Load(RESOURCE_PATH + this.m_curLang + "/Fonts/" + p_font, typeof(Font));
		_ret = _font as Font;
		if (_ret != null)
		{
			return _ret;
		}

		//ATTEMPT TO LOAD ENGLISH FONT
		_font = Resources.Load(RESOURCE_PATH + "en" + "/Fonts/" + p_font, typeof(Font));
		_ret = _font as Font;
		if (_ret != null)
		{
			return _ret;
		}
		return _ret;
	}

	public T LoadResource<T>(string p_path) where T : UnityEngine.Object
	{
		this.init();
		T _ret = Resources.Load(RESOURCE_PATH + this.m_curLang + "/" + p_path, typeof(T)) as T;
		if (_ret != null)
		{
			return _ret;
		}

		//ATTEMPT TO LOAD ENGLISH RESOURCE
		return Resources.Load(RESOURCE_PATH + Languages.EN + "/" + p_path, typeof(T)) as T;
	}

	/// <summary>
	/// Gets the string.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="p_stringIdx">P_string index.</param>
	public string GetString(int p_stringIdx)
	{
		this.init();

		// Reread on every call. Strings end at character code 1, and indexes count from zero: for
		// content Hi, code 1, Bye, code 1, index 1 gives Bye.
		MemoryStream _contents = new MemoryStream(this.LoadResource<TextAsset>("strings").bytes);

		StreamReader _sr = new StreamReader(_contents);
		int _curStr = 0;
		string _ret = string.Empty;
		while (!_sr.EndOfStream)
		{
			int _curCh = _sr.Read();

			if (_curCh != 1)
			{
				_ret += Char.ConvertFromUtf32(_curCh);
			}
			else
			{
				if (_curStr != p_stringIdx)
				{
					_ret = string.Empty;
					++_curStr;
					continue;
				}
				return _ret;
			}
		}

		// Reached when there are too few separators for the index, including for text after the
		// last separator.
		return "!string-not-found";
	}
}
