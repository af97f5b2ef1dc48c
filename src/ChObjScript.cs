/*
 * Shows only the kid objects whose kidch value equals the current chapter minus one, and hides the
 * others, on Start and again each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChObjScript : MonoBehaviour
{
	public GameObject[] kid = new GameObject[4];
	public int[] kidch = new int[4];

	void DoMe()
	{
		for (int i = 0; i < 4; i++)
		{
			if(kid[i])
			{
				if(kidch[i] == Stat.cchap - 1)
				{
					kid[i].SetActive(true);
				}
				else
				{
					kid[i].SetActive(false);
				}
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		DoMe();
	}
	
	void OnEnable ()
	{
		DoMe();
	}
}
