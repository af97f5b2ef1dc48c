/*
 * Runs the main menu. It handles the chapter carousel, level selection, options, cheat entry and
 * scene changes. The camera slides along x in 20-unit steps, one step per chapter, and currchap is
 * copied into Stat.cchap. Most buttons set ExecFaderTarget and start a fade-out. Update raises the
 * fader's alpha, and when alpha reaches 1 it calls ExecFader to carry out the action. Music volume
 * follows the fade so that the music drops as the screen darkens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public class GameScript : MonoBehaviour
{
	public Text UIChText;
	public Text UIChDesc;
	public Toggle _sfx;
	public Toggle _music;
	public Toggle _sound;
	public GameObject InfRunBtn;

	/// <summary>
	/// currchap is clamped to 1..20, the range the chapter name lookup below needs.
	/// </summary>
	void UpdateChapters()
	{
		if(currchap < 1)
		{
			currchap = 1;
		}
		
		if(currchap > 20)
		{
			currchap = 20;
		}

		{	
			UIChDesc.gameObject.SetActive(true);
			UIChText.gameObject.SetActive(true);
		}

		UIChText.text = "Chapter " + currchap.ToString();
		UIChDesc.text = Stat.ChapterNameString[currchap - 1];

		// Only chapter objects within two of the current chapter stay active. For example,
		// currchap 5 keeps indices 3..7, where index 4 is the current chapter.
		for (int i = 0; i < 21; i++) 
		{
			if(i == currchap - 2 || i == currchap - 1|| i == currchap || i == currchap + 1 || i == currchap + 2)
			{
				if(!chapter[i].activeInHierarchy)
				{
					chapter[i].gameObject.SetActive(true);
				}
			}
			else if(chapter[i].activeInHierarchy)
			{
				chapter[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// If no ad is ready, nothing happens and no later retry is made.
	/// </summary>
	public void ShowAd()
	{
		if (Advertisement.IsReady("defaultZone"))
		{
			Advertisement.Show("defaultZone");
		}
	}

	public void PatreonPress()
	{
		Application.OpenURL("http://www.patreon.com/examplestudio");
	}

	public void WebsitePress()
	{
		Application.OpenURL("http://www.studio.example");
	}

	public void MoreGamesPress()
	{
	}

	/// <summary>
	/// Fader targets are 0 start menu, 1 scene 3, 2 story or level, 3 quit, 4 goals scene, and 5
	/// infinite run. Each handler only sets the target and starts the fade-out, and ExecFader acts
	/// once the screen is fully dark.
	/// </summary>
	public void ShopBtnPress()
	{
		fading = true;

		ExecFaderTarget = 1;
		FaderImg.gameObject.SetActive(true);
	}

	public void ExitBtnPress()
	{
		fading = true;
		
		ExecFaderTarget = 3;
		FaderImg.gameObject.SetActive(true);
	}

	public void PlayBtnPress() //level menu btn
	{
		fading = true;
		
		ExecFaderTarget = 2;
		FaderImg.gameObject.SetActive(true);
	}

	public void StartBtnPress()
	{
		fading = true;
		
		ExecFaderTarget = 0;
		FaderImg.gameObject.SetActive(true);
	}

	public void GoalsBtnPress()
	{
		fading = true;
		
		ExecFaderTarget = 4;
		FaderImg.gameObject.SetActive(true);
	}

	/// <summary>
	/// The toggles are loaded from the saved settings, so closing the options without
	/// OptionsYesPress throws the changes away.
	/// </summary>
	public void OptionsBtnPress()
	{
		_music.isOn = Stat.PCData.iwantmusic;
		_sound.isOn = Stat.PCData.iwantsound;
		_sfx.isOn = Stat.PCData.iwantsfx;
	}
	
	/// <summary>
	/// The new settings are saved at once through Stat.FileUpdate.
	/// </summary>
	public void OptionsYesPress()
	{
		Stat.PCData.iwantsfx = _sfx.isOn;
		Stat.PCData.iwantmusic = _music.isOn;
		Stat.PCData.iwantsound = _sound.isOn;
		Stat.FileUpdate();
	}

	public void InfRunPress()
	{
		fading = true;
		
		ExecFaderTarget = 5;
		FaderImg.gameObject.SetActive(true);
	}

	public void LvlSelUpPress()
	{
		// The upper bound comes from LastLevel, so locked levels in the furthest chapter cannot be
		// picked.
		if(Stat.Currlvl < LastLevel())
		{
			Stat.Currlvl ++;
		}

		UpdateLvlSel();
	}

	public void LvlSelDownPress()
	{
		if(Stat.Currlvl > 1)
		{
			Stat.Currlvl --;
		}

		UpdateLvlSel();
	}

	/// <summary>
	/// The arrow buttons are hidden only when the level equals a bound exactly. The chapter arrows
	/// are also refreshed here.
	/// </summary>
	public void UpdateLvlSel()
	{
		if(Stat.Currlvl == 1)
		{
			lvlseldownbtn.SetActive(false);
		}
		else
		{
			lvlseldownbtn.SetActive(true);
		}

		if(Stat.Currlvl == LastLevel())
		{
			lvlselupbtn.SetActive(false);
		}
		else
		{
			lvlselupbtn.SetActive(true);
		}

		CurrLvlText.text = Stat.Currlvl.ToString();

		if(!CanMoveCam(true))
		{
			rightbtn.SetActive(false);
		}
		else
		{
			rightbtn.SetActive(true);
		}
		
		if(!CanMoveCam(false)) 
		{
			leftbtn.SetActive(false);
		}
		else
		{
			leftbtn.SetActive(true);
		}
	}

	/// <summary>
	/// In the furthest chapter reached, the limit is the last unlocked level. Every earlier chapter
	/// offers all 10 levels.
	/// </summary>
	int LastLevel()
	{
		if(Stat.cchap == Stat.PCData.ChapterReached)
		{
			return Stat.PCData.LastUnlockedLevel;
		}

		return 10;
	}

	public GameObject firstpanel;
	public GameObject menupanel;
	public GameObject addpanel;
	public GameObject lvlselpanel;
	public GameObject leftbtn;
	public GameObject rightbtn;
	public GameObject lvlselupbtn;
	public GameObject lvlseldownbtn;
	public Text CurrLvlText;
	
	/// <summary>
	/// This is the chapter shown, counted from 1.
	/// </summary>
	int currchap;
	/// <summary>
	/// This is set when a slide starts and cleared when the camera reaches tarX, so a second press
	/// cannot stack another move.
	/// </summary>
	bool blockshift;
	
	public GameObject[] chapter = new GameObject[21];
	
	public Camera c;

	private AudioSource asou;
	public AudioSource ClickerA;

	public Image FaderImg;
	bool fading;
	public int ExecFaderTarget;
	/// <summary>
	/// This ensures SelronoLogoMode is set only once, on the first complete fade-in.
	/// </summary>
	bool setrefa;

	public Text CheatText;
	public GameObject CheatAd;
	public GameObject CheatPanel;

	/// <summary>
	/// The ad prompt appears only if a cheat code has been used.
	/// </summary>
	public void CloseCheatPanel()
	{
		if(Stat.cheat0)
		{
			CheatAd.SetActive(true);
		}

		CheatPanel.SetActive(false);
	}

	public void CloseCheatAd()
	{
		CheatAd.SetActive(false);
		Stat.cheat0 = false;

		CheatPanel.SetActive(false);
	}

	public void WatchCheatAd()
	{
		Stat.cheat0 = true;
		CheatAd.SetActive(false);
		
		CheatPanel.SetActive(false);
	}

	/// <summary>
	/// The "x" key submits the text and then clears it whether or not it matched. Any other key
	/// appends to the text while it is under 20 characters. Some codes turn off a conflicting flag:
	/// cheat2 and cheat3 clear each other, and cheat4 clears cheat1.
	/// </summary>
	public void PressCheatBtn(string pressed)
	{
		string crtxt = CheatText.text;

		if(pressed == "x")
		{
			if(crtxt == "cagedbeachbabe")
			{
				Stat.cheat1 = true;
				Stat.cheat0 = true; //cheats used
			}

			if(crtxt == "deacidifieddeadhead")
			{
				Stat.cheat2 = true;
				Stat.cheat3 = false;
				Stat.cheat0 = true; //cheats used
			}

			if(crtxt == "beheadedhag")
			{
				Stat.cheat3 = true;
				Stat.cheat2 = false;
				Stat.cheat0 = true; //cheats used
			}

			if(crtxt == "deifiedcicada")
			{
				Stat.cheat4 = true;
				Stat.cheat1 = false;
				Stat.cheat0 = true; //cheats used
			}

			if(crtxt == "jaggedjade")
			{
				Stat.cheat5 = true;
				Stat.cheat0 = true; //cheats used
			}
  
			CheatText.text = string.Empty;
		}
		else if(crtxt.Length < 20)
		{
			CheatText.text += pressed;
		}
	}

	public void ExecFader()
	{
		switch (ExecFaderTarget)
		{
			case 0:
				StartGame();
				break;
			case 1:
				// The music position is stored so that the shop and goals scenes can resume from
				// this point.
				Stat.musicnt = asou.time;
				SceneManager.LoadScene(3);
				break;
			case 2:
				Stat.FileUpdate();
				Stat.CanShowAd = true;
				// The level type is looked up from the current chapter, counted from 1, in
				// LvlChapType.
				Stat.LvlType = Stat.LvlChapType[currchap - 1];
				Stat.ResetLvl();

				Stat.musicnt = 0;

				Stat.NormalLevel = true;

				// Scene 5 is loaded while a story entry below 21 has been reached but not yet
				// shown. Otherwise scene 2 is loaded.
				if(Stat.PCData.ChapterReached >= Stat.PCData.StoryToShow && Stat.PCData.StoryToShow < 21)
				{
					SceneManager.LoadScene(5);
				}
				else
				{
					SceneManager.LoadScene(2);
				}

				break;
			case 3:
				Application.Quit();
				break;
			case 4:
				Stat.UpGoal();
				Stat.musicnt = asou.time;
				SceneManager.LoadScene(4);
				break;		
			case 5:
				Stat.FileUpdate();
				Stat.CanShowAd = true;
				Stat.LvlType = Stat.LvlChapType[currchap - 1];
				Stat.ResetLvl();
				
				Stat.musicnt = 0;
				
				Stat.NormalLevel = false;
				
				SceneManager.LoadScene(6);
				break;	
			default:
				break;
		}

		// For target 0 no scene loads, so clearing fading lets Update fade the overlay back out.
		fading = false;
	}

	public void StartGame()
	{
		firstpanel.SetActive(false);
		menupanel.SetActive(true);
		addpanel.SetActive(true);
		lvlselpanel.SetActive(true);
		
		MoveCamTo(Stat.PCData.ChapterReached);
	}
	
	// Use this for initialization
	void Start ()
	{
		// The save is loaded before anything else reads Stat.PCData. Cheats 1..5 are reset on
		// every menu load, but cheat0 is kept.
		Stat.Start();
		Stat.LoadGame();

		Stat.cheat1 = false;
		Stat.cheat2 = false;
		Stat.cheat3 = false;
		Stat.cheat4 = false;
		Stat.cheat5 = false;

		Time.timeScale = 1;

		Stat.Dist = 0;

		UpdateLvlSel();

		FaderImg.gameObject.SetActive(true);

		if(c)
		{
			// The field of view follows the aspect ratio, clamped to 55..86. For example,
			// 1080/1920*100-1 gives 55.25, and 4:3 gives 74.
			float hs = ((float)Screen.height / Screen.width) * 100 - 1;

			if(hs < 55)
			{
				hs = 55;
			}

			if(hs > 86)
			{
				hs = 86;
			}

			c.fieldOfView = hs;
		}
		
		// A chapter above zero means the player came back from play. The title panel is skipped,
		// and the ad has a 1-in-10 chance because Range(0,10) gives 0..9.
		if(Stat.cchap > 0)
		{
			firstpanel.SetActive(false);
			menupanel.SetActive(true);
			addpanel.SetActive(true);
			lvlselpanel.SetActive(true);
			
			MoveCamTo(Stat.cchap);

			if(Stat.CanShowAd && UnityEngine.Random.Range(0, 10) == 4)
			{
				ShowAd();
			}
		}

		InfRunBtn.SetActive(true);

		asou = gameObject.GetComponent<AudioSource>();
		asou.enabled = Stat.PCData.iwantmusic;

		//for click
		ClickerA.enabled = Stat.PCData.iwantsound;

		//seek
		if(asou.enabled)
		{
			// Playback resumes at the stored position, and level starts reset that position to 0.
			asou.time = Stat.musicnt;
		}
	}

	void OnApplicationPause(bool isPaused)
	{
		if (isPaused)
		{


		}
		else
		{

		}

	}
	
	public void adshow()
	{
	}

	/// <summary>
	/// A tarX of 380 is chapter 20 (20*20-20). Moving right also stops at the furthest chapter
	/// reached.
	/// </summary>
	public bool CanMoveCam(bool MoveRight = true)
	{
		if(MoveRight && tarX >= 380)
		{
			return false;
		}

		if(MoveRight && currchap >= Stat.PCData.ChapterReached)
		{
			return false;
		}

		if(!MoveRight && tarX <= 0)
		{
			return false;
		}

		return true;
	}
	
	public void MoveCam(bool MoveRight = true)
	{
		if(!CanMoveCam(MoveRight))
		{
			return;
		}

		// tarXM is the halfway point of the 20-unit step, where Update switches from speeding up
		// to slowing down. While blockshift is set, the target stays put but the buttons and level
		// selection below are still refreshed.
		if(MoveRight)
		{
			if(!blockshift)
			{
				tarX += 20;
				tarXM = tarX - 10;

				currchap ++;

				blockshift = true;
			}
		}
		else
		{
			if(!blockshift)
			{
				tarX -= 20;
				tarXM = tarX + 10;

				currchap --;

				blockshift = true;
			}
		}
		
		Stat.cchap = currchap;

		InfRunBtn.SetActive(true);

		if(!CanMoveCam(true)) 
		{
			rightbtn.SetActive(false);
		}
		else
		{
			rightbtn.SetActive(true);
		}
		
		if(!CanMoveCam(false)) 
		{
			leftbtn.SetActive(false);
		}
		else
		{
			leftbtn.SetActive(true);
		}

		// Changing chapter resets the selection to the highest level available there.
		Stat.Currlvl = LastLevel();
		UpdateLvlSel();

		// The chapter title stays hidden until the slide ends and UpdateChapters shows it again.
		UIChDesc.gameObject.SetActive(false);
		UIChText.gameObject.SetActive(false);
	}

	public void MoveCamTo(int ch = 1)
	{
		int mch = ch;

		if(mch < 1)
		{
			mch = 1;
		}

		if(mch > 20)
		{
			mch = 20;
		}

		// This is a jump rather than a slide. For example, chapter 5 gives tarX 80, and because
		// the position already matches, Update does not animate.
		tarX = mch * 20 - 20;
		
		transform.position = new Vector3(tarX, 0, 0);
		
		currchap = mch;
		
		aspeed = 1;
		
		
		
		if(!CanMoveCam(true)) 
		{
			rightbtn.SetActive(false);
		}
		else
		{
			rightbtn.SetActive(true);
		}
		
		if(!CanMoveCam(false)) 
		{
			leftbtn.SetActive(false);
		}
		else
		{
			leftbtn.SetActive(true);
		}
		
		UpdateChapters();
		
		Stat.cchap = currchap;

		Stat.Currlvl = LastLevel();
		UpdateLvlSel();

		InfRunBtn.SetActive(true);
	}
	
	/// <summary>
	/// The camera starts one step left of chapter 1 until MoveCamTo places it.
	/// </summary>
	float tarX = -20;
	float tarXM = -10;
	float aspeed = 1;
	float maxspeed = 10;

	// Update is called once per frame
	void Update ()
	{
		// Fading in, alpha drops by Stat.FadeMod per second and the music volume rises as 1 minus
		// alpha.
		if(!fading)
		{
			if(FaderImg.color.a > 0)
			{
				Color tmp = FaderImg.color;
				
				tmp.a -= Time.deltaTime * Stat.FadeMod;
				asou.volume = 1 - tmp.a;

				if(tmp.a < 0)
				{
					tmp.a = 0;
					asou.volume = 1;

					FaderImg.gameObject.SetActive(false);

					// SelronoLogoMode is set only after the first fade-in of this menu.
					if(!setrefa)
					{
						Stat.SelronoLogoMode = 1;
						setrefa = true;
					}
				}
			
				FaderImg.color = tmp;
			}
		}

		if(fading)
		{
			if(FaderImg.color.a < 1)
			{
				Color tmp = FaderImg.color;
				
				tmp.a += Time.deltaTime * Stat.FadeMod;
				asou.volume = 1 - tmp.a;

				if(tmp.a >= 1)
				{
					tmp.a = 1;
					asou.volume = 0;

					ExecFader();
				}
				
				FaderImg.color = tmp;
			}
		}

		
		// Before tarXM the speed factor grows by 10 per second, and after it the factor shrinks.
		// It is held within 1..10, so the camera moves at 10..100 units per second.
		if(transform.position.x < tarX)
		{
			Vector3 tmp = transform.position;

			if(tmp.x < tarXM)
			{
				aspeed += Time.deltaTime * 10;
			}

			if(tmp.x > tarXM)
			{
				aspeed -= Time.deltaTime * 10;
			}

			if(aspeed > maxspeed)
			{
				aspeed = maxspeed;
			}

			if(aspeed < 1)
			{
				aspeed = 1;
			}

			tmp.x += Time.deltaTime * 10 * aspeed;

			// Reaching or passing the target snaps to it, ends the slide and unlocks further moves.
			if(tmp.x >= tarX)
			{
				blockshift = false;
				tmp.x = tarX;
				aspeed = 1;

				UpdateChapters();
			}
			
			transform.position = tmp;
		}
		
		if(transform.position.x > tarX)
		{
			Vector3 tmp = transform.position;
			
			if(tmp.x > tarXM)
			{
				aspeed += Time.deltaTime * 10;
			}
			
			if(tmp.x < tarXM)
			{
				aspeed -= Time.deltaTime * 10;
			}
			
			if(aspeed > maxspeed)
			{
				aspeed = maxspeed;
			}
			
			if(aspeed < 1)
			{
				aspeed = 1;
			}

			tmp.x -= Time.deltaTime * 10 * aspeed;
			
			if(tmp.x <= tarX)
			{
				blockshift = false;
				tmp.x = tarX;
				aspeed = 1;

				UpdateChapters();
			}
			
			transform.position = tmp;
		}

		// Escape quits at once, with no fade.
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.Quit();
		}

		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			MoveCam(false);
		}

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			MoveCam(true);
		}
	}
}
