/*
 * Defines a component whose Start and Update are empty.
 */
using UnityEngine;

public class HideMeScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
