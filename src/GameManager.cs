/*
 * Shows the level-complete or game-over panel on request; Awake points the static Instance at the
 * latest awoken manager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public GameObject LevelCompletePanel, GameOverPanel;

    void Awake()
    {
        Instance = this;
    }

    public void LevelComplete()
    {
        LevelCompletePanel.SetActive(true);
    }

    public void GameOver()
    {
        GameOverPanel.SetActive(true);
    }
}
