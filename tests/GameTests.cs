using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void MenuShowsCoinsAndOpensTheLevelsTheyPayFor()
	{
		PlayerPrefs.DeleteAll();
		Application.loadedLevel = 0;
		GameObject go = new GameObject("Menu");
		MainMenu menu = go.AddComponent<MainMenu>();
		menu.TotalScoreText = go.AddComponent<Text>();
		menu.unlockNextText = go.AddComponent<Text>();
		for (int i = 0; i < 30; i++)
		{
			menu.levelButtons[i] = new GameObject("Level").AddComponent<Button>();
			menu.lockImages[i] = new GameObject("Lock").AddComponent<Image>();
		}
		PlayerPrefs.SetInt("allTimeScore", 800);

		go.SendMessage("Start");

		Assert.Equal("800", menu.TotalScoreText.text);
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal(i < 4, menu.levelButtons[i].enabled);
			Assert.Equal(i >= 4, menu.lockImages[i].enabled);
		}
		Assert.Equal("200 Coins", menu.unlockNextText.text);
	}
}
