/*
 * Activates the player car child picked by the saved CarID and makes it the target of the camera's
 * FollowCamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCarOnOFFController : MonoBehaviour
{
    public GameObject PlayerCamera;

    void Start()
    {
        transform.GetChild(PlayerPrefs.GetInt("CarID")).gameObject.SetActive(true);
        PlayerCamera.GetComponent<FollowCamera>().target = transform.GetChild(PlayerPrefs.GetInt("CarID")).transform;
    }
}
