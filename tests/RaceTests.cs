/*
 * Builds races with RaceScene.Build, or lone rival riders through Rival, and runs them with Engine
 * frames and timed runs. Touches go to the UI camera's buttons. The tests check the countdown,
 * placings, result rows, earnings, pausing, the timer, the rivals' steering and braking, wheel
 * turning and the wrong-way warning. Racing gives a one-rival Level1 race that has run for 4.5
 * seconds. Row reads the result texts that Build puts under GameOverr's child 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : Host
{
    /// <summary>
    /// For rider r, counted from 0, the name is in row 1 + 3r and the time in row 2 + 3r; a
    /// two-rider race therefore uses rows 0 to 5.
    /// </summary>
    static string Row(touchrace race, int child)
    {
        return race.GameOverr.GetChild(1).GetChild(child).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void RaceStartCountsDownThenShowsThePathAndReleasesTheRiders()
    {
        PlayerPrefs.SetInt("missionearning", 250);
        touchrace race = RaceScene.Build("Level1", 1);
        List<string> shown = new List<string>();
        while (race.raceText.gameObject.activeSelf)
        {
            Engine.Frame();
            if (shown.Count == 0 || shown[shown.Count - 1] != race.raceText.text) shown.Add(race.raceText.text);
            Assert.Equal(race.raceText.gameObject.activeSelf, race.players[0].GetComponent<Rigidbody>().isKinematic);
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, shown);
        Assert.True(race.Racepath.activeSelf);
        Assert.All(race.players, p => Assert.False(p.GetComponent<Rigidbody>().isKinematic));
        Assert.Equal(3 * 80f, race.totalDistance, 3);
        Assert.Equal("$250", race.MissionEarning.text);
    }

    [Fact]
    public void Level1ShowsThePlayersPlaceAsTheRidersOvertake()
    {
        touchrace race = RaceScene.Build("Level1", 1);
        Engine.Run(2.5f);
        Assert.Equal("1/2", race.posText.text);
        race.tempInstances[0].GetComponent<Waypointss>().speed = 10;
        Engine.Run(2);
        Assert.Equal("2/2", race.posText.text);
        Assert.Equal(new[] { "Rival", "Motorcycle1" }, new[] { race.pos[0], race.pos[1] });
    }

    [Fact]
    public void AWinListsTheRidersWithThePlayersTimeAndCredits500()
    {
        PlayerPrefs.SetInt("TotalEarning", 1000);
        touchrace race = RaceScene.Build("Level1", 1);
        Engine.Run(2.5f);
        race.GameOver();
        Assert.Equal(new[] { "Motorcycle1", "0:2", "Rival", "1:33" }, new[] { Row(race, 1), Row(race, 2), Row(race, 4), Row(race, 5) });
        Assert.Equal(500, PlayerPrefs.GetInt("missionearning"));
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalEarning"));
        Assert.False(race.steer.activeSelf);
        Assert.True(race.nextButton.activeSelf && race.restartButton.activeSelf && race.mainMenuButton.activeSelf);
        // Row 6 would be the first row of a third rider, so in a two-rider race it should stay
        // hidden.
        Assert.False(race.GameOverr.GetChild(1).GetChild(6).gameObject.activeSelf);
    }

    [Fact]
    public void LaneRivalAdvancesOncePerWaypointAndCountsLaps()
    {
        touchrace race = RaceScene.Build("Level1", 1);
        Waypointss rival = race.tempInstances[0].GetComponent<Waypointss>();
        rival.speed = 8;
        List<int> reached = new List<int> { rival.waypoint };
        for (int frame = 0; frame < 64 * 13; frame++)
        {
            Engine.Frame();
            if (rival.waypoint != reached[reached.Count - 1]) reached.Add(rival.waypoint);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, reached.GetRange(0, 6));
        Assert.Equal(1, rival.lapcoverd);

        int waypoint = rival.waypoint;
        Transform point = race.temptrack.GetChild(waypoint - 1);
        rival.speed = 0;
        // The rival is parked ten units above the last waypoint it passed, outside that trigger's
        // height of 4, and then dropped into it. Entering a waypoint it has already passed must
        // not advance it again.
        rival.transform.position = point.position + new Vector3(0, 10, 0);
        Engine.Frame();
        rival.transform.position = point.position;
        Engine.Frame();
        Assert.Equal(waypoint, rival.waypoint);
    }

    [Fact]
    public void TimerShowsAndStoresTheTimeLeft()
    {
        // With 125 seconds, ten seconds later the timer should show 115 seconds as 1:55 and store
        // "1:55sec". After IncreaseTime and one more second it should show 0:49.
        timer clock = new GameObject("Timer").AddComponent<timer>();
        clock.totalTime = 125;
        clock.timetext = new GameObject("Text").AddComponent<TextMesh>();
        Engine.Run(10);
        Assert.Equal("1:55", clock.timetext.text);
        Assert.Equal("1:55sec", PlayerPrefs.GetString("time"));
        clock.IncreaseTime();
        Engine.Run(1);
        Assert.Equal("0:49", clock.timetext.text);
    }

    static touchrace Racing()
    {
        touchrace race = RaceScene.Build("Level1", 1);
        Engine.Run(4.5f);
        return race;
    }

    [Fact]
    public void PauseShowsAnAdInTurnAndFreezesTheRaceUntilResume()
    {
        touchrace race = Racing();
        // Two pauses in a row should log one AdColony ad and one Unity Ads ad, in either order.
        string first = Logged(() => Touch(race.Camra, race.pausebutton, TouchPhase.Ended));
        string second = Logged(() => Touch(race.Camra, race.pausebutton, TouchPhase.Ended));
        Assert.True(first.Contains("AdColony") ? second.Contains("Unity Ads") : first.Contains("Unity Ads") && second.Contains("AdColony"));
        Assert.True(race.pauseDialog.gameObject.activeSelf && race.pauseBackGround.gameObject.activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Assert.All(race.tempPause, g => Assert.False(g.activeSelf));

        // Resume's color alpha should drop to 0.3 on a touch that begins and return to 1 when the
        // touch moves. Ending the touch restores the time scale at once, but the dialog should
        // only close between 0.9 and 1.1 seconds later.
        Transform resume = race.pauseDialog.GetChild(0);
        Touch(race.Camra, resume, TouchPhase.Began);
        Assert.Equal(0.3f, resume.GetComponent<SpriteRenderer>().color.a);
        Touch(race.Camra, resume, TouchPhase.Moved);
        Assert.Equal(1f, resume.GetComponent<SpriteRenderer>().color.a);
        Touch(race.Camra, resume, TouchPhase.Ended);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.9f);
        Assert.True(race.pauseDialog.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(race.pauseDialog.gameObject.activeSelf || race.pauseBackGround.gameObject.activeSelf || AudioListener.pause);
        Assert.All(race.tempPause, g => Assert.True(g.activeSelf));
    }

    [Theory]
    [InlineData(1, "Level1")]
    [InlineData(2, "Vehicle Selection")]
    public void PauseDialogRestartAndExitLoadTheirScenesAfterASecond(int button, string scene)
    {
        touchrace race = Racing();
        Touch(race.Camra, race.pausebutton, TouchPhase.Ended);
        Touch(race.Camra, race.pauseDialog.GetChild(button), TouchPhase.Ended);
        Engine.Run(0.9f);
        Assert.NotNull(GameObject.Find("Gear"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("Gear"));
        Assert.Equal(scene, Application.loadedLevelName);
        // A restarted level's own Start unmutes the listener; the exit has to do it itself.
        if (button == 2) Assert.False(AudioListener.pause);
    }

    [Fact]
    public void CameraButtonHeaderAndPointerControlsSetTheirValues()
    {
        touchrace race = Racing();
        Transform cami = GameObject.Find("cami").transform;
        Touch(race.Camra, cami, TouchPhase.Began);
        Assert.Equal(0, PlayerPrefs.GetInt("camChange"));
        Touch(race.Camra, cami, TouchPhase.Ended);
        Assert.Equal(1, PlayerPrefs.GetInt("camChange"));
        Touch(race.Camra, race.head.GetChild(0), TouchPhase.Ended);
        Touch(race.Camra, GameObject.Find("HighScores").transform, TouchPhase.Ended);
        Assert.Equal(new[] { "headerAni", "headerAni 1" }, race.head.animation.played);

        race.OnPointerDownRace();
        Assert.Equal(1, PlayerPrefs.GetFloat("race"));
        race.OnPointerUpRace();
        Assert.Equal(0, PlayerPrefs.GetFloat("race"));
        race.OnPointerDownbreak();
        Assert.Equal(-1, PlayerPrefs.GetFloat("race"));
        race.OnPointerUpbreak();
        Assert.Equal(0, PlayerPrefs.GetFloat("race"));
        PlayerPrefs.SetFloat("zoom", 2);
        PlayerPrefs.SetInt("Gear", 3);
        race.OnPointerDownnitrous();
        Assert.Equal(1, PlayerPrefs.GetInt("wheeling"));
        race.OnPointerUpnitrous();
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { PlayerPrefs.GetInt("wheeling"), PlayerPrefs.GetFloat("zoom"), PlayerPrefs.GetInt("Gear") });
    }

    [Theory]
    [InlineData(8, "Level Selection", 0f)]
    [InlineData(9, "Level3", 0.5f)]
    [InlineData(4, "Vehicle Selection", 0.5f)]
    public void ResultButtonsLoadTheirScenes(int button, string scene, float wait)
    {
        PlayerPrefs.SetInt("Level", 3);
        touchrace race = Racing();
        race.GameOver();
        GameObject pressed = race.GameOverr.GetChild(0).GetChild(button).gameObject;
        Touch(race.Camra, pressed.transform, TouchPhase.Ended);
        Assert.True(race.loading.activeSelf);
        Engine.Run(wait);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(pressed != race.nextButton, pressed.collider.enabled);
    }

    [Theory]
    [InlineData("Level2", 3)]
    [InlineData("Level3", 2)]
    [InlineData("Level4", 1)]
    [InlineData("Level4", 4)]
    [InlineData("Level4", 5)]
    public void RidersAreRankedAndListedWithThePlayersTimeInItsOwnRow(string level, int place)
    {
        PlayerPrefs.SetInt("TotalEarning", 100);
        // The sixth character of the level name gives the rival count, so "Level4" makes 5 riders.
        int riders = level[5] - '0' + 1;
        touchrace race = RaceScene.Build(level, riders - 1);
        List<string> order = new List<string>();
        for (int i = 0; i < riders - 1; i++)
        {
            // Rivals before the player's place get faster than the player's speed of 3, and the
            // rest get slower. Take Level4 at place 4: rivals 0 to 2 run at 3.5, 4 and 4.5, and
            // rival 3 at 1. Each faster rival is put at the front, so the expected order is
            // Rider3, Rider2, Rider1, Motorcycle1, Rider4.
            int ahead = i < place - 1 ? 1 : -1;
            race.tempInstances[i].GetComponent<Waypointss>().speed = 3 + ahead * (i + 1) * 0.5f;
            order.Insert(ahead > 0 ? 0 : order.Count, race.tempInstances[i].name);
        }
        order.Insert(place - 1, "Motorcycle1");
        Engine.Run(3.5f);
        Assert.Equal(place + "/" + riders, race.posText.text);
        race.GameOver();
        for (int row = 0; row < riders; row++) Assert.Equal(order[row], Row(race, 1 + 3 * row));
        Assert.Equal("0:3", Row(race, 2 + 3 * (place - 1)));
        // Only a win should add the 500; any other place leaves the total at 100.
        Assert.Equal(place == 1 ? 600 : 100, PlayerPrefs.GetInt("TotalEarning"));
    }

    /// <summary>
    /// Loads Level1 and puts a tagged Thing at the given point, as a trigger unless it is tagged
    /// "Collider". A single Waypoints rider with mass 2 is then sent around a one-lane track at
    /// speed 8.
    /// </summary>
    static Waypoints Rival(Vector3 obstacle, string tag)
    {
        Application.LoadLevel("Level1");
        GameObject thing = new GameObject("Thing");
        thing.tag = tag;
        thing.transform.position = obstacle;
        thing.AddComponent<BoxCollider>().isTrigger = tag != "Collider";
        GameObject rider = new GameObject("Rider");
        rider.AddComponent<BoxCollider>();
        rider.AddComponent<Rigidbody>().mass = 2;
        Waypoints driver = rider.AddComponent<Waypoints>();
        driver.next0 = RaceScene.Track(1);
        driver.speed = 8;
        return driver;
    }

    [Fact]
    public void RivalRiderFollowsThePathWaypointsAndLoops()
    {
        // The Thing is placed far off the track, so the rider's loop is not affected by any
        // marker.
        Waypoints rival = Rival(new Vector3(100, 100, 100), "sign");
        List<int> reached = new List<int> { rival.waypoint };
        for (int frame = 0; frame < 64 * 12; frame++)
        {
            Engine.Frame();
            if (rival.waypoint != reached[reached.Count - 1]) reached.Add(rival.waypoint);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, reached.GetRange(0, 6));
    }

    [Theory]
    [InlineData("right", 1f, 2)]
    [InlineData("left", -1f, 2)]
    [InlineData("straight", 0f, 2)]
    [InlineData("indi", 5f, 1)]
    [InlineData("sign", 5f, 1)]
    public void RivalMarkersSetTheSteeringAndAdvanceTheWaypoint(string tag, float steer, int waypoint)
    {
        PlayerPrefs.SetFloat("rivalsteer", 5);
        Waypoints rival = Rival(new Vector3(0, 0, 8), tag);
        Engine.Run(1.2f);
        Assert.Equal(steer, PlayerPrefs.GetFloat("rivalsteer"));
        Assert.Equal(waypoint, rival.waypoint);
    }

    [Fact]
    public void RivalBrakesWhileAColliderIsAhead()
    {
        // With a solid collider at z 5, the rider should stay at z 0 with brake 8. Once the
        // collider is hidden, it should pass z 5 within a second.
        Waypoints rival = Rival(new Vector3(0, 0, 5), "Collider");
        Engine.Run(1);
        Assert.Equal(0, rival.transform.position.z, 3);
        Assert.Equal(8, rival.brake);
        GameObject.Find("Thing").SetActive(false);
        Engine.Run(1);
        Assert.True(rival.transform.position.z > 5);
    }

    [Fact]
    public void WheelTurnsByTheStoredRpm()
    {
        PlayerPrefs.SetFloat("wheelrpm", 30);
        wheelrotation wheel = new GameObject("Wheel").AddComponent<wheelrotation>();
        Engine.Run(0.5f);
        Assert.Equal(-1, wheel.transform.forward.y, 3);
    }

    [Fact]
    public void WrongWayWarnsAfterFiveSecondsFacingAPassedWaypointOrNothing()
    {
        touchrace race = RaceScene.Build("Level1", 1);
        Engine.Frame();
        // The player's driver is turned off, so the player stays at z 10 between the first two
        // waypoints, facing back the way it came.
        race.player.GetComponent<Waypointss>().enabled = false;
        race.player.position = new Vector3(0, 0, 10);
        race.player.Rotate(0, 180, 0);
        // Child 2 of UICamera is the hidden WrongWay node that Build makes.
        GameObject warning = GameObject.Find("UICamera").transform.GetChild(2).gameObject;
        // The warning should still be hidden at 12.8 seconds and shown by 13.1. Turning forward
        // again should hide it at once and keep it hidden. A further 90-degree turn should show it
        // again within 5.1 seconds.
        Engine.Run(12.8f);
        Assert.False(warning.activeSelf);
        Engine.Run(0.3f);
        Assert.True(warning.activeSelf);

        race.player.Rotate(0, 180, 0);
        Engine.Frame();
        Assert.False(warning.activeSelf);
        Engine.Run(6);
        Assert.False(warning.activeSelf);

        race.player.Rotate(0, 90, 0);
        Engine.Run(5.1f);
        Assert.True(warning.activeSelf);
    }
}
