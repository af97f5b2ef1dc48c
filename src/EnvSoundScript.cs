/*
 * Plays a random or chosen ambient clip from the set for the current level type on one of four
 * audio sources, only when sound is switched on in the saved settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvSoundScript : MonoBehaviour
{
	public AudioSource[] aso = new AudioSource[4];
	public AudioClip[] asc0 = new AudioClip[4];
	public AudioClip[] asc1 = new AudioClip[4];
	public AudioClip[] asc2 = new AudioClip[4];
	public AudioClip[] asc3 = new AudioClip[4];
	public AudioClip[] asc4 = new AudioClip[4];
	public AudioClip[] asc5 = new AudioClip[4];

	public void PlaySound(int soundID = -1, int soundSrc = -1)
	{
		if(Stat.PCData.iwantsound)
		{
			AudioClip tmp = asc0[0];

			int r = soundID;

			// The default of -1, or any index outside 0..3, picks a random clip index. The int
			// overload of Random.Range excludes its upper bound, so this gives 0..3.
			if(soundID < 0 || soundID > 3) 
			{
				r = Random.Range(0, 4);
			}

			// A level type outside 0..5 keeps the fallback clip asc0[0].
			switch (Stat.LvlType) 
			{
				case 0:
					tmp = asc0[r];
					break;
				case 1:
					tmp = asc1[r];
					break;
				case 2:
					tmp = asc2[r];
					break;
				case 3:
					tmp = asc3[r];
					break;
				case 4:
					tmp = asc4[r];
					break;
				case 5:
					tmp = asc5[r];
					break;
			}

			int r2 = soundSrc;
			
			if(soundSrc < 0 || soundSrc > 3) 
			{
				r2 = Random.Range(0, 4);
			}

			// A source that is already playing ignores the request, so a sound is never cut off.
			// The clip is assigned even when it is null, but playback only starts for a real clip.
			if(!aso[r2].isPlaying)
			{
				aso[r2].clip = tmp;

				if(tmp != null)
				{
					aso[r2].volume = Random.Range(0.5f, 0.85f);
					aso[r2].Play();
				}
			}
		}
	}
}
