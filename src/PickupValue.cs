/*
 * Keeps a running coin total from "item"-tagged triggers. Entering one adds its Pickup value;
 * leaving subtracts it and spawns a camera-facing bubble showing the deduction. Update redraws the
 * total outside level 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class PickupValue : MonoBehaviour {

	//pickup
	public int sumValue;

	//UI components
	public Text coinText;
	public GameObject bubble;

	void Update()
	{
		if (Application.loadedLevel !=0)
		{
			coinText.text = sumValue.ToString();
		}
	}

	void OnTriggerEnter( Collider col)
	{
		if (col.gameObject.tag == "item")
		{
			sumValue = sumValue + col.GetComponent<Pickup>().value;
			coinText.text = sumValue.ToString();
		}
	}	
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "item")
		{
			GameObject bubbleClone = Instantiate(bubble, col.transform.position, Camera.main.transform.rotation) as GameObject;
			bubbleClone.GetComponentInChildren<Text>().text = "- " + col.GetComponent<Pickup>().value.ToString();
			sumValue = sumValue - col.GetComponent<Pickup>().value;
			coinText.text = sumValue.ToString();
		}
	}
}
