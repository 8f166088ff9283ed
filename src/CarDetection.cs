/*
 * Ends the race as a win when a collider tagged Player enters this trigger, then calls
 * LevelComplete half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarDetection : MonoBehaviour
{
    public GameObject OpponentFinishPoint;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            OpponentFinishPoint.SetActive(false);
            // Deactivating the opponent's finish object and this collider keeps a second contact
            // from starting another completion.
            transform.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(CompleteMyLevel());
        }
    }

    IEnumerator CompleteMyLevel()
    {
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.LevelComplete();
    }
}
