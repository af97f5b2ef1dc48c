/*
 * Moves three lava pieces forward along x as Stat.Dist advances, and animates the shared lava
 * material's texture offsets. Depending on Flow, the offsets either swing on a circle or scroll
 * steadily.
 */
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
		// Once Stat.Dist passes a piece by 300, that piece jumps 900 ahead, three times that
		// distance, and its y and z are reset.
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
		// Texture animation is skipped when effects are off, but the repositioning above still
		// runs.
		if (Stat.StatStarted && !Stat.PCData.iwantsfx)
		{
			return;
		}
		if (!Flow)
		{
			Vector2 mainOffset = lavamat.GetTextureOffset("_MainTex");
			Vector2 detailOffset = lavamat.GetTextureOffset("_DetailAlbedoMap");
			// With Speed 1 the angle advances 10 degrees per second. Offsets follow cos and sin
			// with amplitude 0.2, then wrap into 0 to 1, so an angle of 180 gives -0.2, stored as
			// 0.8.
			swinger += Time.deltaTime * Speed * 10f;
			if (swinger > 360f)
			{
				swinger -= 360f;
			}
			mainOffset.y = Mathf.Cos(Mathf.Deg2Rad * swinger) / 5f;
			detailOffset.x = Mathf.Sin(Mathf.Deg2Rad * swinger) / 5f;
			if (mainOffset.y > 1f)
			{
				mainOffset.y -= 1f;
			}
			if (detailOffset.x > 1f)
			{
				detailOffset.x -= 1f;
			}
			if (mainOffset.y < 0f)
			{
				mainOffset.y += 1f;
			}
			if (detailOffset.x < 0f)
			{
				detailOffset.x += 1f;
			}
			lavamat.SetTextureOffset("_MainTex", mainOffset);
			lavamat.SetTextureOffset("_DetailAlbedoMap", detailOffset);
		}
		else
		{
			Vector2 mainOffset = lavamat.GetTextureOffset("_MainTex");
			Vector2 detailOffset = lavamat.GetTextureOffset("_DetailAlbedoMap");
			// Scrolls Speed texture units per second, wrapped into 0 to 1.
			mainOffset.y += Time.deltaTime * Speed;
			detailOffset.x += Time.deltaTime * Speed;
			if (mainOffset.y > 1f)
			{
				mainOffset.y -= 1f;
			}
			if (detailOffset.x > 1f)
			{
				detailOffset.x -= 1f;
			}
			if (mainOffset.y < 0f)
			{
				mainOffset.y += 1f;
			}
			if (detailOffset.x < 0f)
			{
				detailOffset.x += 1f;
			}
			lavamat.SetTextureOffset("_MainTex", mainOffset);
			lavamat.SetTextureOffset("_DetailAlbedoMap", detailOffset);
		}
	}
}
