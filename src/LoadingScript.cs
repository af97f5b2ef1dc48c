/*
 * Waits half a second after Start, then loads scene 1; the coroutine is started by its method
 * name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine("LoadGame");
	}

	private IEnumerator LoadGame()
	{
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(1);
	}
}
