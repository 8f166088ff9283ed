// The start: the host's part that Unity and the scene files do, playing the game through once.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
    /// <summary>
    /// Each scene is built after the previous one's frames: a LoadLevel dooms every object alive at
    /// that moment, and the end of the current or next frame removes them.
    /// </summary>
    public static void Main()
    {
        Splash();
        // Run(1) plays 65 frames of 1/64 s, by which the splash has loaded MainMenu, as the tests
        // check.
        Engine.Run(1);
        var dialog = LevelSelectionScreen();
        // Run(0) still plays one frame, giving the new screen its Awake and Start.
        Engine.Run(0);
        WriteLine($"Splash, then {Application.loadedLevelName}; level-selection dialog shown {dialog.activeSelf}");
        var selection = OpponentSelectionScene();
        selection.showNextBIKE();
        selection.showNextBIKE();
        selection.showPreviousBIKE();
        selection.Play();
        WriteLine($"Next, next, previous, Play: OppCarID {PlayerPrefs.GetInt("OppCarID")}, then {Application.loadedLevelName}");
        // CarID picks which player car the race turns on.
        PlayerPrefs.SetInt("CarID", 2);
        var (countdown, camera, finish, manager) = RaceScene();
        Engine.Run(0);
        var car = camera.target;
        // The query is lazy, so each string.Join below re-reads canControl.
        var cars = new[] { car, countdown.Opponent.transform.GetChild(1) }.Select(c => c.GetComponent<RCC_CarControllerV3>().canControl);
        // The increment runs Run(1) after each line; by the test's timing, second 4 shows go and
        // second 5 shows both cars free.
        for (int second = 0; second < 6; second++, Engine.Run(1))
            WriteLine($"{second} s: {countdown.Counting.sprite.name}, player/opponent can drive {string.Join("/", cars)}");
        WriteLine($"Camera at {camera.transform.position} follows the player");
        camera.CameraSwitch();
        Engine.Run(1);
        WriteLine($"CameraSwitch: camera at {camera.transform.position}");
        // SendMessage stands in for the physics trigger, calling OnTriggerEnter on the finish's
        // behaviours with the player's collider.
        finish.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Engine.Run(0.5f);
        WriteLine($"Finish; 0.5 s later level complete shows {manager.LevelCompletePanel.activeSelf}");
    }

    static GameObject Make(string name, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    public static SplashScene Splash() => Make("Splash").AddComponent<SplashScene>();

    /// <summary>
    /// The assignment's value is the dialog, so the caller gets the inactive dialog, not the
    /// LevelSelection.
    /// </summary>
    public static GameObject LevelSelectionScreen() => Make("LevelSelection").AddComponent<LevelSelection>().Dialog = Make("Dialog", false);

    public static OpponentSelection OpponentSelectionScene()
    {
        var selection = Make("OpponentSelection").AddComponent<OpponentSelection>();
        selection.BIKEMeshObjs = new[] { Make("Opponent 0"), Make("Opponent 1", false), Make("Opponent 2", false) };
        return selection;
    }

    public static (CountingScript countdown, FollowCamera camera, GameObject finish, GameManager manager) RaceScene()
    {
        var countdown = Make("Countdown").AddComponent<CountingScript>();
        // Off at first; the race test expects it enabled from the second sprite on.
        countdown.gameObject.AddComponent<AudioSource>().enabled = false;
        countdown.Counting = Make("Counting").AddComponent<Image>();
        // Reflection fills the sprite fields zero to go, each sprite named after its field so the
        // printout shows which one is up.
        foreach (var sprite in new[] { "zero", "one", "two", "three", "go" })
            typeof(CountingScript).GetField(sprite).SetValue(countdown, new Sprite { name = sprite });
        countdown.Players = Make("Players");
        countdown.Opponent = Make("Opponent");
        var camera = Make("Camera").AddComponent<FollowCamera>();
        camera.cameraSwitchView = new[] { Make("View 1").transform, Make("View 2").transform };
        // Three inactive cars per side; child index i is car i.
        for (int i = 0; i < 3; i++)
        {
            Car(i, "Player", countdown.Players);
            Car(i, "Opponent", countdown.Opponent);
        }
        countdown.Players.AddComponent<PlayerCarOnOFFController>().PlayerCamera = camera.gameObject;
        countdown.Opponent.AddComponent<OpponentOnOffController>();
        // Each finish point holds the other, which the Finish test shows being turned off by the
        // deciding arrival.
        GameObject finish = Make("Finish"), opponentFinish = Make("OpponentFinish");
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<CarDetection>().OpponentFinishPoint = opponentFinish;
        opponentFinish.AddComponent<BoxCollider>();
        opponentFinish.AddComponent<OpponentCarDetection>().PlayerFinishPoint = finish;
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.LevelCompletePanel = Make("LevelComplete", false);
        manager.GameOverPanel = Make("GameOver", false);
        return (countdown, camera, finish, manager);
    }

    static void Car(int index, string tag, GameObject parent)
    {
        var car = Make(tag + " " + index, false);
        car.tag = tag;
        car.transform.SetParent(parent.transform);
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<BoxCollider>();
    }
}
