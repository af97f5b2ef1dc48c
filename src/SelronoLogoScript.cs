/*
 * Animates two logo parts as a small state machine on Stat.SelronoLogoMode: mode 1 drops LogoX,
 * mode 2 lifts both parts back to zero, and other modes do nothing.
 */
using UnityEngine;

public class SelronoLogoScript : MonoBehaviour
{
	public GameObject LogoMain;

	public GameObject LogoX;

	private void Start()
	{
	}

	private void Update()
	{
		switch (Stat.SelronoLogoMode)
		{
		case 1:
		{
			Vector3 logoXPos = LogoX.transform.localPosition;
			logoXPos.y -= Time.deltaTime * 5f;
			// Depth follows height, so at a y of 0.4 the z is -0.1.
			logoXPos.z = logoXPos.y / -4f;
			// Stat.refasoundplayed keeps the sound from playing again on later frames.
			if (logoXPos.y <= 0.4f && !Stat.refasoundplayed)
			{
				GetComponent<AudioSource>().Play();
				Stat.refasoundplayed = true;
			}
			// At -0.175 the drop stops and mode 2 begins; LogoMain follows LogoX only while LogoX
			// is below zero.
			if (logoXPos.y <= -0.175f)
			{
				logoXPos.y = -0.175f;
				logoXPos.z = 0f;
				Stat.SelronoLogoMode = 2;
			}
			if (logoXPos.y < 0f)
			{
				Vector3 logoMainPos = LogoMain.transform.localPosition;
				logoMainPos.y = logoXPos.y;
				LogoMain.transform.localPosition = logoMainPos;
			}
			LogoX.transform.localPosition = logoXPos;
			break;
		}
		case 2:
		{
			Vector3 logoXPos = LogoX.transform.localPosition;
			Vector3 logoMainPos = LogoMain.transform.localPosition;
			logoXPos.y += Time.deltaTime * 3f;
			logoMainPos.y = logoXPos.y;
			// Both parts rise at 3 units per second, and reaching 0 sets mode 3, which ends the
			// animation.
			if (logoXPos.y > 0f)
			{
				logoXPos.y = 0f;
				logoMainPos.y = 0f;
				Stat.SelronoLogoMode = 3;
			}
			LogoX.transform.localPosition = logoXPos;
			LogoMain.transform.localPosition = logoMainPos;
			break;
		}
		}
	}
}
