/*
 * Shows the outfit and wound meshes that match the saved equipment and the current chapter.
 * DressHer runs one loop per equipment category, each reading its own slot of Stat.PCData.Equipped
 * (0 top through 6 shoes). A final loop turns on a number of Wound objects that grows with the
 * chapter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DressScript : MonoBehaviour
{
	public GameObject[] _top = new GameObject[10];
	public GameObject[] _bottom = new GameObject[10];
	public GameObject[] _sword = new GameObject[10];
	public GameObject[] _shield = new GameObject[10];
	public GameObject[] _amulet = new GameObject[10];
	public GameObject[] _gloves = new GameObject[10];
	public GameObject[] _shoes = new GameObject[10];
	public GameObject[] Wound = new GameObject[10];
	
	public void DressHer()
	{
		// Slots must be filled from index 0 with no gaps, because the first empty slot ends the
		// loop and anything after it is left as it was. An Equipped value past the filled slots,
		// such as -1, hides every slot in the category.
		for (int i = 0; i < 10; i++) //top
		{
			if(_top[i])
			{
				if(Stat.PCData.Equipped[0] == i)
				{
					_top[i].SetActive(true);
				}
				else
				{
					_top[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}
		
		for (int i = 0; i < 10; i++) //bottom
		{
			if(_bottom[i])
			{
				if(Stat.PCData.Equipped[1] == i)
				{
					_bottom[i].SetActive(true);
				}
				else
				{
					_bottom[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}
		
		for (int i = 0; i < 10; i++) //sword
		{
			if(_sword[i])
			{
				if(Stat.PCData.Equipped[2] == i)
				{
					_sword[i].SetActive(true);
				}
				else
				{
					_sword[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}

		for (int i = 0; i < 10; i++) //shield
		{
			if(_shield[i])
			{
				if(Stat.PCData.Equipped[3] == i)
				{
					_shield[i].SetActive(true);
				}
				else
				{
					_shield[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}

		for (int i = 0; i < 10; i++) //amulet
		{
			if(_amulet[i])
			{
				if(Stat.PCData.Equipped[4] == i)
				{
					_amulet[i].SetActive(true);
				}
				else
				{
					_amulet[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}

		for (int i = 0; i < 10; i++) //gloves
		{
			if(_gloves[i])
			{
				if(Stat.PCData.Equipped[5] == i)
				{
					_gloves[i].SetActive(true);
				}
				else
				{
					_gloves[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}

		for (int i = 0; i < 10; i++) //shoes
		{
			if(_shoes[i])
			{
				if(Stat.PCData.Equipped[6] == i)
				{
					_shoes[i].SetActive(true);
				}
				else
				{
					_shoes[i].SetActive(false);
				}
			}
			else
			{
				break;
			}
		}

		// Out-of-range chapters are pulled into 1..20, so chapter 0 counts as 1 and chapter 25
		// counts as 20.
		int tmp = Stat.cchap;

		if(tmp < 1)
		{
			tmp = 1;
		}
		else if(tmp > 20)
		{
			tmp = 20;
		}

		// The chapter is clamped to 1..20 and halved with integer division, so chapter 7 gives
		// 7/2=3, minus one = 2, showing wounds 0..2; chapters 0 and 1 give -1 and show none.
		tmp = tmp / 2 - 1;

		// All ten Wound entries are read here with no empty-slot check. Chapter 20 gives 20/2-1 =
		// 9, which turns on all ten.
		for (int i = 0; i < 10; i++) 
		{
			if(i <= tmp)
			{
				Wound[i].SetActive(true);
			}
			else
			{
				Wound[i].SetActive(false);
			}
		}
	}
}
