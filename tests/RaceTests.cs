using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : Host
{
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
        rival.transform.position = point.position + new Vector3(0, 10, 0);
        Engine.Frame();
        rival.transform.position = point.position;
        Engine.Frame();
        Assert.Equal(waypoint, rival.waypoint);
    }

    [Fact]
    public void TimerShowsAndStoresTheTimeLeft()
    {
        timer clock = new GameObject("Timer").AddComponent<timer>();
        clock.totalTime = 125;
        clock.timetext = new GameObject("Text").AddComponent<TextMesh>();
        Engine.Run(10);
        Assert.Equal("1:55", clock.timetext.text);
        Assert.Equal("1:55sec", PlayerPrefs.GetString("time"));
    }
}
