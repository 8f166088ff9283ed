/*
 * Activates the opponent car child chosen by the saved OppCarID index.
 */
using UnityEngine;

public class OpponentOnOffController : MonoBehaviour
{
    void Start()
    {
        transform.GetChild(PlayerPrefs.GetInt("OppCarID")).gameObject.SetActive(true);
    }
}
