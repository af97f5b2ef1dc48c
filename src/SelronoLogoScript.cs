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
		// Mode 1 drops the X mark and moves the main logo with it once below 0; mode 2 raises both
		// back to 0; mode 3 ends the animation.
		switch (Stat.SelronoLogoMode)
		{
		case 1:
		{
			Vector3 localPosition = LogoX.transform.localPosition;
			localPosition.y -= Time.deltaTime * 5f;
			// Depth follows height: at y = 0.4 the depth is -0.1.
			localPosition.z = localPosition.y / -4f;
			// The sound plays once per session, since the flag is kept in Stat.
			if (localPosition.y <= 0.4f && !Stat.refasoundplayed)
			{
				GetComponent<AudioSource>().Play();
				Stat.refasoundplayed = true;
			}
			if (localPosition.y <= -0.175f)
			{
				localPosition.y = -0.175f;
				localPosition.z = 0f;
				Stat.SelronoLogoMode = 2;
			}
			if (localPosition.y < 0f)
			{
				Vector3 localPosition2 = LogoMain.transform.localPosition;
				localPosition2.y = localPosition.y;
				LogoMain.transform.localPosition = localPosition2;
			}
			LogoX.transform.localPosition = localPosition;
			break;
		}
		case 2:
		{
			Vector3 localPosition3 = LogoX.transform.localPosition;
			Vector3 localPosition4 = LogoMain.transform.localPosition;
			localPosition3.y += Time.deltaTime * 3f;
			localPosition4.y = localPosition3.y;
			if (localPosition3.y > 0f)
			{
				localPosition3.y = 0f;
				localPosition4.y = 0f;
				Stat.SelronoLogoMode = 3;
			}
			LogoX.transform.localPosition = localPosition3;
			LogoMain.transform.localPosition = localPosition4;
			break;
		}
		}
	}
}
