using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoryScript : MonoBehaviour
{
	public Text StoryText;
	public Text TitleText;

	private string[] pages;
	private int page;
	private bool finale;

	private void Start()
	{
		if (!Stat.StatStarted)
		{
			Stat.Start();
		}
		int n = Stat.PCData.StoryToShow;
		if (n >= 1 && n <= 20 && n <= Stat.PCData.ChapterReached)
		{
			// A chapter's story fills three or four of its five slots.
			int count = 0;
			while (count < 5 && Stat.ChapterStoryString[n - 1, count] != null)
			{
				count++;
			}
			pages = new string[count];
			for (int i = 0; i < count; i++)
			{
				pages[i] = Stat.ChapterStoryString[n - 1, i];
			}
			TitleText.text = "Chapter " + n + " - " + Stat.ChapterNameString[n - 1];
		}
		else if (n == 21 && Stat.PCData.ChapterReached > 20)
		{
			pages = Stat.FinaleStory;
			finale = true;
		}
		else
		{
			// This story was seen already.
			SceneManager.LoadScene(2);
			return;
		}
		StoryText.text = pages[0];
	}

	public void NextPageClick()
	{
		page++;
		if (page < pages.Length)
		{
			StoryText.text = pages[page];
			return;
		}
		Stat.PCData.StoryToShow++;
		Stat.FileUpdate();
		// There is no chapter 21 to play after the finale.
		SceneManager.LoadScene(finale ? 1 : 2);
	}
}
