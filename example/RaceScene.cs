// The host's part of a race level: builds and wires the objects that the level's scene holds.
using UnityEngine;

public static class RaceScene
{
    /// <summary>Where the race camera looks: the controls stand here, far from the track.</summary>
    public static readonly Vector3 Ui = new Vector3(1000, 0, 0);

    /// <summary>
    /// Sets the parent before the position, so the position given is the node's world position
    /// whatever its parent is.
    /// </summary>
    static GameObject Node(string name, Transform parent, Vector3 position, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = position;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A button is placed at Ui offset by x and y, so (7, 4) is 7 right and 4 up from where the UI
    /// camera looks. The sprite renderer carries the color whose alpha RaceTests reads.
    /// </summary>
    static GameObject Button(string name, Transform parent, float x, float y, bool active = true)
    {
        GameObject g = Node(name, parent, Ui + new Vector3(x, y, 0), active);
        g.AddComponent<BoxCollider>();
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    /// <summary>
    /// Returns the same object, so a Node call can be wrapped inline.
    /// </summary>
    static GameObject Animated(GameObject g)
    {
        g.AddComponent<Animation>();
        return g;
    }

    /// <summary>
    /// With no parent given, the text sits at Ui at the scene root.
    /// </summary>
    static TextMesh Text(string name, Transform parent = null)
    {
        return Node(name, parent, Ui).AddComponent<TextMesh>();
    }

    /// <summary>
    /// A square track, 20 on a side, of four trigger waypoints on layer 10, each with its lane
    /// children side by side.
    /// </summary>
    public static Transform Track(int lanes)
    {
        Transform track = Node("Track", null, new Vector3()).transform;
        // In x and z the corners run (0,0), (0,20), (20,20), (20,0), a square whose lap of 80
        // units RaceTests expects three times in totalDistance.
        Vector3[] corners = { new Vector3(0, 0, 0), new Vector3(0, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, 0) };
        for (int w = 0; w < corners.Length; w++)
        {
            GameObject point = Node("WP" + w, track, corners[w]);
            point.layer = 10;
            BoxCollider box = point.AddComponent<BoxCollider>();
            box.size = new Vector3(8, 4, 8);
            box.isTrigger = true;
            // Lanes are spread along x about the corner, 1.5 apart and centred: two lanes give
            // -0.75 and 0.75, three give -1.5, 0 and 1.5. The offset stays on x on every side, and
            // the child index equals the lane index.
            for (int lane = 0; lane < lanes; lane++)
                Node("Lane" + lane, point.transform, corners[w] + new Vector3((lane - (lanes - 1) / 2f) * 1.5f, 0, 0));
        }
        return track;
    }

    /// <summary>
    /// Loads the level and builds its race: the track with a lane a rider, the player
    /// "Motorcycle1" and the rivals on the start waypoint, the controls, the texts, the results
    /// panel and a timer.
    /// </summary>
    public static touchrace Build(string level, int rivals)
    {
        Application.LoadLevel(level);
        GameObject gear = new GameObject("Gear");
        touchrace race = gear.AddComponent<touchrace>();

        // The track gets one lane per rider, the player included, so Build(level, 1) makes two
        // lanes.
        Transform track = Track(rivals + 1);
        race.temptrack = track;

        // players has the player at 0 with the rivals after it; tempInstances has only the rivals,
        // so rider i goes to slot i - 1.
        race.players = new GameObject[rivals + 1];
        race.tempInstances = new Transform[rivals];
        for (int i = 0; i <= rivals; i++)
        {
            // Rider i starts on lane i of waypoint 0, which is why the track needs rivals + 1
            // lanes.
            GameObject rider = Node(i == 0 ? "Motorcycle1" : "Rider" + i, null, track.GetChild(0).GetChild(i).position);
            rider.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
            // Riders start kinematic; RaceTests expects them released when the countdown ends.
            rider.AddComponent<Rigidbody>().isKinematic = true;
            Waypointss driver = rider.AddComponent<Waypointss>();
            driver.next0 = track;
            driver.pathway = i;
            driver.gamecontroller = gear.transform;
            // pathway is the rider's lane; the player moves at 3 and every rival at 2.
            driver.speed = i == 0 ? 3 : 2;
            race.players[i] = rider;
            if (i == 0) race.player = rider.transform;
            else race.tempInstances[i - 1] = rider.transform;
        }
        race.player.gameObject.AddComponent<wrongWay>();

        // The camera is ten units in front of the controls, which all sit at depth 0.
        GameObject uiCamera = Node("UICamera", null, Ui + new Vector3(0, 0, -10));
        race.Camra = uiCamera.AddComponent<Camera>();
        // Pause and cami become the camera's children 0 and 1, and WrongWay child 2, which is the
        // index the wrong-way test reads.
        race.pausebutton = Button("Pause", uiCamera.transform, 7, 4).transform;
        GameObject cami = Button("cami", uiCamera.transform, -7, 4);
        Node("WrongWay", uiCamera.transform, Ui, false);
        race.head = Animated(Node("Header", null, Ui)).transform;
        Button("HeaderTab", race.head, -3, 4);
        Button("HighScores", null, 3, 4).tag = "hs";
        race.pauseDialog = Animated(Node("PauseDialog", null, Ui, false)).transform;
        // Resume, Restart and Exit become pause-dialog children 0, 1 and 2 at x -2, 0 and 2, the
        // indices the tests use.
        for (int b = 0; b < 3; b++) Button(new[] { "Resume", "Restart", "Exit" }[b], race.pauseDialog, 2 * b - 2, 0);
        race.pauseBackGround = Node("PauseBackground", null, Ui, false).transform;
        race.steer = Node("Steer", null, Ui);
        // These are the controls that the pause test expects hidden while paused and shown again
        // after resume.
        race.tempPause = new[] { race.steer, cami };
        race.loading = Animated(Node("Loading", null, Ui, false));
        Animated(Node("Spinner", race.loading.transform, Ui));

        race.raceText = Text("RaceText");
        race.posText = Text("Position");
        race.MissionEarning = Text("MissionEarning");
        race.Racepath = Node("Racepath", null, new Vector3(), false);

        race.GameOverr = Node("GameOverr", null, Ui).transform;
        Transform panel = Node("Panel", race.GameOverr, Ui, false).transform;
        // Ten children keep the indices fixed. Children 4, 8 and 9 are hidden buttons at x = c -
        // 7, that is -3, 1 and 2, taken below as main menu, next and restart.
        for (int c = 0; c < 10; c++)
        {
            if (c == 4 || c == 8 || c == 9) Button("Button" + c, panel, c - 7, -3, false);
            else Node("Panel" + c, panel, Ui);
        }
        race.mainMenuButton = panel.GetChild(4).gameObject;
        race.nextButton = panel.GetChild(8).gameObject;
        race.restartButton = panel.GetChild(9).gameObject;
        // Rows becomes GameOverr's child 1; its 15 texts give three rows each for up to five
        // riders.
        Transform rows = Node("Rows", race.GameOverr, Ui, false).transform;
        for (int c = 0; c < 15; c++) Text("Row" + c, rows);

        // The timer has its own object rather than Gear, and starts at 120 seconds.
        timer clock = new GameObject("Timer").AddComponent<timer>();
        clock.totalTime = 120;
        clock.timetext = Text("TimerText");
        return race;
    }
}
