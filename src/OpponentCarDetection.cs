/*
 * Ends the race as a loss when a collider tagged Opponent enters this trigger. It deactivates the
 * player's finish object and this collider so the trigger fires once, then calls GameOver half a
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpponentCarDetection : MonoBehaviour
{
    public GameObject PlayerFinishPoint;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Opponent"))
        {
            PlayerFinishPoint.SetActive(false);
            transform.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(MakeMyGameOver());
        }
    }

    IEnumerator MakeMyGameOver()
    {
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.GameOver();
    }
}
