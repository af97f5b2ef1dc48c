using UnityEngine;

public class LavaManScript : MonoBehaviour
{
	public GameObject[] mylava = new GameObject[3];

	public bool Flow;

	public float Speed = 1f;

	private float swinger;

	public Material lavamat;

	private void Start()
	{
	}

	private void Update()
	{
		// Three lava tiles leapfrog each other: once the distance is 300 units past a tile, it
		// jumps 900 units ahead, which is three tiles' length.
		if (Stat.Dist >= mylava[0].transform.position.x + 300f)
		{
			mylava[0].transform.position = new Vector3(mylava[0].transform.position.x + 900f, -3f, 190f);
		}
		if (Stat.Dist >= mylava[1].transform.position.x + 300f)
		{
			mylava[1].transform.position = new Vector3(mylava[1].transform.position.x + 900f, -3f, 190f);
		}
		if (Stat.Dist >= mylava[2].transform.position.x + 300f)
		{
			mylava[2].transform.position = new Vector3(mylava[2].transform.position.x + 900f, -3f, 190f);
		}
		// Texture animation is skipped when effects are off, but only once Stat has been started.
		if (Stat.StatStarted && !Stat.PCData.iwantsfx)
		{
			return;
		}
		if (!Flow)
		{
			Vector2 textureOffset = lavamat.GetTextureOffset("_MainTex");
			Vector2 textureOffset2 = lavamat.GetTextureOffset("_DetailAlbedoMap");
			// In swing mode the offsets move on a circle of radius 0.2, with the angle in degrees
			// kept within 0 to 360.
			swinger += Time.deltaTime * Speed * 10f;
			if (swinger > 360f)
			{
				swinger -= 360f;
			}
			textureOffset.y = Mathf.Cos(0.017453292f * swinger) / 5f;
			textureOffset2.x = Mathf.Sin(0.017453292f * swinger) / 5f;
			if (textureOffset.y > 1f)
			{
				textureOffset.y -= 1f;
			}
			if (textureOffset2.x > 1f)
			{
				textureOffset2.x -= 1f;
			}
			if (textureOffset.y < 0f)
			{
				textureOffset.y += 1f;
			}
			if (textureOffset2.x < 0f)
			{
				textureOffset2.x += 1f;
			}
			lavamat.SetTextureOffset("_MainTex", textureOffset);
			lavamat.SetTextureOffset("_DetailAlbedoMap", textureOffset2);
		}
		else
		{
			Vector2 textureOffset3 = lavamat.GetTextureOffset("_MainTex");
			Vector2 textureOffset4 = lavamat.GetTextureOffset("_DetailAlbedoMap");
			// In flow mode the offsets scroll steadily and wrap into the 0 to 1 range.
			textureOffset3.y += Time.deltaTime * Speed;
			textureOffset4.x += Time.deltaTime * Speed;
			if (textureOffset3.y > 1f)
			{
				textureOffset3.y -= 1f;
			}
			if (textureOffset4.x > 1f)
			{
				textureOffset4.x -= 1f;
			}
			if (textureOffset3.y < 0f)
			{
				textureOffset3.y += 1f;
			}
			if (textureOffset4.x < 0f)
			{
				textureOffset4.x += 1f;
			}
			lavamat.SetTextureOffset("_MainTex", textureOffset3);
			lavamat.SetTextureOffset("_DetailAlbedoMap", textureOffset4);
		}
	}
}
