/*
 * Splash screen: calls LevelSelection.startDialog, then loads MainMenu after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScene : MonoBehaviour
{
	void Start ()
    {
        LevelSelection.startDialog();
        StartCoroutine(lateStart());
	}

    IEnumerator lateStart()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("MainMenu");
    }
}
