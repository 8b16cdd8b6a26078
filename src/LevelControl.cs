/*
 * Empty behaviour with no fields or methods.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

}
