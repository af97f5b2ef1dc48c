/*
 * Drives the goals screen. Start fills the collectible counters, shows one tier of goal buttons,
 * and reports any reward left in Stat.GoalCoin and Stat.GoalGem. PressGoalBtn shows a goal's
 * progress and stores its index in gid. ClaimRewardPress then pays that goal out, marks it claimed
 * with -2, saves and loads scene 4. Update fades the overlay out on entry and, after BackBtnPress,
 * fades it back in and loads scene 1, with music volume kept at one minus the overlay alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoalsScript : MonoBehaviour
{
	public Text[] CollAmount = new Text[6];

	public GameObject[] GoalLvl = new GameObject[5];

	public GameObject InfoF;

	public GameObject EarnF;

	public Text InfoFT;

	public Text InfoFD;

	public Text EarnT;

	public Text GoalT;

	public Text GoalD;

	public Text ProgT;

	public Button RewardBtn;

	public Image ProgB;

	/// <summary>
	/// Index of the goal last opened by PressGoalBtn; ClaimRewardPress pays for this goal.
	/// </summary>
	private int gid;

	public Image FaderImg;

	private bool fading;

	private AudioSource asou;

	public AudioSource ClickerA;

	public void CallInfoF(int id)
	{
		InfoFT.text = Stat.CollString[id, 0];
		InfoFD.text = Stat.CollString[id, 1];
		InfoF.SetActive(true);
	}

	/// <summary>
	/// Builds the message from the values ClaimRewardPress left in Stat, then zeroes them so the
	/// message shows only once; for example, 2400 coins and 2 gems gives "You earned 2400 coins and
	/// 2 gems!".
	/// </summary>
	private void PutEarnings()
	{
		if (Stat.GoalGem > 0 || Stat.GoalCoin > 0)
		{
			EarnF.SetActive(true);
			EarnT.text = "You earned ";
			if (Stat.GoalCoin > 0 && Stat.GoalGem > 0)
			{
				EarnT.text = EarnT.text + Stat.GoalCoin + " coins and ";
				if (Stat.GoalGem == 1)
				{
					EarnT.text += "1 gem!";
				}
				else
				{
					EarnT.text = EarnT.text + Stat.GoalGem + " gems!";
				}
			}
			else if (Stat.GoalCoin > 0)
			{
				EarnT.text = EarnT.text + Stat.GoalCoin + " coins!";
			}
			else if (Stat.GoalGem == 1)
			{
				EarnT.text += "1 gem!";
			}
			else
			{
				EarnT.text = EarnT.text + Stat.GoalGem + " gems!";
			}
		}
		Stat.GoalCoin = 0;
		Stat.GoalGem = 0;
	}

	public void PressGoalBtn(int goalid)
	{
		GoalT.text = Stat.GoalString[goalid, 0];
		GoalD.text = Stat.GoalString[goalid, 1];
		ProgT.text = Stat.PCData.GoalsInt[goalid] + "/" + Stat.GoalInt[goalid];
		// Negative counts, such as -2 for a claimed goal, clamp to 0 here; 3 of 10 gives a bar
		// scale of 0.3.
		float progress = (float)Stat.PCData.GoalsInt[goalid] / Stat.GoalInt[goalid];
		if (progress < 0f)
		{
			progress = 0f;
		}
		if (progress >= 1f)
		{
			progress = 1f;
			RewardBtn.gameObject.SetActive(true);
			ProgB.gameObject.SetActive(false);
			ProgT.gameObject.SetActive(false);
		}
		else
		{
			RewardBtn.gameObject.SetActive(false);
			ProgB.gameObject.SetActive(true);
			ProgT.gameObject.SetActive(true);
		}
		Vector3 localScale = ProgB.rectTransform.localScale;
		localScale.x = progress;
		ProgB.rectTransform.localScale = localScale;
		gid = goalid;
	}

	public void BackBtnPress()
	{
		fading = true;
		FaderImg.gameObject.SetActive(true);
	}

	public void ClaimRewardPress()
	{
		// Coins are 200 times the goal index plus one, and gems start only from index 10: gid 11
		// gives 2400 coins and 2 gems, while gid 4 gives 1000 coins and none.
		int coins = (gid + 1) * 200;
		int gems = gid + 1 - 10;
		if (gems < 0)
		{
			gems = 0;
		}
		// Kept in Stat so that PutEarnings can report the reward after the scene load.
		Stat.GoalCoin = coins;
		Stat.GoalGem = gems;
		Stat.PCData.Coins += coins;
		Stat.PCData.Gems += gems;
		// -2 marks the goal as claimed, which UpdateGoals checks for.
		Stat.PCData.GoalsInt[gid] = -2;
		Stat.UpGoal();
		RewardBtn.gameObject.SetActive(false);
		Stat.FileUpdate();
		ApplyGoals();
	}

	private void LoadMenu()
	{
		Stat.musicnt = asou.time;
		SceneManager.LoadScene(1);
	}

	private void UpdateGoals()
	{
		// Picks the last group of four goals whose first entry is not -1; when all four goals of
		// the last group are claimed, 10 matches no group, so every group is hidden.
		int shownTier = 0;
		for (int i = 0; i < 5; i++)
		{
			if (Stat.PCData.GoalsInt[i * 4] != -1)
			{
				shownTier = i;
			}
		}
		if (Stat.PCData.GoalsInt[16] == -2 && Stat.PCData.GoalsInt[17] == -2 && Stat.PCData.GoalsInt[18] == -2 && Stat.PCData.GoalsInt[19] == -2)
		{
			shownTier = 10;
		}
		for (int j = 0; j < 5; j++)
		{
			if (j == shownTier)
			{
				GoalLvl[j].SetActive(true);
			}
			else
			{
				GoalLvl[j].SetActive(false);
			}
		}
	}

	private void ApplyGoals()
	{
		Stat.musicnt = asou.time;
		SceneManager.LoadScene(4);
	}

	private void Start()
	{
		if (!Stat.StatStarted)
		{
			Stat.Start();
		}
		FaderImg.gameObject.SetActive(true);
		for (int i = 0; i < 6; i++)
		{
			// Each collectible's target is five more than the previous one: 5, 10, and so on up to
			// 30.
			int target = (i + 1) * 5;
			CollAmount[i].text = Stat.CollString[i, 0] + " " + Stat.PCData.Collectibles[i] + "/" + target;
		}
		UpdateGoals();
		asou = GetComponent<AudioSource>();
		asou.enabled = Stat.PCData.iwantmusic;
		ClickerA.enabled = Stat.PCData.iwantsound;
		if (asou.enabled)
		{
			asou.time = Stat.musicnt;
		}
		PutEarnings();
	}

	private void Update()
	{
		// Uses unscaled time, so the fade still runs when Time.timeScale is 0.
		if (!fading && FaderImg.color.a > 0f)
		{
			Color color = FaderImg.color;
			color.a -= Time.unscaledDeltaTime * Stat.FadeMod;
			asou.volume = 1f - color.a;
			if (color.a < 0f)
			{
				color.a = 0f;
				asou.volume = 1f;
				FaderImg.gameObject.SetActive(false);
			}
			FaderImg.color = color;
		}
		if (!fading)
		{
			return;
		}
		if (FaderImg.color.a < 1f)
		{
			Color color = FaderImg.color;
			color.a += Time.unscaledDeltaTime * Stat.FadeMod;
			asou.volume = 1f - color.a;
			if (color.a > 1f)
			{
				color.a = 1f;
				asou.volume = 0f;
				LoadMenu();
			}
			FaderImg.color = color;
		}
	}
}
