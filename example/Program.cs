// Starts Level1 with the player and one rival, shows the countdown, the place and the timer as
// they change, then ends the race and prints the results panel.
using System;
using UnityEngine;

touchrace race = RaceScene.Build("Level1", 1);
TextMesh clock = GameObject.Find("TimerText").GetComponent<TextMesh>();
string shown = "";
for (int frame = 0; frame < 64 * 20; frame++)
{
    Engine.Frame();
    string now = (race.raceText.gameObject.activeSelf ? race.raceText.text : "racing") + "  place " + race.posText.text + "  time left " + clock.text;
    if (now != shown) Console.WriteLine(now);
    shown = now;
}

race.GameOver();
Transform rows = race.GameOverr.GetChild(1);
Console.WriteLine("Results (earning " + PlayerPrefs.GetInt("missionearning") + "):");
for (int row = 0; row < 2; row++)
    Console.WriteLine((row + 1) + ". " + rows.GetChild(1 + 3 * row).GetComponent<TextMesh>().text + "  " + rows.GetChild(2 + 3 * row).GetComponent<TextMesh>().text);
