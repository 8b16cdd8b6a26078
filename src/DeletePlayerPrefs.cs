/*
 * Erases every saved PlayerPrefs key as soon as this object starts.
 */
using UnityEngine;

public class DeletePlayerPrefs : MonoBehaviour {

	void Start () {
		PlayerPrefs.DeleteAll ();
	}
}
