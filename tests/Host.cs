// What a test's host does around the scripts: a clean start, clicks, touches, and the console.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
    protected Host()
    {
        Application.LoadLevel("Empty");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        Application.quitRequested = false;
        Input.touches.Clear();
        Input.heldKeys.Clear();
        Input.heldMouseButtons.Clear();
        Engine.Frame();
    }

    /// <summary>Presses the mouse over the object in one frame and releases it in the next.</summary>
    protected static void Click(Camera camera, GameObject target)
    {
        Input.mousePosition = camera.WorldToScreenPoint(target.transform.position);
        Input.heldMouseButtons.Add(0);
        Engine.Frame();
        Input.heldMouseButtons.Remove(0);
        Engine.Frame();
    }

    /// <summary>One frame with a single touch in the given phase over the object.</summary>
    protected static void Touch(Camera camera, Transform target, TouchPhase phase)
    {
        Input.touches.Add(new Touch { position = camera.WorldToScreenPoint(target.position), phase = phase });
        Engine.Frame();
        Input.touches.Clear();
    }

    /// <summary>What the scripts write to the console while the action runs.</summary>
    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }
}
