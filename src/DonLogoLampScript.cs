using UnityEngine;

public class DonLogoLampScript : MonoBehaviour
{
	Light mylight;

	// Use this for initialization
	void Start ()
	{
		mylight = gameObject.GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Light intensity follows the parent's x scale, so a scale of 0.5 gives intensity 1.
		mylight.intensity = transform.parent.localScale.x * 2;
	}
}
