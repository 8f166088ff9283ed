/*
 * Opponent picker. Next and previous step a wrapping index through the mesh objects and show only
 * that one. Play saves the index as OppCarID and loads the loading scene, and Back returns to car
 * selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpponentSelection : MonoBehaviour
{
    public GameObject[] BIKEMeshObjs;
    public static int OppCarIndex = 0;

    public void showNextBIKE()
    {
        OppCarIndex++;
        // Wraps past the end to the first entry, so with three objects index 2 becomes 0.
        if (OppCarIndex > BIKEMeshObjs.Length - 1)
        {
            OppCarIndex = 0;
        }
        for (int i = 0; i <= BIKEMeshObjs.Length - 1; i++)
        {
            BIKEMeshObjs[i].SetActive(false);
        }
        BIKEMeshObjs[OppCarIndex].SetActive(true);
    }

    public void showPreviousBIKE()
    {
        OppCarIndex--;
        if (OppCarIndex < 0)
        {
            // Stepping back from 0 wraps to the last entry.
            OppCarIndex = BIKEMeshObjs.Length - 1;
        }
        for (int i = 0; i <= BIKEMeshObjs.Length - 1; i++)
        {
            BIKEMeshObjs[i].SetActive(false);
        }
        BIKEMeshObjs[OppCarIndex].SetActive(true);
    }

    public void Play()
    {
        PlayerPrefs.SetInt("OppCarID", OppCarIndex);
        Application.LoadLevel("LoadingScene");
    }

    public void Back()
    {
        Application.LoadLevel("Car Selection");
    }
}
