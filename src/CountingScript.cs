/*
 * Runs the pre-race countdown. Start locks both selected cars, found as children by the saved
 * CarID and OppCarID indices. A coroutine then shows five sprites one second apart and enables
 * this object's audio after the first. It destroys the countdown object and gives control back to
 * both cars. isCount stays false until the countdown ends, and the static instance points at the
 * most recently awakened copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountingScript : MonoBehaviour
{
    public Image Counting;
    public Sprite zero, one, two, three, go;
    public bool isCount;
    public static CountingScript instance;
    public GameObject PlayerControls;
    public GameObject Players;
    public GameObject Opponent;

    void Awake()
    {
        instance = this;
    }

	void Start ()
    {
        isCount = false;
        StartCoroutine(counter());

        //for the playerGameObject
        Players.transform.GetChild(PlayerPrefs.GetInt("CarID")).GetComponent<RCC_CarControllerV3>().canControl = false;

        //for the opponenet
        Opponent.transform.GetChild(PlayerPrefs.GetInt("OppCarID")).GetComponent<RCC_CarControllerV3>().canControl = false;
    }

    IEnumerator counter()
    {
        Counting.sprite = zero;
        yield return new WaitForSeconds(1);
        gameObject.GetComponent<AudioSource>().enabled = true;
        Counting.sprite = one;
        yield return new WaitForSeconds(1);
        Counting.sprite = two;
        yield return new WaitForSeconds(1);
        Counting.sprite = three;
        yield return new WaitForSeconds(1);
        Counting.sprite = go;
        yield return new WaitForSeconds(1);
        // Destroy only takes effect at the end of the frame, so the lines after it still run in
        // this same step.
        Destroy(gameObject);

        //for the playerGameObject
        Players.transform.GetChild(PlayerPrefs.GetInt("CarID")).GetComponent<RCC_CarControllerV3>().canControl = true;

        //for the opponenet
        Opponent.transform.GetChild(PlayerPrefs.GetInt("OppCarID")).GetComponent<RCC_CarControllerV3>().canControl = true;

        isCount = true;
    }
}
