/*
 * Caches the object's Renderer at Start and disables this component when the object has none.
 */
using UnityEngine;

public class MatEnScript : MonoBehaviour
{
	private Renderer ren;

	public float PulseMin;

	public float PulseMax;

	public float PulseSpeed;

	private void Start()
	{
		ren = GetComponent<Renderer>();
		if (!ren)
		{
			enabled = false;
		}
	}

	public void PimpMyMat(int alb = 0, int em = -1, int det = -1)
	{
	}
}
