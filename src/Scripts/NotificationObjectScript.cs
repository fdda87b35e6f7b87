/*
 * Holds one notification's item name, message and untyped image object.
 */
using UnityEngine;

public class NotificationObjectScript
{
	public const string NO_ITEM = "no_item";
	
	public string itemName;
	public string message;
	public object img;
}
