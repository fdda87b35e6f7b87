// The store and the loading scene's errands: ticket packs and the full game bought through the billing stand-in
// (declined unless a test makes it answer paid), and the errands that GuiScript routes through MainCoreScript.currentLevel.
using System.Linq;
using UnityEngine;
using Xunit;
using Id = EvtarelExtValues.id;

public class StoreTests : System.IDisposable
{
	// the statics a store trip leaves set, which a fresh start of the game would have at their start values
	public void Dispose()
	{
		// Leave answerPaid false so that purchases are declined unless a test says otherwise.
		IABAndroid.answerPaid = false;
		MainCoreScript.currentLevel = 0;
		MainCoreScript.itemSuccesfullyBought = string.Empty;
		UnityEngine.Random.generator = new System.Random();
	}

	static int Tickets() { return ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity; }

	// From the item shop, buys the pack at p_index on the Buy Tickets screen and runs the buy scene back to the main menu.
	static void BuyPack(int p_index)
	{
		Game.Click(Game.Text(Id.btn_buytix));
		// Packs are counted in the order of their Buy buttons. Index 5 is product 5005 and index 1
		// is 5001.
		GUI.Control buy = GUI.Controls.Where(c => c.kind == "button" && c.text == Game.Text(Id.btn_buy)).ElementAt(p_index);
		// Tap one pixel inside the button's corner, so the tap lands on that button and not its
		// edge.
		Game.Tap(buy.rect.x + 1, buy.rect.y + 1);
		Game.Frames(3);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void TicketPackIsCreditedOnlyOnAPaidAnswer()
	{
		Game.StartAtMainMenu();
		int before = Tickets();
		Game.Click(Game.Text(Id.mnu_btn_itemshop));
		IABAndroid.answerPaid = true;
		BuyPack(5);
		// Paid only for the first buy, so the second one is declined.
		IABAndroid.answerPaid = false;
		Assert.Contains("[log] [IABAndroid] purchase dialog for product 5005: paid", Game.Log);
		Assert.Equal(before + 100, Tickets());
		// The pack adds 100 tickets, and the same count is saved under the PlayerPrefs key "8000".
		Assert.Equal(before + 100, PlayerPrefs.GetInt("8000"));
		Game.Click(Game.Text(Id.btn_ok));
		// OK clears the name of the bought item.
		Assert.Equal(string.Empty, MainCoreScript.itemSuccesfullyBought);
		BuyPack(1);
		Assert.Contains("[log] [IABAndroid] purchase dialog for product 5001: declined", Game.Log);
		Assert.Equal(before + 100, Tickets());
		Assert.Equal(before + 100, PlayerPrefs.GetInt("8000"));
		Assert.Equal(string.Empty, MainCoreScript.itemSuccesfullyBought);
		// A declined buy changes no count and shows no success message.
		Assert.DoesNotContain(GUI.Controls, c => c.text.Contains("Transaction Successful"));
	}

	[Fact]
	public void FullGameIsKeptOnlyOnAPaidAnswer()
	{
		Game.StartAtMainMenu();
		Game.Click("Full Version");
		Game.Tap(100, 400);
		Game.Frames(3);
		Assert.Contains("[log] [IABAndroid] purchase dialog for product 10000: declined", Game.Log);
		// A declined purchase leaves the key at 0 and keeps the button offered.
		Assert.Equal(0, PlayerPrefs.GetInt(ItemListScript.FULL_GAME_KEY));
		Assert.NotNull(Game.Control("Full Version"));

		IABAndroid.answerPaid = true;
		Game.Click("Full Version");
		Game.Tap(100, 400);
		Game.Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt(ItemListScript.FULL_GAME_KEY));
		Assert.Equal(ItemListScript.BUY_FULL_GAME, MainCoreScript.itemSuccesfullyBought);
	}

	// Runs an errand from the screen's button: the loading scene does it and returns to the main menu.
	static void Errand(string p_button, int p_level, string p_printed)
	{
		Game.Log.Clear();
		Game.Click(p_button);
		Game.Frames(3);
		Assert.Equal(p_level, MainCoreScript.currentLevel);
		// Exactly these two scene loads, in this order: the errand runs in LoadingScene and comes
		// back.
		Assert.Equal(new[] { "[scene] LoadingScene", "[scene] MainMenuScene" }, Game.Log.Where(l => l.StartsWith("[scene]")));
		Assert.Contains(Game.Log, l => l.Contains(p_printed));
	}

	[Fact]
	public void ErrandsRouteThroughTheLoadingSceneByCurrentLevel()
	{
		Game.StartAtMainMenu();
		// Each errand is chosen by its own currentLevel value: 11, 66, 77, 33 and 22 below.
		Errand(Game.Text(Id.mnu_btn_moapps), 11, "[url] https://market.android.com/developer");
		Game.Click(Game.Text(Id.mnu_btn_itemshop));
		Errand(Game.Text(Id.btn_freetix), 66, "[TapjoyAndroid] offer wall shown");

		// the third visit of the main menu offers the free app (EVENT_FREE_APP)
		Errand(Game.Text(Id.yes), 77, "[url] http://games.example/free/app.php");

		Game.Click(Game.Text(Id.feedback));
		Game.Click(Game.Text(Id.close));
		// Closing the feedback without sending keeps the last errand's value.
		Assert.Equal(77, MainCoreScript.currentLevel);
		Game.Click(Game.Text(Id.feedback));
		Errand(Game.Text(Id.sendFeedback), 33, "[EtceteraAndroid] e-mail composer: to support@shootout.example");

		// This event makes the menu ask, and its Yes runs errand 22.
		EventManagerScript.GetInstance().DispatchEvent(new EventObjectScript { ID = GameEventScript.EVENT_STAR_PLAYER });
		Game.Frames(1);
		Errand(Game.Text(Id.yes), 22, "[url] https://play.google.com/store/apps/details?id=com.example.games.arcade.bballshootout");
	}

	// Starts a new arcade game with Random seeded, up to its pre-game ad.
	static void NewArcadeGame(int p_seed)
	{
		Game.StartAtMainMenu();
		Game.Click("Play");
		Game.Click("Arcade");
		// Seed the generator after the menu clicks so it drives the ad draw. Seed 1 gives ad type
		// 10 and seed 0 gives 20.
		UnityEngine.Random.generator = new System.Random(p_seed);
		Game.Click("New Game");
		Game.Frames(3);
	}

	static void ClickStyle(string p_style)
	{
		// These image buttons carry no text, so they are found by style. The first match is the
		// one tapped.
		Rect r = GUI.Controls.First(c => c.kind == "button" && c.style == p_style).rect;
		Game.Tap(r.x + 1, r.y + 1);
		Game.Frames(1);
	}

	[Fact]
	public void PregameAdOffersFreeTicketsOrAnItemWhoseShopReturnsToTheSavedGame()
	{
		NewArcadeGame(1);
		Assert.Equal(10, GuiScript.GetInstance().AdType);
		Game.Click(Game.Text(Id.btn_go));
		Assert.Contains("[log] [TapjoyAndroid] featured app shown", Game.Log);
		Assert.NotNull(Game.Control(Game.Text(Id.objsrc_label_start)));

		NewArcadeGame(0);
		Assert.Equal(20, GuiScript.GetInstance().AdType);
		Game.Click(Game.Text(Id.btn_getnow));
		Game.Frames(3);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		// Going to the shop saves the arcade game and sets isInGameAds, so that Back returns to
		// the level.
		Assert.True(ArcadeGamePropsScript.isInGameAds && ArcadeDataManager.IsArcadeSaved());
		Assert.NotNull(Game.Control(Game.Text(Id.btn_buytix)));
		ClickStyle("BackBtn");
		Game.Frames(3);
		Assert.Equal("ArcadeScene", Application.loadedLevelName);
		// Returning to the level clears the flag.
		Assert.False(ArcadeGamePropsScript.isInGameAds);
		Assert.NotNull(Game.Control(Game.Text(Id.objsrc_label_start)));
	}

	[Fact]
	public void FacebookSharesTheLastScoreFromResultsAndGameOver()
	{
		NewArcadeGame(1);
		ClickStyle("CloseBtn");
		Game.Click(Game.Text(Id.objsrc_label_start));
		Game.Frames(250);
		for (int b = 1; b <= 5; b++)
		{
			Game.Run("mouse down Ball" + b + " 160 400");
			Game.Run("mouse up Ball" + b + " 160 100");
			Game.Run("trigger Ball" + b + " checkerOne");
			Game.Run("trigger Ball" + b + " checkerTwo");
			Game.Frames(5);
		}
		// 1000 frames let the level end and its results show.
		Game.Frames(1000);
		int total = GuiScript.GetInstance().TotalScore;
		Assert.True(total > 0);
		ClickStyle("FacebookBtn");
		Assert.Contains(Game.Log, l => l.StartsWith("[log] [Facebook] post: I just scored " + total + " on Basketball Shootout!"));

		Game.Click(Game.Text(Id.btn_go));
		Game.Run("key Escape");
		Game.Frames(2);
		Game.Click(Game.Text(Id.objsrc_label_start));
		// Clear the log so the second post can only come from the game-over screen.
		Game.Log.Clear();
		// 2500 frames without a basket run on to game over.
		Game.Frames(2500);
		Assert.Equal(A.State.GameOver, GuiScript.GetInstance().CurrentState);
		ClickStyle("FacebookBtn");
		// Game over shares the last total, not a new score.
		Assert.Contains(Game.Log, l => l.StartsWith("[log] [Facebook] post: I just scored " + total + " on"));
	}
}
