/*
 * When effects are enabled, moves the detail albedo texture to a random horizontal offset between
 * -0.25 and 0.25, on Start and on each enable.
 */
using UnityEngine;

public class EyingScript : MonoBehaviour
{
	Renderer ren;

	public float targetX;
	public float targetY;

	void DoMe() 
	{
		if (Stat.PCData.iwantsfx)
		{
			ren = gameObject.GetComponent<Renderer>();

			targetX = Random.Range(0f, 0.5f) - 0.25f;
			targetY = Random.Range(0f, 0.1f) - 0.05f;

			Vector2 tmp = ren.material.GetTextureOffset("_DetailAlbedoMap");

			tmp.x = targetX;

			ren.material.SetTextureOffset("_DetailAlbedoMap", tmp);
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
