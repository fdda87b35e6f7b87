// Goodies: the item shop (buying, too few tickets, power-up levels), the lockers (equipping, prizes), the themes the
// game courts show, and the settings volumes and mutes.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;
using Id = EvtarelExtValues.id;

/// <summary>
/// xUnit builds a new instance for each test, so this constructor runs before every test and
/// Dispose after it. Clearing the item collection on both sides keeps one test's bought, unlocked
/// or equipped items from reaching the next.
/// </summary>
public class GoodiesTests : IDisposable
{
	// the items live in a game static that the game fills once: each test starts from the prefs of a new player
	public GoodiesTests() { ItemListScript.virtualItemsCollection.Clear(); Game.StartAtMainMenu(); }
	public void Dispose() { ItemListScript.virtualItemsCollection.Clear(); }

	/// <summary>
	/// Looks an item up by its ID, the same number the game keeps under as a PlayerPrefs key, as
	/// the asserts on "8002" and "8000" show.
	/// </summary>
	private static ItemObjectScript Item(int p_id) { return ItemListScript.virtualItemsCollection[p_id]; }

	/// <summary>
	/// Gives the first control drawn in this style, or null when none is on screen; Press and the
	/// asserts rely on that null.
	/// </summary>
	private static GUI.Control Styled(string p_style) { return GUI.Controls.Find(c => c.style == p_style); }

	private static void ClickAt(Rect p_rect)
	{
		// One pixel in from the top-left corner, so the point falls inside the control rather than
		// on its edge.
		Game.Tap(p_rect.x + 1, p_rect.y + 1);
	}

	/// <summary>Clicks the control drawn in this style (an item, an arrow, the back button).</summary>
	private static void Press(string p_style)
	{
		// Checking first turns a missing control into a failure that prints the whole screen,
		// instead of a null reference on the rect below.
		Assert.True(Styled(p_style) != null, "no " + p_style + " on screen:\n" + Game.Run("screen"));
		ClickAt(Styled(p_style).rect);
	}

	/// <summary>Clicks the button with this text in the shop item whose picture has this style.</summary>
	private static void PressIn(string p_itemStyle, string p_text)
	{
		Rect item = Styled(p_itemStyle).rect;
		// Every shop item has its own Buy or Upgrade button with the same text, so the button is
		// picked by position: within 30 px of the picture's left edge and less than 140 px below
		// its top. For a picture at (200, 100), a Buy at (210, 180) matches; one at (260, 180) or
		// (210, 250) does not.
		ClickAt(GUI.Controls.Find(c => c.text == p_text && c.kind == "button" && Math.Abs(c.rect.x - item.x) < 30 && c.rect.y > item.y && c.rect.y < item.y + 140).rect);
	}

	[Fact]
	public void BuyingABallSpendsTheTicketsAndKeepsTheBall()
	{
		// Item 8000 holds the tickets shown in the CurrencyMisc label, and a new player starts
		// with none.
		Assert.Equal(0, Item(8000).quantity);
		ItemManagerScript.AddFunds(2500);
		// Every equippable item but 8002 and 8003 is unlocked here, so buying those two is what
		// completes the equipment and unlocks the fully-equipped achievement.
		foreach (ItemObjectScript item in ItemListScript.virtualItemsCollection.Values)
			if (item.isEquippable && item.ID != 8002 && item.ID != 8003) item.isUnlocked = true;
		Game.Click(Game.Text(Id.mnu_btn_itemshop));
		Assert.Equal("2500", Styled("CurrencyMisc").text);
		PressIn("ShopItem8002", Game.Text(Id.btn_buy));
		// PressIn presses the item's own Buy; this click takes the first Buy control on screen,
		// the one after which the balance is checked.
		Game.Click(Game.Text(Id.btn_buy));

		// The ball cost 1000: 2500 − 1000 = 1500. The same count is kept under the "8000" pref,
		// and 8002 is kept as 1 under its own ID.
		Assert.Equal("1500", Styled("CurrencyMisc").text);
		Assert.True(Item(8002).isUnlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("8002"));
		Assert.Equal(1500, PlayerPrefs.GetInt("8000"));
		Assert.NotNull(Styled("MineMisc"));
		Assert.True(AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_FIRST_BUY));
		// 8003 is still locked, so the equipment is not complete yet.
		Assert.False(AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_FULLY_EQUIPPED));
		PressIn("ShopItem8003", Game.Text(Id.btn_buy));	// the last equipment
		Game.Click(Game.Text(Id.btn_buy));
		Assert.True(AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_FULLY_EQUIPPED));
		Press("BackBtn");
		Assert.NotNull(Game.Control(Game.Text(Id.mnu_btn_play)));
	}

	[Fact]
	public void TooFewTicketsShowThePopupAndOkGoesBackToTheShop()
	{
		// No tickets are added, and a new player starts with zero, so the price of 7011 cannot be
		// met.
		Game.Click(Game.Text(Id.mnu_btn_itemshop));
		Game.Click(Game.Text(Id.btn_themes));
		// 7011 is not on the first page of themes, so the arrow turns to the next page.
		Press("ArrowBtn");
		PressIn("ShopItem7011", Game.Text(Id.btn_buy));
		Game.Click(Game.Text(Id.btn_buy));

		Assert.Contains(GUI.Controls, c => c.text.Contains(Game.Text(Id.popup_insufficientfunds)));
		Game.Click(Game.Text(Id.btn_ok));
		Assert.NotNull(Styled("ShopItem7011"));
		// After OK, nothing was spent or kept: the item stays locked and its pref stays 0.
		Assert.False(Item(7011).isUnlocked);
		Assert.Equal(0, PlayerPrefs.GetInt("7011"));
	}

	[Fact]
	public void PowerUpsUpgradeToLevelThreeForTheirPricesThenStop()
	{
		// The two upgrades cost 2000 (8000 → 6000) and then 5000 (6000 → 1000).
		ItemManagerScript.AddFunds(8000);
		Game.Click(Game.Text(Id.mnu_btn_itemshop));
		Game.Click(Game.Text(Id.btn_powups));
		// Power-ups start at level 1.
		Assert.Equal(1, ItemManagerScript.GetPowerUpLevel(2003));
		PressIn("BigRingPowup", Game.Text(Id.btn_upgrade));
		Game.Click(Game.Text(Id.btn_buy));
		Assert.Equal(2, ItemManagerScript.GetPowerUpLevel(2003));
		Assert.Equal("6000", Styled("CurrencyMisc").text);

		PressIn("BigRingPowup", Game.Text(Id.btn_upgrade));
		Game.Click(Game.Text(Id.btn_buy));
		Assert.Equal(3, ItemManagerScript.GetPowerUpLevel(2003));
		Assert.Equal(3, PlayerPrefs.GetInt("2003"));
		Assert.Equal(1000, PlayerPrefs.GetInt("8000"));
		// At level 3 the upgrade is drawn as a grey box, not a button, so neither Game.Control nor
		// PressIn can press it.
		Assert.Contains(GUI.Controls, c => c.kind == "box" && c.text == Game.Text(Id.btn_upgrade) && c.style == "btnGrey");

		// level 3 has nothing left to buy; another power-up costs more than the tickets left
		PressIn("SlowtimePowup", Game.Text(Id.btn_upgrade));
		Game.Click(Game.Text(Id.btn_buy));
		Assert.Contains(GUI.Controls, c => c.text.Contains(Game.Text(Id.popup_insufficientfunds)));
		Assert.Equal(1, ItemManagerScript.GetPowerUpLevel(2002));
	}

	[Fact]
	public void EquippingKeepsABallAndACourtAndTheGameCourtShowsThem()
	{
		List<GameEventScript> sent = new List<GameEventScript>();
		// The listener is added only around the two unlocks and removed right after, so only the
		// events those calls send are collected.
		global::EventHandler listener = e => sent.Add(e.ID);
		EventManagerScript.GetInstance().AddEventListener(listener);
		// The items are unlocked directly, not bought, so no tickets are needed.
		ItemManagerScript.UnlockItem(8002);
		ItemManagerScript.UnlockItem(7002);
		EventManagerScript.GetInstance().RemoveEventListener(listener);
		Assert.Contains(GameEventScript.EVENT_ACHIEVEMENT_FIRST_BALL, sent);
		Assert.Contains(GameEventScript.EVENT_ACHIEVEMENT_FIRST_COURT, sent);
		Game.Click(Game.Text(Id.mnu_btn_mystuff));
		Game.Click(Game.Text(Id.mnu_btn_locker));
		Game.Click(Game.Text(Id.mnu_btn_equip));
		Press("EquipItem8002");
		Game.Click("Courts");
		Press("EquipItem7002");
		Game.Click("Balls");
		Assert.True(Item(8002).isEquipped && Item(7002).isEquipped);
		// Equipping 8002 and 7002 leaves 8001 and 7001 unequipped.
		Assert.False(Item(8001).isEquipped || Item(7001).isEquipped);
		// The equipped IDs are kept in prefs, and the practice scene loaded below shows them.
		Assert.Equal(8002, PlayerPrefs.GetInt(ItemManagerScript.BALL_EQUIPPED));
		Assert.Equal(7002, PlayerPrefs.GetInt(ItemManagerScript.COURT_EQUIPPED));

		// Three Backs undo the three menu clicks above: equip, then locker, then my stuff, back to
		// the main menu.
		Press("BackBtn");
		Press("BackBtn");
		Press("BackBtn");
		Game.Click(Game.Text(Id.mnu_btn_play));
		Game.Click(Game.Text(Id.mnu_btn_practice));
		// Gives the practice scene frames to load before its objects are looked up.
		Game.Frames(100);
		Assert.Equal("PracticeScene", Application.loadedLevelName);
		// Court 7002 gives the walls, board and scoreboard their Zombie materials, and ball 8002
		// gives Ball5 the Leather texture.
		Assert.Equal("ZombieWalls", GameObject.Find("LeftWall").renderer.material.name);
		Assert.Equal("ZombieRingAndBackWall", GameObject.Find("Backboard").renderer.material.name);
		Assert.Equal("ZombieScoreboard", GameObject.Find("ScoreboardCanvas").renderer.material.mainTexture.name);
		Assert.Equal("Leather", GameObject.FindWithTag("Ball5").renderer.material.mainTexture.name);
	}

	[Fact]
	public void AWonPrizeShowsOnceInThePrizesLocker()
	{
		ItemManagerScript.UnlockItem(8024);
		// Gives back the ID of the prize it unlocked; the test then looks for that ID in the
		// locker.
		int prize = ItemManagerScript.RandomlyUnlockPrizeItem(4003);
		Game.Click(Game.Text(Id.mnu_btn_mystuff));
		Game.Click(Game.Text(Id.mnu_btn_locker));
		Game.Click(Game.Text(Id.mnu_btn_prizes));
		if (Styled("PrizeItem" + prize) == null) Press("ArrowBtn");	// twelve to a page
		Assert.NotNull(Styled("PrizeItem" + prize));
		// The won prize is counted once, kept as 1 under its ID and shown as "x1".
		Assert.Equal(1, PlayerPrefs.GetInt(prize.ToString()));
		Assert.Contains(GUI.Controls, c => c.text == "x1");

		foreach (ItemObjectScript item in ItemListScript.virtualItemsCollection.Values)	// every prize but 6001
			if (item.itemType >= 4003 && item.itemType <= 4005) item.isUnlocked = item.ID != 6001;
		// Draws repeat until 6001, the one prize still missing, comes up. Each earlier draw must
		// leave the achievement locked; the draw that completes the set unlocks it.
		while (ItemManagerScript.RandomlyUnlockPrizeItem(4003) != 6001)
			Assert.False(AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GLITTERING_PRIZES));
		Assert.True(AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GLITTERING_PRIZES));
	}

	[Fact]
	public void SettingsSlidersAndMutesSetTheKeptVolumesThatTheSoundsFollow()
	{
		GameSoundManagerScript.MuteBGM();                           // muted and unmuted before any slider: the kept volume
		GameSoundManagerScript.UnmuteBGM();
		Assert.Equal(0.5f, Camera.main.GetComponent<AudioSource>().volume);
		Assert.Equal(0, PlayerPrefs.GetInt("game_soundBgmMute"));

		Game.Click(Game.Text(Id.mnu_btn_settings));
		// The sliders are taken in the order they are drawn: music first, then effects.
		GUI.Control music = GUI.Controls.FindAll(c => c.kind == "slider")[0];
		GUI.Control sfx = GUI.Controls.FindAll(c => c.kind == "slider")[1];
		// A slider maps the tap's x over its width to a 0–1 volume. On a slider 200 px wide at x =
		// 100, a tap at 150 gives 0.25, and a tap at 250 gives 0.75.
		Game.Tap(music.rect.x + music.rect.width / 4, music.rect.y + 1);
		Game.Tap(sfx.rect.x + sfx.rect.width * 3 / 4, sfx.rect.y + 1);
		Assert.Equal(0.25f, GameSoundManagerScript.GetBGMVolume(), 2);
		Assert.Equal(0.75f, GameSoundManagerScript.GetFXVolume(), 2);
		Assert.Equal(0.125f, Camera.main.GetComponent<AudioSource>().volume, 2);

		Press("BackBtn");
		Game.Click(Game.Text(Id.mnu_btn_settings));
		// Reopened, the sliders show the kept values as their text.
		Assert.Equal(new[] { "0.25", "0.75" }, GUI.Controls.FindAll(c => c.kind == "slider").ConvertAll(c => c.text));

		Press("BackBtn");
		GameSoundManagerScript.MuteFX();                            // effects muted: the buttons', and in a game the net's and the board's
		Assert.Equal(0f, GameObject.Find("Interface Sounds").GetComponent<AudioSource>().volume);
		Game.Click("Play");
		Game.Click("Practice");
		// The net's source is kept so its volume can be checked again after the unmute.
		AudioSource net = GameObject.Find("checkerTwo").GetComponent<AudioSource>();
		Assert.Equal(0f, net.volume);
		Assert.Equal(0f, GameObject.Find("BoneNetholder").GetComponent<AudioSource>().volume);
		GameSoundManagerScript.UnmuteFX();                          // unmuted: the effects at the kept volume, the music as it was
		Assert.Equal(0.75f, net.volume, 2);
		Assert.Equal(0.25f, Camera.main.GetComponent<AudioSource>().volume, 2);
		Assert.Equal(0, PlayerPrefs.GetInt("game_soundFXMute"));
	}
}
