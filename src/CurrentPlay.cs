/*
 * Static progress state shared across scenes: the current level, scores, win and replay flags, and
 * per-level unlock tables.
 */
using UnityEngine;

public class CurrentPlay : MonoBehaviour {

	public static int currentLevel;
	public static int currentScore;
	public static int allTimeScore;
	/// <summary>
	/// Both tables have 31 entries, so level indexes run from 0 to 30.
	/// </summary>
	public static int[] levelUnlockScore = new int[31];
	public static int[] unlockedLevels = new int[31];
	public static bool won;
	public static bool videoTime;
	public static int replays;
	public static int lastLevelPlayed;
	public static bool adFlag;
	public static bool replayed;
	public static bool wonLastLevel;
}
