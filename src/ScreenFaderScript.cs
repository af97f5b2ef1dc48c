/*
 * Fades its Image to opaque while Fading is set, then calls ExecFader on the linked GameScript, or
 * on the CameraScript when no game is linked. It then fades back out and deactivates itself,
 * taking one second of scaled time in each direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFaderScript : MonoBehaviour
{
	public GameScript game;

	public CameraScript cam;

	private Image MyImg;

	public bool Fading = true;

	private bool Menu = true;

	private void EnableMe()
	{
		MyImg = GetComponent<Image>();
		if (!MyImg)
		{
			gameObject.SetActive(false);
		}
		Fading = true;
		// With neither target linked, the fader deactivates itself.
		if (game)
		{
			Menu = true;
		}
		else if (cam)
		{
			Menu = false;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void ExecuteAction()
	{
		if (Menu)
		{
			game.ExecFader();
		}
		else
		{
			cam.ExecFader();
		}
		Fading = false;
	}

	private void Start()
	{
		EnableMe();
	}

	private void OnEnable()
	{
		EnableMe();
	}

	private void Update()
	{
		if (!Fading && MyImg.color.a > 0f)
		{
			Color color = MyImg.color;
			color.a -= Time.deltaTime;
			if (color.a < 0f)
			{
				color.a = 0f;
				gameObject.SetActive(false);
			}
			MyImg.color = color;
		}
		if (!Fading)
		{
			return;
		}
		if (MyImg.color.a < 1f)
		{
			Color color = MyImg.color;
			color.a += Time.deltaTime;
			if (color.a > 1f)
			{
				color.a = 1f;
				ExecuteAction();
			}
			MyImg.color = color;
		}
	}
}
