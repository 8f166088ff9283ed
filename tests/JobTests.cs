using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

// One class: the stand-in engine is static.
public class JobTests
{
    public JobTests()
    {
        Engine.objects.Clear();
        PlayerPrefs.SetInt("CarID", 1);
        PlayerPrefs.SetInt("OppCarID", 2);
    }

    [Fact]
    public void SplashThenDialogOnce()
    {
        Program.Splash();
        // A load empties Engine.objects in the same frame, so objects left after 0.9 s mean the
        // splash has not loaded yet.
        Engine.Run(0.9f);
        Assert.NotEmpty(Engine.objects);
        Engine.Run(0.1f);
        var first = Program.LevelSelectionScreen();
        Engine.Run(0);
        var second = Program.LevelSelectionScreen();
        Engine.Run(0);
        // The second screen's dialog stays hidden because the first screen's Start cleared the
        // static flag.
        Assert.Equal(("MainMenu", true, false), (Application.loadedLevelName, first.activeSelf, second.activeSelf));
    }

    [Fact]
    public void OpponentSelectionWrapsAndPlays()
    {
        var selection = Program.OpponentSelectionScene();
        // From index 0, Previous wraps to 2, then Next goes to 0 and then 1.
        selection.showPreviousBIKE();
        selection.showNextBIKE();
        selection.showNextBIKE();
        selection.Play();
        Assert.Equal((1, "LoadingScene", "Opponent 1"), (PlayerPrefs.GetInt("OppCarID"), Application.loadedLevelName, selection.BIKEMeshObjs.Single(o => o.activeSelf).name));
        selection.Back();
        Assert.Equal("Car Selection", Application.loadedLevelName);
    }

    [Fact]
    public void RaceSetUpThenCountdown()
    {
        var (countdown, camera, _, _) = Program.RaceScene();
        Engine.Run(0);
        var cars = Engine.objects.Where(o => o.tag != "Untagged" && o.activeSelf).Select(o => o.GetComponent<RCC_CarControllerV3>()).ToList();
        Assert.Equal(new[] { "Player 1", "Opponent 2", "Player 1" }, cars.Select(c => c.gameObject.name).Append(camera.target.gameObject.name));
        foreach (var sprite in new[] { countdown.zero, countdown.one, countdown.two, countdown.three, countdown.go })
        {
            // Each second shows the next sprite, has the audio on from the second sprite, and
            // leaves no car drivable.
            Assert.Equal((sprite, sprite != countdown.zero, false), (countdown.Counting.sprite, countdown.GetComponent<AudioSource>().enabled, cars.Any(c => c.canControl)));
            Engine.Run(1);
        }
        Assert.True(cars.All(c => c.canControl) && countdown.isCount && !Engine.objects.Contains(countdown.gameObject));
    }

    [Fact]
    public void FollowCamera()
    {
        var camera = Program.RaceScene().camera;
        Engine.Run(0);
        camera.target.eulerAngles = new Vector3(0, 90, 0);
        // Layer 8 passes mask 1 << 8 but not 1 << 9.
        new GameObject("Wall") { layer = 8 }.AddComponent<BoxCollider>().transform.position = new Vector3(-3, 2, 0);
        foreach (var (mask, distance) in new[] { (1 << 9, 5f), (1 << 8, 2.66f) })
        {
            camera.lineOfSightMask = mask;
            Engine.Run(3);
            // Without the wall the camera settles 5 units along (-0.9397, 0.342, 0) from one unit
            // up; the wall pulls it in to 2.66.
            Assert.True(Vector3.Distance(new Vector3(-0.9397f, 0.342f, 0) * distance + Vector3.UnitY, camera.transform.position) < 0.01);
        }
        camera.CameraSwitch();
        Engine.Run(3);
        Assert.Equal(Vector3.Zero, camera.transform.position);
        camera.CameraSwitch();
        camera.CameraSwitch();
        Engine.Run(3);
        // Three switches cycle back to following: 2.66 × (-0.9397, 0.342, 0) plus one up is about
        // (-2.5, 1.91, 0), the wall-limited point.
        Assert.True(Vector3.Distance(new Vector3(-2.5f, 1.91f, 0), camera.transform.position) < 0.01);
    }

    [Fact]
    public void Finish()
    {
        foreach (var won in new[] { true, false })
        {
            var (countdown, _, finish, manager) = Program.RaceScene();
            var opponentFinish = finish.GetComponent<CarDetection>().OpponentFinishPoint;
            Collider player = countdown.Players.transform.GetChild(1).GetComponent<Collider>(), opponent = countdown.Opponent.transform.GetChild(2).GetComponent<Collider>();
            finish.SendMessage("OnTriggerEnter", opponent);
            opponentFinish.SendMessage("OnTriggerEnter", player);
            (won ? finish : opponentFinish).SendMessage("OnTriggerEnter", won ? player : opponent);
            Engine.Run(0.45f);
            // Nothing shows 0.45 s after the arrival; the panel appears by 0.5 s.
            Assert.False(manager.LevelCompletePanel.activeSelf || manager.GameOverPanel.activeSelf);
            Engine.Run(0.05f);
            // The winner's point stays active and the other turns off.
            Assert.Equal((won, !won, won, !won, !won), (finish.activeSelf, opponentFinish.activeSelf, manager.LevelCompletePanel.activeSelf, manager.GameOverPanel.activeSelf, finish.GetComponent<Collider>().enabled));
        }
    }
}
