/*
 * Holds the amount PickupValue adds or subtracts for this item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pickup : MonoBehaviour {
	public int value;
}
