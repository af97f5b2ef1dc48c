/*
 * Shows a logo, then loads build scene 1 in the background after a touch or once the logo
 * animation is nine-tenths done, filling a bar toward the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DonLogoScript : MonoBehaviour {

    public Animator LogoAn;
    public Image pbar;

    public GameObject loadingbar;
    AsyncOperation async;
    bool startedload = false;

    // Use this for initialization
    void Start () {
        if (Screen.height > Screen.width)
        {
            this.transform.position = new Vector3(0f, 10f, 1f);
        }
        loadingbar.SetActive(false);
    }

    IEnumerator load()
    {
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }

    // Update is called once per frame
    void Update () {
        if (startedload)
        {
            Vector3 tempScale = pbar.rectTransform.localScale;
            // Grows one unit per second while within 0.11 of progress; at progress 0.5 it grows
            // until x passes 0.61.
            if (tempScale.x <= async.progress + 0.11f)
            {
                tempScale.x = tempScale.x + Time.deltaTime;
            }
            // Keeps the bar empty until progress reaches 0.1.
            if (async.progress < 0.1f)
            {
                tempScale.x = 0;
            }

            if (tempScale.x > 1)
            {
                tempScale.x = 1;
            }
            pbar.rectTransform.localScale = tempScale;
        }
        if (!startedload)
        {
            if (Input.touchCount > 0 || LogoAn.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
            {
                loadingbar.SetActive(true);
                StartCoroutine("load");
                // StartCoroutine runs load up to its first yield, so async is already set; this
                // undoes the false set there, so scene 1 activates once loaded.
                async.allowSceneActivation = true;
                startedload = true;
            }
        }
    }
}
