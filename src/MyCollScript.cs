/*
 * Holds an ID and, at Start, takes the MyAnimScript on the same object.
 */
using UnityEngine;

public class MyCollScript : MonoBehaviour
{
	public MyAnimScript anim;

	public int myID;

	private void Start()
	{
		anim = GetComponent<MyAnimScript>();
	}
}
