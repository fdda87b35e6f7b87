// Power-ups in arcade: a level draws a power-up three seconds in, the HUD's button fires it, and the empowered ball's
// score turns it on (smaller ball, slow time, teleport ball) until it runs out; an active one is saved and continued;
// the teleport ball keeps its script only while the power-up lasts;
// three shots in a row make the hot-shot double points.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PowerUpTests : System.IDisposable
{
	private const int SMALLER_BALL = 3, SLOW_TIME = 2, TELEPORT_BALL = 4;    // PowerUpScript's Random.Range(1, 5) answers

	// Random.Range answers the power-up and its ball (Ball2) as the test chooses, and anything else at random.
	private sealed class Chosen : System.Random
	{
		private readonly int m_power;
		public Chosen(int p_power) { m_power = p_power; }
		/// <summary>
		/// Range(1, 6) picks one of five balls, and answering 2 makes Ball2 the empowered one the
		/// tests score. Any other range stays random.
		/// </summary>
		public override int Next(int p_min, int p_max)
		{
			return p_min == 1 && p_max == 5 ? m_power : p_min == 1 && p_max == 6 ? 2 : base.Next(p_min, p_max);
		}
	}

	/// <summary>
	/// Give UnityEngine.Random a fresh generator so a Chosen one never carries into another test.
	/// </summary>
	public void Dispose() { UnityEngine.Random.generator = new System.Random(); }

	/// <summary>
	/// Static so that Notice is one method the listener can remove and add again. It holds each
	/// power-up notice's data since PlayArcade last cleared it.
	/// </summary>
	private static readonly List<object> s_notices = new List<object>();

	private static void Notice(EventObjectScript p_event)
	{
		if (p_event.ID == GameEventScript.EVENT_NOTIFY_POWER_UP) s_notices.Add(p_event.data);
	}

	/// <summary>Main menu, Arcade, New game (or Continue), past the ad and the objectives, to a level's power-up drawn.</summary>
	private static void PlayArcade(int p_power, string p_choice = "New Game")
	{
		UnityEngine.Random.generator = new Chosen(p_power);
		if (p_choice == "New Game") Game.StartAtMainMenu();
		// Each power-up item is set to quantity 1, and the durations the tests assert rest on
		// this.
		foreach (int id in new[] { 2001, 2002, 2003, 2004 }) ItemListScript.virtualItemsCollection[id].quantity = 1;
		Game.Click("Play");
		Game.Click("Arcade");
		Game.Click(p_choice);
		s_notices.Clear();
		// Remove the listener before adding it, so a test that runs New Game and then Continue
		// records each notice once, not twice.
		EventManagerScript.GetInstance().RemoveEventListener(Notice);
		EventManagerScript.GetInstance().AddEventListener(Notice);
		// Continue resumes a saved level, with no ad, objectives or draw to wait for. The caller
		// runs the countdown itself.
		if (p_choice != "New Game") return;
		Game.Run("key Escape");                 // leaves the pre-game ad
		Game.Frames(2);
		Game.Click("Start");
		// Wait up to 500 frames for the draw. The assert then reports a draw that never came
		// instead of looping forever.
		for (int n = 0; n < 500 && GuiScript.GetInstance().PowerupState != A.PowState.Standby; n++) Game.Frames(1);
		Assert.Equal(A.PowState.Standby, GuiScript.GetInstance().PowerupState);
	}

	private static void Score(string p_ball)
	{
		Game.Run("mouse down " + p_ball + " 160 400");
		Game.Run("mouse up " + p_ball + " 160 200");
		// The two checker triggers, in this order, count as a basket.
		Game.Run("trigger " + p_ball + " checkerOne");
		Game.Run("trigger " + p_ball + " checkerTwo");
		Game.Frames(1);
	}

	/// <summary>
	/// Ball4 is never the empowered ball here, so its scale stands for the shrink that all the
	/// balls take.
	/// </summary>
	private static float BallScale() { return GameObject.Find("Ball4").transform.localScale.x; }

	[Fact]
	public void FiredSmallerBallShrinksTheBallsWhenItsBallScoresAndRunsOut()
	{
		PlayArcade(SMALLER_BALL);
		Game.Click("[SmallBallTexture]");
		Assert.Equal(A.PowState.Fired, GuiScript.GetInstance().PowerupState);
		Assert.NotNull(GameObject.Find("Ball2").GetComponent<BallIconScript>());

		Score("Ball1");                         // not the empowered ball
		Assert.Equal(1f, BallScale());
		Score("Ball2");
		Assert.Equal(0.75f, BallScale());
		Assert.Null(GameObject.Find("Ball2").GetComponent<BallIconScript>());
		Assert.Equal(new object[] { CommonEventDataScript.PowerUpList.SmallerBall }, s_notices);
		Game.Frames(1);
		Assert.NotNull(Game.Control("[SmallBallGrayTexture]"));

		Game.Frames(240);                       // level 1 of the shop: 5 seconds
		Assert.Equal(0.75f, BallScale());
		// The power-up ends between frame 240 and frame 255 after the scoring.
		Game.Frames(15);
		Assert.Equal(1f, BallScale());
	}

	[Fact]
	public void UnscoredPowerUpExpiresAndTheButtonFiresOnlyOnce()
	{
		PlayArcade(SMALLER_BALL);
		Game.Click("[SmallBallTexture]");
		// The same 255 frames as a fired and scored run, so the unscored power-up's time has
		// passed.
		Game.Frames(255);
		Assert.Null(GameObject.Find("Ball2").GetComponent<BallIconScript>());
		Assert.NotNull(Game.Control("[SmallBallGrayTexture]"));
		Game.Click("[SmallBallGrayTexture]");
		Score("Ball2");
		Assert.Equal(1f, BallScale());
		// Neither the expired power-up nor the gray button turned anything on.
		Assert.Empty(s_notices);
	}

	[Fact]
	public void SlowTimeHalvesTheClockUnderDarkenedLights()
	{
		PlayArcade(SLOW_TIME);
		ItemListScript.virtualItemsCollection[2002].quantity = 2;  // bought level 1: six slowed seconds, not five
		Game.Click("[SlowtimeTexture]");
		Score("Ball2");
		GameObject light = GameObject.Find("Point light");
		Assert.NotNull(light.GetComponent<LightEffectScript>());
		int clock = GuiScript.GetInstance().GetTimerInt(200);
		Game.Frames(400);
		// At full speed 100 frames take 2 off the clock (see below). Without the slow-down, 400
		// frames would take 8, and halved they take 4.
		Assert.Equal(clock - 4, GuiScript.GetInstance().GetTimerInt(200));
		Game.Frames(220);                       // 12 seconds slowed in all, then the clock runs at full speed
		Assert.Equal(GameEffectsScript.MAX_INTENSITY, light.light.intensity);
		clock = GuiScript.GetInstance().GetTimerInt(200);
		Game.Frames(100);
		Assert.Equal(clock - 2, GuiScript.GetInstance().GetTimerInt(200));
	}

	[Fact]
	public void ActiveSmallerBallIsSavedOnPauseAndContinued()
	{
		PlayArcade(SMALLER_BALL);
		Game.Click("[SmallBallTexture]");
		Score("Ball2");
		Game.Frames(100);
		Game.Click(string.Empty);               // the HUD's pause button saves the game
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		Game.Frames(5);

		PlayArcade(SMALLER_BALL, "Continue");
		Game.Frames(210);                       // the countdown, then the level goes on with the power-up on
		Assert.Equal(0.75f, BallScale());
		Assert.NotNull(Game.Control("[SmallBallGrayTexture]"));
		Game.Frames(200);
		Assert.Equal(1f, BallScale());
	}

	[Fact]
	public void TeleportBallReturnsAboveTheRingUntilItsLimitAcrossSaveAndContinue()
	{
		PlayArcade(TELEPORT_BALL);
		Game.Click("[TeleportTexture]");
		Score("Ball2");
		Game.Run("mouse down Ball3 160 400");           // a thrown ball passes the wall
		Game.Run("mouse up Ball3 160 200");
		// The ball leaving the wall's trigger removes the wall and opens a portal under Port.
		Game.Run("untrigger TeleportWall Ball3");
		Game.Frames(1);
		Assert.Null(GameObject.Find("TeleportWall"));
		Assert.NotNull(GameObject.Find("Port").transform.Find("PortalPrefab(Clone)"));
		Transform ball = GameObject.Find("Ball3").transform;
		Assert.Equal(GameObject.Find("Port").transform.position, ball.position);
		// Move the ball away from the portal, so the next assert shows it was sent back.
		ball.position = Vector3.zero;
		Game.Run("trigger Ball3 checkerTwo");           // through the ring: back to the portal, 3 times in all at level 0
		Assert.Equal(GameObject.Find("Port").transform.position, ball.position);

		Game.Click(string.Empty);                       // pause saves, then Continue
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		Game.Frames(5);
		PlayArcade(TELEPORT_BALL, "Continue");
		Game.Frames(210);
		ball = GameObject.Find("Ball3").transform;
		Assert.NotNull(ball.GetComponent<TeleportBallScript>());
		Game.Run("trigger Ball3 checkerTwo");
		// These two returns use up the rest of the three. Then the Port and the ball's script go.
		Game.Run("trigger Ball3 checkerTwo");
		Game.Frames(1);
		Assert.Null(GameObject.Find("Port"));
		Assert.Null(ball.GetComponent<TeleportBallScript>());
	}

	[Fact]
	public void TeleportBallLosesItsScriptWhenThePowerUpEndsAfterOtherBallsAreTouched()
	{
		PlayArcade(TELEPORT_BALL);
		Game.Click("[TeleportTexture]");
		Score("Ball2");
		Game.Run("mouse down Ball3 160 400");
		Game.Run("mouse up Ball3 160 200");
		Game.Run("untrigger TeleportWall Ball3");
		Game.Run("mouse down Ball1 160 400");
		Game.Click(string.Empty);                       // pause saves, then Continue
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		Game.Frames(5);
		PlayArcade(TELEPORT_BALL, "Continue");
		Game.Frames(210);
		Game.Run("mouse down Ball1 160 400");
		// With other balls touched, 250 frames let the power-up run out.
		Game.Frames(250);
		Assert.Null(GameObject.Find("Port"));
		Assert.Null(GameObject.Find("Ball3").GetComponent<TeleportBallScript>());
	}

	[Fact]
	public void ThreeShotsInARowDoubleThePoints()
	{
		PlayArcade(SMALLER_BALL);
		Score("Ball1");
		Score("Ball3");
		Score("Ball4");
		// Each of the first three baskets is worth 1.
		Assert.Equal(3, GuiScript.GetInstance().CurrentScore);
		// The hot-shot's notice carries PowerUpList.None, not a power-up.
		Assert.Equal(new object[] { CommonEventDataScript.PowerUpList.None }, s_notices);
		Score("Ball5");
		// The fourth basket in a row counts double: 3 + 2 = 5.
		Assert.Equal(5, GuiScript.GetInstance().CurrentScore);
	}
}
