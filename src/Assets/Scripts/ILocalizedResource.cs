/*
 * Declares lookups for fonts, typed Unity assets, numbered strings, and string encoding.
 */
using UnityEngine;
using System;

public interface ILocalizedResource
{
	Font getFont(string p_font);
	T LoadResource<T>(string p_path) where T : UnityEngine.Object;
	string GetString(int p_string);	
	string encode (string p_string);
}
