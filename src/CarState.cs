/*
 * Holds one shared speed value that starts at 1 and can be read from any script.
 */
using UnityEngine;

public class CarState : MonoBehaviour {

	public static int speed = 1;
}
