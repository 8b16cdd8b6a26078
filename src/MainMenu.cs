using UnityEngine; 
using UnityEngine.Advertisements;
using UnityEngine.UI;
  
public class MainMenu : MonoBehaviour {

	public Text TotalScoreText;

	private int nextLevelToUnlock;

	public Text unlockNextText;

	public Button[] levelButtons = new Button[30];

	public Image[] lockImages = new Image[30];

	//sets the totalScore text depending on the all time score value from the playerPrefs.
	void Start(){
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);

		CurrentPlay.allTimeScore = PlayerPrefs.GetInt("allTimeScore");

		if (Application.loadedLevel == 0) {

			TotalScoreText.text = CurrentPlay.allTimeScore.ToString ();

			for (int i = 0; i < 31; i++) {

				// Threshold is 250 per level above level 1, e.g. level 4 needs 250*4 - 250 = 750
				// coins; index 0 gives -250, which any non-negative total passes.
				CurrentPlay.levelUnlockScore [i] = (250 * i) - 250;

				if (CurrentPlay.allTimeScore >= CurrentPlay.levelUnlockScore [i]) {
					CurrentPlay.unlockedLevels [i] = 1;
				}
			}
				

			// Levels 0 and 1 are always unlocked with no coin cost, whatever the formula gave.
			CurrentPlay.unlockedLevels [0] = 1;
			CurrentPlay.levelUnlockScore [0] = 0;

			CurrentPlay.unlockedLevels [1] = 1;
			CurrentPlay.levelUnlockScore [1] = 0;

			for (int i = 0; i < 30; i++) {
				
				// Button i belongs to level i+1, so unlockedLevels[0] is never read here and the
				// arrays need 31 slots for 30 buttons.
				if (CurrentPlay.unlockedLevels [i + 1] == 1) {
					levelButtons [i].GetComponent<Button> ().enabled = true;
					lockImages [i].enabled = false;			
				} else {
					levelButtons [i].GetComponent<Button> ().enabled = false;
					lockImages [i].enabled = true;
				}
			}

			for (int i = 1; i < 31; i++) {
				if (CurrentPlay.unlockedLevels [i] == 0) {
					nextLevelToUnlock = i;
					// Shows coins still needed for the first locked level; if all 30 are unlocked
					// the loop ends without a break and the text keeps its previous value.
					unlockNextText.text = (CurrentPlay.levelUnlockScore [nextLevelToUnlock] - CurrentPlay.allTimeScore).ToString() + " Coins";
					break;
				}
			}

		}
	}

	// loads the main menu.
	public void LoadMenu(){
		Application.LoadLevel(0);
	}


	//loads the selected level
	public void LoadLevel(int levelIndex){
		
		// levelIndex is counted from 1 and checked against its own slot, the one Start fills for
		// that level.
		if (CurrentPlay.unlockedLevels [levelIndex] == 1) {
			Application.LoadLevel (levelIndex.ToString ());
		}
	}

	//exits the game.
	public void CloseGame(){
		Application.Quit ();
	}


	//loads the same level when replay button pressed. Keeps track of replays and flags an ad on certain replays. 
	public void LoadSameLevel(){

		if (CurrentPlay.replays >= 0) {

			CurrentPlay.replayed = true;

			// Counter values 0 and 2 flag an ad, and 2 resets the counter to 0.
			if (CurrentPlay.replays == 2) {
				
				CurrentPlay.adFlag = true;
				CurrentPlay.replays = 0;

			} else if (CurrentPlay.replays == 0) {

				CurrentPlay.adFlag = true;	

			}
				
		}
		CurrentPlay.lastLevelPlayed = CurrentPlay.currentLevel;
		Application.LoadLevel (Application.loadedLevelName);
			
	}

	//loads the next level after the player has won, by loading the next level in the build order.
	public void LoadNextLevel(){

		// Reads the saved total rather than CurrentPlay.allTimeScore, so only coins already
		// written to PlayerPrefs count; the last level has no next one.
		if (Application.loadedLevel + 1 < CurrentPlay.levelUnlockScore.Length && PlayerPrefs.GetInt ("allTimeScore") >= CurrentPlay.levelUnlockScore [Application.loadedLevel + 1]) {
			Application.LoadLevel (Application.loadedLevel + 1);		
		}
	}


	//video button functionality, rewards coins when the video is watched to the end
	public void VideoAdButton(){
		if (Advertisement.isReady ()) {
			var options = new ShowOptions { resultCallback = result =>{
					// Coins are granted only for Finished; skipped or failed videos give nothing.
					if(result == ShowResult.Finished){
						FreeCoins(50);}}};
				Advertisement.Show(null, options);

		}
	}

	//adds coins to the all time score and refreshes the level locks
	public void FreeCoins(int coins){
		CurrentPlay.allTimeScore += coins;

		TotalScoreText.text = CurrentPlay.allTimeScore.ToString ();
		PlayerPrefs.SetInt ("allTimeScore", CurrentPlay.allTimeScore);

		// Unlocks only ever switch to 1 and are never cleared here.
		for (int i = 0; i < 31; i++) {

			CurrentPlay.levelUnlockScore [i] = (250 * i) - 250;

			if (CurrentPlay.allTimeScore >= CurrentPlay.levelUnlockScore [i]) {
				CurrentPlay.unlockedLevels [i] = 1;
			}
		}


		CurrentPlay.unlockedLevels [0] = 1;
		CurrentPlay.levelUnlockScore [0] = 0;

		CurrentPlay.unlockedLevels [1] = 1;
		CurrentPlay.levelUnlockScore [1] = 0;

		for (int i = 0; i < 30; i++) {

			if (CurrentPlay.unlockedLevels [i + 1] == 1) {
				levelButtons [i].GetComponent<Button> ().enabled = true;
				lockImages [i].enabled = false;			
			} else {
				levelButtons [i].GetComponent<Button> ().enabled = false;
				lockImages [i].enabled = true;
			}
		}

		for (int i = 1; i < 31; i++) {
			if (CurrentPlay.unlockedLevels [i] == 0) {
				nextLevelToUnlock = i;
				unlockNextText.text = (CurrentPlay.levelUnlockScore [nextLevelToUnlock] - CurrentPlay.allTimeScore).ToString() + " Coins";
				break;
			}
		}
	}
}
