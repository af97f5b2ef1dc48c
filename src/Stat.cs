/*
 * Keeps the game's global state in static fields: the save record, per-level settings, run-speed
 * control, camera-shake values, and the text and price tables. Start must run first, because it
 * creates PCData and fills the tables, and LoadGame, CreateEmptyFile, UpGoal and FileUpdate all
 * dereference PCData. Start also fills rotpreset, which SetRotP reads. Update is an ordinary
 * static method, so it only runs when another script calls it each frame. It reads the camera
 * selected by NormalLevel into Dist and drives RunSpeed through the fade-down, pause and ramp-up
 * cycle started by BounceSpeed or ResetLvl. Progress goes to disk through LoadGame, FileUpdate and
 * CreateEmptyFile, which all share one fixed file under Application.persistentDataPath.
 */
using UnityEngine;

 using UnityEngine.Advertisements;
 using UnityEngine.UI;

/// <summary>
/// The fields are static, so every scene and script shares one copy for the whole run. Values given
/// by field initializers exist as soon as the type loads; the tables stay null or zero until Start
/// fills them.
/// </summary>
public static class Stat
{
	/// <summary>
	/// The save record. It is null until Start creates it, and LoadGame replaces it when the file
	/// reads successfully. Any goal, stat or save call made before Start throws a
	/// NullReferenceException here.
	/// </summary>
	public static TPCDataSave PCData;
	public static bool CanShowAd = false;
	/// <summary>
	/// Chooses which camera Update reads Dist from: cam when true, cam1 when false. Only the chosen
	/// camera has to be assigned.
	/// </summary>
	public static bool NormalLevel = true;
	
	//Some useful texts
	public static string[,] CollString = new string[6,2];
	/// <summary>
	/// Twenty goals in five tiers of four: 0-3, 4-7, 8-11, 12-15 and 16-19. The index matches
	/// PCData.GoalsInt. GoalString holds title and description, and GoalInt holds the target
	/// number.
	/// </summary>
	public static string[,] GoalString = new string[20,2];
	public static int[] GoalInt = new int[20];
	public static string[] AdIncentiveString = new string[20];	
	/// <summary>
	/// Start fills only indices 0 to 9 of these twenty slots, so indices 10 to 19 stay null.
	/// </summary>
	public static string[] LevelWonString = new string[20];
	public static string[] LevelLostString = new string[20];
	public static string[] LevelPauseString = new string[5];
	public static string[] ChapterNameString = new string[20];
	/// <summary>
	/// Indexed by chapter and then paragraph. Chapters 0 and 19 have four paragraphs and the others
	/// have three; every slot past those is null.
	/// </summary>
	public static string[,] ChapterStoryString = new string[20,5];
	public static string[] FinaleStory = new string[10];
	
	//Chapter
	public static int Currlvl;
	public static int Score;
	public static int cchap = 0;
	public static int SelronoLogoMode = 0;
	public static int LastOpenedChapter = 0;
	
	
	
	public static int Difflvl; //0 is normal, 1 is extreme
	public static CameraScript cam;
	public static CameraScript1 cam1;
	public static Camera MyCam;
	public static Vector3 PCPos;
	public static float AudioDis;
	public static int sessionid;
	/// <summary>
	/// Update overwrites this every frame with the active camera's x position, and ResetLvl sets it
	/// back to 0.
	/// </summary>
	public static float Dist = 0;
	public static float Ambient;
	public static bool immortal;
	
	//Every level stuff
	public static RotPreset[] rotpreset = new RotPreset[10];
	public static RotPreset[] dierotp = new RotPreset[5];
	/// <summary>
	/// Index of the preset SetRotP applied last. It is stored after clamping and remapping, so it
	/// can differ from the requested value.
	/// </summary>
	public static int rotp = 0;
	/// <summary>
	/// Selects the remapping rule in SetRotP. The values 0 to 5 match the entries in LvlChapType.
	/// </summary>
	public static int LvlType;
	public static int LvlBrightness = 4;
	public static bool LvlUseAmulet=true;
	public static float LvlAmuletLight=2;
	public static bool LvlUseAmuletFlash=true;
	public static int LvlAmuletFlashOdd=50;
	public static bool LvlUseLava=true;
	public static bool LvlUseSun=true;
	/// <summary>
	/// Level type for each of the twenty chapters, filled by Start; each value falls in the 0 to 5
	/// range that SetRotP handles.
	/// </summary>
	public static int[] LvlChapType = new int[20];
	
	public static int LvlUseChains=0;
	public static int LvlUsePrisT=0;
	public static int LvlUseWD=0;
	public static int LvlUseFE=0;
	public static int LvlUseHZ1=0;
	public static int LvlUseHZ2=0;
	public static int LvlUsePrisB1=0;
	public static int LvlUsePrisB2=0;
	public static int LvlUseVinesB=0;
	public static int LvlUseVinesT=0;
	public static int LvlUseHoles=1;
	
	public static int LvlEnvID=-1;
	
	
	//Camera shaking
	public static int ShakingFreq = 0;
	public static float ShakingMag = 0;
	public static float ShakingFadeSpeed = 0.1f;
	
	
		
	/// <summary>
	/// Inclusive bounds of the window NTCheck tests against.
	/// </summary>
	public static float NTMin = 0.4f;
	public static float NTMax = 0.6f;
	
	/// <summary>
	/// The Time.time at which Update last clamped RunSpeed to zero. Ramp-up waits until
	/// SpeedResumeTime after this moment. Its starting value is 0, so a ramp-up can begin once 0.3
	/// s of play time has passed.
	/// </summary>
	public static float SpeedZeroTime;
	public static int NextTilePos;
	public static float musicnt = 0;
	
	
	//Run speed
	public static float RunSpeed = 5;
	public static float RunSpeedKeeper = 10;
	
	/// <summary>
	/// FadeRunSpeedDown makes Update lower RunSpeed every frame. With BounceSpeedFade also set, the
	/// fade stops at zero so the speed can recover, and the flag clears once the target is reached.
	/// Without it, the speed stays pinned at zero.
	/// </summary>
	public static bool FadeRunSpeedDown = false;
	public static bool BounceSpeedFade = false;
	/// <summary>
	/// Change per second, used both for lowering and for raising RunSpeed.
	/// </summary>
	public static float SpeedFadingSpeed = 15f;
	public static float SpeedResumeTime = 0.3f;
	
	
	//Other stuff
	public static int CurrType;
	public static int ChangeHolder;
	public static int TypeBehind;
	public static int TypeFront;
	
	//Item Storing
	public static string[,,] EqS = new string[7,10,2];
	/// <summary>
	/// Same category and item indices as EqS, with two price values per item at last index 0 and 1.
	/// Item 0 of each category costs 0 in both.
	/// </summary>
	public static int[,,] EqPrice = new int[7,10,2];
	
	//Variables associated with specific missions
	public static int GoalGem;
	public static int GoalCoin;	
	
	public static bool cheat0;
	public static bool cheat1;
	public static bool cheat2;
	public static bool cheat3;
	public static bool cheat4;
	public static bool cheat5;
	
	public static bool refasoundplayed = false;
	
	/// <summary>
	/// Advances the goal tiers and refreshes the progress of active goals. In GoalsInt, -1 marks a
	/// locked goal, as CreateEmptyFile sets. A value of -2 is what the tier test needs on all four
	/// goals of a tier before it unlocks the next. Nothing here sets -2; any value of 0 or more
	/// counts as active progress.
	/// </summary>
	public static void UpGoal()
	{
		// The tiers are checked from highest to lowest, and the branches are chained with else-if,
		// so each call unlocks at most one tier. A tier unlocks only while its first goal is still
		// -1, which keeps an already unlocked tier from being reset to 0.
		if (PCData.GoalsInt[12]==-2 && PCData.GoalsInt[13]==-2 && PCData.GoalsInt[14]==-2 && PCData.GoalsInt[15]==-2 && PCData.GoalsInt[16]==-1)
		{
			PCData.GoalsInt[16]=0;
			PCData.GoalsInt[17]=0;
			PCData.GoalsInt[18]=0;
			PCData.GoalsInt[19]=0;
		}
		else if (PCData.GoalsInt[8]==-2 && PCData.GoalsInt[9]==-2 && PCData.GoalsInt[10]==-2 && PCData.GoalsInt[11]==-2 && PCData.GoalsInt[12]==-1)
		{
			PCData.GoalsInt[12]=0;
			PCData.GoalsInt[13]=0;
			PCData.GoalsInt[14]=0;
			PCData.GoalsInt[15]=0;
		}
		else if (PCData.GoalsInt[4]==-2 && PCData.GoalsInt[5]==-2 && PCData.GoalsInt[6]==-2 && PCData.GoalsInt[7]==-2 && PCData.GoalsInt[8]==-1)
		{
			PCData.GoalsInt[8]=0;
			PCData.GoalsInt[9]=0;
			PCData.GoalsInt[10]=0;
			PCData.GoalsInt[11]=0;
		}
		else if (PCData.GoalsInt[0]==-2 && PCData.GoalsInt[1]==-2 && PCData.GoalsInt[2]==-2 && PCData.GoalsInt[3]==-2 && PCData.GoalsInt[4]==-1)
		{
			PCData.GoalsInt[4]=0;
			PCData.GoalsInt[5]=0;
			PCData.GoalsInt[6]=0;
			PCData.GoalsInt[7]=0;
		}
		
		// Each active goal copies the cumulative stat it tracks, and -1 or -2 entries stay as they
		// are. For example, after tier 0 is all -2, one call sets GoalsInt[4..7] to 0 and then
		// writes Stat_JumpHole, Stat_KillJump, Stat_Distance and Stat_KillAny into them in the
		// same call.
		PCData.GoalsInt[0]=PCData.GoalsInt[0]>-1?PCData.Stat_Distance:PCData.GoalsInt[0];
		PCData.GoalsInt[1]=PCData.GoalsInt[1]>-1?PCData.Stat_KillAny:PCData.GoalsInt[1];
		PCData.GoalsInt[2]=PCData.GoalsInt[2]>-1?PCData.Stat_JumpHole:PCData.GoalsInt[2];
		PCData.GoalsInt[3]=PCData.GoalsInt[3]>-1?PCData.Stat_BuyArmor:PCData.GoalsInt[3];
		
		PCData.GoalsInt[4]=PCData.GoalsInt[4]>-1?PCData.Stat_JumpHole:PCData.GoalsInt[4];
		PCData.GoalsInt[5]=PCData.GoalsInt[5]>-1?PCData.Stat_KillJump:PCData.GoalsInt[5];
		PCData.GoalsInt[6]=PCData.GoalsInt[6]>-1?PCData.Stat_Distance:PCData.GoalsInt[6];
		PCData.GoalsInt[7]=PCData.GoalsInt[7]>-1?PCData.Stat_KillAny:PCData.GoalsInt[7];
		
		PCData.GoalsInt[8]=PCData.GoalsInt[8]>-1?PCData.Stat_EarnCoin:PCData.GoalsInt[8];
		PCData.GoalsInt[9]=PCData.GoalsInt[9]>-1?PCData.Stat_KillAny:PCData.GoalsInt[9];
		PCData.GoalsInt[10]=PCData.GoalsInt[10]>-1?PCData.Stat_BuySilver:PCData.GoalsInt[10];
		PCData.GoalsInt[11]=PCData.GoalsInt[11]>-1?PCData.Stat_Distance:PCData.GoalsInt[11];
		
		PCData.GoalsInt[12]=PCData.GoalsInt[12]>-1?PCData.Stat_KillAny:PCData.GoalsInt[12];
		PCData.GoalsInt[13]=PCData.GoalsInt[13]>-1?PCData.Stat_KillWD:PCData.GoalsInt[13];
		PCData.GoalsInt[14]=PCData.GoalsInt[14]>-1?PCData.Stat_EarnCoin:PCData.GoalsInt[14];
		PCData.GoalsInt[15]=PCData.GoalsInt[15]>-1?PCData.Stat_BuyAny:PCData.GoalsInt[15];
		
		PCData.GoalsInt[16]=PCData.GoalsInt[16]>-1?PCData.Stat_KillAny:PCData.GoalsInt[16];
		PCData.GoalsInt[17]=PCData.GoalsInt[17]>-1?PCData.Stat_Distance:PCData.GoalsInt[17];
		PCData.GoalsInt[18]=PCData.GoalsInt[18]>-1?PCData.Stat_EarnGem:PCData.GoalsInt[18];
		PCData.GoalsInt[19]=PCData.GoalsInt[19]>-1?PCData.Stat_Collect:PCData.GoalsInt[19];
	}
	
	
	
	/// <summary>
	/// Chooses a preset index, adjusts it to what the current LvlType allows, records it in rotp
	/// and calls ApplyMe on that preset. It needs Start to have filled rotpreset.
	/// </summary>
	public static void SetRotP(int which=0)
	{
		// Clamps the index to the 0 to 9 range of rotpreset, so -3 becomes 0 and 12 becomes 9.
		if (which<0) {which=0;}
		if (which>9) {which=9;}
		
		// Types 0 and 4 allow only presets 0 and 7: 5 becomes 0 and 8 becomes 7. Types 1 to 3
		// replace 7 with 8. Type 5 replaces 3, 5 and 7 with 4, 6 and 8. Any other type keeps the
		// clamped index.
		switch(LvlType)
		{
		case 0:
			if (which<7){which=0;} else {which=7;}
			break;
		
		case 1:
			if (which==7) {which=8;}
			break;
		
		case 2:
			if (which==7) {which=8;}
			break;
		
		case 3:
			if (which==7) {which=8;}
			break;
		
		case 4:
			if (which<7){which=0;} else {which=7;}
			break;
		
		case 5:
			if (which==3) {which=4;}
			if (which==5) {which=6;}
			if (which==7) {which=8;}
			break;
		}
		rotp=which;
		rotpreset[which].ApplyMe();
	}
	
	/// <summary>
	/// Starts a shake with the given magnitude and fade speed.
	/// </summary>
	public static void Shake(float mag=0.1f,float fad=-1)
	{
		// A negative fade means no fade was given, so the fade speed equals the magnitude.
		// Shake(0.3f) sets both values to 0.3.
		if (fad<0) {fad=mag;}
		ShakingMag=mag;
		ShakingFadeSpeed=fad;
	}
	
	/// <summary>
	/// Restores the field initializer values: magnitude 0 and fade speed 0.1.
	/// </summary>
	public static void StopShake()
	{
		ShakingMag=0;
		ShakingFadeSpeed=0.1f;
	}
	
	/// <summary>
	/// Inclusive test against NTMin and NTMax. With the defaults, 0.4 and 0.6 return true, while
	/// 0.39 and 0.61 return false.
	/// </summary>
	public static bool NTCheck(float t)
	{
		if (t>=NTMin && t<=NTMax)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Starts a bounce: the speed falls to zero, waits, and then climbs back to the speed it had
	/// when this was called.
	/// </summary>
	public static void BounceSpeed()
	{
		// Stores the current speed before the fade begins so that Update's ramp-up returns to it.
		// For example, at RunSpeed 10 with SpeedFadingSpeed 15, the fall takes about 0.67 s, the
		// pause 0.3 s and the climb back to 10 about 0.67 s.
		RunSpeedKeeper = RunSpeed;
		FadeRunSpeedDown=true;
		BounceSpeedFade = true;		
	}
	
	/// <summary>
	/// DoNAdToShow counts how many more times each of the five slots may be chosen, and Start sets
	/// each count to 3. DoNAdText is indexed by slot, then 0 title, 1 text and 2 link. The timer
	/// and the three single strings are not set in this class.
	/// </summary>
	public static float DoNAdTimerS = 0;
	public static int[] DoNAdToShow = new int[5];
	public static string[,] DoNAdText = new string[5,3];
	public static string DoNAdT0;
	public static string DoNAdT1;
	public static string DoNAdT2;
	
	/// <summary>
	/// Returns true as soon as any slot, slot 0 included, still has a count above zero. It returns
	/// false only when all five counts are zero or less.
	/// </summary>
	public static bool DoNAdAvailable()
	{
		for (int k=0;k<5;k++)
		{
			if (DoNAdToShow[k]>0) {return(true);}
		}
		return false;
	}
	
	/// <summary>
	/// Picks a slot at random and uses up one of its remaining counts. The result is always between
	/// 0 and 4.
	/// </summary>
	public static int NextDoNAd()
	{
		int[] doa = new int[5];
		doa[0]=0;
		doa[1]=0;doa[2]=0;doa[3]=0;doa[4]=0;
		
		// doa maps each of five equally likely draws to a slot. Every draw defaults to slot 0.
		// Slot 1 with counts left takes draws 1 and 2, unless slot 2 also has counts left and
		// takes draw 2 back. Slots 3 and 4 take their own draw.
		if (DoNAdToShow[1]>0) { doa[1]=1;doa[2]=1;}
		if (DoNAdToShow[2]>0) {doa[2]=2;}
		if (DoNAdToShow[3]>0) {doa[3]=3;}
		if (DoNAdToShow[4]>0) {doa[4]=4;}
		
		// The integer overload of Random.Range excludes its upper bound, so the draw is 0 to 4.
		// For example, with only slot 3 left, draws 0, 1, 2 and 4 return 0 and draw 3 returns 3.
		int which = doa[Random.Range(0,5)];
		// The count drops only while it is positive, so slot 0, the fallback, can be returned when
		// its own count is already zero and never goes below zero.
		if (DoNAdToShow[which]>0)
		{
			DoNAdToShow[which]--;
		}
		
		return which;
	}
	
	/// <summary>
	/// Restarts speed and distance for a new level. RunSpeedKeeper is left alone, so if it is 10,
	/// Update's ramp-up branch lifts RunSpeed from 5 back to 10 once 0.3 s has passed since
	/// SpeedZeroTime.
	/// </summary>
	public static void ResetLvl()
	{
		RunSpeed = 5;
		Dist = 0;
	}
	
	/// <summary>
	/// Makes Start's table setup run only once per process.
	/// </summary>
	static public bool StatStarted = false;
	
	/// <summary>
	/// Creates a fresh save record and fills every static table. It must run before loading, saving
	/// or goal updates, since they all use PCData.
	/// </summary>
	public static void Start ()
	{		
		// FadeMod is reset before the guard, so every call restores 1.5, including repeat calls.
		FadeMod = 1.5f;
		if (StatStarted) {return;}
		
		// Later steps such as LoadGame's missing-file path depend on this object, because
		// CreateEmptyFile writes into it rather than creating its own.
		PCData = new TPCDataSave();
		
		//Ad Setup
		for (int k=0;k<5;k++)
		{
			DoNAdToShow[k]=3;
		}
		
		// Each slot gets a title, a text and a link at second index 0, 1 and 2.
		DoNAdText[0,0]="TelriNia";
		DoNAdText[0,1]="More games!";
		DoNAdText[0,2]="http://www.telrinia.com";
		
		DoNAdText[1,0]="TelriNia";
		DoNAdText[1,1]="Interested in getting an ad like this one?";
		DoNAdText[1,2]="http://www.telrinia.com";
		
		DoNAdText[2,0]="TelriNia";
		DoNAdText[2,1]="Support us on Patreon!";
		DoNAdText[2,2]="http://www.patreon.com/telrinia";
		
		DoNAdText[3,0]="Unicorn!";
		DoNAdText[3,1]="Play for free! No in-app purchases!";
		DoNAdText[3,2]="market://details?q=pname:com.TelriNia.UnicornKnight/";
		
		DoNAdText[4,0]="Hailey";
		DoNAdText[4,1]="Upcoming game for Windows and Android";
		DoNAdText[4,2]="http://hailey.telrinia.com";
		
		//General settings
		Difflvl = 1;  //Extreme is default!!!
		Currlvl = 1;
		
		AudioDis=2;
		
		sessionid=0;
		Ambient = 0.5f;
		
		cheat0 = false;
		cheat1 = false;
		cheat2 = false;
		cheat3 = false;
		cheat4 = false;
		cheat5 = false;
		
		GoalGem = 0;
		GoalCoin = 0;
		
		//Level types and chapters.
		LvlChapType[0]=0;
		LvlChapType[1]=3;
		LvlChapType[2]=0;
		LvlChapType[3]=2;
		LvlChapType[4]=4;
		LvlChapType[5]=0;
		LvlChapType[6]=1;
		LvlChapType[7]=0;
		LvlChapType[8]=2;
		LvlChapType[9]=0;
		LvlChapType[10]=1;
		LvlChapType[11]=4;
		LvlChapType[12]=5;
		LvlChapType[13]=3;
		LvlChapType[14]=0;
		LvlChapType[15]=2;
		LvlChapType[16]=4;
		LvlChapType[17]=5;
		LvlChapType[18]=4;
		LvlChapType[19]=5;
		
		//Chapter names
		ChapterNameString[0]="The Voids of Havak-Kah";
		ChapterNameString[1]="The Upper Slavehouse";
		ChapterNameString[2]="The Jewel Valley";
		ChapterNameString[3]="The Temple of Madness";
		ChapterNameString[4]="The Cradle of Fire";
		ChapterNameString[5]="The Fiery Wonderland";
		ChapterNameString[6]="The Dark Cave";
		ChapterNameString[7]="The Last Battlefield";
		ChapterNameString[8]="The Quiet Sanctuary";
		ChapterNameString[9]="The Sultry Vill";
		ChapterNameString[10]="The Eying Antre";
		ChapterNameString[11]="The Lavaliere";
		ChapterNameString[12]="The Portent";
		ChapterNameString[13]="The Lower Slavehouse";
		ChapterNameString[14]="The Cinnabar Lands";
		ChapterNameString[15]="The Temple of the Unsaints";
		ChapterNameString[16]="The Lavafalls";
		ChapterNameString[17]="The Den of Neglect";
		ChapterNameString[18]="The First Stop";
		ChapterNameString[19]="The Final Run";
		
		//Chapter stories
		ChapterStoryString[0,0]="The year is 384. My adventure began a year ago when I was forced to join the army of Newland - a realm whose leaders wanted to conquer Havak-Kah, a place called hell. I never understood why the king wanted to do such a thing.";
		ChapterStoryString[0,1]="I was a simple seventeen-year-old girl. It was a miracle that I survived all the battles, but eventually they got me, Olivia, Elisia, Paul and a few others. Then a year of slavery began.";
		ChapterStoryString[0,2]="My people ultimately lost the war and the survivors retreated. My masters told me there was no hope for me. I tried to escape several times, but they always got me.";
		ChapterStoryString[0,3]="This is my last chance. If I ever want to see my homeland again, I have to find a way out of there. I have to Escape from Hell.";
		
		ChapterStoryString[1,0]="I can see a workhouse, but no smoke or noise is coming out of there. It hardly is completely abandoned, though. In Havak-Kah, demons and other creatures inhabit even the most hostile-looking places.";
		ChapterStoryString[1,1]="The war is certainly over, otherwise a location like that would be filled with slave workers and their masters. They seem to have taken all the machines away, too.";
		ChapterStoryString[1,2]="I do not know how long I am still going to be here, but if I were to lose hope, I might as well give myself back to the demons I have been running away from.";
		
		ChapterStoryString[2,0]="According to a prisoner I talked to, there is a place filled with glowing crystals that could only exist in lands close to the borders of this hell. This must be the right way, although I certainly have a lot more running to do.";
		ChapterStoryString[2,1]="Maybe it is the influence of Havak-Kah, but the thought of seeing my home again does not warm my heart so much anymore. Instead, strong and painful memories are filling my mind with each step.";
		ChapterStoryString[2,2]="I have to fight them and keep going. I would choose death over slavery in High Lady Onnelle's castle for one more second.";
		
		ChapterStoryString[3,0]="I have always wondered who, or what, was worshipped in the hellish temples like this one. This realm appears to be full of them. Do the demons have a deity? Or are they simply making up a religion to become more evil?";
		ChapterStoryString[3,1]="They were about to show me what kind of witchcraft was practised in such pagan temples. I preferred not to know and felt a relief when young Tennie was dragged there in pain, feeling all the sharp grains of the red sand on her skin.";
		ChapterStoryString[3,2]="I hope the temple is not in use right now. Thousands of demons and other creatures could be present during important events I wish I knew nothing about.";
		
		ChapterStoryString[4,0]="I am afraid I will have to deal with fire elementals here. I have to be prepared in case they get in my way.";
		ChapterStoryString[4,1]="They are often used as guards, protecting the demon lords and assisting in torture. These creatures could scald a girl like me without touching.";
		ChapterStoryString[4,2]="Elementals should not be hostile, but these are. They will blindly follow the will of their summoners and here the hell itself is their master.";
		
		ChapterStoryString[5,0]="The two moons of Londelia are something I did not expect to see in Havak-Kah. Unilke many other things I have encountered, their light does not feel painful, the whole place is actually cooler than any other.";
		ChapterStoryString[5,1]="It also appears to be void of corpses, ruins, or other signs of activity. Perhaps I am close to Merrh Onen, another realm I do not want to be in. If I am right, it is located right behind those mountains.";
		ChapterStoryString[5,2]="I sure feel I should not try to go there. While I do enjoy the cool air, the stories I have heard are enough to convince me to stay away. I will probably never know if it is the right decision.";
		
		ChapterStoryString[6,0]="As a countryside girl, I was never afraid of darkness. Without candles or other sources of light, at least I had the moons and the stars to keep me company whenever I had trouble falling asleep. But this is different.";
		ChapterStoryString[6,1]="It is dead dark. Dead quiet. Still, I somehow know there are dangers awaiting me. It would be a suicide to enter without a glowing medallion.";
		ChapterStoryString[6,2]="Fortunately, the demons do not seem to like such darkness. Nonetheless, I hope not to see them in there.";

		ChapterStoryString[7,0]="I know these lands too well. The battle of Nisel fields, one of the bloodiest ones, took place here. Remains of thousands of knights can be found here.";
		ChapterStoryString[7,1]="I have seen the awful things done with their bodies - things that even most disgusting necromancers would not consider doing. The zombies created by the demons are so awful that they will devour even their own creators.";
		ChapterStoryString[7,2]="They loved watching their prisoners struggle for their lives after being thrown to them. I will never forget seeing the fear in their eyes. In those that still had them.";
		
		ChapterStoryString[8,0]="I do not really understand the name of this location, and I have never been here before. It is indeed very quiet. A strange thing in Havak-Kah.";
		ChapterStoryString[8,1]="Whoever resides there probably does not like noise, like that made by a girl running for her life.";
		ChapterStoryString[8,2]="I would have taken another route, but it seemed to be the only one. I hoped that decision will not turn out to be my last.";
		
		ChapterStoryString[9,0]="Arlibena, one of the only towns I saw as a knight. It was so full of lower-class demons and their slaves. They did not seem to be hostile towards us at all. Yet we were ordered to kill them all.";
		ChapterStoryString[9,1]="I almost forgot how my fellow warriors were slaying every red-skinned creature with almost no resistance. The slaves could not see we were there to rescue them and ran into the wilderness to die.";
		ChapterStoryString[9,2]="We were just following our orders, but the demons became a lot less forgiving after that incident. I wish I had not been a part of it.";
		
		ChapterStoryString[10,0]="I have heard of horrors happening in these caverns. Unimaginable fear of those few unlicky ones that fell or were thrown into them by the demons.";
		ChapterStoryString[10,1]="'The eyes are everywhere', they screamed. The tentacles reached anyone who tried to fight the eyes. I believe it is easy to lose sanity in there.";
		ChapterStoryString[10,2]="And now it is my turn. I am about to enter the Eying Antre and feel naked in front of all those glowering walls.";
		
		ChapterStoryString[11,0]="Some say the Lavaliere got its name from the shape of the islands seen in the middle of the burning lake. I never got to see them too well though.";
		ChapterStoryString[11,1]="Others say that the imp workers have once forged a giant lavaliere for the statue of Lanea the Masterly, a demoness considered very important around here.";
		ChapterStoryString[11,2]="Whatever the reason, I prefer not to stay here and wonder about it. I can feel they have almost got me.";
		
		ChapterStoryString[12,0]="This must be one of the places where Havak-Kah gets close to Vid Gren, the land of the witches. I believe these tunnels are only a fragment of their Infinite Castle.";
		ChapterStoryString[12,1]="The witches of Vid Gren are not in alliance with the demons of Havak-Kah. They have been driven away and these parts of their tunnels are filled with demon scum and their minions.";
		ChapterStoryString[12,2]="The prisoners, or whatever is left of them, can still be seen reaching for anything that passes by their tiny cells. I have got to be careful. I certainly do not want to end up imprisoned with one of them.";
		
		ChapterStoryString[13,0]="The lower level of the slavehouse is a lot harder to reach than the upper one, as it is located very far from it. Yet it does not stop the demons from forcing their workers to walk such distances.";
		ChapterStoryString[13,1]="Its gloomy feel, its glowering walls and the odor of sweat and blood makes me wonder what kind of labor was done here. I was lucky to never see any of it during our march. Hearing them scream was more than enough.";
		ChapterStoryString[13,2]="I could swear I heard Lear in one of the corridors. He had saved my life in battle, but there was no thing I could have done for him when he was taken prisoner.";
		
		ChapterStoryString[14,0]="The cinnabar does not seem to be as abundant as always, but a year ago the demons made sure everyone passing those lands got exposed to it in one way or another.";
		ChapterStoryString[14,1]="Havak-Kah itself did not let me die, for it wished a long and painful life upon me. That is how I survived all the fights with the red rock warriors. I fear I will have nightmares about them for the rest of my life.";
		ChapterStoryString[14,2]="Marching among the naked pieces of cinnabar once was already too much, but now I have got to do it again during my escape.";
		
		ChapterStoryString[15,0]="Before I got to learn about the unsaints, I had no idea the religious devotion of the demons could be so great. So fanatic. So disgusting.";
		ChapterStoryString[15,1]="They took their slaves to such temples and often abused them in many different ways. The ones that lived to be taken into the temple twice were rewarded with a demonic mark branded into their skin.";
		ChapterStoryString[15,2]="I have no idea what it was for. Those who asked had their lips sewn shut. I chose to accept my mark in painful silence.";
		
		ChapterStoryString[16,0]="As we marched through the lavafalls, I was thinking about the landscapes of my childhood. It was very troubled, but its good sides were the only pleasant memories I had.";
		ChapterStoryString[16,1]="Then we were attacked by some demon rogues. It was surprising to see Havak-Kah had a problem with bandits as well.";
		ChapterStoryString[16,2]="They were no match for us, but they managed to kill Fenlart. His death ruined any beauty this place had.";
		
		ChapterStoryString[17,0]="I have heard of this place. No demon tortures anybody here. The prisoners are left in peace. Yet I have to be careful.";
		ChapterStoryString[17,1]="All the solitude without any hope to ever see another person again, accompanied by the sounds of the spirits haunting the place - that must be awful.";
		ChapterStoryString[17,2]="Being thrown to one of the oubliettes and growing old in the omnipresent infernal loneliness is enough to drive those poor souls mad in days.";
		
		ChapterStoryString[18,0]="I can feel I am almost there! I can recognize the site of the first camp we made after arriving under the red skies.";
		ChapterStoryString[18,1]="Everything is gone, all the tents, as well as all the bodies. Many of them were devoured by wild beasts, like that helltroll that killed Melisenda. I believe these bones belonged to her.";
		ChapterStoryString[18,2]="This is the place where I saw Taylea for the last time. She was the first one of us to be taken by the demons. I only wish I could have done more for her back then. It happened because of my negligence after all.";
		
		ChapterStoryString[19,0]="Finally, I can see the exit from this hell, the place where Havak-Kah borders the rest of the world. I have finally reached it.";
		ChapterStoryString[19,1]="This is the place where I have entered this realm as a girl and where I will escape as a woman.";
		ChapterStoryString[19,2]="This final run is not likely to be easy, but I have no other choice. The demons know about me and I am sure they will do their best trying to stop me.";
		ChapterStoryString[19,3]="I do not miss my homeland anymore, but I would rather be there than in hell. I cannot wait to feel the grass under my feet again.";
		
		//Finale story
		FinaleStory[0]="It does feel pleasant to have grass under my feet. Or to just lie on it.";
		FinaleStory[1]="I remember this lake. Real water is what I missed a lot. Right now it tastes better than Temoan wine.";
		FinaleStory[2]="When I look into the water, I cannot see a girl anymore. I am a woman now.";
		FinaleStory[3]="I can make my own decisions. I will never let myself be enslaved anymore.";
		FinaleStory[4]="Now I simply want to go home and live like I used to.";
		
		FinaleStory[5]="This is the end. For now...";
		
		FinaleStory[6]="Congratulations on finishing Escape from Hell Extreme!";
		FinaleStory[7]="Make sure to mention your victory to your friends.";
		FinaleStory[8]="If you think this game sucked, remember to let them know about it too!";
		FinaleStory[9]="Developed by TelriNia\nhttp://www.telrinia.com";
		
		//Create perspective settings
		rotpreset[0]=new RotPreset();
		rotpreset[0].Rot = new Vector3(0,180,0);
		rotpreset[0].Pos = new Vector3(-4f,2.5f,8f);
		
		rotpreset[1]=new RotPreset();
		rotpreset[1].Rot = new Vector3(15,270,0);
		rotpreset[1].Pos = new Vector3(5,4,0f);
		
		rotpreset[2]=new RotPreset();
		rotpreset[2].Rot = new Vector3(10,260,0);
		rotpreset[2].Pos = new Vector3(6,4,1f);
		
		rotpreset[3]=new RotPreset();
		rotpreset[3].Rot = new Vector3(10,280,0);
		rotpreset[3].Pos = new Vector3(5,3.5f,-1.75f);
		
		rotpreset[4]=new RotPreset();
		rotpreset[4].Rot = new Vector3(10,260,0);
		rotpreset[4].Pos = new Vector3(5,3.5f,1.75f);
		
		rotpreset[5]=new RotPreset();
		rotpreset[5].Rot = new Vector3(30,295,0);
		rotpreset[5].Pos = new Vector3(2,4.5f,-1.5f);
		
		rotpreset[6]=new RotPreset();
		rotpreset[6].Rot = new Vector3(30,285,0);
		rotpreset[6].Pos = new Vector3(5,5,-1f);
		
		rotpreset[7]=new RotPreset();
		rotpreset[7].Rot = new Vector3(0,190,0);
		rotpreset[7].Pos = new Vector3(0,2f,7f);
		
		rotpreset[8]=new RotPreset();
		rotpreset[8].Rot = new Vector3(0,275,0);
		rotpreset[8].Pos = new Vector3(5,2f,-0.5f);
		
		rotpreset[9]=new RotPreset();
		rotpreset[9].Rot = new Vector3(350,275,0);
		rotpreset[9].Pos = new Vector3(7,2.5f,1f);
		
		//Ad texts
		AdIncentiveString[0]="You can do better than that! Keep running!";
		AdIncentiveString[1]="Don't quit now! Get up and escape from hell!";
		AdIncentiveString[2]="There is still hope! Get up and run!";
		AdIncentiveString[3]="You can get another chance!";
		AdIncentiveString[4]="Don't worry! Just get up and continue!";
		AdIncentiveString[5]="Giving up? Just stand up and keep going!";
		AdIncentiveString[6]="Don't let the demons get you!";
		AdIncentiveString[7]="It is not over yet! Run like hell!";
		AdIncentiveString[8]="You can do better than that! Run!";
		AdIncentiveString[9]="Don't let the demons win!";
		AdIncentiveString[10]="Almost there! Keep running!";
		AdIncentiveString[11]="You've got to keep going!";
		AdIncentiveString[12]="You are better than that!";
		AdIncentiveString[13]="You've made it so far, keep running!";
		AdIncentiveString[14]="You can still make it!";
		AdIncentiveString[15]="You were so close!";
		AdIncentiveString[16]="You can't give up now!";
		AdIncentiveString[17]="You are almost there!";
		AdIncentiveString[18]="Don't give up now!";
		AdIncentiveString[19]="Success is so close!";

		//Throw at "you" when you lost a level.
		LevelLostString[0]="You died.";
		LevelLostString[1]="The demons got you.";
		LevelLostString[2]="Havak-Kah is pleased with your failure.";
		LevelLostString[3]="You will never leave hell.";
		LevelLostString[4]="You will stay in hell forever.";
		LevelLostString[5]="Your death is just the beginning.";
		LevelLostString[6]="Your servitude will begin now.";
		LevelLostString[7]="Your attempt was pathetic.";
		LevelLostString[8]="Your escape will never succeed.";
		LevelLostString[9]="You will never escape.";
		LevelLostString[10]="You will never escape from hell.";
		LevelLostString[11]="No one can escape from hell.";
		LevelLostString[12]="It is impossible to escape.";
		LevelLostString[13]="Abandon all hope.";
		LevelLostString[14]="You will always fail.";
		LevelLostString[15]="Another failure.";
		LevelLostString[16]="Only failure awaits you.";
		LevelLostString[17]="Your only fate is death.";
		LevelLostString[18]="Hell will keep you forever.";
		LevelLostString[19]="Your lava bath is waiting.";
		
		//Throw at "you" when you won a level.
		LevelWonString[0]="Success!";
		LevelWonString[1]="You won!";
		LevelWonString[2]="You escaped!";
		LevelWonString[3]="You made it!";
		LevelWonString[4]="They won't get you this time!";
		LevelWonString[5]="The demons can't catch you!";
		LevelWonString[6]="You're great!";
		LevelWonString[7]="That was fast!";
		LevelWonString[8]="You did it!";
		LevelWonString[9]="One hell of a triumph!";
		
		//Pause texts
		LevelPauseString[0]="It is not over yet...";
		LevelPauseString[1]="You can pause, but you cannot escape...";
		LevelPauseString[2]="You are just postponing the inevitable...";
		LevelPauseString[3]="Worry not, the demons will get you...";
		LevelPauseString[4]="A little break before death?";
		
		//Habits (Goals)
		GoalString[0,0]="Running girl";
		GoalString[0,1]="Run 1 000 meters";
		GoalInt[0]=1000;
		
		GoalString[1,0]="Self-defence";
		GoalString[1,1]="Kill 50 enemies";
		GoalInt[1]=50;
		
		GoalString[2,0]="No lava bath";
		GoalString[2,1]="Jump over 100 holes";
		GoalInt[2]=100;
		
		GoalString[3,0]="Good protection";
		GoalString[3,1]="Buy a new set of armor";
		GoalInt[3]=2;
		
		GoalString[4,0]="Almost like flying";
		GoalString[4,1]="Jump over 250 holes";
		GoalInt[4]=250;
		
		GoalString[5,0]="Death to the undead";
		GoalString[5,1]="Kill 275 zombies";
		GoalInt[5]=275;
		
		GoalString[6,0]="Faster";
		GoalString[6,1]="Run 10 000 meters";
		GoalInt[6]=10000;
		
		GoalString[7,0]="Not so scared";
		GoalString[7,1]="Kill 550 enemies";
		GoalInt[7]=550;
		
		GoalString[8,0]="No gold digging";
		GoalString[8,1]="Earn 6 500 coins";
		GoalInt[8]=6500;
		
		GoalString[9,0]="Monster hunter";
		GoalString[9,1]="Kill 1500 enemies";
		GoalInt[9]=1500;
		
		GoalString[10,0]="Shine in darkness";
		GoalString[10,1]="Buy all silver items in the shop";
		GoalInt[10]=6;
		
		GoalString[11,0]="Skilled runner";
		GoalString[11,1]="Run 100 000 meters";
		GoalInt[11]=100000;
		
		GoalString[12,0]="Seeding fear";
		GoalString[12,1]="Kill 10 000 enemies";
		GoalInt[12]=10000;
		
		GoalString[13,0]="Unrivaled seductress";
		GoalString[13,1]="Kill 1250 demonesses";
		GoalInt[13]=1250;
		
		GoalString[14,0]="Rich girl";
		GoalString[14,1]="Earn 120 000 coins";
		GoalInt[14]=120000;
		
		GoalString[15,0]="Fancy shopper";
		GoalString[15,1]="Buy all items in the shop";
		GoalInt[15]=27;
		
		GoalString[16,0]="Need for blood";
		GoalString[16,1]="Kill 25 000 enemies";
		GoalInt[16]=25000;
		
		GoalString[17,0]="Escape artist";
		GoalString[17,1]="Run 1 000 000 meters";
		GoalInt[17]=1000000;
		
		GoalString[18,0]="Bathing in treasure";
		GoalString[18,1]="Earn 3000 gems";
		GoalInt[18]=3000;
		
		
		GoalString[19,0]="Collector";
		GoalString[19,1]="Collect all possible items";
		GoalInt[19]=105;
		
		//Collectables
		CollString[0,0]="Carved bones";
		CollString[0,1]="Only demons of Havak-Kah could create such 'art'. These bones do seem interesting though.";
		
		CollString[1,0]="Havak-Kah coins";
		CollString[1,1]="Coins like these are certainly not used as tender, but they look pretty.";
		
		CollString[2,0]="Map pieces";
		CollString[2,1]="Linda needs a map to find the right way out. Without it, one may wander in Havak-Kah forever.";
		
		CollString[3,0]="Magic shard";
		CollString[3,1]="These glowing shards seem to be a part of something bigger. It's probably a good idea to find them all.";
		
		CollString[4,0]="Fibers";
		CollString[4,1]="These fibers look ordinary, but Linda feels a strange need to collect them.";
		
		CollString[5,0]="Slave tokens";
		CollString[5,1]="Demons use them to identify their slaves. Hopefully collecting them will help some people.";
		
		//Equipment
		EqS[0,0,0]="Basic top";
		EqS[0,0,1]="Better than nothing";
		EqPrice[0,0,0]=0;
		EqPrice[0,0,1]=0;
		
		EqS[0,1,0]="Dirty shirt";
		EqS[0,1,1]="At least it covers more";
		EqPrice[0,1,0]=550;
		EqPrice[0,1,1]=2;
		
		EqS[0,2,0]="Dyed leather top";
		EqS[0,2,1]="Humble, but offers some protection";
		EqPrice[0,2,0]=1600;
		EqPrice[0,2,1]=5;
		
		EqS[0,3,0]="Silver maiden";
		EqS[0,3,1]="Shines with excellence";
		EqPrice[0,3,0]=8500;
		EqPrice[0,3,1]=10;
		
		EqS[0,4,0]="Golden princess";
		EqS[0,4,1]="One of hell's rarest treasures";
		EqPrice[0,4,0]=17500;
		EqPrice[0,4,1]=30;
				
		
		
		EqS[1,0,0]="Basic bottom";
		EqS[1,0,1]="Covers enough";
		EqPrice[1,0,0]=0;
		EqPrice[1,0,1]=0;
		
		EqS[1,1,0]="Farmer's pants";
		EqS[1,1,1]="Not really armor";
		EqPrice[1,1,0]=500;
		EqPrice[1,1,1]=1;
		
		EqS[1,2,0]="Dyed leather bottom";
		EqS[1,2,1]="Decent protection";
		EqPrice[1,2,0]=3750;
		EqPrice[1,2,1]=3;
		
		EqS[1,3,0]="Thigh protectors";
		EqS[1,3,1]="Hard but not limiting";
		EqPrice[1,3,0]=5250;
		EqPrice[1,3,1]=8;
		
		EqS[1,4,0]="Silver skirt";
		EqS[1,4,1]="For a shining maiden";
		EqPrice[1,4,0]=9250;
		EqPrice[1,4,1]=15;
		
		EqS[1,5,0]="Princess' treasure";
		EqS[1,5,1]="Worthy of a warrior princess";
		EqPrice[1,5,0]=16500;
		EqPrice[1,5,1]=35;
		

		
		EqS[2,0,0]="No sword";
		EqS[2,0,1]="Not a good situation";
		EqPrice[2,0,0]=0;
		EqPrice[2,0,1]=0;
		
		EqS[2,1,0]="Iron shortsword";
		EqS[2,1,1]="At least it has a blade";
		EqPrice[2,1,0]=1000;
		EqPrice[2,1,1]=2;
		
		EqS[2,2,0]="Steel longsword";
		EqS[2,2,1]="A pretty decent weapon";
		EqPrice[2,2,0]=8500;
		EqPrice[2,2,1]=10;
		
		EqS[2,3,0]="Infernal flamberge";
		EqS[2,3,1]="A truly evil weapon of demons";
		EqPrice[2,3,0]=14500;
		EqPrice[2,3,1]=25;
		
		EqS[2,4,0]="Crystal blade";
		EqS[2,4,1]="Cuts through enemies without difficulty";
		EqPrice[2,4,0]=30000;
		EqPrice[2,4,1]=50;
		

		
		EqS[3,0,0]="No shield";
		EqS[3,0,1]="No protection";
		EqPrice[3,0,0]=0;
		EqPrice[3,0,1]=0;
		
		EqS[3,1,0]="Small silver shield";
		EqS[3,1,1]="Not as bad as it looks";
		EqPrice[3,1,0]=3500;
		EqPrice[3,1,1]=5;
		
		EqS[3,2,0]="Large silver shield";
		EqS[3,2,1]="A lot of shiny protection";
		EqPrice[3,2,0]=6750;
		EqPrice[3,2,1]=20;
		
		EqS[3,3,0]="Princess' little defender";
		EqS[3,3,1]="A little, but potent defence";
		EqPrice[3,3,0]=9000;
		EqPrice[3,3,1]=40;
		
		EqS[3,4,0]="Princess' guardian";
		EqS[3,4,1]="The best shield a princess can get";
		EqPrice[3,4,0]=13000;
		EqPrice[3,4,1]=100;
		

		
		EqS[4,0,0]="No amulet";
		EqS[4,0,1]="Not recommended in dark tunnels";
		EqPrice[4,0,0]=0;
		EqPrice[4,0,1]=0;
		
		EqS[4,1,0]="Sunrise medallion";
		EqS[4,1,1]="Brings sunlight where it is needed";
		EqPrice[4,1,0]=1000;
		EqPrice[4,1,1]=3;
		
		EqS[4,2,0]="Demonic Carminite";
		EqS[4,2,1]="Lights the way with its red light";
		EqPrice[4,2,0]=4500;
		EqPrice[4,2,1]=6;
		
		EqS[4,3,0]="Rose of the far seas";
		EqS[4,3,1]="This rare amulet of vermiculite shines very bright";
		EqPrice[4,3,0]=40000;
		EqPrice[4,3,1]=310;
		

		
		EqS[5,0,0]="No gauntlets";
		EqS[5,0,1]="It may hurt to touch hot things";
		EqPrice[5,0,0]=0;
		EqPrice[5,0,1]=0;
		
		EqS[5,1,0]="Dirty wristbands";
		EqS[5,1,1]="At least they cover something";
		EqPrice[5,1,0]=1500;
		EqPrice[5,1,1]=5;
		
		EqS[5,2,0]="Dyed leather gauntlets";
		EqS[5,2,1]="A good grip is important";
		EqPrice[5,2,0]=4050;
		EqPrice[5,2,1]=20;
		
		EqS[5,3,0]="Silver gauntlets";
		EqS[5,3,1]="Shiny fists speak for themselves";
		EqPrice[5,3,0]=11500;
		EqPrice[5,3,1]=40;
		
		EqS[5,4,0]="Golden gauntlets";
		EqS[5,4,1]="Protect a princess' fragile hands";
		EqPrice[5,4,0]=16000;
		EqPrice[5,4,1]=130;
		

		
		EqS[6,0,0]="No boots";
		EqS[6,0,1]="Not nice on rough terrain";
		EqPrice[6,0,0]=0;
		EqPrice[6,0,1]=0;
		
		EqS[6,1,0]="Dyed leather boots";
		EqS[6,1,1]="Of decent durability";
		EqPrice[6,1,0]=2750;
		EqPrice[6,1,1]=10;
		
		EqS[6,2,0]="Silver runners";
		EqS[6,2,1]="Fast and shiny";
		EqPrice[6,2,0]=10000;
		EqPrice[6,2,1]=30;
		
		EqS[6,3,0]="Princess' golden boots";
		EqS[6,3,1]="Only the best for a running princess";
		EqPrice[6,3,0]=15000;
		EqPrice[6,3,1]=55;
		
		
		// Set only after every table has been filled, so later calls skip straight past the setup.
		StatStarted=true;
	}
	
	/// <summary>
	/// Start resets this to 1.5 on every call.
	/// </summary>
	public static float FadeMod = 1.5f;
	
	/// <summary>
	/// Per-frame step for distance and run speed; it uses Time.deltaTime, so it must be called once
	/// per rendered frame.
	/// </summary>
	public static void Update ()
	{
		// Reads only the camera that NormalLevel selects, so that camera must be assigned before
		// the first call.
		if (NormalLevel)
		{
			Stat.Dist = Stat.cam.transform.position.x;
		}
		else
		{
			Stat.Dist = Stat.cam1.transform.position.x;
		}
		
		// Lowers speed by SpeedFadingSpeed per second; at 60 fps and speed 15 that is 0.25 per
		// frame.
		if (FadeRunSpeedDown)
		{
			
			RunSpeed -= Time.deltaTime * SpeedFadingSpeed;
			
			// On reaching zero, the speed is clamped and the time recorded. In a bounce the fade
			// stops so recovery can start. Otherwise FadeRunSpeedDown stays true, so each frame
			// re-clamps to 0 and moves SpeedZeroTime forward.
			if (RunSpeed <= 0)
			{
				if (BounceSpeedFade){FadeRunSpeedDown=false;}
				RunSpeed = 0;
				SpeedZeroTime = Time.time;
			}
		}
		else if (RunSpeed<RunSpeedKeeper && Time.time>=SpeedZeroTime+SpeedResumeTime)
		{
			RunSpeed += Time.deltaTime * SpeedFadingSpeed;
			// Clamps to the exact target and ends the bounce, so a later BounceSpeed starts from a
			// clean state.
			if (RunSpeed >= RunSpeedKeeper) 
			{
				RunSpeed = RunSpeedKeeper;
				BounceSpeedFade=false;
			}
		}
	}

	/// <summary>
	/// Reads the save file into PCData. It returns true only after a successful read and rewrite. A
	/// missing file gets default values written and returns false, and any exception inside the try
	/// is logged and returns false.
	/// </summary>
	public static bool LoadGame()
	{
		string filepath = Application.persistentDataPath + "/ppdf.ssu";
		
		try
		{
			// A missing file is not an error: CreateEmptyFile writes defaults into the current
			// PCData and saves them, and the caller gets false. This path needs Start to have
			// created PCData.
			if (!System.IO.File.Exists(filepath))
			{
				Debug.Log ("file doesnt exist");
				CreateEmptyFile();
				return(false);
			}
			
			// PCData is assigned only after the read returns, so a failed read leaves the previous
			// record in place.
			PCData = BinS.ReadBin<TPCDataSave>(filepath);
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex);
			return(false);
		}
		
		// Writes the record straight back once it has loaded. This call is outside the try, so an
		// exception it throws reaches the caller.
		FileUpdate();
		
		return (true);
	}
	
	/// <summary>
	/// Removes only the file. PCData in memory keeps its values until something replaces or
	/// rewrites it.
	/// </summary>
	public static void DeleteGame()
	{
		string filepath = Application.persistentDataPath + "/ppdf.ssu";
		if (System.IO.File.Exists(filepath))
		{
			System.IO.File.Delete(filepath);
		}
	}
	
	/// <summary>
	/// Saves the current PCData to the same path that LoadGame reads from.
	/// </summary>
	public static void FileUpdate()
	{
		string filepath = Application.persistentDataPath + "/ppdf.ssu";	
		BinS.WriteBin<TPCDataSave>(filepath,PCData,false);	
	}
	
	/// <summary>
	/// Writes a new-game state into the existing PCData and then saves it. It does not create a new
	/// record, so PCData must already exist.
	/// </summary>
	public static void CreateEmptyFile()
	{
		PCData.ChapterReached=1; //The highest unlocked chapter
		PCData.LastUnlockedLevel=1;
		PCData.StoryToShow=1; //shows chapter story automatically
		PCData.Coins=100; //coins
		PCData.Gems = 0; //gems
		PCData.iwantmusic=true; //music is on
		PCData.iwantsfx=true; //effects are on
		PCData.iwantsound = true;
		PCData.Version = 1;
		
		PCData.Gems=5;
		PCData.Coins=2000;
		// The index is the category, as in EqS. The starting weapon is item 1 of category 2, and
		// every other category starts on its free item 0.
		PCData.Equipped[0]=0; //Top
		PCData.Equipped[1]=0; //Bottom
		PCData.Equipped[2]=1; //Weapon
		PCData.Equipped[3]=0; //Shield
		PCData.Equipped[4]=0; //Amulet
		PCData.Equipped[5]=0; //Gauntlets
		PCData.Equipped[6]=0; //Boots
		
		
		PCData.UnlockedItem[0]=0; //Top
		PCData.UnlockedItem[1]=0; //Bottom
		PCData.UnlockedItem[2]=1; //Weapon
		PCData.UnlockedItem[3]=0; //Shield
		PCData.UnlockedItem[4]=0; //Amulet
		PCData.UnlockedItem[5]=0; //Gauntlets
		PCData.UnlockedItem[6]=0; //Boots
		
		
		
		// Only tier 0 (goals 0-3) starts active, at 0 progress. Goals 4 to 19 start at -1, so
		// UpGoal unlocks them tier by tier.
		PCData.GoalsInt[0]=0;
		PCData.GoalsInt[1]=0;
		PCData.GoalsInt[2]=0;
		PCData.GoalsInt[3]=0;
		PCData.GoalsInt[4]=-1;
		
		PCData.GoalsInt[5]=-1;
		PCData.GoalsInt[6]=-1;
		PCData.GoalsInt[7]=-1;
		PCData.GoalsInt[8]=-1;
		PCData.GoalsInt[9]=-1;
		
		PCData.GoalsInt[10]=-1;
		PCData.GoalsInt[11]=-1;
		PCData.GoalsInt[12]=-1;
		PCData.GoalsInt[13]=-1;
		PCData.GoalsInt[14]=-1;
		
		PCData.GoalsInt[15]=-1;
		PCData.GoalsInt[16]=-1;
		PCData.GoalsInt[17]=-1;
		PCData.GoalsInt[18]=-1;
		PCData.GoalsInt[19]=-1;
		
		PCData.Collectibles[0]=0;
		PCData.Collectibles[1]=0;
		PCData.Collectibles[2]=0;
		PCData.Collectibles[3]=0;
		PCData.Collectibles[4]=0;
		PCData.Collectibles[5]=0;
		
		PCData.Stat_BuyAny = 0;
		PCData.Stat_BuyArmor = 0;
		PCData.Stat_BuySilver = 0;
		PCData.Stat_Collect = 0;
		PCData.Stat_Distance = 0;
		
		PCData.Stat_EarnCoin = 0;
		PCData.Stat_EarnGem = 0;
		PCData.Stat_JumpHole = 0;
		PCData.Stat_KillAny = 0;
		PCData.Stat_KillJump = 0;
		
		PCData.Stat_KillWD = 0;
		
		// Twenty high-score entries, all starting at zero.
		PCData.InfHighScore[0] = 0;
		PCData.InfHighScore[1] = 0;
		PCData.InfHighScore[2] = 0;
		PCData.InfHighScore[3] = 0;
		PCData.InfHighScore[4] = 0;
		
		PCData.InfHighScore[5] = 0;
		PCData.InfHighScore[6] = 0;
		PCData.InfHighScore[7] = 0;
		PCData.InfHighScore[8] = 0;
		PCData.InfHighScore[9] = 0;
		
		PCData.InfHighScore[10] = 0;
		PCData.InfHighScore[11] = 0;
		PCData.InfHighScore[12] = 0;
		PCData.InfHighScore[13] = 0;
		PCData.InfHighScore[14] = 0;
		
		PCData.InfHighScore[15] = 0;
		PCData.InfHighScore[16] = 0;
		PCData.InfHighScore[17] = 0;
		PCData.InfHighScore[18] = 0;
		PCData.InfHighScore[19] = 0;

		// Saves the defaults at once, so the next LoadGame finds a file.
		string filepath = Application.persistentDataPath + "/ppdf.ssu";	
		BinS.WriteBin<TPCDataSave>(filepath,PCData,false);	
	}
	
	public static bool InitializedAds = false;
}
