/*
 * Plays a random one of four step clips when sound is on and time is not stopped, with the pitch
 * lowered by the item in equipment slot 6.
 */
using UnityEngine;

public class PCSoundScript : MonoBehaviour
{
	public AudioSource StepA;

	public AudioClip[] StepSound = new AudioClip[4];

	public void PlayStepSound()
	{
		if (Stat.PCData.iwantsound && Time.timeScale > 0f)
		{
			StepA.clip = StepSound[Random.Range(0, 4)];
			StepA.Play();
		}
	}

	private void Start()
	{
		StepA.enabled = Stat.PCData.iwantsound;
		// Each item index lowers pitch by 0.1, so item 2 gives 0.8.
		StepA.pitch = 1f - Stat.PCData.Equipped[6] * 0.1f;
		Debug.Log(StepA.pitch.ToString());
	}
}
