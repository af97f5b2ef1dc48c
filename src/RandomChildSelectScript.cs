/*
 * On Start and on every re-enable, shows one randomly chosen entry of kid and hides the rest.
 */
using UnityEngine;

public class RandomChildSelectScript : MonoBehaviour
{
	private int count;

	public GameObject[] kid = new GameObject[10];

	private void DoMe()
	{
		count = 0;
		// Counts only up to the first empty slot, so entries after a gap are never touched; with
		// no entries set, nothing changes.
		for (int i = 0; i < 10; i++)
		{
			if (kid[i])
			{
				count++;
			}
			else
			{
				break;
			}
		}
		int chosen = Random.Range(0, count);
		for (int j = 0; j < count; j++)
		{
			if (chosen != j)
			{
				kid[j].SetActive(false);
			}
			else
			{
				kid[j].SetActive(true);
			}
		}
	}

	private void Start()
	{
		DoMe();
	}

	private void OnEnable()
	{
		DoMe();
	}
}
