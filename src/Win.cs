using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Decides win or loss for the level, saves the level high score and shows an interstitial once per
/// result.
/// </summary>
public class Win : MonoBehaviour {

	//script vars
	public int score;
	public PickupValue pickupTrigger;

	//canvas
	public Canvas winCanvas;
	public Canvas playCanvas;
	private bool won = false;

	//Texts
	public Text winScore;
	public Text winLabel;
	//variables
	private int bestHighScore;

	public void Start()
	{
		//load level and current play values
		CurrentPlay.currentLevel = Application.loadedLevel;
		// Replays count only when the same level is loaded consecutively; lastLevelPlayed is set
		// on a loss or a new high score.
		CurrentPlay.won = false;

		//replay and adUnit values
		//if last two levels are the same
		if (CurrentPlay.currentLevel == CurrentPlay.lastLevelPlayed)
		{
			CurrentPlay.replays ++;
			print (CurrentPlay.replays);
		}
		//if not the same, reset the replays
		else 
		{
			CurrentPlay.replays = 0;
			CurrentPlay.replayed = false;
		}

		//prepare ad triggers
		if (CurrentPlay.adFlag == true)
		{
			print ("cache ad!!!");
			AdMobHelper.RequestNewAd();
		}
			
		//read bestHighScore value from player prefs
		bestHighScore = PlayerPrefs.GetInt("level " +CurrentPlay.currentLevel.ToString());

		//disable win canvas
		winCanvas.enabled = false;
		playCanvas.enabled = true;
	}

	public void Update()
	{

		score = pickupTrigger.sumValue;

		// A total under 100 ends the run as a loss at once, including at level start with no
		// coins.
		if ((score < 100) && (won == false))
		{
			CurrentPlay.lastLevelPlayed = CurrentPlay.currentLevel;
			winLabel.text = "YOU LOSE!";
			winScore.text = 0.ToString();
			winCanvas.enabled = true;
			playCanvas.enabled = false;
			// won flags that a result was shown, win or lose, and stops both paths from firing
			// again.
			won = true;

			//call ad
			if (CurrentPlay.adFlag == true)
			{
				if (AdMobHelper.interstitial.IsLoaded()) 
					
				{
					AdMobHelper.interstitial.Show();
				}
				// Cleared even when no ad was loaded, so a failed load skips the ad for this
				// result.
				CurrentPlay.adFlag = false;
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		// Runs on every stay frame before the stop check, so a new high score saves even without
		// stopping.
		win();

		score = pickupTrigger.sumValue;

		// The car counts as stopped at 0.5 or slower.
		if ((col.GetComponentInParent<Rigidbody>().velocity.magnitude <= 0.5f) && (won == false))
		{
			winLabel.text = "YOU WIN!";
			winScore.text = score.ToString();
			winCanvas.enabled = true;
			playCanvas.enabled = false;
			won = true;
			//call ad
			if (CurrentPlay.adFlag == true)
			{
				if (AdMobHelper.interstitial.IsLoaded()) 

				{
					AdMobHelper.interstitial.Show();
				}
				CurrentPlay.adFlag = false;
			}
		}
	}

	public void win()
	{
		if (score > bestHighScore)
		{
			CurrentPlay.lastLevelPlayed = CurrentPlay.currentLevel;
			// Adds only the improvement over the stored best to the all-time score.
			PlayerPrefs.SetInt("allTimeScore", CurrentPlay.allTimeScore + (score - bestHighScore));
			PlayerPrefs.SetInt("level " + CurrentPlay.currentLevel.ToString(), score);
			CurrentPlay.won = true;
		}
	}
}
