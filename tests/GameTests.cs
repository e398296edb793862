/*
 * Drives the game through Host by loading levels, running typed commands and sometimes calling
 * script methods directly, then checks labels, HUD flags, enemy states and the in-memory level
 * profile. Each test gets its own Host, whose constructor resets the clock and the quit flag. The
 * scene, the profile and the static instances are shared between tests, so each test starts by
 * loading a level, and that load destroys whatever scene was there before.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Each test instance makes a new Host, so frame counting and Time.time start again from zero.
	/// </summary>
	Host host = new Host();

	/// <summary>
	/// Reads a UILabel's text, or a GUIText's text when the object has no UILabel, so one helper
	/// serves both HUDs. It throws when no active object has that name.
	/// </summary>
	static string Text(string label) {
		GameObject go = GameObject.Find(label);
		return go.GetComponent<UILabel>() != null ? go.GetComponent<UILabel>().text : go.GetComponent<GUIText>().text;
	}

	[Fact]
	public void LevelStartTakesItsTimeAndTargetsAndClosesTheBanner() {
		// Replacing the facade clears its recorded flags, so bannerClosed can only have been set
		// by this load.
		TaltetixFacade.Instance = new TaltetixFacade();
		host.Load("Level 2");
		// "01:25" is TimeUtil's minutes format for 85 seconds.
		Assert.Equal("01:25", Text("txt_time"));
		Assert.Equal(2, GameUI.Instance.request_target1);
		Assert.Equal(1, GameUI.Instance.request_target2);
		Assert.True(TaltetixFacade.Instance.bannerClosed);
	}

	[Fact]
	public void CountdownTicksEachSecondAndStopsAtAnEndState() {
		host.Load("Level 2");
		// 2.5 seconds is 150 frames, so together with the load's frame about 2.52 s have passed,
		// which is two whole seconds off the clock.
		host.Run("wait 2.5");
		Assert.Equal("01:23", Text("txt_time"));
		host.Run("send Player OnDamage 1000");
		// After the player has lost all 1000 hp, another 150 frames must leave the clock at 01:23.
		host.Run("wait 2.5");
		Assert.Equal("01:23", Text("txt_time"));
	}

	[Fact]
	public void CatchesShowCountOverRequiredOnTargetsOnly() {
		host.Load("Level 2");
		host.Run("send GameUI SetZebra 1");
		host.Run("send GameUI SetBear 2");
		Assert.Equal("1 / 2", Text("txt_zebra"));
		Assert.Equal(new Color(1, 0.82353f, 0), GameObject.Find("txt_zebra").GetComponent<UILabel>().color);
		Assert.Equal("2", Text("txt_bear"));
		Assert.Equal(0, GameUI.Instance.show_next);
		host.Load("Level 3");
		host.Run("send GameUI SetScore 300");
		Assert.Equal("01:35", Text("txt_time"));
		Assert.Equal("800", Text("txt_score"));
		Assert.Equal(0, GameUI.Instance.show_next);
	}

	[Fact]
	public void SuccessAddsTheTimeBonusOnceSavesStarsAndUnlocksTheNextLevel() {
		host.Load("Level 1");
		host.Run("send GameUI SetZebra 1");
		// This runs 120 frames, which gives the level's frames time to notice that its targets
		// were met.
		host.Run("wait 2");
		Assert.Equal(1, GameUI.Instance.show_next);
		Assert.Equal("350", Text("txt_scoreshow"));
		Assert.True(GameUI.Instance.transform.Find("game/ButtonGroup/txt_next/star3").gameObject.activeSelf);
		Assert.True(MadLevelProfile.GetLevelBoolean("Level 1", "star_3"));
		Assert.True(MadLevelProfile.IsCompleted("Level 1"));
		Assert.False(MadLevelProfile.IsLocked("Level 2"));
		// 300 points and 85 seconds left (425) give level 2's second star, at 700, not its third, at 800.
		host.Load("Level 2");
		host.Run("send GameUI SetScore 300");
		host.Run("send GameUI SetZebra 2");
		host.Run("send GameUI SetStag 1");
		Assert.Equal("725", Text("txt_scoreshow"));
		Assert.True(GameUI.Instance.transform.Find("game/ButtonGroup/txt_next/star2").gameObject.activeSelf);
		Assert.False(GameUI.Instance.transform.Find("game/ButtonGroup/txt_next/star3").gameObject.activeSelf);
		Assert.True(MadLevelProfile.GetLevelBoolean("Level 2", "star_2"));
		Assert.False(MadLevelProfile.GetLevelBoolean("Level 2", "star_3"));
	}

	[Fact]
	public void FailureOnLifeOrTimeIsCheckedBeforeSuccess() {
		host.Load("Level 6");
		host.Run("send Player OnDamage 200");
		Assert.Equal("800", Text("txt_HP"));
		// These calls go straight to the scripts, so no frame runs between them, and the targets
		// are met in the same frame that life reaches 0. The next frame has to decide between the
		// two, and the asserts expect failure to win.
		GameUI.Instance.SetStag(2);
		GameUI.Instance.SetElephant(1);
		GameObject.Find("Player").GetComponent<PlayerHP>().OnDamage(900);
		host.Run("wait 0.02");
		Assert.Equal("0", Text("txt_HP"));
		Assert.Equal(1, GameUI.Instance.show_dead);
		Assert.Equal(0, GameUI.Instance.show_next);
		Assert.False(MadLevelProfile.IsCompleted("Level 6"));
		host.Load("Level 1");
		// 72 seconds is 4320 frames, enough to run Level 1's clock down to zero.
		host.Run("wait 72");
		Assert.Equal("00:00", Text("txt_time"));
		Assert.Equal(1, GameUI.Instance.show_dead);
	}

	[Fact]
	public void OlderHudLevelPlaysToNextAndBackToLevelSelect() {
		host.Load("third");
		Assert.Equal("00:45", Text("txt_time"));
		host.Run("send GameManager SetAmmo 5");
		Assert.Equal("5/11", Text("txt_ammo"));
		host.Run("send Player OnDamage 200");
		Assert.Equal("800", Text("txt_life"));
		host.Run("send GameManager SetLion 2");
		host.Run("send GameManager SetZebra 3");
		// GUI.drawn holds only what the last frame's OnGUI drew. Buttons are stored in brackets,
		// but "click Next" matches on the bare label.
		Assert.Contains("Well Done", GUI.drawn);
		host.Run("click Next");
		Assert.Equal("fourth", Application.loadedLevelName);
		Assert.Equal("01:00", Text("txt_time"));
		host.Run("send GameManager SetLion 3");
		host.Run("send GameManager SetZebra 4");
		host.Run("click Next");
		Assert.Equal("Level Select", Application.loadedLevelName);
		host.Load("first");
		host.Run("send Player OnDamage 1000");
		Assert.Contains("Game Over", GUI.drawn);
		host.Run("click Try again");
		Assert.Equal("Level Select", Application.loadedLevelName);
	}

	[Fact]
	public void FatEnemyWandersThenRunsAtThePlayerAndHitsAtNinetyPercentOfItsAttack() {
		host.Load("Level 5");
		FatEnemy fat = GameObject.Find("FatEnemy").GetComponent<FatEnemy>();
		host.Run("wait 1");
		Assert.Equal(FatEnemy.WALK, fat.GetState());
		Assert.NotEqual(GameObject.Find("FatSpawner").transform.position, fat.transform.position);
		// Puts the player at the enemy's x and 20 units off its z, taken at this moment.
		host.Run("move Player " + fat.transform.position.x + " " + (fat.transform.position.z - 20));
		Assert.Equal(FatEnemy.RUN, fat.GetState());
		// Runs single frames, at most 60, and stops as soon as the state leaves RUN.
		for (int i = 0; i < 60 && fat.GetState() == FatEnemy.RUN; i++)
			host.Run("wait 0.02");
		Assert.InRange(fat.GetState(), FatEnemy.CLAWSATTACK, FatEnemy.BITE);
		host.Run("wait 0.85");
		// 0.85 s is 51 frames, too early for the hit; the 6 frames of the next wait are enough for
		// it to land.
		Assert.Equal("", Text("txt_HP"));
		host.Run("wait 0.1");
		Assert.Equal("800", Text("txt_HP"));
		Assert.Equal(FatEnemy.IDLE, fat.GetState());
		// Host.Call converts the "6" to SetState's parameter type.
		host.Run("send FatEnemy SetState 6");
		Assert.Equal(FatEnemy.GETHIT, fat.GetState());
		host.Run("wait 1");
		Assert.NotEqual(FatEnemy.GETHIT, fat.GetState());
		host.Run("send Player OnDamage 1000");
		Vector3 frozen = fat.transform.position;
		host.Run("wait 2");
		Assert.Equal(frozen, fat.transform.position);
		Assert.Equal("0", Text("txt_HP"));
	}

	[Fact]
	public void GoatGallopsThenWalksAgain() {
		host.Load("Level 1");
		GoatEnemy goat = GameObject.Find("Goat").GetComponent<GoatEnemy>();
		host.Run("send Goat SetState 4");
		Assert.Equal(6, goat.Speed);
		int frames = 0;
		// Counts one-frame waits, up to a limit of 300. The range of 100 to 200 frames means
		// galloping lasts about 1.7 to 3.3 seconds.
		while (goat.GetState() == GoatEnemy.GALOP && frames++ < 300)
			host.Run("wait 0.02");
		Assert.InRange(frames, 100, 200);
		Assert.Equal(GoatEnemy.WALK, goat.GetState());
		Assert.Equal("walk", goat.action);
	}

	[Fact]
	public void BackspaceQuitsThroughTheFacade() {
		TaltetixFacade.Instance = new TaltetixFacade();
		host.Load("first");
		Assert.True(TaltetixFacade.Instance.started);
		// The key lasts one frame. quitRequested is the same flag that ends Main's loop.
		host.Run("key Backspace");
		Assert.True(Application.quitRequested);
	}
}
