/*
 * Plays a character's idle, kill and death animations through its Animator and sounds through its
 * AudioSource. Each time the object is enabled, it also widens the box collider according to the
 * chapter in Stat.cchap.
 */
using UnityEngine;

public class MyAnimScript : MonoBehaviour
{
	public string[] MyIdle = new string[3];

	public string[] MyKill = new string[3];

	public int[] MyKillV = new int[3];

	public string MyDie;

	public string MyKillSlide;

	public string MyKillJump;

	public int MyKillSlideV;

	public int MyKillJumpV;

	public Animator anim;

	private AudioSource MyA;

	public AudioClip MyWinS;

	public AudioClip MyDeathS;

	private BoxCollider mycol;

	private void Start()
	{
		mycol = GetComponent<BoxCollider>();
		MyA = GetComponent<AudioSource>();
	}

	private void OnEnable()
	{
		setidle();
		// OnEnable can run before Start, so the collider may not be cached yet.
		if (!mycol)
		{
			mycol = GetComponent<BoxCollider>();
		}
		// Width is 3 plus one twentieth of the chapter, so chapter 10 gives 3.5.
		mycol.size = new Vector3(3f + Stat.cchap / 20f, mycol.size.y, mycol.size.z);
	}

	public void setidle()
	{
		anim.CrossFade(MyIdle[Random.Range(0, 3)], 0f);
	}

	/// <summary>
	/// Returns the value paired with the animation played. A how of 1 tries the slide kill and 2
	/// tries the jump kill; a "none" name or any other value falls back to a random one of three
	/// kills.
	/// </summary>
	public int setkill(int how = 0)
	{
		if (Stat.PCData.iwantsound)
		{
			MyA.clip = MyWinS;
			MyA.Play();
		}
		switch (how)
		{
		case 1:
			if (MyKillSlide != "none")
			{
				anim.CrossFade(MyKillSlide, 0f);
				return MyKillSlideV;
			}
			break;
		case 2:
			if (MyKillJump != "none")
			{
				anim.CrossFade(MyKillJump, 0f);
				return MyKillJumpV;
			}
			break;
		}
		int pick = Random.Range(0, 3);
		anim.CrossFade(MyKill[pick], 0f);
		return MyKillV[pick];
	}

	public void setdie()
	{
		if (Stat.PCData.iwantsound)
		{
			MyA.clip = MyDeathS;
			MyA.Play();
		}
		anim.CrossFade(MyDie, 0.1f);
	}
}
