/**
 * EventHandler.cs
 * 
 * Event handler that can be registered
 */

using UnityEngine;

public delegate void EventHandler(EventObjectScript p_eventData);
