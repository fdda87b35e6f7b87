/*
 * Lazily finds a component type named _ILocalizedResource_Impl by reflection, attaches it to a new
 * GameObject under the "_Game" object, and caches it in the static m_impl. The instance methods
 * forward fonts, resources, strings and encoding to that cached object, so GetInstance must have
 * run first; until then they return null or an empty string.
 */
using UnityEngine;
using System;

public class LocalizationManager
{
	static private ILocalizedResource m_impl = null;
    
	public LocalizationManager()
	{}     
	
	public static ILocalizedResource GetInstance()
	{            
		if (m_impl == null)
		{            
			Type myType = Type.GetType("_ILocalizedResource_Impl");
			if (myType != null)
			{
				GameObject impl = new GameObject("Localization Manager");
                
				m_impl = impl.AddComponent("_ILocalizedResource_Impl") as ILocalizedResource;
                
				GameObject gameManager = GameObject.Find("_Game");
                if (gameManager == null)
                {
                    gameManager = new GameObject("_Game");
                }
				// Parenting comes before DontDestroyOnLoad because that call keeps the root
				// "_Game" object and its children, so the localization object survives scene
				// loads.
				impl.transform.parent = gameManager.transform;
				GameObject.DontDestroyOnLoad(gameManager);
			}
		}
        
		return m_impl;
	}
    
    public Font getFont(string p_font) 
    {
		// This reads the cache directly rather than calling GetInstance, so nothing is created
		// here.
		if (m_impl == null)
		{
			return null;
		}
		return  m_impl.getFont(p_font);
    }
    
    public T LoadResource<T>(string p_path) where T : UnityEngine.Object
    {
		if (m_impl == null)
		{
			return null;
		}
		return m_impl.LoadResource<T>(p_path);
	}
	
	public string GetString(int p_string)
	{
		if (m_impl == null)
		{
			return string.Empty;
		}
		return m_impl.GetString(p_string);
	}
	
	public string encode(string p_string)
	{
		if (m_impl == null)
		{
			return string.Empty;
		}
		return m_impl.encode(p_string);
	}
}
