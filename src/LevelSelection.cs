/*
 * A static flag set by startDialog makes the next LevelSelection to start show its dialog once,
 * then clears it.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GameObject Dialog;
    static bool showDialog;

    public static void startDialog()
    {
        showDialog = true;
    }

    void Start()
    {
        if (showDialog)
        {
            Dialog.SetActive(true);
            showDialog = false;
        }
    }
}
