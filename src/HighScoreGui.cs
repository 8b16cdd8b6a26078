/*
 * On start, shows the saved score for the loaded scene. Once CurrentPlay.won becomes true, it
 * spawns the new-high-score canvas one time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreGui : MonoBehaviour {

	void Start () {

		lastHighScore.text = PlayerPrefs.GetInt ("level " + Application.loadedLevel.ToString()).ToString();
		Instantiate(lastHighScoreCanvas);
		done = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (CurrentPlay.won && !done) {
			Instantiate (NewHighScoreCanvas);
			// The done flag keeps the canvas from spawning again on later frames while won stays
			// true.
			done = true;
		}
	}


	public Canvas NewHighScoreCanvas;
	public Canvas lastHighScoreCanvas;
	public Text lastHighScore;
    bool done;
}
