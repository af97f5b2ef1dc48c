/*
 * Drives a falling rock that is reused. On enable it is placed high above the scene ahead of the
 * camera and given a random fall direction and spin. In Update it moves until y drops to -5, then
 * plays the splash, stops the fire and notes the time. Two seconds later it is moved away and
 * deactivated. Enabling it again restarts the cycle.
 */
using UnityEngine;

public class FallingRockScript : MonoBehaviour
{
	public Vector3 mydir;
	public Vector3 myrot;
	public bool rotme;
	public ParticleSystem SplashPS;
	public ParticleSystem FirePS;
	private float disabletime = -1;

	void Start ()
	{
		// The int Random.Range returns 0..4, so the x drift is one of -2.5, -1.5, -0.5, 0.5 or
		// 1.5. The fall speed is -5..-9 before the Update scaling.
		mydir = new Vector3(Random.Range(0, 5) - 2.5f, Random.Range(5, 10) * -1, Random.Range(0, 5) - 2.5f);
		myrot = new Vector3(Random.Range(0, 10) - 5, Random.Range(0, 10) - 5, Random.Range(0, 10) - 5);
		SplashPS.Stop();
		if(FirePS)
		{
			FirePS.Play();
		}

		Vector3 tmpp = transform.position;

		if(Stat.cam)
		{
			// The rock starts 10..29 units to the right of the camera when a camera is set.
			// Otherwise it keeps its current x.
			tmpp.x  = Stat.cam.transform.position.x + Random.Range(10, 30); 
		}

		tmpp.z = Random.Range(40, 90);
		tmpp.y  = 75;
		transform.position  = tmpp; 
	}
	
	void Update () 
	{
		// While the rock is above the floor it only moves and spins. The return skips the impact
		// and timeout checks.
		if(transform.position.y > -5)
		{
			transform.position += mydir * Time.deltaTime * 2;

			if(rotme)
			{
				transform.Rotate(myrot * Time.deltaTime * 20);
			}

			return;
		}
		else if(!SplashPS.isPlaying)
		{
			//moment of impact
			SplashPS.transform.eulerAngles = Vector3.zero;
			transform.position = new Vector3(transform.position.x, -5, transform.position.z);
			SplashPS.Play();

			if(FirePS)
			{
				FirePS.Stop();
			}

			// This impact time starts the two-second timer checked below. A value of -1 means
			// there has been no impact yet.
			disabletime = Time.time;

			Debug.Log("elseif");
		}

		if(disabletime > -1 && disabletime + 2 < Time.time)
		{
			transform.localEulerAngles = Vector3.zero;

			Vector3 tmpp = transform.position;

			// Stat.cam is read under the same null check as in Start and OnEnable.
			if(Stat.cam)
			{
				tmpp.x += Stat.cam.transform.position.x; 
			}

			// The rock is parked at a negative z before it is deactivated. OnEnable sets a new
			// start position when it is reused.
			tmpp.z = Random.Range(40, 90) * -1;
			tmpp.y  = 75;


			transform.position  = tmpp; 
			disabletime = -1;
			gameObject.SetActive(false);

			Debug.Log("distime");
		}


	}

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so the first drop is set up twice
	/// and Start's values win.
	/// </summary>
	void OnEnable ()
	{
		mydir = new Vector3(Random.Range(0, 5) - 2.5f, Random.Range(5, 10) * -1, Random.Range(0, 5) - 2.5f);
		myrot = new Vector3(Random.Range(0, 10) - 5, Random.Range(0, 10) - 5, Random.Range(0, 10) - 5);
		SplashPS.Stop();
		if(FirePS)
		{
			FirePS.Play();
		}
		Vector3 tmpp = transform.position;

		if(Stat.cam)
		{
			tmpp.x  = Stat.cam.transform.position.x + Random.Range(10, 30); 
		}

		tmpp.z = Random.Range(40, 90);
		tmpp.y  = 75;
		transform.position  = tmpp; 
	}
}
