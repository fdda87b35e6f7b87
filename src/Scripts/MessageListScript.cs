/*
 * Holds challenge message strings, each read from EvtarelExt.Localization by id and cast to string
 * when the class's static fields are initialized, plus one fixed unlock message.
 */
using UnityEngine;
public static class MessageListScript
{
	/// <summary>
	/// These values are fetched only once, at static initialization, so later changes in
	/// EvtarelExt.Localization do not reach them; the cast throws if GetValue returns a non-string
	/// object.
	/// </summary>
	public static string CHALLENGE_MESSAGE_3_IN_ROW = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_3in_row);
	public static string CHALLENGE_MESSAGE_5_IN_ROW = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_5in_row);
	public static string CHALLENGE_MESSAGE_7_IN_ROW = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_7in_row);
	
	public static string CHALLENGE_MESSAGE_5_PTS = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_5pts);
	public static string CHALLENGE_MESSAGE_HIT_2_BIRDS = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_hit2_birds);
	public static string CHALLENGE_MESSAGE_3_BANK_SHOTS = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_3bank_shots);
	public static string CHALLENGE_MESSAGE_3_RINGLESS_SHOTS = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_3ringless_shots);
	public static string CHALLENGE_MESSAGE_1_WALL_SHOT = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_1wall_shot);
	public static string CHALLENGE_MESSAGE_1_BANK_SHOT = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_1bank_shot);
	public static string CHALLENGE_MESSAGE_1_RINGLESS_SHOTS = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.msg_1ringless_shot);
	
	/// <summary>
	/// A compile-time constant, so unlike the fields above it is never localized.
	/// </summary>
	public const string ITEM_UNLOCKED_MESSAGE_ZOMBIE_COURT_THEME = "Congratulations!\n" + "You've unlocked Zombie Court Theme!";
}
