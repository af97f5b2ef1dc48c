/*
 * Fills one goals row from Stat: the description, the "progress/target" text, and a bar scaled to
 * the fraction complete. A progress value of -2 marks the goal as finished, which disables the
 * button, hides the status and shows the star. Pressing the row passes MyID to GoalsScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalBtnScript : MonoBehaviour
{

	public GoalsScript gs;
	public int MyID;
	public Text DescT, StatusT;
	public Image ProgressB, StarImg;
	// Use this for initialization
	void Start ()
	{
		if(!Stat.StatStarted)
		{
			Stat.Start();
		}

		if(MyID < 0 || MyID > 19)
		{
			return;
		}


		DescT.text = Stat.GoalString[MyID, 0];
		StatusT.text = Stat.PCData.GoalsInt[MyID].ToString() + "/" + Stat.GoalInt[MyID].ToString();

		StarImg.gameObject.SetActive(false);

		// For example, 3 of 10 gives a bar width of 0.3. The -2 finished marker gives a negative
		// ratio, which is clamped to 0.
		float tmp = (float)Stat.PCData.GoalsInt[MyID] / Stat.GoalInt[MyID];

		if(tmp < 0)
		{
			tmp = 0;
		}

		if(tmp > 1)
		{
			tmp = 1;
		}

		Vector3 tmpScale = ProgressB.rectTransform.localScale;

		tmpScale.x = tmp;

		ProgressB.rectTransform.localScale = tmpScale;

		if(Stat.PCData.GoalsInt[MyID] == -2)
		{
			gameObject.GetComponent<Button>().enabled = false;
			StatusT.gameObject.SetActive(false);
			StarImg.gameObject.SetActive(true);
		}

	}

	public void PressMe()
	{
		gs.PressGoalBtn(MyID);
	}
}
