/*
 * Runs one endless-run session. Start reads the chapter, level and saved data from the static Stat
 * class, sets up lighting, music, speed, tile set and bailout price, then freezes time for a
 * three-second intro. Each Update then moves the runner along x, spawns obstacles ahead of it,
 * turns keys and on-screen buttons into crossfades on the ALinda animator, and runs the fader and
 * camera shake. OnTriggerEnter compares the current animator state with the collider's ID and
 * either passes, defeats the enemy or calls KillMe. KillMe stops the run and starts a fade; when
 * the fade reaches full opacity, ExecFader acts on fadetarget, which leads to the result and
 * bailout panels and, after a paid gem bailout, to ResurrectMe.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class CameraScript1 : MonoBehaviour
{

/// <summary>
/// Indexed by Stat.LvlEnvID in Start. A slot is activated only when the id is within 0..9 and the
/// slot is non-null; the non-lava level types set the id to -1, so for them nothing is activated.
/// </summary>
public GameObject[] Env = new GameObject[10];
/// <summary>
/// Skybox per brightness level, indexed by Stat.LvlBrightness. The chapter table sets that level to
/// 0..4, and some level types cap it further.
/// </summary>
public Material[] Sky = new Material[5];
/// <summary>
/// All eight entries are deactivated in Start when the player has turned effects off.
/// </summary>
public GameObject[] feff = new GameObject[8];

/// <summary>
/// Gem cost of the next resurrection. Start sets it by chapter band (1 for chapters 1-5, 2 for
/// 6-10, 4 for 11-15, 8 for 16-20), and AdBtnClick doubles it after each payment. A chapter-6 run
/// therefore costs 2, then 4, then 8 gems. It returns to the band value only when the scene loads
/// again.
/// </summary>
int CurrentBailoutPrice = 1;
/// <summary>
/// The layer-0 state name and normalizedTime of this animator decide whether input is accepted, how
/// each collision ends and when a random run variant may play.
/// </summary>
public Animator ALinda;
public Animator AWD;
public Animator AFE;
public Animator AHZ1;
public Animator AHZ2;
public Animator AChains;
public Animator AVinesTop;
public Animator AVinesBottom;
public Animator APrisoner;
public Animator APrisonerBottom;
public Animator APrisonerBottom2;
public Animator AWDb;
public Animator AFEb;
public Animator AHZ1b;
public Animator AHZ2b;
public Animator AChainsb;
public Animator AVinesTopb;
public Animator AVinesBottomb;
public Animator APrisonerb;
public Animator APrisonerBottomb;
public Animator APrisonerBottom2b;
/// <summary>
/// Single pooled hole hazards. PutSth moves one of them to a new hole position each time instead of
/// creating copies.
/// </summary>
public GameObject HoleSpikes1;
public GameObject HoleSpikes2;
public GameObject HoleSpikes3;
public GameObject HoleGears1;
public GameObject PipeT1;
public GameObject PipeB1;
public GameObject Fence1;
public GameObject Fence2;
public GameObject Fence3;
public GameObject SlideRock1;
public GameObject SlideRock2;
public GameObject Stalactite1;
public GameObject Stalactite2;
public GameObject Lava;
/// <summary>
/// Placed at x = rungoal * 2 because the score shown to the player is Stat.Dist / 2.
/// </summary>
public GameObject HighScoreMarker;

public ParticleSystem Hitps;
public ParticleSystem Dieps;
public ParticleSystem Pickps;
public ParticleSystem Invps;

public int MyAction = 0;
/// <summary>
/// AudioSource on this object that plays the won and lost clips. It is fetched at the end of Start,
/// so KillMe and WinGame depend on Start having run.
/// </summary>
AudioSource asour;
/// <summary>
/// Music per chapter, indexed 0..9 by Start's chapter switch.
/// </summary>
public AudioClip[] GameClip = new AudioClip[10];
/// <summary>
/// Slots 0-2 play when the player lands a hit and slots 3-5 when the player dies (see
/// PlayHitSound).
/// </summary>
public AudioClip[] HitSound = new AudioClip[6];
public AudioClip LostClip;
public AudioClip WonClip;




public AudioSource ClickerA;
public AudioSource MusicA;
public AudioSource HitA;
public EnvSoundScript envs;

/// <summary>
/// Counts 0..60 and wraps. Update runs the shake roll when it equals 3 and the run-variant roll
/// when it equals 10, so each happens once per 61-frame cycle.
/// </summary>
int FrameCounter = 0;

public Light sun;
public Light amulet;
/// <summary>
/// Time.time at which a scheduled amulet flash begins; -1 means no flash is pending.
/// </summary>
float FlashDelay = -1;
/// <summary>
/// Intensity the amulet light moves toward at 10 units per second. It rises to the flash peak and
/// is then set back to Stat.LvlAmuletLight.
/// </summary>
float FlashTarget = Stat.LvlAmuletLight;
/// <summary>
/// Camera local position before any shake. Shaking always starts from it and restores it.
/// </summary>
public Vector3 OrPos;
public Camera MyCam;

/// <summary>
/// Cooldown for jump and slide. A press sets it to 1, and Update drains it at 2 per second, so the
/// cooldown lasts half a second. KillMe and WinGame set it to 999; Update never drains values above
/// 100, which keeps input locked until ResurrectMe clears it.
/// </summary>
float BlockBtn = 0;
/// <summary>
/// The same cooldown for the hit action, with the same 999 lock.
/// </summary>
float BlockBtn2 = 0;

/// <summary>
/// chaptex is indexed by chapter minus one, clamped to 0..19, and its texture is put on chapmat at
/// index Stat.LvlType.
/// </summary>
public Texture[] chaptex = new Texture[20];
public Material[] chapmat = new Material[6];

public ReflectionProbe rprobe;

public Image FaderImg;
/// <summary>
/// ExecFader reads this once the fader reaches full opacity and then resets it to -1. Values -1 and
/// 3 trigger nothing.
/// </summary>
public int fadetarget = -1;
// 0        menu
// 1        resurrect
// 2        lose text
// 3        win, keep this cam
// 4        run again

public Text S_Chapter;
public Text S_Level;
public Text S_Goal1;
public GameObject GoalPanel;

public GameObject ResultPanel;
public GameObject CamD;
Vector3 CamdTar;
/// <summary>
/// The chapter's saved high score for the infinite run, copied in Start. A value below 1 means
/// there is no goal: progress stays 0 and the goal text changes.
/// </summary>
int rungoal = -1;

//cheatstuff
public DressScript dress;
/// <summary>
/// While true, Update returns before movement, shaking, animation input and the trail timer, though
/// the fader still runs.
/// </summary>
public bool Stopped = false;
/// <summary>
/// Real time at which Start froze the game. Update compares it with realtimeSinceStartup because
/// scaled time does not advance at timeScale 0.
/// </summary>
float starttick = 0;

/// <summary>
/// Enabled for the fogged, non-lava level types and disabled for types 0 and 4.
/// </summary>
public GameObject Black1;
public GameObject Black2;

public GameObject cheattop1;
public GameObject cheattop2;
public GameObject cheatbottom1;
public GameObject cheatbottom2;

//bottom left control stuff
bool jumpb = false;
bool slideb = false;

public Text LvlEnd_Chapter;
public Text LvlEnd_Result;
public Text AdBtnText;
public Text NoGemT;
public GameObject LvlEnd_AdContBtn;
public GameObject LvlFailPanel;
public GameObject ResurrBtn;
public GameObject AdFailPanel;

/// <summary>
/// The hit button's request flag, consumed by the next Update in the same way as jumpb and slideb.
/// </summary>
bool hitb = false;

/// <summary>
/// One-shot request for Update to move CamD to CamDomXOffset; Update clears it once the move is
/// done.
/// </summary>
bool MovingCamDom = false;
/// <summary>
/// Camera rotation saved by ExecFader before it tilts the camera for the result screen; ResurrectMe
/// restores it.
/// </summary>
Vector3 camrotorg;

/// <summary>
/// Tells a user pause apart from the intro freeze, since both run at timeScale 0. Update's intro
/// countdown runs only while this is false.
/// </summary>
bool Paused = false;
public Text PauseT;
public Text DistT;
public Text SoFarT;
public Text AdIncT;

public GameObject PauseB;
public GameObject PauseF;

/// <summary>
/// While true, Update raises the fader's alpha to 1 and then calls ExecFader; while false, it
/// lowers the alpha to 0 and hides the fader.
/// </summary>
bool fading = false;

bool flipbool = true;

/// <summary>
/// X position of the last collider that reached the kill check. Several KillMe cases snap the
/// runner to it so the death animation lines up with the enemy.
/// </summary>
float KillX = 0;

/// <summary>
/// Time.time when the prize panel opened. Update hides the panel 3 seconds later and sets this to
/// -1; 0 or -1 means no panel is up.
/// </summary>
float prizetick;
public GameObject prizepanel;
public Text prizeTxt;

public GameObject lavasparks;
public GameObject bgcanvas;

public ParticleSystem Debris;

public GameObject[] tileset = new GameObject[6];
public GameObject Trail1;
public GameObject Trail2;
float TrailTick = 0f;

/// <summary>
/// Distance divided by the high score, clamped to 0..1. Above 0.9 every obstacle roll succeeds, and
/// KillMe uses it to choose the ad incentive text.
/// </summary>
public float currRunProg = 0f;

/// <summary>
/// Local x that CamD snaps to: 3 for the front-facing deaths, -3 or -4 for the enemy deaths and 0
/// after resurrection.
/// </summary>
float CamDomXOffset = 3;
//----------------------------------

public bool AmI(int action)
{
	// Maps an action code to the matching animator state names on layer 0: 0 is the run variants,
	// 1 jump, 2 slide, 3 hit and 4 jump-hit. Any other code, or a state outside the listed names,
	// returns false.
	switch (action)
	{
	case 0:		//run
		if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLRun10") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLRun2") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLRun3"))
			return true;
		break;
	case 1:
		if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
			return true;
		break;
	case 2:
		if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
			return true;
		break;
	case 3:
		if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
			return true;
		break;
	case 4:
		if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJumpHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJumpHit2") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJumpHit3"))
			return true;
		break;
	}
	return false;
}

public int getrungoal()
{
	return rungoal;
}

//methods for GUI stuff
//buttons
public void PressLeftUp()
{
	// Button handlers only set request flags for Update. A press during the cooldown is dropped,
	// not queued.
	if (BlockBtn <= 0)
		jumpb = true;
}

public void PressLeftDown()
{
	if (BlockBtn <= 0)
		slideb = true;
}

public void PressRight()
{
	if (BlockBtn2 <= 0)
		hitb = true;
}

public void ShowAdPanel()
{
	// Shows the player's gems against the price, for example "Gems: 3/4".
	NoGemT.text = "Gems: " + Stat.PCData.Gems + "/" + CurrentBailoutPrice;
	if (CurrentBailoutPrice == 1)
		AdBtnText.text = "Pay 1 gem";
	else
		AdBtnText.text = "Pay " + CurrentBailoutPrice + " gems";
	// Hides the pay button's parent when the player cannot afford the bailout. AdSuccess shows it
	// again once gems reach the price.
	if (Stat.PCData.Gems < CurrentBailoutPrice)
		AdBtnText.transform.parent.gameObject.SetActive(false);

	LvlEnd_AdContBtn.SetActive (true);
}

public void AdBtnClick()
{
	// The price is deducted and then doubled, so a second bailout in the same run costs twice as
	// much.
	Stat.PCData.Gems -= CurrentBailoutPrice;
	CurrentBailoutPrice *= 2;
	ResurrectMe ();
	// After resurrection time stays frozen, and the music stays paused, until UnpauseGame runs and
	// restores a timeScale of 0.9.
	ResurrBtn.SetActive (true);
	//pause game
	Time.timeScale = 0;
	PauseB.SetActive (false);
	if (MusicA.enabled)
		MusicA.Pause ();
	Paused = true;

	//immediately hide the fader
	Color c = FaderImg.color;
	// The alpha goes straight to 0 and the fader is hidden, so the slow fade-out that Update would
	// otherwise run is skipped.
	c.a = 0;
	FaderImg.color = c;
	FaderImg.gameObject.SetActive (false);

}

public void ShowTheAdNow()
{
	// Uses the Unity Ads rewarded placement. The outcome arrives later through HandleShowResult;
	// if no ad is ready, the failure panel opens at once.
	if (Advertisement.IsReady ("rewardedVideoZone")) 
	{
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show ("rewardedVideoZone", options);

	} 
	else
		AdFail ();
}
//----------------------
private void HandleShowResult(ShowResult result)
{
	// Only a finished view pays out; skipped and failed views both show the failure panel.
	switch (result)
	{
	case ShowResult.Finished:
		AdSuccess ();
		break;
	case ShowResult.Skipped:
		AdFail ();
		break;
	case ShowResult.Failed:
		AdFail ();
		break;
	}
}

public void AdFail()
{
	AdFailPanel.SetActive (true);
}

public void AdSuccess()
{
	// Each completed ad gives one gem, saved immediately, and the affordability text and button
	// are refreshed.
	Stat.PCData.Gems++;
	Stat.FileUpdate ();
	NoGemT.text = "Gems: " + Stat.PCData.Gems + "/" + CurrentBailoutPrice;
	if (Stat.PCData.Gems >= CurrentBailoutPrice)
		AdBtnText.transform.parent.gameObject.SetActive(true);
}

public void PauseGame()
{
	Time.timeScale = 0f;
	PauseB.SetActive (false);
	PauseF.SetActive (true);
	if (MusicA.enabled)
		MusicA.Pause ();
	// Picks one of the first five pause strings; the upper bound of the int Range is exclusive.
	PauseT.text = Stat.LevelPauseString [UnityEngine.Random.Range (0, 5)];

	// Shows the distance alone when there is no goal, otherwise "distance / goal", for example
	// "120 / 150".
	if (rungoal < 1)
		SoFarT.text = DistT.text;
	else
		SoFarT.text = DistT.text + " / " + rungoal;

	Paused = true;
}

public void UnpauseGame()
{
	// Resumes at 0.9, the same scale the intro countdown starts the run with, not at 1.
	Time.timeScale = 0.9f;
	Paused = false;
	PauseB.SetActive (true);
	PauseF.SetActive (false);
	if (MusicA.enabled)
		MusicA.UnPause ();
}

public void NextLevelClick()
{
	// Loads scene 5 when LastUnlockedLevel is 1. WinGame sets that value when a chapter's tenth
	// level rolls over to the next chapter. In every other case the current scene reloads with the
	// distance zeroed.
	if (Stat.PCData.LastUnlockedLevel == 1)
	{
		SceneManager.LoadScene (5);
	} 
	else
	{
		// Stat is used through static members, so its fields survive the scene load; Dist must be
		// cleared here before reloading.
		Stat.Dist = 0;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
}

public void FadeTo(int ft = -1)
{
	// Sets where the fade should end before starting it. With the default -1, the screen fades to
	// black and nothing else happens.
	fadetarget = ft;
	Fade ();
}

public void BackToMenuClick(bool success)
{
	// Both outcomes load scene 1, the same scene that fade target 0 loads.
	if(success)
		SceneManager.LoadScene (1);
	else
		SceneManager.LoadScene (1);
}

public void RunAgainClick()
{
	Stat.Dist = 0;
	SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
}
//-------------------------------
public void LoseGame()
{
	LvlEnd_AdContBtn.SetActive (false);
	LvlFailPanel.SetActive (true);
	//save the highscore
	if ((int)(Stat.Dist / 2) > Stat.PCData.InfHighScore [Stat.cchap-1]) 
	{
		// Stores the displayed score (Dist / 2) when it beats the chapter's record: Dist 300 gives
		// 150, which replaces a stored 120. The chapter index starts at 1, hence cchap - 1.
		Stat.PCData.InfHighScore [Stat.cchap-1] = (int)(Stat.Dist / 2);
		Stat.FileUpdate ();
	}
}

public void WinGame()
{
	// Immortality stops any further trigger from killing the runner, and 999 locks both inputs
	// because Update never drains values above 100.
	Stat.immortal = true;
	BlockBtn = 999;
	BlockBtn2 = 999;

	// Adds this run's displayed distance to the lifetime distance total.
	Stat.PCData.Stat_Distance += (int)(Stat.Dist / 2f);
	Stat.FileUpdate ();

	LvlEnd_Result.text = Stat.LevelWonString [UnityEngine.Random.Range (0, 10)];
	LvlEnd_AdContBtn.SetActive (false);
	MusicA.Stop ();
	ResultPanel.SetActive (true);
	LvlFailPanel.SetActive (false);

	asour.clip  = WonClip;
	asour.Play ();

	// Fade only raises flags, and ExecFader runs in a later frame, so clearing the target right
	// after still makes that fade end with no action and leaves the result panel up.
	Fade ();
	fadetarget = -1;


	// When the level just won is the furthest one unlocked, the next level is unlocked and saved,
	// and level 10 wraps to level 1 of the next chapter: chapter 3, level 10 becomes chapter 4,
	// level 1. Replaying an older level moves only the current chapter and level, without
	// unlocking anything.
	if (Stat.cchap == Stat.PCData.ChapterReached && Stat.Currlvl == Stat.PCData.LastUnlockedLevel) 
	{
		if (Stat.PCData.LastUnlockedLevel < 10) 
		{
			Stat.PCData.LastUnlockedLevel++;
			Stat.Currlvl = Stat.PCData.LastUnlockedLevel;
		} else 
		{
			Stat.PCData.LastUnlockedLevel = 1;
			Stat.Currlvl = Stat.PCData.LastUnlockedLevel;
			Stat.PCData.ChapterReached++;
			Stat.cchap++;
		}
		Stat.FileUpdate ();
	}
	else
	{
		if (Stat.Currlvl < 10) {
			Stat.Currlvl++;
		} else {
			Stat.cchap++;
			Stat.Currlvl = 1;
		}
	}


	// Looks up the new chapter's level type. The index is clamped to 0..19, so chapter 21 reads
	// the last slot.
	Stat.LvlType = Stat.LvlChapType [Mathf.Clamp (Stat.cchap - 1, 0, 19)];
	Stat.ResetLvl ();

}

public void PlayHitSound(bool medead = false)
{
	// Plays nothing when sound is off. The int Range excludes its upper bound, so hits pick slots
	// 0-2 and deaths pick 3-5.
	if(Stat.PCData.iwantsound)
	{
		if (!medead)
			HitA.clip = HitSound [UnityEngine.Random.Range (0, 3)];
		else
			HitA.clip = HitSound [UnityEngine.Random.Range (3, 6)];
		HitA.Play ();
	}
}








	void Start () 
	{
		// Stat is initialised first because every step below reads its chapter, level and save
		// data.
		Stat.Start ();
		Stat.immortal = false;

		// Registers this component and the camera in Stat, where other scripts can reach them.
		Stat.cam1 = gameObject.GetComponent<CameraScript1> ();
		Stat.MyCam = MyCam;
		Stat.FileUpdate ();

		// Recorded before any shake, so StopShaking and Update can always return the camera to it.
		OrPos = MyCam.transform.localPosition;
		if(MyCam)
		{
			// Field of view is height / width * 100 - 20, clamped to 45..70. A 1920x1080 landscape
			// screen gives 56.25 - 20 = 36.25, raised to 45; a 4:3 landscape screen gives 55; a
			// portrait 1080x1920 screen gives about 157.8, capped at 70.
			float fov = (float)Screen.height / Screen.width;
			fov *= 100;
			fov -= 20;
			if (fov < 45)
				fov = 45;
			if (fov > 70)
				fov = 70;
			MyCam.fieldOfView = fov;
		}

		dress.DressHer ();
		// When the flags are set, the dress pieces in _top or _bottom are hidden in order until
		// the first empty slot, up to ten, and the matching replacement object is shown.
		if (Stat.cheat0) 
		{

			
			if (Stat.cheat1) 
			{
				for (int ch=0; ch < 10; ch++)
					if (dress._top [ch])
						dress._top [ch].SetActive (false);
					else
						break;
				cheattop1.SetActive (true);
			}
			if (Stat.cheat2) 
			{
				for (int ch=0; ch < 10; ch++)
					if (dress._bottom [ch])
						dress._bottom [ch].SetActive (false);
					else
						break;
				cheatbottom1.SetActive (true);
			}
			if (Stat.cheat3) 
			{
				for (int ch=0; ch < 10; ch++)
					if (dress._bottom [ch])
						dress._bottom [ch].SetActive (false);
					else
						break;
				cheatbottom2.SetActive (true);
			}
				
			if (Stat.cheat4) 
			{
				for (int ch=0; ch < 10; ch++)
					if (dress._top [ch])
						dress._top [ch].SetActive (false);
					else
						break;
				cheattop2.SetActive (true);
			}
		}

		// The run starts at the origin with the first tile slot at 40. Update spawns whenever x +
		// 60 reaches NextTilePos, so slots 40 and 60 fill on the first two moving frames, and slot
		// 80 waits until x reaches 20.
		transform.position = new Vector3 (0, 0, 0);
		Stat.NextTilePos = 40;

		starttick = Time.realtimeSinceStartup;
		// Time is frozen for the intro. Update restarts it 3 real seconds after starttick.
		Time.timeScale = 0;
		MusicA.clip = GameClip [0];
		// Ambient color presets that the chapter switch below picks from.
		Color org = new Color (1, 0.5f, 0);
		Color org2 = new Color (0.65f, 0.35f, 0);
		Color wood = new Color (0.3f, 0.2f, 0.1f);
		Color shiny = new Color (0.8f, 0.2f, 0.1f);
		Color black = new Color (0, 0, 0);
		RenderSettings.ambientLight =org;

		// Per-chapter table: skybox brightness, environment id (set only by some chapters, so the
		// others keep whatever Stat holds), music and bailout price. A chapter outside 1..20
		// matches no case and keeps GameClip[0], the orange ambient and a price of 1.
		switch (Stat.cchap) 
		{
		case 1:
			Stat.LvlBrightness = 4;
			Stat.LvlEnvID = 0;
			MusicA.clip = GameClip [7];
			RenderSettings.ambientLight = org;
				CurrentBailoutPrice = 1;
				break;
		case 2:
			Stat.LvlBrightness = 1;
			MusicA.clip = GameClip [5];
			RenderSettings.ambientLight = wood;
				CurrentBailoutPrice = 1;
				break;
		case 3:
			Stat.LvlBrightness = 3;
			Stat.LvlEnvID = 1;
			MusicA.clip = GameClip [2];
			RenderSettings.ambientLight = org;
				CurrentBailoutPrice = 1;
				break;
		case 4:
			Stat.LvlBrightness = 1;
			MusicA.clip = GameClip [6];
			RenderSettings.ambientLight = org2;
				CurrentBailoutPrice = 1;
				break;
		case 5:
			Stat.LvlBrightness = 4;
			Stat.LvlEnvID = 2;
			MusicA.clip = GameClip [4];
			RenderSettings.ambientLight = shiny;
				CurrentBailoutPrice = 1;
				break;
		case 6:
			Stat.LvlBrightness = 0;
			Stat.LvlEnvID = 3;
			MusicA.clip = GameClip [3];
			RenderSettings.ambientLight = black;
				CurrentBailoutPrice = 2;
				break;
		case 7:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [9];
			RenderSettings.ambientLight = wood;
				CurrentBailoutPrice = 2;
				break;
		case 8:
			Stat.LvlBrightness = 4;
			Stat.LvlEnvID = 4;
			MusicA.clip = GameClip [0];
			RenderSettings.ambientLight = org;
				CurrentBailoutPrice = 2;
				break;
		case 9:
			Stat.LvlBrightness = 1;
			MusicA.clip = GameClip [6];
			RenderSettings.ambientLight = org2;
				CurrentBailoutPrice = 2;
				break;
		case 10:
			Stat.LvlBrightness = 3;
			Stat.LvlEnvID = 5;
			MusicA.clip = GameClip [2];
			RenderSettings.ambientLight = shiny;
				CurrentBailoutPrice = 2;
				break;
		case 11:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [0];
			RenderSettings.ambientLight = black;
				CurrentBailoutPrice = 4;
				break;
		case 12:
			Stat.LvlBrightness = 3;
			Stat.LvlEnvID = 6;
			MusicA.clip = GameClip [7];
			RenderSettings.ambientLight = org;
				CurrentBailoutPrice = 4;
				break;
		case 13:
			Stat.LvlBrightness = 1;
			MusicA.clip = GameClip [8];
			RenderSettings.ambientLight = shiny;
				CurrentBailoutPrice = 4;
				break;
		case 14:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [5];
			RenderSettings.ambientLight = wood;
				CurrentBailoutPrice = 4;
				break;
		case 15:
			Stat.LvlBrightness = 3;
			Stat.LvlEnvID = 7;
			MusicA.clip = GameClip [4];
			RenderSettings.ambientLight = org2;
				CurrentBailoutPrice = 4;
				break;
		case 16:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [0];
			RenderSettings.ambientLight = wood;
				CurrentBailoutPrice = 8;
				break;
		case 17:
			Stat.LvlBrightness = 2;
			Stat.LvlEnvID = 8;
			MusicA.clip = GameClip [3];
			RenderSettings.ambientLight = org;
				CurrentBailoutPrice = 8;
				break;
		case 18:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [8];
			RenderSettings.ambientLight = black;
				CurrentBailoutPrice = 8;
				break;
		case 19:
			Stat.LvlBrightness = 1;
			Stat.LvlEnvID = 9;
			MusicA.clip = GameClip [7];
			RenderSettings.ambientLight = shiny;
				CurrentBailoutPrice = 8;
				break;
		case 20:
			Stat.LvlBrightness = 0;
			MusicA.clip = GameClip [1];
			RenderSettings.ambientLight = black;
				CurrentBailoutPrice = 8;
				break;
		}

		// Stat.rotp is 3 for chapters 1-10, 9 for 11-15 and 4 above that; it is then handed to
		// Stat.SetRotP.
		if(Stat.cchap<6)
			Stat.rotp = 3;
		else if(Stat.cchap<11)
			Stat.rotp = 3;
		else if (Stat.cchap<16)
			Stat.rotp = 9;
		else
			Stat.rotp = 4;
		
		// The chapter's high score becomes this run's goal; an unplayed chapter has none.
		rungoal = Stat.PCData.InfHighScore [Stat.cchap-1];
		MusicA.enabled = Stat.PCData.iwantmusic;
		ClickerA.enabled = Stat.PCData.iwantsound;
		HitA.enabled = Stat.PCData.iwantsound;
		// The chapter index is clamped to 0..19 so chaptex can't be indexed out of range.
		int c = Stat.cchap - 1;
		if (c < 0)
			c = 0;
		if (c > 19)
			c = 19;

		chapmat [Stat.LvlType].mainTexture = chaptex[c];






		//goal stuff======================

		S_Chapter.text = "Chapter " + Stat.cchap;
		{
			// The goal text shows the record, and the marker goes to the doubled scale that
			// Stat.Dist uses.
			S_Level.text = "Infinite Run";
			if (rungoal < 1)
				S_Goal1.text = "No high score yet";
			else
			{
				S_Goal1.text = "High Score: " + rungoal;
				HighScoreMarker.transform.position = new Vector3 (rungoal*2, 0, 0);
			}
		}
		// For example "Chapter 3 - Infinite Run".
		LvlEnd_Chapter.text = S_Chapter.text + " - " + S_Level.text;
		int o = UnityEngine.Random.Range (0, 20);
		// The initial text is picked from 20 lose strings; KillMe later replaces it with one of
		// the first ten.
		LvlEnd_Result.text = Stat.LevelLostString [o];



		//--------------------------------

		Stat.ShakingFreq = Stat.cchap - 3;
		// Shake chance is the chapter minus 3, floored at 0. Update rolls it once per 61-frame
		// cycle as a percentage, so chapter 10 shakes with a 7% chance per cycle.
		if(Stat.ShakingFreq<0)
			Stat.ShakingFreq = 0;
		
		// The level type is clamped to 0..5 so the switch and the tileset index stay in range.
		if (Stat.LvlType < 0)
			Stat.LvlType = 0;
		if (Stat.LvlType > 5)
			Stat.LvlType = 5;
		// Types 0 and 4 use lava and sun with no fog. Types 1, 2, 3 and 5 turn on fog and the
		// black panels, drop the environment object and cap brightness at 1 or 2.
		switch (Stat.LvlType)
		{
		case 0:
			Stat.LvlUseLava = true;
			Stat.LvlUseSun = true;
			RenderSettings.fog = false;
			Black1.SetActive (false);
			Black2.SetActive (false);
			break;
		case 1:
			Stat.LvlUseLava = false;
			Stat.LvlUseSun = false;
			RenderSettings.fog = true;
			Black1.SetActive (true);
			Black2.SetActive (true);
			Stat.LvlEnvID = -1;
			if (Stat.LvlBrightness > 1)
				Stat.LvlBrightness = 1;
			break;
		case 2:
			Stat.LvlUseLava = false;
			Stat.LvlUseSun = false;
			RenderSettings.fog = true;
			Black1.SetActive (true);
			Black2.SetActive (true);
			Stat.LvlEnvID = -1;
			if (Stat.LvlBrightness > 2)
				Stat.LvlBrightness = 2;
			break;
		case 3:
			Stat.LvlUseLava = false;
			Stat.LvlUseSun = false;
			RenderSettings.fog = true;
			Black1.SetActive (true);
			Black2.SetActive (true);
			Stat.LvlEnvID = -1;
			if (Stat.LvlBrightness > 2)
				Stat.LvlBrightness = 2;
			break;
		case 4:
			Stat.LvlUseLava = true;
			Stat.LvlUseSun = true;
			RenderSettings.fog = false;
			Black1.SetActive (false);
			Black2.SetActive (false);
			break;
		case 5:
			Stat.LvlUseLava = false;
			Stat.LvlUseSun = false;
			RenderSettings.fog = true;
			Black1.SetActive (true);
			Black2.SetActive (true);
			Stat.LvlEnvID = -1;
			if (Stat.LvlBrightness > 1)
				Stat.LvlBrightness = 1;
			break;
		}
		// Activates the tile set for the level type. Lava, its sparks and the background canvas
		// are switched off where lava is unused.
		tileset[Stat.LvlType].SetActive (true);
		if (!Stat.LvlUseLava)
			{
				Lava.SetActive (false);
				lavasparks.SetActive (false);
				bgcanvas.SetActive (false);
			}
		if (!Stat.PCData.iwantsfx)
		{
			lavasparks.SetActive (false);
			for (int gg = 0; gg < 8; gg++)
				feff [gg].SetActive (false);
			sun.enabled = false;
		}
		//--------------------
			
		Stat.SetRotP (Stat.rotp);
		// Run speed is 11.5 + 0.15 per chapter above the first, minus 0.05 per equipped level
		// summed over the seven slots. Chapter 5 with an equipped total of 6 gives 11.5 + 0.6 -
		// 0.3 = 11.8 units per second before time scaling.
		float eqs = Stat.PCData.Equipped [0] +
		            Stat.PCData.Equipped [1] +
		            Stat.PCData.Equipped [2] +
		            Stat.PCData.Equipped [3] +
		            Stat.PCData.Equipped [4] +
		            Stat.PCData.Equipped [5] +
		            Stat.PCData.Equipped [6];
		eqs *= 0.05f;
		Stat.RunSpeed = 11.5f + 0.15f * (Stat.cchap - 1) - eqs;
		Stat.RunSpeedKeeper = Stat.RunSpeed;

		// Animation speed rises by 1.25% per chapter, so chapter 20 plays at 1.25.
		ALinda.SetFloat("LSpeed", 1f + Stat.cchap*0.0125f);

		if (Stat.LvlEnvID > -1 && Stat.LvlEnvID < 10 && Env [Stat.LvlEnvID])
			Env [Stat.LvlEnvID].SetActive (true);

		FaderImg.gameObject.SetActive (true);

		sun.enabled = Stat.LvlUseSun;
		// Equipped slot 4 sets the amulet light's intensity and color for levels 1 to 3. The light
		// is on only where there is no sun and an amulet is equipped.
		switch (Stat.PCData.Equipped [4]) 
		{
		case 0:
			amulet.enabled = false;
			break;
		case 1:
			amulet.intensity = 2;
			amulet.color = new Color (1, 0.88f, 0.5f);
			break;
		case 2:
			amulet.intensity = 3;
			amulet.color = new Color (1, 0.5f, 0.5f);
			break;
		case 3:
			amulet.intensity = 4;
			amulet.color = new Color (0.5f, 0.5f, 1);
			break;
		}
		amulet.enabled = !Stat.LvlUseSun && Stat.PCData.Equipped [4] > 0;

		// The reflection probe renders again after the skybox changes, so reflections match the
		// new sky.
		RenderSettings.skybox = Sky [Stat.LvlBrightness];
		rprobe.RenderProbe ();

		RenderSettings.ambientIntensity = Stat.Ambient;

		asour = gameObject.GetComponent<AudioSource> ();
		asour.enabled = Stat.PCData.iwantmusic;

	}

	void StopShaking()
	{
		MyCam.transform.localPosition = OrPos;
		Stat.ShakingMag = 0;
	}

	public void FlashAmulet()
	{
		// Schedules a flash 1 to 1.75 seconds ahead, and only in levels that use the amulet flash;
		// Update then runs the rise and fall.
		if (Stat.LvlUseAmuletFlash) 
		{
			FlashDelay = UnityEngine.Random.Range (1, 1.75f) + Time.time;
		}
	}

	public void Fade()
	{
		// Only starts the fade. ExecFader runs in a later Update, once the alpha reaches 1, so
		// callers may set fadetarget before or after this call.
		FaderImg.gameObject.SetActive (true);
		fading = true;
	}

	public void PutFB(Vector3 pp, GameObject a1, GameObject a2, GameObject a3, GameObject a4 = null, GameObject a5 = null)
	{
		// First recycles any pooled object more than 80 units behind the spawn point. With pp.x
		// 200, an object at 110 is turned off and can be reused in the same call.
		if(a1)
			if (a1.transform.position.x < pp.x - 80)
				a1.SetActive (false);
		if(a2)
			if (a2.transform.position.x < pp.x - 80)
				a2.SetActive (false);
		if(a3)
			if (a3.transform.position.x < pp.x - 80)
				a3.SetActive (false);
		if(a4)
			if (a4.transform.position.x < pp.x - 80)
				a4.SetActive (false);
		if(a5)
			if (a5.transform.position.x < pp.x - 80)
				a5.SetActive (false);
		
		// A coin flip sets the scan direction, so both ends of the pool get used. The first
		// inactive object found moves to pp. When all of them are active, nothing is placed.
		if (UnityEngine.Random.Range (0, 2) == 1) {
			if (a1 && !a1.activeInHierarchy) {
				a1.SetActive (true);
				a1.transform.position = pp;
			} else if (a2 && !a2.activeInHierarchy) {
				a2.SetActive (true);
				a2.transform.position = pp;
			} else if (a3 && !a3.activeInHierarchy) {
				a3.SetActive (true);
				a3.transform.position = pp;
			} else if(a4 && !a4.activeInHierarchy){
				a4.SetActive (true);
				a4.transform.position = pp;
			}else if(a5 && !a5.activeInHierarchy){
				a5.SetActive (true);
				a5.transform.position = pp;
			}
		} else {
			if(a5 && !a5.activeInHierarchy){
				a5.SetActive (true);
				a5.transform.position = pp;
			}else if(a4 && !a4.activeInHierarchy){
				a4.SetActive (true);
				a4.transform.position = pp;
			} else if (a3 && !a3.activeInHierarchy) {
				a3.SetActive (true);
				a3.transform.position = pp;
			} else if (a2 && !a2.activeInHierarchy) {
				a2.SetActive (true);
				a2.transform.position = pp;
			} else if (a1 && !a1.activeInHierarchy) {
				a1.SetActive (true);
				a1.transform.position = pp;
			}
		}

	}

	public void PutE(Vector3 p)
	{
		// Each chapter passes its own set of obstacles and enemies to PutFB; a chapter outside
		// 1..20 places nothing.
		if (Stat.cchap == 1)
			PutFB (p, Fence1, AWDb.gameObject, Fence2);
		if (Stat.cchap == 2)
			PutFB (p, Fence1, AChains.gameObject, PipeB1,PipeT1);
		if (Stat.cchap == 3)
			PutFB (p, AWD.gameObject, AWDb.gameObject, Fence1, AVinesBottomb.gameObject );
		if (Stat.cchap == 4)
			PutFB (p, Fence1, AWDb.gameObject, AChainsb.gameObject );
		if (Stat.cchap == 5)
			PutFB (p, AFE.gameObject, AFEb.gameObject, Fence2);
		if (Stat.cchap == 6)
			PutFB (p, Fence1, SlideRock1, Fence2);
		if (Stat.cchap == 7)
			PutFB (p, AVinesBottom.gameObject, AVinesTop.gameObject, Stalactite1, Stalactite2);
		if (Stat.cchap == 8)
			PutFB (p, AHZ1.gameObject, AHZ2.gameObject, AVinesBottomb.gameObject);
		if (Stat.cchap == 9)
			PutFB (p, Fence1,AVinesBottom.gameObject, AWD.gameObject, SlideRock1);
		if (Stat.cchap == 10)
			PutFB (p, Fence1, AHZ1b.gameObject, AWDb.gameObject);
		if (Stat.cchap == 11)
			PutFB (p, AVinesTop.gameObject, AVinesBottomb.gameObject, AVinesTopb.gameObject, Stalactite1, Stalactite2);
		if (Stat.cchap == 12)
			PutFB (p, Fence1,AFE.gameObject, AWD.gameObject, AVinesBottom.gameObject, SlideRock2);
		if (Stat.cchap == 13)
			PutFB (p, APrisoner.gameObject, APrisonerb.gameObject, APrisonerBottom.gameObject);
		if (Stat.cchap == 14)
			PutFB (p, AChains.gameObject, PipeB1, AChainsb.gameObject, PipeT1, Fence2);
		if (Stat.cchap == 15)
			PutFB (p, Fence3, AFEb.gameObject, SlideRock1, AVinesBottomb.gameObject, Fence2);
		if (Stat.cchap == 16)
			PutFB (p, Fence2, AVinesBottom.gameObject, AFE.gameObject, Fence3, AWDb.gameObject);
		if (Stat.cchap == 17)
			PutFB (p, Fence1, AHZ2b.gameObject, SlideRock2, AHZ1b.gameObject, Fence2);
		if (Stat.cchap == 18)
			PutFB (p, APrisoner.gameObject, APrisonerb.gameObject, APrisonerBottom.gameObject, APrisonerBottom2.gameObject, APrisonerBottomb.gameObject);
		if (Stat.cchap == 19)
			PutFB (p, AHZ1.gameObject, SlideRock1, AHZ2.gameObject, Fence2, AHZ1b.gameObject);
		if (Stat.cchap == 20)
			PutFB (p, AWD.gameObject, APrisonerBottom2b.gameObject, APrisonerb.gameObject, AChains.gameObject, APrisoner.gameObject);
	}
	public bool BoolFlipper()
	{
		// Only every other call returns true.
		flipbool = !flipbool;
		return flipbool;
	}

	public void PutSth(Vector3 pos, bool hole = false)
	{
		// Obstacle chance is 40 + 2 × chapter + level, forced to 100 near the goal. Chapter 5,
		// level 3 gives 53, so a roll of 0..100 places an obstacle in 54 of 101 cases.
		int chance = 40 + Stat.cchap*2;
		chance += Stat.Currlvl;
		if (currRunProg > 0.9f)
			chance = 100;

		int e = UnityEngine.Random.Range (0, 101);
		// Rolls above 75 (25 of 101 values) also play an ambient sound, for holes and plain slots
		// alike.
		if (e > 75)
			envs.PlaySound (-1, -1);

		if (hole) 
		{
			// A hole gets one of three spike pits; the fourth roll uses the gears only in level
			// type 3 and otherwise falls back to the first spikes. Holes bypass the obstacle
			// chance.
			switch (UnityEngine.Random.Range (0, 4)) 
			{
			case 0:
				HoleSpikes1.SetActive (true);
				HoleSpikes1.transform.position = pos;
				break;
			case 1:
				HoleSpikes2.SetActive (true);
				HoleSpikes2.transform.position = pos;
				break;
			case 2:
				HoleSpikes3.SetActive (true);
				HoleSpikes3.transform.position = pos;
				break;
			case 3:
				if (Stat.LvlType == 3) 
				{
					HoleGears1.SetActive (true);
					HoleGears1.transform.position = pos;
				} 
				else
					goto case 0;
				break;
			}

		} 
		else
		{


			if (e <= chance)
				PutE (pos);
		}
	}



	public void KillMe(int how = 0, float st = -1)
	{
		// how picks the death animation. With st left at -1, cases 0-2 crossfade in 0.1 s and the
		// rest cut instantly. Cases 4 and above snap the runner to KillX, and the camera offset
		// depends on whether the runner died facing an obstacle or an enemy.
		Dieps.Play ();
		switch (how) 
		{
		case 0:
			ALinda.CrossFade ("ObsMiddle1", st == -1 ? 0.1f : st);
			PlayHitSound (true);
			MovingCamDom = true;
			CamDomXOffset = 3;
			break;
		case 1:
			ALinda.CrossFade ("ObsBottom1", st == -1 ? 0.1f : st);
			PlayHitSound (true);
			break;
		case 2:
			ALinda.CrossFade ("ObsTop1", st == -1 ? 0.1f : st);
			PlayHitSound (true);
			MovingCamDom = true;
			CamDomXOffset = 3;
			break;
		case 3:
			ALinda.CrossFade ("WLFall1", st == -1 ? 0f : st);
			break;
		case 4:
			ALinda.CrossFade ("WDJump1", st == -1 ? 0f : st);
			PlayHitSound (true);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -3;
			break;
		case 5:
			ALinda.CrossFade ("HZ1Jump1", st == -1 ? 0f : st);
			PlayHitSound (true);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 6:
			ALinda.CrossFade ("HZ1Hug1", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 7:
			ALinda.CrossFade ("HZ2Hug1", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 8:
			ALinda.CrossFade ("HZ2Jump1", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			PlayHitSound (true);
			break;
		case 9:
			ALinda.CrossFade ("PHole1Grab1a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 10:
			ALinda.CrossFade ("PHole2Grab1a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 11:
			ALinda.CrossFade ("VBGrab1a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 12:
			ALinda.CrossFade ("VTGrab1a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 13:
			ALinda.CrossFade ("Chains1Grab1a", st == -1 ? 0f : st);
			PlayHitSound (true);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 14:
			ALinda.CrossFade ("Chains1Grab1b", st == -1 ? 0f : st);
			PlayHitSound (true);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 15:
			ALinda.CrossFade ("Chains1Grab2a", st == -1 ? 0f : st);
			PlayHitSound (true);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 16:
			ALinda.CrossFade ("PBBGrab1a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		case 17:
			ALinda.CrossFade ("PBBGrab2a", st == -1 ? 0f : st);
			transform.position = new Vector3 (KillX, 0, 0);
			MovingCamDom = true;
			CamDomXOffset = -4;
			break;
		}

		// After any death the inputs lock, movement stops, the music gives way to the lost clip,
		// and the fade heads to target 2, where ExecFader opens the result and bailout panels.
		BlockBtn = 999;
		BlockBtn2 = 999;
		Stopped = true;
		// A fade rate of 0.5 per unscaled second makes the death fade take 2 seconds.
		Stat.FadeMod = 0.5f;
		CamdTar = new Vector3 (0, 0, 0);
		MusicA.Stop ();

		asour.clip = LostClip;
		asour.Play ();

		LvlEnd_Result.text = Stat.LevelLostString [UnityEngine.Random.Range (0, 10)];

		// The ad text depends on progress toward the record: 85% or more uses strings 15-19, 75%
		// or more uses 10-14, and anything less uses 0-9.
		if (currRunProg >= 0.85f) 
			AdIncT.text = Stat.AdIncentiveString [UnityEngine.Random.Range (15, 20)];
		else if(currRunProg >= 0.75f)
			AdIncT.text = Stat.AdIncentiveString [UnityEngine.Random.Range (10, 15)];
		else
			AdIncT.text = Stat.AdIncentiveString [UnityEngine.Random.Range (0, 10)];

		Fade ();
		fadetarget = 2;
	}




	public void GrantPrize()
	{
	// Three outcomes with equal odds. A collectible is granted unless that type has reached its
	// cap, in which case the prize becomes gold.
	switch (UnityEngine.Random.Range (0, 3)) 
		{
		case 0:
			int w = UnityEngine.Random.Range (0, 6)	;
			// The cap grows with the index: w = 2 allows up to 15.
			int c = (w + 1) * 5;
			if (Stat.PCData.Collectibles [w] < c) 
			{
				prizeTxt.text = "1 X " + Stat.CollString [w, 0];
				(Stat.PCData.Collectibles [w])++;
				Stat.PCData.Stat_Collect++;
			} 
			else	
				goto default;
			break;
		case 1:
			int re = 1;
			// Chapters after 9 grant two gems instead of one.
			if (Stat.cchap > 9)
				re = 2;
			prizeTxt.text = re + " X Gem";
			Stat.PCData.Gems += re;
			Stat.PCData.Stat_EarnGem += re;
			break;
		default:
			// Gold is 100 per chapter: chapter 7 grants 700.
			int ee = 100 * Stat.cchap;
			prizeTxt.text = ee + " X Gold";
			Stat.PCData.Coins += ee;
			Stat.PCData.Stat_EarnCoin += ee;
			break;
		}

		Pickps.Play ();
		prizepanel.SetActive (true);
		prizetick = Time.time;
	}




	public void ResurrectMe()
	{
		// Undoes the result-screen tilt and clears the panels. Turning fading off lets Update fade
		// the screen back in.
		MyCam.transform.localEulerAngles = camrotorg;
		ResultPanel.SetActive (false);
		LvlEnd_AdContBtn.SetActive (false);
		fading = false;

		ALinda.CrossFade ("WLRun10", 0f);
		Stopped = false;
		// Clears the 999 lock so Update drains and accepts input again.
		BlockBtn = 0;
		BlockBtn2 = 0;


		MovingCamDom = true;
		CamDomXOffset = 0;

		MusicA.Play ();
		Invps.Play ();
		Vector3 v = transform.position;
		// Moves the runner 10 units forward, past the thing that killed it, and syncs Stat.PCPos
		// with the new position.
		v.x += 10f;
		transform.position = v;
		Stat.PCPos = transform.position;
	}

	void TrailStart(int a = 1)
	{
		if (a == 1)
			Trail1.SetActive (true);
		else
			Trail2.SetActive (true);
		// The trail shows for 0.55 seconds of scaled time; then Update hides both trails.
		TrailTick = 0.55f;
	}
//---------------------------------------------------------------------------------
	void OnTriggerEnter(Collider other) 
	{
		//chests
		if (other.gameObject.name == "Chest")
		{
			// A chest is collected only between 20% and 80% of a jump animation. Otherwise
			// execution falls through to the collider check, and a chest without a collision
			// script is ignored.
			if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2" ))
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.2f && ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime  < 0.8f) 
				{
					GrantPrize ();
					other.gameObject.SetActive (false);
					return;
				}
		}
		//not immortal and hit
		MyCollScript MyScr = other.gameObject.GetComponent<MyCollScript>();
		// Colliders without the collision script are ignored.
		if (!MyScr)
			return;
		if (!Stat.immortal)
		{
			// Records the collider's x before the ID switch, since KillMe reads it.
			KillX = other.gameObject.transform.position.x;
			// ID 10 is a hole and 11 a low obstacle, both needing a jump that has not passed 80%;
			// 15 needs a slide that has not passed 80%. IDs 21-30 are enemies, judged against the
			// first 65% of the hit, slide or jump animations. The enemy's setkill result is passed
			// to KillMe as the death type.
			switch (MyScr.myID)
			{
			default:
				break;
			case 10:
				// A jump at normalizedTime 0.5 clears the hole; one at 0.85, or no jump at all,
				// triggers the fall.
				if ((!ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") && !ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2")) || ((ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2")) && ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.8f))
					KillMe (3, 0.1f);
				else if (BoolFlipper ())
					Stat.PCData.Stat_JumpHole++;
				break;
			case 11:
				if ((!ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") && !ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2")) || ((ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2")) && ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.8f))
					KillMe (1, 0.1f);
				break;
			case 15:
				if ((!ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") && !ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2")) || ((ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2")) && ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.8f))
					KillMe (2, 0.1f);
				break;
			case 21:
				// The three checks are separate ifs. An early hit defeats the enemy; a late hit
				// falls through to the next checks; an early slide or jump still dies, with that
				// move's death animation.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						break;
					}
				}
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}

				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 22:
				// Unlike 21, this is an else-if chain: an early slide passes, an early jump dies,
				// and a late move of any kind reaches the default death.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//the pass
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 23:
				// Same rules as 22, and a defeat also adds to the WD kill count.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						Stat.PCData.Stat_KillWD++;
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//the pass
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 24:
				// Same rules as 22.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//the pass
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 25:
				// Same sequential checks as 21, and a defeat also adds to the jump kill count.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						Stat.PCData.Stat_KillJump++;
						break;
					}
				}
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}

				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 26:
				// Same rules as 25.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						Stat.PCData.Stat_KillJump++;
						break;
					}
				}
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}

				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}
				KillMe (MyScr.anim.setkill (0));
				break;
			case 27:
				// This enemy can't be hit: an early slide dies with the slide animation and an
				// early jump passes.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//no pass
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 28:
				// Same rules as 27.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//no pass
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 29:
				// An early hit defeats this enemy, an early slide dies and an early jump passes.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						break;
					}
				}
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (1));
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//no pass
						break;
					}
				}


				KillMe (MyScr.anim.setkill (0));
				break;
			case 30:
				// An early hit defeats and an early slide passes, but an early jump dies.
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLHit2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						MyScr.anim.setdie ();
						Hitps.Play ();
						PlayHitSound (false);
						Stat.PCData.Stat_KillAny++;
						break;
					}
				}
				if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLSlide2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						//the pass
						break;
					}
				}
				else if(ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump1") || ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLJump2"))
				{
					if(ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					{
						KillMe (MyScr.anim.setkill (2));
						break;
					}
				}
				KillMe (MyScr.anim.setkill (0));
				break;
			}

		}

	}

	void Update () 
	{
		// Intro freeze: waits 3 real seconds, then starts the run at 0.9 speed, hides the goal
		// panel and starts the music. A user pause sets Paused, which skips this path.
		if (Time.timeScale == 0 && !Paused)
		{
			if (starttick + 3f <= Time.realtimeSinceStartup) {
				Time.timeScale = 0.9f;
				GoalPanel.SetActive (false);
				MusicA.Play ();
			} else
				return;
		}
		FrameCounter++;
		if (FrameCounter > 60)
			FrameCounter = 0;
		
		// Hides the prize panel 3 seconds after it opened.
		if(prizetick > 0 && prizetick + 3 < Time.time)
		{
			prizetick = -1;
			prizepanel.SetActive (false);
		}

			
		// Stat updates first so the distance read below is current.
		Stat.Update ();
		int d = (int)(Stat.Dist / 2);
		// Fraction of the high score reached. For example, 120 of 150 gives 0.8, and the value is
		// clamped to 0..1 below. With no high score there is no goal, so no progress.
		currRunProg = rungoal < 1 ? 0 : d /(float)rungoal;
		DistT.text = d.ToString ();


		if (currRunProg < 0)
			currRunProg = 0;
		if (currRunProg > 1)
			currRunProg = 1;


		
		// Debris falls during shakes only in the non-lava level types, and only with effects on.
		if (Stat.LvlType != 0 && Stat.LvlType != 4 && Stat.PCData.iwantsfx)
			if (Stat.ShakingMag > 0f && !Debris.isPlaying)
				Debris.Play ();

		//Handle Escape
		if (Input.GetKeyDown (KeyCode.Escape) && !Paused) {
			PauseGame ();
		}

		// CamD snaps to the offset in one step and the request clears at once.
		if (MovingCamDom)
		{
			if (CamD.transform.localPosition.x != CamDomXOffset)
			{
				Vector3 cd = CamD.transform.localPosition;
				cd.x = CamDomXOffset;
				MovingCamDom = false;
				CamD.transform.localPosition = cd;
			}
		}


		//If Fade
		if (!fading) 
		{
			// Uses unscaled time so the fade still runs at timeScale 0. The rate is FadeMod per
			// second, so 0.5 takes 2 seconds.
			if (FaderImg.color.a > 0) 
			{
				Color k = FaderImg.color;
				k.a -= Time.unscaledDeltaTime * Stat.FadeMod;
				if (k.a < 0) {
					k.a = 0;
					FaderImg.gameObject.SetActive (false);
				}
				FaderImg.color = k;
			}

		}
		if (fading) 
		{
			if (FaderImg.color.a < 1) 
			{
				Color k = FaderImg.color;
				k.a += Time.unscaledDeltaTime * Stat.FadeMod;
				// When the alpha is clamped to 1, the alpha < 1 test above stays false from then
				// on, so ExecFader runs once per fade even though fading stays true.
				if (k.a > 1) 
				{
					k.a = 1;
					Stopped = true;
					ExecFader ();
				}
				FaderImg.color = k;
			}
		}

		//if stopped should not move
		if (Stopped)
			return;

		//move in direction
		Vector3 temppp = transform.position;
		// Scaled delta time means the intro freeze and pauses hold the runner, and at 0.9 scale it
		// moves 0.9 × RunSpeed per real second.
		temppp.x += Time.deltaTime * Stat.RunSpeed;
		transform.position = temppp;
		Stat.PCPos = transform.position;
		// Keeps spawn slots filled up to 60 units ahead of the runner, one slot per frame.
		if (transform.position.x + 60 >= Stat.NextTilePos)
			PutNewTile ();
		//---------------------------------


		//shaking a little bit
		if (Stat.ShakingMag > 0f && !Paused) 
		{
			// Each frame the camera starts from OrPos with a fresh random offset of length
			// ShakingMag. The magnitude shrinks only when the fade speed is positive.
			MyCam.transform.localPosition = OrPos;
			MyCam.transform.localPosition += UnityEngine.Random.onUnitSphere * Stat.ShakingMag;
			if (Stat.ShakingFadeSpeed > 0) 
			{
				Stat.ShakingMag -= Time.deltaTime * Stat.ShakingFadeSpeed;
				if (Stat.ShakingMag < 0) 
				{
					MyCam.transform.localPosition = OrPos;
					Stat.ShakingMag = 0;
				}
			}
		}

		if (Stat.LvlUseAmuletFlash)
		{
			// The flash peak is twice the base light, clamped to 3..8: base 2 peaks at 4 and base
			// 5 at 8. Once the intensity reaches the peak, the target drops back to the base.
			if (FlashDelay > -1 && Time.time >= FlashDelay) 
			{
				FlashTarget = Stat.LvlAmuletLight * 2;
				if (FlashTarget < 3)
					FlashTarget = 3;
				if (FlashTarget > 8)
					FlashTarget = 8;
				FlashDelay = -1;
			}
			if (amulet.intensity > FlashTarget) 
			{
				amulet.intensity -= Time.deltaTime * 10;
				if (amulet.intensity <= FlashTarget)
					amulet.intensity = FlashTarget;
			} 
			if (amulet.intensity < FlashTarget) 
			{
				amulet.intensity += Time.deltaTime * 10;
				if (amulet.intensity >= FlashTarget) 
				{
					amulet.intensity = FlashTarget;
					FlashTarget = Stat.LvlAmuletLight;
				}
			}
		}
		// In the last tenth of the default run animation, a 1-in-50 roll may switch to WLRun2 or
		// WLRun3, and only when rotp is 1 or 2.
		if (FrameCounter == 10) 
		{
			if (Stat.rotp == 1 || Stat.rotp == 2) 
			{
				if (UnityEngine.Random.Range (0, 50) == 8) 
				{
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.9f) 
					{
						if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLRun10")) 
						{
							ALinda.CrossFade ("WLRun" + UnityEngine.Random.Range (2, 4), 0.1f);
						}
					}
				}
			}
		}
		if (FrameCounter == 3)
		{
			// ShakingFreq is a percentage per 61-frame cycle.
			if (UnityEngine.Random.Range (0, 100)<Stat.ShakingFreq)
				Stat.Shake (0.1f);
		}
		//block btns
		if(BlockBtn > 0)
		{
			// Values above 100 are locks. The jump skips draining both counters, and the code
			// shown sets both locks together.
			if (BlockBtn > 100)
				goto noprohibition;
			BlockBtn -= Time.deltaTime * 2f;
			if (BlockBtn < 0)
				BlockBtn = 0;
		}
		if(BlockBtn2 > 0)
		{
			if (BlockBtn2 > 100)
				goto noprohibition;
			BlockBtn2 -= Time.deltaTime *2f;
			if (BlockBtn2 < 0)
				BlockBtn2 = 0;
		}
noprohibition:

		//get input and animate L
		if ((Input.GetKeyDown (KeyCode.W) && BlockBtn <= 0) || jumpb) 
		{
			// The W key or the jump button picks WLJump1 or WLJump2 and starts the half-second
			// cooldown.
			ALinda.CrossFade ("WLJump" + UnityEngine.Random.Range (1, 3), 0.1f);
			jumpb = false;
			BlockBtn = 1;
		}
		if ((Input.GetKeyDown (KeyCode.S) && BlockBtn <= 0) || slideb) 
		{
			ALinda.CrossFade ("WLSlide" + UnityEngine.Random.Range (1, 3), 0.1f);
			slideb = false;
			BlockBtn = 1;
		}
		if ((Input.GetKeyDown (KeyCode.E) && BlockBtn2 <= 0) || hitb) 
		{
			hitb = false;
			// A hit can start only from WLRun10, and the cooldown starts even when no hit plays.
			// With nothing in equipped slots 2 and 3, the jump to nohit also skips the cooldown.
			if (ALinda.GetCurrentAnimatorStateInfo (0).IsName ("WLRun10")) 
			{
				int sel = UnityEngine.Random.Range(1,3);
				if (Stat.PCData.Equipped [2] == 0 && Stat.PCData.Equipped [3] == 0)
					goto nohit;

				// WLHit2 needs slot 2 and WLHit1 needs slot 3. When one slot is empty, the random
				// pick moves to the other.
				if (Stat.PCData.Equipped [2] == 0 && sel == 2)
					sel = 1;
				if (Stat.PCData.Equipped [3] == 0 && sel == 1)
					sel = 2;
				ALinda.CrossFade ("WLHit" + sel, 0.2f);
			} 
			BlockBtn2 = 1; 
		}
	nohit:

		if(TrailTick>0)
		{
			// Counts down in scaled time and hides both trails at zero.
			TrailTick -= Time.deltaTime;
			if(TrailTick <=0)
			{
				TrailTick = 0;
				Trail1.SetActive (false);
				Trail2.SetActive (false);
			}
		}
	}


	public void ExecFader()
	{
		// Runs once the fade is fully opaque. 0 goes to the menu, 1 resurrects, 2 tilts the camera
		// to a 30-degree pitch and shows the result and bailout panels, 4 restarts the run, and 3
		// or -1 do nothing.
		switch (fadetarget) 
		{
		case 0:
			SceneManager.LoadScene (1);
			break;
		case 1:
			ResurrectMe ();
			break;
		case 2:
			camrotorg = MyCam.transform.localEulerAngles;
			MyCam.transform.localEulerAngles = new Vector3 (30f,MyCam.transform.localEulerAngles.y, MyCam.transform.localEulerAngles.z);
			ResultPanel.SetActive (true);
			ShowAdPanel ();
			break;
		case 3:
			break;
		case 4:
			Stat.Dist = 0;
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			break;
		}
		fadetarget = -1;
	}

	/// <summary>
	/// Fills the next 20-unit slot: a hole in about one slot of five while holes are in use, else
	/// PutSth's own obstacle roll.
	/// </summary>
	void PutNewTile()
	{
		PutSth (new Vector3 (Stat.NextTilePos, 0, 0), Stat.LvlUseHoles > 0 && UnityEngine.Random.Range (0, 5) == 0);
		// With Update's 60-unit lookahead, this 20-unit step keeps about three slots queued ahead
		// of the runner.
		Stat.NextTilePos += 20;
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Stops the won or lost clip on every application pause change, since the flag is not
		// checked.
		if (asour)
			asour.Stop ();
	}

}
