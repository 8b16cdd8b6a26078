// The start: plays one round of the game as a player would, pressing the handlers that the
// screens' buttons call, while Host does Unity's part.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Host.Start();
		// Start reaches the menu's objects only through Host.Frame, so the menu is shown after one
		// frame.
		Host.Frame();
		ShowMenu();
		Host.Find<MainMenu>().LoadLevel(1);
		// A requested load is built only at the end of a Frame, so level 1 exists after this one.
		Host.Frame();

		InputSystem input = Host.Find<InputSystem>();
		NewCarEngine engine = Host.Find<NewCarEngine>();
		Win win = Host.Find<Win>();
		Console.WriteLine("Level " + Application.loadedLevelName + ": Go");
		input.touchInputGo();
		for (int frame = 1; engine.transform.position.z < Host.FinishZ; frame++)
		{
			if (frame == 50)
				input.touchInputLeft();
			if (frame == 75)
				input.touchInputNoRotation();
			// Host's physics in the next frame sees the item off the car and sends OnTriggerExit,
			// so the bubble read below already exists.
			if (frame == 100)
				Host.FallOff(Host.Find<Pickup>());
			Host.Frame();
			if (frame == 100)
				Console.WriteLine("Cargo fell off: " + Host.Find<DestroyTimer>().gameObject.GetComponentInChildren<Text>().text);
			if (frame % 50 == 0)
				Console.WriteLine("Coins " + engine.GetComponent<PickupValue>().coinText.text + ", gear " + engine.currentGear + ", speed " + engine.rigidbody.velocity.magnitude.ToString("0.0"));
		}

		Console.WriteLine("Finish: Stop");
		input.touchInputStop();
		// Braking runs until the speed is 0.5 or less, the speed at which the tests see the finish
		// count a stop.
		while (engine.rigidbody.velocity.magnitude > 0.5f)
			Host.Frame();
		input.noTouch();
		Host.Frame();
		// Instantiated root copies get "(Clone)" added to their name, which tells a shown canvas
		// from its destroyed prefab.
		bool newHighScore = UnityEngine.Object.FindObjectsOfType<Canvas>().Any(c => c.gameObject.name == "NewHighScore(Clone)");
		Console.WriteLine(win.winLabel.text + " Score " + win.winScore.text + (newHighScore ? ", new high score" : ""));

		Host.Find<MainMenu>().LoadMenu();
		Host.Frame();
		// The first frame builds the menu; the second runs its Start.
		Host.Frame();
		ShowMenu();
		Host.Find<MainMenu>().CloseGame();
		Console.WriteLine(Application.isPlaying ? "Still running" : "Quit");
	}

	static void ShowMenu()
	{
		MainMenu menu = Host.Find<MainMenu>();
		var open = Enumerable.Range(1, 30).Where(level => menu.levelButtons[level - 1].enabled);
		Console.WriteLine("Menu: " + menu.TotalScoreText.text + " coins, open levels " + string.Join(" ", open) + ", next level in " + menu.unlockNextText.text);
	}
}
