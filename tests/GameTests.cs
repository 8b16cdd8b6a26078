/*
 * Drives the game's menu, level, car, cargo, finish and ad code in scenes built by Host, and
 * checks the results with xUnit. Each test begins with Reset, either directly or through Menu or
 * StartLevel. Reset clears saved prefs and the static fields of CurrentPlay, InputSystem,
 * Advertisement and AdMobHelper, because Host.Load leaves them as they were. Host.Frame is called
 * wherever Start, Host's physics and triggers, or a requested load must run. Where only one
 * component's step is tested, Update or FixedUpdate is sent straight to its object.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the game's own classes in the scenes that example/'s Host builds.
public class GameTests
{
	static void Reset(int scene)
	{
		PlayerPrefs.DeleteAll();
		CurrentPlay.currentLevel = CurrentPlay.allTimeScore = CurrentPlay.replays = CurrentPlay.lastLevelPlayed = 0;
		CurrentPlay.levelUnlockScore = new int[31];
		CurrentPlay.unlockedLevels = new int[31];
		CurrentPlay.won = CurrentPlay.adFlag = CurrentPlay.replayed = false;
		InputSystem.go = InputSystem.steering = 0;
		InputSystem.handBrake = false;
		Advertisement.isInitialized = false;
		AdMobHelper.interstitial = null;
		Host.Load(scene);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	static MainMenu Menu(int coins)
	{
		Reset(0);
		// The coins are saved after the scene is built but before its first Frame, which is when
		// the menu's Start runs.
		PlayerPrefs.SetInt("allTimeScore", coins);
		Host.Frame();
		return Host.Find<MainMenu>();
	}

	// Level 1 with nothing saved, after its first frame.
	static NewCarEngine StartLevel()
	{
		Reset(1);
		Host.Frame();
		return Host.Find<NewCarEngine>();
	}

	static float[] BrakeTorques(NewCarEngine engine)
	{
		return new[] { engine.wheelColFL.brakeTorque, engine.wheelColFR.brakeTorque, engine.wheelColRL.brakeTorque, engine.wheelColRR.brakeTorque };
	}

	static bool[] OpenLevels(MainMenu menu)
	{
		return menu.levelButtons.Select(b => b.enabled).ToArray();
	}

	// Signed yaw of a local rotation, in degrees.
	static float Yaw(Component c)
	{
		float y = c.transform.localRotation.eulerAngles.y;
		// eulerAngles gives 0 to 360, so a turn the other way comes back negative: 340 becomes
		// -20.
		return y > 180 ? y - 360 : y;
	}

	static int Clones(string name)
	{
		// Instantiate adds "(Clone)" to a root copy's name, so the canvases Host made into prefabs
		// are not counted.
		return Object.FindObjectsOfType<Canvas>().Count(c => c.gameObject.name == name + "(Clone)");
	}

	static void Drop(int items)
	{
		foreach (Pickup item in Object.FindObjectsOfType<Pickup>().Take(items))
			Host.FallOff(item);
	}

	// Puts the car in the finish at that speed and runs a frame.
	static void StopInFinish(float speed)
	{
		NewCarEngine engine = Host.Find<NewCarEngine>();
		// FinishZ + 1 lies in the span Host checks, FinishZ to FinishZ + FinishLength, so this
		// Frame sends OnTriggerStay to the finish with the car's collider.
		engine.transform.position = new Vector3(0, 0, Host.FinishZ + 1);
		engine.rigidbody.velocity = Vector3.forward * speed;
		Host.Frame();
	}

	[Fact]
	public void MenuShowsCoinsAndOpensTheLevelsTheyPayFor()
	{
		MainMenu menu = Menu(800);

		Assert.Equal("800", menu.TotalScoreText.text);
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal(i < 4, menu.levelButtons[i].enabled);
			Assert.Equal(i >= 4, menu.lockImages[i].enabled);
		}
		// The figures in these tests fit unlock scores that grow by 250 a level (level 2 at 250,
		// level 4 at 750). So 800 coins open levels 1 to 4 and leave 1000 - 800 = 200 for level 5.
		Assert.Equal("200 Coins", menu.unlockNextText.text);
	}

	[Fact]
	public void ALevelOpensAtExactlyItsUnlockScore()
	{
		Assert.False(OpenLevels(Menu(749))[3]);
		Assert.True(OpenLevels(Menu(750))[3]);
	}

	[Fact]
	public void OnlyAnOpenLevelLoads()
	{
		MainMenu menu = Menu(250);

		menu.LoadLevel(3);
		// Level 3 needs more than 250 coins, so no load is asked for and the menu stays.
		Assert.Equal(0, Application.loadedLevel);
		menu.LoadLevel(2);
		Host.Frame();
		Assert.Equal("2", Application.loadedLevelName);
		Assert.NotNull(Host.Find<Win>());
	}

	[Fact]
	public void ScreensLeadToEachOtherAndTheGameCloses()
	{
		Menu(0).LoadMenu();
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Host.Find<AboutMe>().LoadAboutMe();
		Host.Frame();
		Assert.Equal("AboutMe", Application.loadedLevelName);
		Host.Find<AboutMe>().LoadMenu();
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);

		Application.isPlaying = true;
		Host.Find<MainMenu>().CloseGame();
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void ReplaysAreCountedAndEveryThirdFlagsAnAd()
	{
		StartLevel();
		bool[] flagged = new bool[4];
		int[] replays = new int[4];
		for (int i = 0; i < 4; i++)
		{
			CurrentPlay.adFlag = false;
			AdMobHelper.interstitial = null;
			Host.Find<MainMenu>().LoadSameLevel();
			flagged[i] = CurrentPlay.adFlag;
			// The first frame builds the same level again and the second runs its Start.
			Frames(2);
			replays[i] = CurrentPlay.replays;
			Assert.Equal(flagged[i], AdMobHelper.interstitial != null && AdMobHelper.interstitial.IsLoaded());
		}
		Assert.Equal(new[] { 1, 2, 1, 2 }, replays);
		Assert.Equal(new[] { true, false, true, false }, flagged);

		Host.Load(2);
		Host.Frame();
		Assert.Equal(0, CurrentPlay.replays);
	}

	[Fact]
	public void NextLevelNeedsItsUnlockScoreSaved()
	{
		Menu(0);
		Host.Load(1);
		PlayerPrefs.SetInt("allTimeScore", 249);
		Host.Find<MainMenu>().LoadNextLevel();
		// 249 is one short of level 2's 250. LoadLevel in this stub sets loadedLevel at once, so
		// no Frame is needed to see the result.
		Assert.Equal(1, Application.loadedLevel);

		PlayerPrefs.SetInt("allTimeScore", 250);
		Host.Find<MainMenu>().LoadNextLevel();
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void AWatchedVideoGivesFiftyCoinsOnceAdsAreReady()
	{
		Reset(0);
		PlayerPrefs.SetInt("allTimeScore", 200);
		MainMenu menu = Host.Find<MainMenu>();
		// No Start has run yet, and Reset left Advertisement.isInitialized false, so the stub's
		// isReady is false and no coins are given.
		menu.VideoAdButton();
		Assert.Equal(200, PlayerPrefs.GetInt("allTimeScore"));

		Host.Frame();
		Assert.False(menu.levelButtons[1].enabled);
		// The stub's Show reports Finished within the call: 200 + 50 = 250 coins, which also
		// reaches level 2's unlock score.
		menu.VideoAdButton();
		Assert.Equal(250, CurrentPlay.allTimeScore);
		Assert.Equal("250", menu.TotalScoreText.text);
		Assert.Equal(250, PlayerPrefs.GetInt("allTimeScore"));
		Assert.True(menu.levelButtons[1].enabled);
		Assert.False(menu.lockImages[1].enabled);
		Assert.Equal("250 Coins", menu.unlockNextText.text);
	}

	[Fact]
	public void TouchButtonsReachTheEngine()
	{
		NewCarEngine engine = StartLevel();
		InputSystem input = Host.Find<InputSystem>();

		input.touchInputGo();
		input.touchInputRight();
		input.touchInputHandBrake();
		// Update goes only to the car, so the engine reads InputSystem's values without physics or
		// other objects running.
		engine.gameObject.SendMessage("Update");
		Assert.Equal((1f, 1f, true), (engine.go, engine.steering, engine.handBrake));

		input.touchInputStop();
		input.touchInputLeft();
		input.touchInputNoHandBrake();
		engine.gameObject.SendMessage("Update");
		Assert.Equal((-1f, -1f, false), (engine.go, engine.steering, engine.handBrake));

		input.noTouch();
		input.touchInputNoRotation();
		engine.gameObject.SendMessage("Update");
		Assert.Equal((0f, 0f), (engine.go, engine.steering));
	}

	[Fact]
	public void SpeedBandsSetTorqueGearAndTurnAngle()
	{
		NewCarEngine engine = StartLevel();
		WheelCollider[] wheels = { engine.wheelColFL, engine.wheelColFR, engine.wheelColRL, engine.wheelColRR };
		// go, speed, then the torque, gear and turn angle that they give.
		float[][] cases = { new[] { 1f, 10, 550, 1, 20 }, new[] { 1f, 30, 500, 2, 15 }, new[] { 1f, 50, 250, 3, 10 }, new[] { -1f, 50, -750, 1, 20 } };
		foreach (float[] c in cases)
		{
			InputSystem.go = c[0];
			engine.rigidbody.velocity = Vector3.forward * c[1];
			engine.gameObject.SendMessage("Update");
			// Torque is compared negated, since in Host's rule negative torque drives forward. For
			// example, go 1 at speed 10 expects -550, and go -1 at 50 expects +750.
			Assert.All(wheels, w => Assert.Equal(-c[2], w.motorTorque, 3));
			Assert.Equal((int)c[3], engine.currentGear);
			Assert.Equal(c[4], engine.turnAngle);
		}
	}

	[Fact]
	public void HandbrakeEnginePitchAndFuel()
	{
		NewCarEngine engine = StartLevel();
		InputSystem.handBrake = true;
		engine.gameObject.SendMessage("Update");
		Assert.Equal(new float[] { 500, 500, 1250, 1250 }, BrakeTorques(engine));
		InputSystem.handBrake = false;
		engine.gameObject.SendMessage("Update");
		Assert.Equal(new float[4], BrakeTorques(engine));

		engine.rigidbody.velocity = Vector3.forward * 30;
		engine.gameObject.SendMessage("Update");
		Assert.Equal(1f, engine.engineGo.pitch, 3);

		engine.AddFuel(5);
		engine.AddFuel(-2);
		Assert.Equal(3, engine.fuel);
	}

	[Fact]
	public void FrontWheelsTurnTogetherAndComeBackStraight()
	{
		NewCarEngine engine = StartLevel();
		InputSystem input = Host.Find<InputSystem>();

		input.touchInputRight();
		engine.gameObject.SendMessage("Update");
		// One Update after touchInputRight moves the front wheels 1.2 degrees. After 200 more they
		// are expected to rest at 20, the turn angle the speed-band test gives at low speed.
		Assert.Equal(1.2f, Yaw(engine.wheelColFL), 1);
		Assert.Equal(Yaw(engine.wheelColFL), Yaw(engine.wheelColFR), 3);
		for (int i = 0; i < 200; i++)
			engine.gameObject.SendMessage("Update");
		Assert.Equal(20, Yaw(engine.wheelColFR), 1);

		input.touchInputNoRotation();
		engine.gameObject.SendMessage("Update");
		Assert.Equal(Yaw(engine.wheelColFL), Yaw(engine.wheelColFR), 3);
		for (int i = 0; i < 300; i++)
			engine.gameObject.SendMessage("Update");
		Assert.Equal(0, Yaw(engine.wheelColFL), 1);
		Assert.Equal(0, Yaw(engine.wheelColFR), 1);
	}

	[Fact]
	public void WheelModelsSpinByRpmAndSitOnTheGround()
	{
		WheelScript wheel = StartLevel().wheelFL;
		WheelCollider col = (WheelCollider)wheel.collider;

		wheel.rpm = 60;
		wheel.gameObject.SendMessage("FixedUpdate");
		// 60 rpm is one turn, 360 degrees, a second, so one frame of 0.02 s gives 7.2 degrees.
		Assert.Equal(7.2f, wheel.wheelModel.localRotation.eulerAngles.z, 3);
		Assert.Equal(0, wheel.wheelModel.localPosition.y, 3);

		// With no ground contact GetGroundHit returns false, and the model is expected to hang the
		// full suspension distance down, -0.2.
		col.groundHit = null;
		wheel.gameObject.SendMessage("FixedUpdate");
		Assert.Equal(-col.suspensionDistance, wheel.wheelModel.localPosition.y);
	}

	[Fact]
	public void TyresGetTheirFrictionCurves()
	{
		NewCarEngine engine = StartLevel();
		foreach (WheelCollider front in new[] { engine.wheelColFL, engine.wheelColFR })
		{
			// The curves come from the level's first frame, where Start ran on the two
			// FrictionControl3 components; each of them holds one front and one rear wheel.
			Assert.Equal((0.232f, 800f, 0.8f), (front.forwardFriction.extremumSlip, front.forwardFriction.extremumValue, front.forwardFriction.stiffness));
			Assert.Equal((0.5f, 8f, 0.3f), (front.sidewaysFriction.extremumSlip, front.sidewaysFriction.asymptoteSlip, front.sidewaysFriction.stiffness));
		}
		foreach (WheelCollider rear in new[] { engine.wheelColRL, engine.wheelColRR })
		{
			Assert.Equal((1.39f, 140f, 1.5f), (rear.forwardFriction.asymptoteSlip, rear.forwardFriction.asymptoteValue, rear.forwardFriction.stiffness));
			Assert.Equal((0.35f, 2000f, 15f, 0.15f), (rear.sidewaysFriction.extremumSlip, rear.sidewaysFriction.extremumValue, rear.sidewaysFriction.asymptoteSlip, rear.sidewaysFriction.stiffness));
		}
	}

	[Fact]
	public void CameraFollowsBehindAndAboveTheCar()
	{
		Transform car = StartLevel().transform;
		Transform camera = Camera.main.transform;
		Assert.Equal((0f, 1.4f, -6.4f), (camera.position.x, camera.position.y, camera.position.z));
		Vector3 aim = camera.rotation * Vector3.forward;
		Vector3 toCar = car.position - camera.position;
		// Both vectors are unit length, so a dot product of 1 means the camera looks straight at
		// the car.
		Assert.Equal(1, Vector3.Dot(aim, toCar * (1 / toCar.magnitude)), 3);

		car.Rotate(new Vector3(0, 90, 0));
		Host.Frame();
		// After a 90 degree yaw the car faces +x, so behind it is -x: the camera moves to x -6.4,
		// z 0 and turns to 90.
		Assert.Equal(-6.4f, camera.position.x, 3);
		Assert.Equal(0, camera.position.z, 3);
		Assert.Equal(90, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void CargoCountsWhileOnTheCarAndAFallShowsABubble()
	{
		StartLevel();
		PickupValue pickupValue = Host.Find<PickupValue>();
		Assert.Equal(150, pickupValue.sumValue);
		Assert.Equal("150", pickupValue.coinText.text);
		pickupValue.gameObject.SendMessage("OnTriggerEnter", Host.Find<Win>().collider);
		Assert.Equal(150, pickupValue.sumValue);

		Drop(1);
		Host.Frame();
		Assert.Equal("100", pickupValue.coinText.text);
		GameObject bubble = Host.Find<DestroyTimer>().gameObject;
		// This is the live copy of the Prefab; the one Host made is already out of the scene.
		Assert.Equal("- 50", bubble.GetComponentInChildren<Text>().text);
		Frames(95);
		Assert.Single(Object.FindObjectsOfType<DestroyTimer>());
		Frames(10);
		// The bubble goes between 96 and 105 frames after the fall, about two seconds at 0.02 s a
		// frame.
		Assert.Empty(Object.FindObjectsOfType<DestroyTimer>());
	}

	[Fact]
	public void ALevelIsLostAtOnceBelowAHundredAndAFlaggedAdIsUsedUp()
	{
		Reset(1);
		CurrentPlay.adFlag = true;
		// Two of the three items fall before Start, leaving 50 coins, below the hundred of the
		// test's name.
		Drop(2);
		Host.Frame();
		Win win = Host.Find<Win>();
		Assert.Equal(("YOU LOSE!", "0", true, false), (win.winLabel.text, win.winScore.text, win.winCanvas.enabled, win.playCanvas.enabled));
		Assert.False(CurrentPlay.adFlag);
		// An interstitial was made for the flagged ad and no longer reports loaded, which in the
		// stub follows Show or Destroy.
		Assert.False(AdMobHelper.interstitial.IsLoaded());
	}

	[Fact]
	public void StoppingInTheFinishWinsAndSavesOnlyTheImprovement()
	{
		Reset(1);
		PlayerPrefs.SetInt("allTimeScore", 500);
		PlayerPrefs.SetInt("level 1", 120);
		CurrentPlay.adFlag = true;
		Host.Frame();
		// This replaces the interstitial after the first frame with one that never loads, so the
		// flag must clear even without an ad to show.
		AdMobHelper.interstitial = new InterstitialAd("not loaded");
		Win win = Host.Find<Win>();

		// 0.6 is too fast to count as stopped; 0.5 counts.
		StopInFinish(0.6f);
		Assert.False(win.winCanvas.enabled);
		StopInFinish(0.5f);
		Assert.Equal(("YOU WIN!", "150", true, false), (win.winLabel.text, win.winScore.text, win.winCanvas.enabled, win.playCanvas.enabled));
		// Only the gain over the level's best is added: 500 + (150 - 120) = 530.
		Assert.Equal(530, PlayerPrefs.GetInt("allTimeScore"));
		Assert.Equal(150, PlayerPrefs.GetInt("level 1"));
		Assert.False(CurrentPlay.adFlag);

		Drop(2);
		Frames(2);
		Assert.Equal(("YOU WIN!", "150"), (win.winLabel.text, win.winScore.text));
	}

	[Fact]
	public void HighScoreShowsTheBestAndANewOneOnce()
	{
		Reset(1);
		PlayerPrefs.SetInt("level 1", 150);
		Host.Frame();
		Assert.Equal("150", Host.Find<HighScoreGui>().lastHighScore.text);
		Assert.Equal(1, Clones("LastHighScore"));
		StopInFinish(0);
		Assert.Equal(0, Clones("NewHighScore"));

		Reset(1);
		PlayerPrefs.SetInt("level 1", 120);
		Host.Frame();
		StopInFinish(0);
		// Beating 120 with 150 shows exactly one copy, after two frames.
		Frames(2);
		Assert.Equal(1, Clones("NewHighScore"));
	}

	[Fact]
	public void DeletingPlayerPrefsStartsOver()
	{
		Reset(0);
		PlayerPrefs.SetInt("allTimeScore", 800);
		PlayerPrefs.SetInt("level 1", 150);
		// Start is sent by hand so its effect can be checked before any Frame. Host never saw this
		// object, so the next Frame sends it Start again.
		new GameObject("Start over").AddComponent<DeletePlayerPrefs>().gameObject.SendMessage("Start");
		Assert.Equal(0, PlayerPrefs.GetInt("level 1"));

		Host.Frame();
		MainMenu menu = Host.Find<MainMenu>();
		Assert.Equal("0", menu.TotalScoreText.text);
		Assert.Equal(Enumerable.Range(0, 30).Select(i => i == 0), OpenLevels(menu));
	}

	[Fact]
	public void TheMenuLoadsAnInterstitialThatCanBeShown()
	{
		Reset(0);
		Host.Frame();
		Assert.True(AdMobHelper.interstitial.IsLoaded());
		AdMobHelper.interstitial.Show();
		Assert.False(AdMobHelper.interstitial.IsLoaded());
	}
}
