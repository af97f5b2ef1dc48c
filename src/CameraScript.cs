/*
 * Runs one level of an endless runner from the object that moves along x. Start reads chapter and
 * level from the static Stat class to pick the tile set, lighting, music, run speed, goal distance
 * and continue price, then freezes time for a three-second intro. Update moves forward at
 * Stat.RunSpeed and asks PutNewTile, PutSth, PutE and PutFB for an obstacle every 20 units. It
 * also turns keys or on-screen button flags into animator cross-fades and checks distance against
 * the goal. OnTriggerEnter compares the current ALinda animation state with the collider's myID to
 * kill, spare or reward the runner. KillMe and WinGame end the run, and the fader image calls
 * ExecFader once it is fully opaque, which opens the result panel, resurrects or reloads the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class CameraScript : MonoBehaviour {

	public GameObject[] Env = new GameObject[10];
	public Material[] Sky = new Material[5];
	public GameObject[] tileset = new GameObject[6];
	public Animator ALinda, AWD, AFE, AHZ1, AHZ2, AChains, AVinesTop, AVinesBottom, APrisoner, APrisonerBottom, APrisonerBottom2;
	public Animator AWDb, AFEb, AHZ1b, AHZ2b, AChainsb, AVinesTopb, AVinesBottomb, APrisonerb, APrisonerBottomb, APrisonerBottom2b;
	public GameObject HoleSpikes1, HoleSpikes2, HoleSpikes3, HoleGears1;
	public GameObject PipeT1, PipeB1, Fence1, Fence2, Fence3, SlideRock1, SlideRock2, Stalactite1, Stalactite2, Lava;
	public ParticleSystem Hitps, Dieps, Pickps, Invps;
	/// <summary>
	/// Gems charged to continue after a death. Start sets it by chapter band: 1 for chapters 1–5, 2
	/// for 6–10, 4 for 11–15 and 8 for 16–20. AdBtnClick doubles it after each paid continue, so a
	/// second continue in chapter 1 costs 2.
	/// </summary>
	private int CurrentBailoutPrice = 1;
	//Animation IDs: 0 Run,1 Jump,2 Slide,3 Hit,4 Jump+Hit

	public int MyAction;
	private AudioSource asour;
	/// <summary>
	/// Cycles from 0 to 60. Update acts on the values 3 and 10, so each random check runs about
	/// once every 61 frames.
	/// </summary>
	private int FrameCounter;
	public Light sun;
	public Light amulet;
	public Vector3 OrPos;
	public Camera MyCam;
	public ReflectionProbe rprobe;
	public int fadetarget = -1;//-1 (none), 0 (main menu), 1 (resurrect), 2 (result panel), 4 (rerun)
	public Image FaderImg;
	public Image ProgBarImg;
	public Text S_Chapter, S_Level, S_Goal1;
	public GameObject GoalPanel, ResultPanel, CamD;
	/// <summary>
	/// Eight effect objects that Start switches off when the sfx preference is off.
	/// </summary>
	public GameObject[] feff = new GameObject[8];
	private Vector3 CamdTar;
	/// <summary>
	/// Meters needed to win, computed in Start from chapter and level.
	/// </summary>
	private int rungoal;
	/// <summary>
	/// Real time at Start. Update keeps time frozen until three real seconds have passed since this
	/// value.
	/// </summary>
	private float starttick;
	/// <summary>
	/// Set by the on-screen buttons once the cooldown allows it, and consumed by the next Update.
	/// </summary>
	private bool jumpb, slideb, hitb;
	public Text LvlEnd_Chapter, LvlEnd_Result, AdBtnText, NoGemT;
	public GameObject LvlEnd_AdContBtn, LvlSuccPanel, LvlFailPanel, ResurrBtn, AdFailPanel;
	/// <summary>
	/// Separates a player pause from the intro freeze, because both leave Time.timeScale at 0.
	/// </summary>
	private bool Paused;
	public Text PauseT, DistT, SoFarT, AdIncT;
	public GameObject PauseB, PauseF;
	/// <summary>
	/// While true, Update raises FaderImg alpha toward 1. While false, it lowers alpha toward 0.
	/// </summary>
	private bool fading;
	public DressScript dress;
	public GameObject Black1, Black2;
	public GameObject cheattop1, cheattop2, cheatbottom1, cheatbottom2;
	public AudioClip[] GameClip = new AudioClip[10];
	/// <summary>
	/// Time.time at which a pending amulet flash starts, or -1 when no flash is pending.
	/// </summary>
	private float FlashDelay = -1;
	/// <summary>
	/// Intensity the amulet light moves toward, at 10 units per second.
	/// </summary>
	private float FlashTarget = Stat.LvlAmuletLight;
    public Texture[] chaptex = new Texture[20];
    public Material[] chapmat = new Material[6];
    public AudioClip LostClip, WonClip;
    public AudioSource ClickerA, MusicA, HitA;
    public AudioClip[] HitSound = new AudioClip[6];
    public EnvSoundScript envs;
    /// <summary>
    /// Input cooldowns that drop by 2 per second, so a value of 1 blocks input for half a second. A
    /// value of 999 locks input after a death or a win, because Update only counts down values of
    /// 100 or less.
    /// </summary>
    private float BlockBtn, BlockBtn2;
    public bool Stopped;
    /// <summary>
    /// One-shot request for Update to set CamD's local x to CamDomXOffset.
    /// </summary>
    private bool MovingCamDom = false;
    /// <summary>
    /// Camera local angles saved before ExecFader tilts the view for the result panel, and restored
    /// by ResurrectMe.
    /// </summary>
    private Vector3 camrotorg;
    /// <summary>
    /// X position of the last collider hit. Most kill animations snap the runner to it.
    /// </summary>
    private float CamDomXOffset = 3f, KillX;
    private bool flipbool = true;
    /// <summary>
    /// Time.time when the prize panel was shown. Update hides the panel three seconds later and
    /// sets this to -1.
    /// </summary>
    private float prizetick;
    public GameObject prizepanel;
    public Text prizeTxt;
    public GameObject lavasparks;
    public GameObject bgcanvas;
    public ParticleSystem Debris;
    public GameObject Trail1, Trail2;
    /// <summary>
    /// Seconds left before both trail objects are hidden again.
    /// </summary>
    private float TrailTick = 0;
    /// <summary>
    /// Fraction of rungoal covered so far, clamped to 0..1. PutSth and KillMe read it.
    /// </summary>
    public float currRunProg = 0;

	// Use this for initialization
	void Start () {
        // Stat is started and given this component and its camera before any later step reads
        // them.
        Stat.Start();
        Stat.immortal = false;
		Stat.cam = this.gameObject.GetComponent<CameraScript> ();
        Stat.MyCam = MyCam;
        Stat.FileUpdate ();
		OrPos = MyCam.transform.localPosition;
        if (MyCam) {
            // Field of view follows the aspect ratio as height/width*100-20, clamped to 45..70. A
            // 4:3 landscape screen gives 75-20=55, a 16:9 landscape screen gives 36.25 and clamps
            // to 45, and any tall portrait screen clamps to 70.
            float h = Screen.height / (float)Screen.width * 100f - 20f;
            if (h < 45f)
                h = 45f;
            if (h > 70f)
               h = 70f;
            MyCam.fieldOfView = h;

        }

		dress.DressHer ();
        // Each flag hides the dress slots up to the first empty one and then shows a replacement
        // object. The loop stops at the first null entry, so any slots after a gap stay visible.
        if (Stat.cheat0) {
            if (Stat.cheat1) {
                for (int i = 0; i < 10; i++) {
                    if (dress._top [i]) {
                        dress._top [i].SetActive (false);
                    } else {
                        break;
                    }
                }
                cheattop1.SetActive (true);
            }
            if (Stat.cheat2) {
                for (int i = 0; i < 10; i++) {
                    if (dress._bottom [i]) {
                        dress._bottom [i].SetActive (false);
                    } else {
                        break;
                    }
                }
                cheatbottom1.SetActive (true);
            }
            if (Stat.cheat3) {
                for (int i = 0; i < 10; i++) {
                    if (dress._bottom [i]) {
                        dress._bottom [i].SetActive (false);
                    } else {
                        break;
                    }
                }
                cheatbottom2.SetActive (true);
            }
            if (Stat.cheat4) {
                for (int i = 0; i < 10; i++) {
                    if (dress._top [i]) {
                        dress._top [i].SetActive (false);
                    } else {
                        break;
                    }
                }
                cheattop2.SetActive (true);
            }
        }
        // The run starts at the origin with the first obstacle slot at x 40. Time scale 0 freezes
        // the run, while the intro countdown uses realtimeSinceStartup, which keeps counting
        // regardless.
        this.transform.position = new Vector3 (0, 0, 0);
        Stat.NextTilePos = 40;
		starttick = Time.realtimeSinceStartup;
		Time.timeScale = 0f;

        // Default clip and ambient colour, which the chapter switch below overwrites for chapters
        // 1 to 20.
        MusicA.clip = GameClip[0];
        Color mydecorcol = new Color(1f, 0.5f, 0f);
        Color mydecorcol2 = new Color(0.65f, 0.35f, 0f);
        Color mydecorcol3 = new Color(0.3f, 0.2f, 0.1f);
        Color mydecorcol4 = new Color(0.8f, 0.2f, 0.1f);
        Color mydecorcol5 = new Color(0f, 0f, 0f);
        RenderSettings.ambientLight = mydecorcol;
        // Each chapter sets a skybox brightness index (0..4), music and ambient colour, and
        // sometimes an environment ID. Chapters that leave LvlEnvID unset keep whatever value Stat
        // already holds. Chapters from 6 on also raise the continue price.
        switch (Stat.cchap)
        {
            case 1:
                Stat.LvlBrightness = 4;
                Stat.LvlEnvID = 0;

                MusicA.clip = GameClip[7];
                RenderSettings.ambientLight = mydecorcol;
                break;
            case 2:
                Stat.LvlBrightness = 1;

                MusicA.clip = GameClip[5];
                RenderSettings.ambientLight = mydecorcol3;
                break;
            case 3:
                Stat.LvlBrightness = 3;
                Stat.LvlEnvID = 1;

                MusicA.clip = GameClip[2];
                RenderSettings.ambientLight = mydecorcol;
                break;
            case 4:
                Stat.LvlBrightness = 1;

                MusicA.clip = GameClip[6];
                RenderSettings.ambientLight = mydecorcol2;
                break;
            case 5:
                Stat.LvlBrightness = 4;
                Stat.LvlEnvID = 2;

                MusicA.clip = GameClip[4];
                RenderSettings.ambientLight = mydecorcol4;
                break;
            case 6:
                Stat.LvlBrightness = 0;
                Stat.LvlEnvID = 3;

                MusicA.clip = GameClip[3];
                RenderSettings.ambientLight = mydecorcol5;
		                    CurrentBailoutPrice = 2;
	                    break;
            case 7:
                Stat.LvlBrightness = 0;

                MusicA.clip = GameClip[9];
                RenderSettings.ambientLight = mydecorcol3;
		                    CurrentBailoutPrice = 2;
	                    break;
            case 8:
                Stat.LvlBrightness = 4;
                Stat.LvlEnvID = 4;

                MusicA.clip = GameClip[0];
                RenderSettings.ambientLight = mydecorcol;
		                    CurrentBailoutPrice = 2;
	                    break;
            case 9:
                Stat.LvlBrightness = 1;
               
                MusicA.clip = GameClip[6];
                RenderSettings.ambientLight = mydecorcol2;
		                    CurrentBailoutPrice = 2;
	                    break;
            case 10:
                Stat.LvlBrightness = 3;
                Stat.LvlEnvID = 5;

                MusicA.clip = GameClip[2];
                RenderSettings.ambientLight = mydecorcol4;
		                    CurrentBailoutPrice = 2;
	                    break;
            case 11:
                Stat.LvlBrightness = 0;
                
                MusicA.clip = GameClip[0];
                RenderSettings.ambientLight = mydecorcol5;
		                    CurrentBailoutPrice = 4;
	                    break;
            case 12:
                Stat.LvlBrightness = 3;
                Stat.LvlEnvID = 6;

                MusicA.clip = GameClip[7];
                RenderSettings.ambientLight = mydecorcol;
		                    CurrentBailoutPrice = 4;
	                    break;
            case 13:
                Stat.LvlBrightness = 1;

                MusicA.clip = GameClip[8];
                RenderSettings.ambientLight = mydecorcol4;
		                    CurrentBailoutPrice = 4;
	                    break;
            case 14:
                Stat.LvlBrightness = 0;
                
                MusicA.clip = GameClip[5];
                RenderSettings.ambientLight = mydecorcol3;
		                    CurrentBailoutPrice = 4;
	                    break;
            case 15:
                Stat.LvlBrightness = 3;
                Stat.LvlEnvID = 7;

                MusicA.clip = GameClip[4];
                RenderSettings.ambientLight = mydecorcol2;
		                    CurrentBailoutPrice = 4;
	                    break;
            case 16:
                Stat.LvlBrightness = 0;

                MusicA.clip = GameClip[0];
                RenderSettings.ambientLight = mydecorcol3;
		                    CurrentBailoutPrice = 8;
	                    break;
            case 17:
                Stat.LvlBrightness = 2;
                Stat.LvlEnvID = 8;

                MusicA.clip = GameClip[3];
                RenderSettings.ambientLight = mydecorcol;
		                    CurrentBailoutPrice = 8;
	                    break;
            case 18:
                Stat.LvlBrightness = 0;

                MusicA.clip = GameClip[8];
                RenderSettings.ambientLight = mydecorcol5;
		                    CurrentBailoutPrice = 8;
	                    break;
            case 19:
                Stat.LvlBrightness = 1;
                Stat.LvlEnvID = 9;

                MusicA.clip = GameClip[7];
                RenderSettings.ambientLight = mydecorcol4;
		                    CurrentBailoutPrice = 8;
	                    break;
            case 20:
                Stat.LvlBrightness = 0;

                MusicA.clip = GameClip[1];
                RenderSettings.ambientLight = mydecorcol5;
		                    CurrentBailoutPrice = 8;
	                    break;
            default:
                break;
        }

        // The value for rotp depends on the level and on the chapter band (1–5, 6–10, 11–15, 16
        // and up). It is applied through Stat.SetRotP further down, and Update checks it for the
        // values 1 and 2 when varying the run animation.
        switch (Stat.Currlvl)
        {
            case 1:
                if (Stat.cchap < 6)
                    Stat.rotp = 0;
                else if (Stat.cchap < 11)
                    Stat.rotp = 1;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 3;
                break;
            case 2:
                if (Stat.cchap < 6)
                    Stat.rotp = 7;
                else if (Stat.cchap < 11)
                    Stat.rotp = 2;
                else if (Stat.cchap < 16)
                    Stat.rotp = 1;
                else
                    Stat.rotp = 0;
                break;
            case 3:
                if (Stat.cchap < 6)
                    Stat.rotp = 1;
                else if (Stat.cchap < 11)
                    Stat.rotp = 0;
                else if (Stat.cchap < 16)
                    Stat.rotp = 4;
                else
                    Stat.rotp = 2;
                break;
            case 4:
                if (Stat.cchap < 6)
                    Stat.rotp = 2;
                else if (Stat.cchap < 11)
                    Stat.rotp = 4;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 4;
                break;
            case 5:
                if (Stat.cchap < 6)
                    Stat.rotp = 1;
                else if (Stat.cchap < 11)
                    Stat.rotp = 2;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 2;
                break;
            case 6:
                if (Stat.cchap < 6)
                    Stat.rotp = 3;
                else if (Stat.cchap < 11)
                    Stat.rotp = 3;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 9;
                break;
            case 7:
                if (Stat.cchap < 6)
                    Stat.rotp = 7;
                else if (Stat.cchap < 11)
                    Stat.rotp = 0;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 6;
                break;
            case 8:
                if (Stat.cchap < 6)
                    Stat.rotp = 0;
                else if (Stat.cchap < 11)
                    Stat.rotp = 4;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 4;
                break;
            case 9:
                if (Stat.cchap < 6)
                    Stat.rotp = 1;
                else if (Stat.cchap < 11)
                    Stat.rotp = 1;
                else if (Stat.cchap < 16)
                    Stat.rotp = 0;
                else
                    Stat.rotp = 2;
                break;
            case 10:
                if (Stat.cchap < 6)
                    Stat.rotp = 3;
                else if (Stat.cchap < 11)
                    Stat.rotp = 3;
                else if (Stat.cchap < 16)
                    Stat.rotp = 9;
                else
                    Stat.rotp = 4;
                break;
            default:
                break;
        }

		// Goal = 204 + 40 per chapter + 4 per level. Chapter 3, level 5 gives cango = 80+16 = 96
		// and rungoal 300. Chapter 20, level 10 gives 1000.
		int cango = (Stat.cchap - 1) * 40 + (Stat.Currlvl - 1) * 4;
		rungoal = 204 + cango;

		MusicA.enabled = Stat.PCData.iwantmusic;
		ClickerA.enabled = Stat.PCData.iwantsound;
		HitA.enabled = Stat.PCData.iwantsound;
        // The chapter number is clamped to 0..19 because chaptex is indexed with it.
        int cch = Stat.cchap - 1;
        if (cch < 0)
            cch = 0;
        if (cch > 19)
            cch = 19;
        chapmat[Stat.LvlType].mainTexture = chaptex[cch];
		S_Chapter.text = "Chapter " + Stat.cchap.ToString();
		S_Level.text = "Level " + Stat.Currlvl.ToString();
		S_Goal1.text = "Run " + rungoal.ToString () + " meters";
		LvlEnd_Chapter.text = S_Chapter.text + " - " + S_Level.text;
		// Random.Range with ints excludes the upper bound, so this picks entries 0..19. KillMe and
		// WinGame replace the text later.
		int reso = Random.Range (0, 20);
        LvlEnd_Result.text = Stat.LevelLostString [reso];
		// Camera shake chance per check is (chapter-3) percent, with a floor of 0. At chapter 10,
		// Update's roll of 0..99 shakes on 7 values out of 100.
		Stat.ShakingFreq = Stat.cchap - 3;
		if (Stat.ShakingFreq < 0)
			Stat.ShakingFreq = 0;
        // LvlType is clamped to 0..5 before it indexes tileset and drives the switch below.
        if (Stat.LvlType < 0)
            Stat.LvlType = 0;
        if (Stat.LvlType > 5)
            Stat.LvlType = 5;
        // Types 0 and 4 keep lava and sun. Every other type turns on fog and the two Black
        // objects, removes the environment prop (ID -1) and caps the brightness index.
        switch (Stat.LvlType)
        {
            case 0://Normal!
                Stat.LvlUseLava = true;
                Stat.LvlUseSun = true;
                RenderSettings.fog = false;
                Black1.SetActive(false);
                Black2.SetActive(false);
                break;
            case 1://WhiteMines
                Stat.LvlUseLava = false;
                Stat.LvlUseSun = false;
                RenderSettings.fog = true;
                Black1.SetActive(true);
                Black2.SetActive(true);
                Stat.LvlEnvID = -1;
                if (Stat.LvlBrightness > 1)
                    Stat.LvlBrightness = 1;
                break;
            case 2://BlackMines
                Stat.LvlUseLava = false;
                Stat.LvlUseSun = false;
                RenderSettings.fog = true;
                Black1.SetActive(true);
                Black2.SetActive(true);
                Stat.LvlEnvID = -1;
                if (Stat.LvlBrightness > 2)
                    Stat.LvlBrightness = 2;
                break;
            case 3://Sewer
                Stat.LvlUseLava = false;
                Stat.LvlUseSun = false;
                RenderSettings.fog = true;
                Black1.SetActive(true);
                Black2.SetActive(true);
                Stat.LvlEnvID = -1;
                if (Stat.LvlBrightness > 2)
                    Stat.LvlBrightness = 2;
                break;
            case 4://Lava
                Stat.LvlUseLava = true;
                Stat.LvlUseSun = true;
                RenderSettings.fog = false;
                Black1.SetActive(false);
                Black2.SetActive(false);
                break;
            case 5://Cave
                Stat.LvlUseLava = false;
                Stat.LvlUseSun = false;
                RenderSettings.fog = true;
                Black1.SetActive(true);
                Black2.SetActive(true);
                Stat.LvlEnvID = -1;
                if (Stat.LvlBrightness > 1)
                    Stat.LvlBrightness = 1;
                break;
            default:
                break;
        }
        tileset[Stat.LvlType].SetActive(true);

        if (!Stat.LvlUseLava)
        {
            Lava.SetActive(false);
            lavasparks.SetActive(false);
            bgcanvas.SetActive(false);
        }

        // With effects off, lava sparks, all eight effect objects and the sun are turned off. The
        // sun line further down then re-enables the sun when LvlUseSun is set.
        if (!Stat.PCData.iwantsfx)
        {
            lavasparks.SetActive(false);
            for (int i = 0; i < 8; i++)
                feff[i].SetActive(false);
            sun.enabled = false;
        }

		Stat.SetRotP(Stat.rotp);
		// The seven equipped item values add up to a slowdown of 0.05 each. Speed = 11.5 +
		// 0.15*(chapter-1) - slowdown, so chapter 5 with an equipment sum of 10 gives 11.5+0.6-0.5
		// = 11.6 units per second.
		float var = Stat.PCData.Equipped [0] + Stat.PCData.Equipped [1] + Stat.PCData.Equipped [2] +
			Stat.PCData.Equipped [3] + Stat.PCData.Equipped [4] + Stat.PCData.Equipped [5] + Stat.PCData.Equipped [6];
		var *= 0.05f;//(1~23*0.05f)
		Stat.RunSpeed = 11.5f + (0.15f * (Stat.cchap - 1))- var;
        Stat.RunSpeedKeeper = Stat.RunSpeed;
        // Animation speed grows by 1.25% per chapter, reaching 1.25 at chapter 20.
        ALinda.SetFloat("LSpeed", 1 + Stat.cchap * 0.0125f);
        // Only IDs 0..9 select an environment object. The -1 set by the mine-style types skips
        // this.
        if (Stat.LvlEnvID > -1 && Stat.LvlEnvID < 10)
            if (Env[Stat.LvlEnvID])
                Env[Stat.LvlEnvID].SetActive(true);

		FaderImg.gameObject.SetActive (true);

        sun.enabled = Stat.LvlUseSun;
		// The amulet colour and intensity follow the item level in Equipped[4]. The line after
		// this switch decides whether the light is on at all.
		switch (Stat.PCData.Equipped [4]) {
		case 0:
			amulet.enabled = false;
			break;
		case 1:
			amulet.intensity = 2f;
			amulet.color = new Color (1, 0.88f, 0.5f);
			break;
		case 2:
			amulet.intensity = 3f;
			amulet.color = new Color (1, 0.5f, 0.5f);
			break;
		case 3:
			amulet.intensity = 4f;
			amulet.color = new Color (0.5f, 0.5f, 1);
			break;
		default:
			break;
		}
        // The amulet lights only levels without a sun, and only when an amulet is equipped. This
        // overrides the enabled state set inside the switch.
        amulet.enabled = (!Stat.LvlUseSun && Stat.PCData.Equipped [4] > 0);
        // The skybox changes before the reflection probe is rendered, so the probe picks up the
        // new sky.
        RenderSettings.skybox = Sky[Stat.LvlBrightness];
		rprobe.RenderProbe ();
        RenderSettings.ambientIntensity = Stat.Ambient;
		// Audio source on this object that plays the won and lost clips. It follows the music
		// preference.
		asour = this.gameObject.GetComponent<AudioSource> ();
		asour.enabled = Stat.PCData.iwantmusic;

    }

	public int getrungoal(){
		return rungoal;
	}

	public void PressLeftUp(){
		// The cooldown is checked here, so Update acts on the flag without checking BlockBtn
		// again.
		if (BlockBtn <= 0f)
			jumpb = true;
	}

	public void PressLeftDown(){
		if (BlockBtn <= 0f)
			slideb = true;
	}

	public void PressRight(){
		if (BlockBtn2 <= 0f)
			hitb = true;
	}

	public void ShowAdPanel(){
        // Shows owned gems against the price. The pay button's parent is hidden when gems fall
        // short, and AdSuccess can show it again.
        NoGemT.text = "Gems: " + Stat.PCData.Gems.ToString() + "/" + CurrentBailoutPrice.ToString();
        if (CurrentBailoutPrice == 1)
            AdBtnText.text = "Pay 1 gem";
        else
            AdBtnText.text = "Pay " + CurrentBailoutPrice.ToString() + " gems";
        if (Stat.PCData.Gems < CurrentBailoutPrice)
            AdBtnText.transform.parent.gameObject.SetActive(false);
        LvlEnd_AdContBtn.SetActive(true);
	}

    public void AdBtnClick()
    {
        // Gems are taken before the price doubles, so the next continue in the same run costs
        // twice as much.
        Stat.PCData.Gems -= CurrentBailoutPrice;
        CurrentBailoutPrice *= 2;
        ResurrectMe();
        ResurrBtn.SetActive(true);
        // After resurrecting, the game stays paused so the player resumes through UnpauseGame.
        // Setting Paused keeps Update from treating time scale 0 as the intro.
        Time.timeScale = 0;
        PauseB.SetActive(false);
        if (MusicA.enabled)
        {
            MusicA.Pause();
        }
        Paused = true;
        // KillMe left the fader opaque, so its alpha is reset and it is hidden at once rather than
        // faded out.
        Color tk = FaderImg.color;
        tk.a = 0;
        FaderImg.color = tk;
        FaderImg.gameObject.SetActive(false);
    }
		
    public void ShowTheAdNow()
    {
        // Uses the Unity Ads rewarded placement. When no ad is ready, the failure panel shows at
        // once.
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
            AdFail();
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        // Only a finished video pays out. A skipped or failed ad gives nothing.
        switch (result)
        {
            case ShowResult.Finished:
                AdSuccess();
                break;
            case ShowResult.Skipped:
                AdFail();
                break;
            case ShowResult.Failed:
                AdFail();
                break;
        }
    }

    public void AdFail()
    {
        AdFailPanel.SetActive(true);
    }

    public void AdSuccess()
    {
        // One gem per watched ad, saved straight away. With a price of 2 and 1 gem owned, the
        // second watched ad brings the pay button back.
        Stat.PCData.Gems++;
        Stat.FileUpdate();
        NoGemT.text = "Gems: " + Stat.PCData.Gems.ToString() + "/" + CurrentBailoutPrice.ToString();
        if (Stat.PCData.Gems >= CurrentBailoutPrice)
            AdBtnText.transform.parent.gameObject.SetActive(true);
    }

    public void PauseGame(){
		Time.timeScale = 0;
		PauseB.SetActive (false);
		PauseF.SetActive (true);
		if(MusicA.enabled){
			MusicA.Pause ();
		}
		// Random.Range(0, 5) picks one of pause strings 0..4.
		PauseT.text = Stat.LevelPauseString[Random.Range(0, 5)];
		SoFarT.text = DistT.text + " / " + rungoal.ToString();
		Paused = true;
	}

	public void UnpauseGame(){
		// 0.9 is the same game speed Update sets when the intro ends.
		Time.timeScale = 0.9f;
		Paused = false;
		PauseB.SetActive (true);
		PauseF.SetActive (false);
		if(MusicA.enabled){
			MusicA.UnPause ();
		}
	}

	public void NextLevelClick(){
        // A last unlocked level of 1 follows a chapter rollover in WinGame, and that case loads
        // scene 5. Otherwise the scene reloads with distance reset.
        if (Stat.PCData.LastUnlockedLevel == 1)
            SceneManager.LoadScene(5);
        else
        {
            Stat.Dist = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
	}

	public bool AmI(int a){
		// Maps an action ID from the list near the fields to the animator state names on layer 0.
		// Unknown IDs return false.
		switch (a) {
		case 0:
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

	public void FadeTo(int ft=-1){
		// The target is stored before fading starts, and ExecFader reads it once alpha reaches 1.
		fadetarget = ft;
		Fade ();
	}

    public void BackToMenuClick(bool success)
    {
        // Both outcomes load scene 1.
        if (success)
            SceneManager.LoadScene(1);
        else
            SceneManager.LoadScene(1);
    }

	public void RunAgainClick()
    {
		// Stat.Dist is cleared before the reload so the new run's distance starts at 0.
		Stat.Dist = 0;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

    public void LoseGame(){
        LvlEnd_AdContBtn.SetActive(false);
		LvlFailPanel.SetActive (true);
		LvlSuccPanel.SetActive (false);
	}

	public void WinGame(){
		// Immortality and the 999 cooldowns stop collisions and input. Update's win check needs
		// BlockBtn below 999, so WinGame runs only once.
		Stat.immortal = true;
		BlockBtn = 999f;
		BlockBtn2 = 999f;
        // Lifetime distance is stored in meters, which are half of Stat.Dist.
        Stat.PCData.Stat_Distance += (int)(Stat.Dist / 2);
        Stat.FileUpdate();
		LvlEnd_Result.text = Stat.LevelWonString[Random.Range(0, 10)];
        LvlEnd_AdContBtn.SetActive(false);
		MusicA.Stop ();
		ResultPanel.SetActive (true);
		LvlSuccPanel.SetActive (true);
		LvlFailPanel.SetActive (false);
		asour.clip = WonClip;
		asour.Play ();
		// fadetarget is set to -1 after Fade, so ExecFader does nothing here and the screen only
		// fades.
		Fade ();
		fadetarget = -1;
		// Winning the furthest unlocked level unlocks the next one, and level 10 rolls over to
		// level 1 of the next chapter. Winning chapter 4, level 10 there sets ChapterReached 5 and
		// LastUnlockedLevel 1. Replaying an older level only moves the current position.
		if (Stat.cchap == Stat.PCData.ChapterReached && Stat.Currlvl == Stat.PCData.LastUnlockedLevel)
        {
            if (Stat.PCData.LastUnlockedLevel < 10)
            {
                Stat.PCData.LastUnlockedLevel++;
                Stat.Currlvl = Stat.PCData.LastUnlockedLevel;
            }
            else
            {
                Stat.PCData.LastUnlockedLevel = 1;
                Stat.Currlvl = Stat.PCData.LastUnlockedLevel;
                Stat.PCData.ChapterReached++;
                Stat.cchap++;
            }
            Stat.FileUpdate();
		}//Levels UP
		else{
			if (Stat.Currlvl < 10) {
				Stat.Currlvl++;
			} else {
				Stat.cchap++;
				Stat.Currlvl = 1;
			}
		}
        // The chapter index is clamped to 0..19 before the next level type is read for the
        // following run.
        Stat.LvlType = Stat.LvlChapType[Mathf.Clamp(Stat.cchap - 1, 0, 19)];
		Stat.ResetLvl ();
	}

	public void PlayHitSound(bool medead = false){
		if (Stat.PCData.iwantsound) {
			// Death sounds come from slots 3..5 and ordinary hit sounds from slots 0..2.
			HitA.clip = HitSound [medead ? Random.Range (3, 6) : Random.Range (0, 3)];
			HitA.Play ();
		}
	}

	void StopShaking(){
		// Puts the camera back at its stored position and zeroes the shake.
		MyCam.transform.localPosition = OrPos;
		Stat.ShakingMag = 0f;
	}

	public void FlashAmulet(){
        // The flash starts 1 to 1.75 seconds later. Update carries it out.
        if(Stat.LvlUseAmuletFlash)
		    FlashDelay = Random.Range (1f, 1.75f) + Time.time;
	}

	public void Fade(){
		// Update raises the alpha and calls ExecFader once it reaches 1.
		FaderImg.gameObject.SetActive (true);
		fading = true;
	}

	/// <summary>
	/// Keeps a pool of up to five obstacle objects. Objects more than 80 units behind pp are
	/// recycled first. A coin flip then decides whether the search runs a1→a5 or a5→a1, and the
	/// first inactive object is placed at pp. Null entries are skipped, and when every object is
	/// active nothing is placed.
	/// </summary>
	public void PutFB(Vector3 pp, GameObject a1, GameObject a2, GameObject a3, GameObject a4 = null, GameObject a5 = null){
		if (a1) {
			if (a1.transform.position.x < pp.x - 80f) {
				a1.SetActive (false);
			}
		}
		if (a2) {
			if (a2.transform.position.x < pp.x - 80f) {
				a2.SetActive (false);
			}
		}
		if (a3) {
			if (a3.transform.position.x < pp.x - 80f) {
				a3.SetActive (false);
			}
		}
		if (a4) {
			if (a4.transform.position.x < pp.x - 80f) {
				a4.SetActive (false);
			}
		}
		if (a5) {
			if (a5.transform.position.x < pp.x - 80f) {
				a5.SetActive (false);
			}
		}
		if (Random.Range (0, 2) == 1) {
			if (a1 && !a1.activeInHierarchy) {
				a1.SetActive (true);
				a1.transform.position = pp;
			} else if (a2 && !a2.activeInHierarchy) {
				a2.SetActive (true);
				a2.transform.position = pp;
			} else if (a3 && !a3.activeInHierarchy) {
				a3.SetActive (true);
				a3.transform.position = pp;
			} else if (a4 && !a4.activeInHierarchy) {
				a4.SetActive (true);
				a4.transform.position = pp;
			} else if (a5 && !a5.activeInHierarchy) {
				a5.SetActive (true);
				a5.transform.position = pp;
			}
		} else {
			if (a5 && !a5.activeInHierarchy) {
				a5.SetActive (true);
				a5.transform.position = pp;
			} else 	if (a4 && !a4.activeInHierarchy) {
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

	public void PutE(Vector3 p){
		// The chapter chooses which pool of obstacles can appear. A chapter outside 1..20 places
		// nothing.
		switch (Stat.cchap) {
        case 1:
			PutFB (p, Fence1, AWDb.gameObject, Fence2);
			break;
		case 2:
			PutFB (p, Fence1, AChains.gameObject, PipeB1, PipeT1);
			break;
        case 3:
            PutFB(p, AWD.gameObject, AWDb.gameObject, Fence1, AVinesBottomb.gameObject);
            break;
		case 4:
			PutFB (p, Fence1, AWDb.gameObject, AChainsb.gameObject);
			break;
        case 5:
            PutFB(p, AFE.gameObject, AFEb.gameObject, Fence2);
            break;
		case 6:
			PutFB (p, Fence1, SlideRock1, Fence2);
			break;
        case 7:
            PutFB(p, AVinesBottom.gameObject, AVinesTop.gameObject, Stalactite1, Stalactite2);
            break;
		case 8:
            PutFB(p, AHZ1.gameObject, AHZ2.gameObject, AVinesBottomb.gameObject);
			break;
		case 9:
			PutFB (p, Fence1, AVinesBottom.gameObject, AWD.gameObject, SlideRock1);
			break;
		case 10:
			PutFB (p, Fence1, AHZ1b.gameObject, AWDb.gameObject);
			break;
        case 11:
            PutFB(p, AVinesTop.gameObject, AVinesBottomb.gameObject, AVinesTopb.gameObject, Stalactite1, Stalactite2);
            break;
		case 12:
            PutFB(p, Fence1, AFE.gameObject, AWD.gameObject, AVinesBottom.gameObject, SlideRock2);
			break;
        case 13:
            PutFB(p, APrisoner.gameObject, APrisonerb.gameObject, APrisonerBottom.gameObject);
            break;
        case 14:
            PutFB(p, AChains.gameObject, PipeB1, AChainsb.gameObject, PipeT1, Fence2);
            break;
        case 15:
            PutFB(p, Fence3, AFEb.gameObject, SlideRock1, AVinesBottomb.gameObject, Fence2);
            break;
        case 16:
            PutFB(p, Fence2, AVinesBottom.gameObject, AFE.gameObject, Fence3, AWDb.gameObject);
            break;
		case 17:
            PutFB(p, Fence1, AHZ2b.gameObject, SlideRock2, AHZ1b.gameObject, Fence2);
			break;
        case 18:
            PutFB(p, APrisoner.gameObject, APrisonerb.gameObject, APrisonerBottom.gameObject, APrisonerBottom2.gameObject, APrisonerBottomb.gameObject);
            break;
		case 19:
            PutFB(p, AHZ1.gameObject, SlideRock1, AHZ2.gameObject, Fence2, AHZ1b.gameObject);
			break;
		case 20:
            PutFB(p, AWD.gameObject, APrisonerBottom2b.gameObject, APrisonerb.gameObject, AChains.gameObject, APrisoner.gameObject);
			break;
		default:
			break;
		}
	}

	public void PutSth(Vector3 pos, bool hole=false){
		// Obstacle chance as a percent threshold: 40 + 2 per chapter + level. Chapter 5, level 3
		// gives 53, so 54 of the 101 possible rolls place one. Past 90% progress the threshold is
		// 100, so every non-hole slot gets an obstacle.
		int d = 40 + Stat.cchap * 2;
		d += Stat.Currlvl;
        if (currRunProg > 0.9f)
            d = 100;
		int what = Random.Range (0, 101);
		// Rolls 76..100 play an ambient sound, which is about a quarter of slots.
		if (what > 75)
			envs.PlaySound ();

		if (hole) {
			// Holes use spike variants 1 to 3 plus a fourth variant. That fourth variant is gears
			// only for LvlType 3 and spikes 1 otherwise. A hole slot never also gets an obstacle.
			int wh = Random.Range(0, 4);
			if (wh == 0) {
				HoleSpikes1.SetActive (true);
				HoleSpikes1.transform.position = pos;
			} else if (wh == 1) {
				HoleSpikes2.SetActive (true);
				HoleSpikes2.transform.position = pos;
			} else if (wh == 2) {
				HoleSpikes3.SetActive (true);
				HoleSpikes3.transform.position = pos;
			} else if (wh == 3) {
				if (Stat.LvlType == 3) {
					HoleGears1.SetActive (true);
					HoleGears1.transform.position = pos;
				} else {
					HoleSpikes1.SetActive (true);
					HoleSpikes1.transform.position = pos;
				}
            }
		} else {
            if (what <= d)
			    PutE (pos);
		}
	}

	public void KillMe(int how = 0, float st = -1f ){
        Dieps.Play();
		// The value of how picks the death animation. st = -1 means the default blend: 0.1 s for
		// cases 0 to 2 and 0 s for the rest. From case 4 on, the runner snaps to KillX so it lines
		// up with the obstacle's animation, and the CamD offset moves the camera.
		switch (how) {
		case 0:
			ALinda.CrossFade ("ObsMiddle1", st == -1f ? 0.1f : st);
            PlayHitSound(true);
            MovingCamDom = true;
            CamDomXOffset = 3f;
			break;
		case 1:
			ALinda.CrossFade ("ObsBottom1", st == -1f ? 0.1f : st);
            PlayHitSound(true);
            break;
        case 2:
			ALinda.CrossFade ("ObsTop1", st == -1f ? 0.1f : st);
            PlayHitSound(true);
            MovingCamDom = true;
            CamDomXOffset = 3f;
            break;
		case 3:
			ALinda.CrossFade ("WLFall1", st == -1f ? 0f : st);
			break;
		case 4:
			ALinda.CrossFade ("WDJump1", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -3f;
			break;
		case 5:
			ALinda.CrossFade ("HZ1Jump1", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 6:
			ALinda.CrossFade ("HZ1Hug1", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 7:
			ALinda.CrossFade ("HZ2Hug1", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 8:
			ALinda.CrossFade ("HZ2Jump1", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 9:
			ALinda.CrossFade ("PHole1Grab1a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 10:
			ALinda.CrossFade ("PHole2Grab1a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
			break;
		case 11:
			ALinda.CrossFade ("VBGrab1a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 12:
			ALinda.CrossFade ("VTGrab1a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 13:
			ALinda.CrossFade ("Chains1Grab1a", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 14:
			ALinda.CrossFade ("Chains1Grab1b", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
		case 15:
			ALinda.CrossFade ("Chains1Grab2a", st == -1f ? 0f : st);
            PlayHitSound(true);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
        case 16:
			ALinda.CrossFade ("PBBGrab1a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
        case 17:
			ALinda.CrossFade ("PBBGrab2a", st == -1f ? 0f : st);
            transform.position = new Vector3(KillX, 0, 0);
            MovingCamDom = true;
            CamDomXOffset = -4f;
            break;
        default:
			break;
        }
        // Input stays locked and the run stopped until ResurrectMe. A FadeMod of 0.5 makes the
        // fade to the result panel take about two unscaled seconds.
        BlockBtn = 999;
        BlockBtn2 = 999;
		Stopped = true;
		Stat.FadeMod = 0.5f;//Slower for losing screen
		CamdTar = new Vector3 (0f, 0f, 0f);
		MusicA.Stop ();
		asour.clip = LostClip;
		asour.Play ();
        LvlEnd_Result.text = Stat.LevelLostString [Random.Range (0, 10)];
        // The continue prompt depends on progress: 85% and up uses strings 15..19, 75% and up uses
        // 10..14, and anything less uses 0..9.
        if (currRunProg >= 0.85f)
        {
            AdIncT.text = Stat.AdIncentiveString[Random.Range(15, 20)];
        }
        else if (currRunProg >= 0.75f)
        {
            AdIncT.text = Stat.AdIncentiveString[Random.Range(10, 15)];
        }
        else
        {
            AdIncT.text = Stat.AdIncentiveString[Random.Range(0, 10)];
        }
        // fadetarget is set right after Fade, and ExecFader opens the result panel and ad offer
        // once the fader is opaque.
        Fade ();
		fadetarget = 2;
	}

	public void GrantPrize(){
		// Three equal outcomes: a collectible, gems, or gold.
		int what = Random.Range(0, 3);
		switch (what) {
		case 0:
			int which = Random.Range(0, 6);
			// Collectible slot n is capped at (n+1)*5, so slot 2 stops at 15. A capped pick pays
			// 100 gold per chapter instead.
			int limit = (which + 1) * 5;
			if (Stat.PCData.Collectibles [which] < limit) {
				prizeTxt.text = "1 X " + Stat.CollString [which, 0];
				Stat.PCData.Collectibles [which]++;
                Stat.PCData.Stat_Collect++;
            }
            else
            {
                int ag = 100 * Stat.cchap;
                prizeTxt.text = ag.ToString() + " X Gold";
                Stat.PCData.Coins += ag;
                Stat.PCData.Stat_EarnCoin += ag;
            }
            break;
		case 1:
            // From chapter 10 on, the gem prize is 2.
            int am = 1;
            if (Stat.cchap > 9)
                am = 2;
            prizeTxt.text = am.ToString() + " X Gem";
            Stat.PCData.Gems += am;
            Stat.PCData.Stat_EarnGem += am;
            break;
		default:
                int af = 100 * Stat.cchap;
                prizeTxt.text = af.ToString() + " X Gold";
                Stat.PCData.Coins += af;
                Stat.PCData.Stat_EarnCoin += af;
                break;
		}
		Pickps.Play ();
		// Update hides the panel three seconds after prizetick.
		prizepanel.SetActive (true);
		prizetick = Time.time;
    }
    
	public void ResurrectMe(){
		// Undoes the result-panel tilt saved in ExecFader.
		MyCam.transform.localEulerAngles = camrotorg;
        ResultPanel.SetActive(false);
        LvlEnd_AdContBtn.SetActive(false);
		// Clearing fading lets Update fade the screen back in.
		fading = false;
		ALinda.CrossFade( "WLRun10", 0f );
		Stopped = false;
		BlockBtn = 0f;
		BlockBtn2 = 0f;
        // Asks Update to centre CamD again, with offset 0.
        MovingCamDom = true;
        CamDomXOffset = 0f;
		MusicA.Play ();
		Invps.Play ();
		// Moves the runner 10 units ahead of the spot where it died.
		Vector3 rp = transform.position;
		rp.x += 10f;
		this.transform.position = rp;
		Stat.PCPos = this.transform.position;
	}

	public bool BoolFlipper(){
		// Starts true, so the first call returns false. Results then alternate between calls.
		flipbool = !flipbool;
		return flipbool;
	}

    private void TrailStart(int a = 1)
    {
        // Any value other than 1 shows Trail2. Both trails stay on for 0.55 s.
        if (a == 1)
            Trail1.SetActive(true);
        else
            Trail2.SetActive(true);
        TrailTick = 0.55f;
    }

	void OnTriggerEnter(Collider other){
        // A chest counts only in the middle of a jump, between 20% and 80% of the clip. Otherwise
        // the code below handles it.
        if (other.gameObject.name== "Chest")
        {
            if (ALinda.GetCurrentAnimatorStateInfo(0).IsName("WLJump1") || ALinda.GetCurrentAnimatorStateInfo(0).IsName("WLJump2"))//Jump
            {
                if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.2f && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.8f)
                {
                    GrantPrize();
                    other.gameObject.SetActive(false);
                    return;
                }
            }
        }   
		// Colliders without MyCollScript are ignored, and so are all hits while immortal.
		MyCollScript coll = other.gameObject.GetComponent<MyCollScript>();
		if (!coll)
			return;
		if (Stat.immortal)
			return;
        // Saved before the switch, because KillMe cases 4 and up move the runner here.
        KillX = coll.gameObject.transform.position.x;
		switch (coll.myID) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 10:
			// A hole needs a jump that has not passed 80% of its clip. Stat_JumpHole grows only
			// when BoolFlipper returns true, which is every second cleared hole.
			if (!AmI(1) || (AmI(1) && (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f))) {
					KillMe (3, 0.1f);
			}else if(BoolFlipper())
				Stat.PCData.Stat_JumpHole++;
			break;
		case 11:
			//Kill 1
			if (!AmI(1) || (AmI(1) && (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f))) {
				KillMe (1, 0.1f);
			}
			break;
		case 12:
			break;
		case 13:
			break;
		case 14:
			break;

		case 15:
			//Kill 2(Must slide under)
			if (!AmI(2) || (AmI(2) && (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f))) {
					KillMe (2, 0.1f);
			}
			break;
		case 16:
			break;
		case 17:
			break;
		case 18:
			break;
		case 19:
			break;
		case 20:
			break;
		case 21:
				// For the enemy IDs, an action counts only in the first 65% of its clip. Here a
				// hit kills the enemy, and a slide or jump gets the runner killed with the variant
				// setkill returns for 1 or 2. Any other state uses variant 0.
				if (AmI (3)) {
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
						coll.anim.setdie ();
					Hitps.Play ();
					PlayHitSound(false);
					Stat.PCData.Stat_KillAny++;
					return;
					}
				}
				if (AmI(2)) {
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(1));
					return;
					}
				}
				if (AmI(1)) {
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(2));
					return;
					}
				}
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		case 22:
                if (AmI(3))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        coll.anim.setdie();
                        Hitps.Play();
                        PlayHitSound(false);
                        Stat.PCData.Stat_KillAny++;
                        return;
                    }
                }
                // For IDs 22, 23, 24 and 30, an early slide lets the runner pass untouched, while
                // a jump is still fatal.
                if (AmI(2) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
                if (AmI(1))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(2));
                        return;
                    }
                }
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		case 23:
                if (AmI(3))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        coll.anim.setdie();
                        Hitps.Play();
                        PlayHitSound(false);
                        Stat.PCData.Stat_KillAny++;
                        // Only this ID adds to Stat_KillWD as well.
                        Stat.PCData.Stat_KillWD++;
                        return;
                    }
                }
                if (AmI(2) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
                if (AmI(1))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(2));
                        return;
                    }
                }
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		case 24:
				if (AmI (3)) {
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
						coll.anim.setdie ();
					Hitps.Play ();
					PlayHitSound(false);
					Stat.PCData.Stat_KillAny++;
					return;
					}
				}
				if (AmI(2) && ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f)
					return;
				if (AmI(1)) {
					if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(2));
					return;
					}
				}
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		case 25:
			if (AmI(3)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					coll.anim.setdie ();
					Hitps.Play ();
					PlayHitSound(false);
					Stat.PCData.Stat_KillAny++;
					// IDs 25 and 26 also add to Stat_KillJump when defeated with a hit.
					Stat.PCData.Stat_KillJump++;
					return;
				}
			}
			if (AmI(2)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(1));
					return;
				}
			}
			if (AmI(1)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(2));
					return;
				}
			}
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		case 26:
			if (AmI(3)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					coll.anim.setdie ();
					Hitps.Play ();
					PlayHitSound(false);
					Stat.PCData.Stat_KillAny++;
					Stat.PCData.Stat_KillJump++;
					return;
				}
			}
			if (AmI(2)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(1));
					return;
				}
			}
			if (AmI(1)) {
				if (ALinda.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.65f) {
					KillMe (coll.anim.setkill(2));
					return;
				}
			}
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
            case 27:
                // IDs 27 and 28 cannot be hit. An early jump passes, and a slide is fatal.
                if (AmI(2))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(1));
                        return;
                    }
                }
                if (AmI(1) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
            case 28:
                if (AmI(2))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(1));
                        return;
                    }
                }
                if (AmI(1) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
            case 29:
                // ID 29 allows a hit or an early jump. A slide is fatal.
                if (AmI(3))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        coll.anim.setdie();
                        Hitps.Play();
                        PlayHitSound(false);
                        Stat.PCData.Stat_KillAny++;
                        return;
                    }
                }
                if (AmI(2))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(1));
                        return;
                    }
                }
                if (AmI(1) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
            case 30:
                if (AmI(3))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        coll.anim.setdie();
                        Hitps.Play();
                        PlayHitSound(false);
                        Stat.PCData.Stat_KillAny++;
                        return;
                    }
                }
                if (AmI(2) && ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    return;
                if (AmI(1))
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.65f)
                    {
                        KillMe(coll.anim.setkill(2));
                        return;
                    }
                }
			//NOT MATCH
			KillMe (coll.anim.setkill(0));
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {
        // Time scale 0 without Paused is the intro freeze from Start. Three real seconds after
        // starttick the run starts at 0.9 speed with music.
        if (Time.timeScale == 0 && !Paused)
        {
            if (starttick + 3 > Time.realtimeSinceStartup)
            {
                return;
            }
            else
            {
                Time.timeScale = 0.9f;
                GoalPanel.SetActive(false);
                MusicA.Play();
            }
        }
		// Wraps after 60, so the checks for 3 and 10 run once per 61 frames.
		FrameCounter++;
		if (FrameCounter > 60)
			FrameCounter = 0;

		if (prizetick > 0)
			if (prizetick + 3f < Time.time) {
				prizetick = -1f;
				prizepanel.SetActive (false);
			}

        // Meters are half of Stat.Dist. With Dist 400 and rungoal 300, disti is 200 and the bar
        // scales to 0.667 on x.
        Stat.Update();
        //distance = dist/2
        int disti = (int)(Stat.Dist / 2);
        currRunProg = (float)disti / rungoal;
        DistT.text = disti.ToString();
        if (currRunProg < 0)
            currRunProg = 0;
        if (currRunProg > 1)
            currRunProg = 1;
        ProgBarImg.rectTransform.localScale = new Vector3(currRunProg, 1, 1);
        // Mine-style levels, which are not type 0 or 4, drop debris while the camera shakes and
        // effects are on.
        if (Stat.LvlType != 0 && Stat.LvlType != 4)
            if (Stat.PCData.iwantsfx && Stat.ShakingMag > 0)
                if (!Debris.isPlaying)
                    Debris.Play();
        //Win condition
        if (BlockBtn < 999f && disti >= rungoal)
        {
            CamdTar = new Vector3(0f, 0f, 0f);
            WinGame();
        }
        if (Input.GetKeyDown(KeyCode.Escape) && !Paused)
        {
            PauseGame();
        }
        // The flag clears only once the position changes. If CamD is already at the offset, the
        // check repeats each frame.
        if (MovingCamDom) {
            if (CamD.transform.localPosition.x != CamDomXOffset)
            {
                Vector3 ml = CamD.transform.localPosition;
                ml.x = CamDomXOffset;
                MovingCamDom = false;
                CamD.transform.localPosition = ml;
			}
		}
		// Unscaled time lets the fade run while time is frozen. Reaching full opacity stops the
		// run and calls ExecFader once; alpha then stays at 1 until something clears fading.
		if (!fading) {
			if (FaderImg.color.a > 0) {
				Color tm = FaderImg.color;
				tm.a -= Time.unscaledDeltaTime * Stat.FadeMod;
				if (tm.a < 0) {
					tm.a = 0;
					FaderImg.gameObject.SetActive (false);
				}
				FaderImg.color = tm;
			}
		}
		if (fading) {
			if (FaderImg.color.a < 1) {
				Color tm = FaderImg.color;
				tm.a += Time.unscaledDeltaTime * Stat.FadeMod;
				if (tm.a > 1) {
					tm.a = 1;
					Stopped = true;
					ExecFader ();
				}
				FaderImg.color = tm;
			}
		}
		// A stopped run skips movement, spawning, shake, amulet flash and input.
		if (Stopped)
			return;
		Vector3 pos = transform.position;
		// Scaled delta time, so a time scale of 0.9 runs at 90% of RunSpeed.
		pos.x += Time.deltaTime * Stat.RunSpeed;
		transform.position = pos;
        Stat.PCPos = this.transform.position;
        // Keeps obstacles 60 units ahead. On the first frame, 0+60 >= 40 places x 40, then x 60 on
        // the next frame. Each frame adds at most one slot.
        if (transform.position.x + 60f >= Stat.NextTilePos)
            PutNewTile();
		if (Stat.ShakingMag > 0f && !Paused) {
			// The shake offset is rebuilt from OrPos every frame so it never drifts, and it decays
			// when a fade speed is set.
			MyCam.transform.localPosition = OrPos;
			MyCam.transform.localPosition += Random.onUnitSphere * Stat.ShakingMag;
			if (Stat.ShakingFadeSpeed > 0f) {
				Stat.ShakingMag -= Time.deltaTime * Stat.ShakingFadeSpeed;
				if (Stat.ShakingMag < 0f) {
					MyCam.transform.localPosition = OrPos;
					Stat.ShakingMag = 0f;
				}
			}
		}
        if (Stat.LvlUseAmuletFlash) {
            if (FlashDelay > -1 && Time.time >= FlashDelay)
            {
                // A flash targets twice the level's amulet light, clamped to 3..8. With a base of
                // 2, the light rises to 4 and, once there, the target returns to 2, so it falls
                // back.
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
        if (FrameCounter == 10)
        {
            // Only for rotp 1 or 2, with a 1-in-50 chance near the end of a WLRun10 cycle, the run
            // switches to WLRun2 or WLRun3.
            if (Stat.rotp == 1 || Stat.rotp == 2)
            {
                if (Random.Range(0, 50) == 8)
                {
                    if (ALinda.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
                    {
                        if (ALinda.GetCurrentAnimatorStateInfo(0).IsName("WLRun10"))
                        {
                            ALinda.CrossFade("WLRun" + Random.Range(2, 4).ToString(), 0.1f);
                        }
                    }
                }
            }
        }
        if (FrameCounter == 3)
        {
            // Roll 0..99 against ShakingFreq, set in Start from the chapter.
            if (Random.Range(0, 100) < Stat.ShakingFreq)
            {
                Stat.Shake(0.1f);
            }
        }

        //Block button sys
        if (BlockBtn <= 100f)
        {
            // Counts down only when BlockBtn is 100 or less, so the 999 lock holds both timers.
            if (BlockBtn > 0f)
            {
                BlockBtn -= Time.deltaTime * 2;
                if (BlockBtn < 0f)
                    BlockBtn = 0f;
            }
            if (BlockBtn2 > 0f && BlockBtn2 <= 100f)
            {
                BlockBtn2 -= Time.deltaTime * 2;
                if (BlockBtn2 < 0f)
                    BlockBtn2 = 0f;
            }
        }
        // W needs the cooldown here, while the button flag was checked when it was set.
        // Random.Range(1, 3) picks WLJump1 or WLJump2 and blocks both jump and slide for half a
        // second.
        if ((Input.GetKeyDown(KeyCode.W) && BlockBtn <= 0) || jumpb)
        {
            ALinda.CrossFade("WLJump" + Random.Range(1, 3).ToString(), 0.1f);
            jumpb = false;
            BlockBtn = 1f;
        }
        if ((Input.GetKeyDown(KeyCode.S) && BlockBtn <= 0f) || slideb)
        {
            ALinda.CrossFade("WLSlide" + Random.Range(1, 3).ToString(), 0.1f);
            slideb = false;
            BlockBtn = 1f;
        }
        if ((Input.GetKeyDown(KeyCode.E) && BlockBtn2 <= 0f) || hitb)
        {
            hitb = false;
            bool setblock = true;
            // A hit starts only from WLRun10. With no item in Equipped[2] or Equipped[3] there is
            // no animation and no cooldown. In any other state the cooldown is still set.
            if (ALinda.GetCurrentAnimatorStateInfo(0).IsName("WLRun10"))
            {
                int sel = Random.Range(1, 3);
                if (Stat.PCData.Equipped[2] == 0 && Stat.PCData.Equipped[3] == 0)
                {
                    setblock = false;
                }
                else
                {
                    // sel picks WLHit1 or WLHit2. The animation of an item that is not equipped
                    // is swapped for the other one, so only owned items show up.
                    if (Stat.PCData.Equipped[2] == 0 && sel == 2)
                        sel = 1;
                    if (Stat.PCData.Equipped[3] == 0 && sel == 1)
                        sel = 2;
                    ALinda.CrossFade("WLHit" + sel.ToString(), 0.2f);
                }
            }
            if (setblock)
                BlockBtn2 = 1f;
        }
        //Trail
        if (TrailTick > 0)
        {
            // Hides both trails when the timer runs out.
            TrailTick -= Time.deltaTime;
            if (TrailTick <= 0)
            {
                TrailTick = 0;
                Trail1.SetActive(false);
                Trail2.SetActive(false);
            }
        }
    }

	public void ExecFader(){
		switch (fadetarget) {
		// Fade target 0 loads scene 1.
		case 0:
			SceneManager.LoadScene (1);
			break;
		case 1:
			ResurrectMe ();
			break;
		case 2:
			// Saves the camera angles and tilts pitch to 30° for the result panel. ResurrectMe
			// restores them.
			camrotorg = MyCam.transform.localEulerAngles;
			MyCam.transform.localEulerAngles = new Vector3 (30f, MyCam.transform.localEulerAngles.y, MyCam.transform.localEulerAngles.z);
			ResultPanel.SetActive (true);
			ShowAdPanel ();
			break;
		case 3:
			break;
                    case 4:
                        // Target 4 reruns the level with distance reset.
                        Stat.Dist = 0;
                        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                        break;
		default:
			break;
		}
		// Resetting the target makes each fade's action run only once.
		fadetarget = -1;
	}

	/// <summary>
	/// Fills the next 20-unit slot: a hole in about one slot of five while holes are in use, else
	/// PutSth's own obstacle roll.
	/// </summary>
	void PutNewTile(){
		PutSth (new Vector3 (Stat.NextTilePos, 0f, 0f), Stat.LvlUseHoles > 0 && Random.Range (0, 5) == 0);
		// The next slot is 20 units further on. Update calls again while that slot is within 60
		// units of the runner.
		Stat.NextTilePos += 20;
	}

    void OnApplicationPause (bool pauseStatus) {
        // Called both when the app pauses and when it resumes. Either way it stops the won or lost
        // clip.
        if (asour)
            asour.Stop();
    }

}
