/*
 * Builds the level-selection and game-over screens by hand, laid out the way their scenes hold
 * them, then drives their scripts through Engine frames, timed runs and Host clicks. The tests
 * check PlayerPrefs values, loaded scene names, texts and active flags. Both screens call
 * Application.LoadLevel before any object is made. LevelMenu passes its objects to the script
 * through a dynamic reference, so one builder serves both LevelSelection and LevelSelection3.
 * Scene changes are checked on both sides of their delay, for example at 0.9 and again at 1.1
 * seconds for a one-second load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    /// <summary>
    /// Unlike RaceScene's Node, this one sets localPosition, so x and y are relative to the parent
    /// rather than to the world.
    /// </summary>
    static GameObject Node(string name, Transform parent, float x, float y, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Test buttons carry an Animation instead of a sprite, so the tests can read which clips a
    /// script played on them.
    /// </summary>
    static GameObject Button(string name, Transform parent, float x, float y, bool active = true)
    {
        GameObject g = Node(name, parent, x, y, active);
        g.AddComponent<BoxCollider>();
        g.AddComponent<Animation>();
        return g;
    }

    /// <summary>A level-selection screen as its scene holds it, in front of the main camera.</summary>
    sealed class LevelMenu
    {
        public Camera camera;
        public GameObject[] levels = new GameObject[6];
        public GameObject dialog, ok;
        public TextMesh raceLeft;
        public Transform strip, bar;
        public dynamic script;

        /// <summary>
        /// When three is true the screen uses LevelSelection3, which also gets the navigation bar
        /// and the level strip.
        /// </summary>
        public LevelMenu(bool three)
        {
            Application.LoadLevel("Level Selection");
            GameObject cameraObject = Node("Main Camera", null, 0, 0);
            cameraObject.transform.position = new Vector3(0, 0, -10);
            cameraObject.tag = "MainCamera";
            camera = cameraObject.AddComponent<Camera>();
            strip = Node("Levels", null, 0, 0).transform;
            for (int i = 0; i < levels.Length; i++)
            {
                // The six levels sit on the strip at x = 2i - 5, that is -5, -3, -1, 1, 3 and 5,
                // with y = 1.
                levels[i] = Button("Level" + (i + 1), strip, 2 * i - 5, 1);
                // Each level has Glow as child 0 and Lock as child 1, both with their colliders
                // switched off; LevelSelection3's animation is read from child 1.
                Button("Glow", levels[i].transform, 0, 0).GetComponent<BoxCollider>().enabled = false;
                Button("Lock", levels[i].transform, 0, 0).GetComponent<BoxCollider>().enabled = false;
            }
            bar = Node("NaviBars", null, 0, -2).transform;
            raceLeft = Node("RaceLeft", null, 0, 0).AddComponent<TextMesh>();
            // There are five hints under RaceLeft, one for each lockable level from 2 to 6, so
            // level n uses hint n - 2.
            for (int i = 0; i < 5; i++) Node("Hint" + i, raceLeft.transform, 0, 0).AddComponent<Animation>().gameObject.AddComponent<SpriteRenderer>();
            // The lock dialog starts hidden with its own collider off; its children are Title,
            // Icon and Ok.
            dialog = Button("LockDialog", null, 0, 0, false);
            dialog.GetComponent<BoxCollider>().enabled = false;
            Button("Title", dialog.transform, 0, 2);
            Button("Icon", dialog.transform, 0, 3);
            ok = Button("Ok", dialog.transform, 0, -4);
            GameObject loading = Button("Loading", null, 0, 0, false);
            Button("Spinner", loading.transform, 0, 0);
            // The reference is dynamic, so the field assignments below bind to whichever script
            // type was added.
            script = three ? new GameObject("Menu").AddComponent<LevelSelection3>() : new GameObject("Menu").AddComponent<LevelSelection>();
            script.Levels = levels;
            script.leftButton = Button("Left", null, -8, -3);
            script.rightButton = Button("Right", null, 8, -3);
            script.backButton = Button("Back", null, -8, 4);
            script.nextButton = Button("Next", null, 8, 4);
            script.page1 = Node("Page1", null, 0, 0);
            script.page2 = Node("Page2", null, 0, 0);
            script.RaceLeftText = raceLeft;
            script.loading = loading;
            script.earning = Node("Earning", null, 0, 0).AddComponent<TextMesh>();
            script.lockDialog = dialog;
            script.lockDialogOkButton = ok;
            if (three)
            {
                script.navi_Bars = bar;
                script.levels = strip;
            }
        }

        public void Click(GameObject target) { Host.Click(camera, target); }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LevelSelectionUnlocksLevel1AndLoadsAClickedUnlockedLevelAfterASecond(bool three)
    {
        PlayerPrefs.SetInt("TotalEarning", 700);
        LevelMenu menu = new LevelMenu(three);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("$ 700", menu.script.earning.text);
        Transform animated = three ? menu.levels[0].transform.GetChild(1) : menu.levels[0].transform;
        Assert.Single(animated.animation.played);
        Assert.Empty((three ? menu.levels[1].transform.GetChild(1) : menu.levels[1].transform).animation.played);

        menu.Click(menu.script.rightButton);
        Assert.Equal(2, menu.script.pageNo);
        menu.Click(menu.script.leftButton);
        Assert.Equal(1, menu.script.pageNo);

        menu.Click(menu.levels[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Engine.Run(0.9f);
        Assert.Equal("Level Selection", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ALockedLevelOpensTheLockDialogAndNextReopensItUntilOkCloses(bool three)
    {
        LevelMenu menu = new LevelMenu(three);
        menu.Click(menu.levels[2]);
        Assert.True(menu.dialog.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        menu.Click(menu.ok);
        Assert.False(menu.dialog.activeSelf);
        Assert.Equal("", menu.raceLeft.text);
        menu.Click(menu.script.nextButton);
        Assert.True(menu.dialog.activeSelf);
        Engine.Run(2);
        Assert.Equal("Level Selection", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(false, "Next", "Level1")]
    [InlineData(true, "Next", "Level1")]
    [InlineData(false, "Back", "Vehicle Selection")]
    [InlineData(true, "Back", "Vehicle Selection")]
    [InlineData(false, "Escape", "Vehicle Selection")]
    [InlineData(true, "Escape", "Vehicle Selection")]
    public void NextBackAndEscapeLoadTheirScenesAfterHalfASecond(bool three, string action, string scene)
    {
        LevelMenu menu = new LevelMenu(three);
        Engine.Frame();
        if (action == "Escape")
        {
            // Escape is held for exactly one frame and then released, so it acts as a single
            // press.
            Input.heldKeys.Add(KeyCode.Escape);
            Engine.Frame();
            Input.heldKeys.Clear();
        }
        else menu.Click(GameObject.Find(action));
        Assert.True(menu.script.loading.activeSelf);
        Engine.Run(0.4f);
        Assert.Equal("Level Selection", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, "TRWCount", 5, 1)]
    [InlineData(3, "TRWCount2", 8, 0)]
    [InlineData(4, "TRWCount3", 12, 3)]
    [InlineData(5, "TRWCount4", 15, 14)]
    [InlineData(6, "TRWCount5", 20, 2)]
    [InlineData(2, "TRWCount", 5, 5)]
    public void ALockedLevelShowsTheWinsLeftFromItsOwnCounterWithItsHint(int level, string counter, int count, int wins)
    {
        PlayerPrefs.SetInt(counter, wins);
        LevelMenu menu = new LevelMenu(true);
        menu.Click(menu.levels[level - 1]);
        Assert.True(menu.dialog.activeSelf);
        if (wins >= count)
        {
            Assert.Equal("", menu.raceLeft.text);
            return;
        }
        Assert.Equal("Clear " + (count - wins) + " more times to unlock this level ...", menu.raceLeft.text);
        for (int hint = 0; hint < 5; hint++)
            Assert.Equal(hint == level - 2, menu.raceLeft.transform.GetChild(hint).GetComponent<SpriteRenderer>().enabled);
        Assert.Single(menu.raceLeft.transform.GetChild(level - 2).animation.played);
    }

    [Theory]
    [InlineData(1f, 6.481595f)]
    [InlineData(-1f, -42f)]
    public void TheLevelStripScrollsByXaxisAndComesToRestAtItsLimit(float xaxis, float limit)
    {
        PlayerPrefs.SetFloat("xaxis", xaxis);
        LevelMenu menu = new LevelMenu(true);
        Engine.Frame();
        Assert.Equal(xaxis, menu.strip.localPosition.x, 4);
        Engine.Run(1);
        PlayerPrefs.SetFloat("xaxis", 0);
        Engine.Frame();
        Assert.Equal(limit, menu.strip.localPosition.x, 4);
    }

    [Fact]
    public void TheNavigationBarMovesTowardTheHighestUnlockedLevel()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 4);
        LevelMenu menu = new LevelMenu(true);
        Engine.Frame();
        Assert.Equal(0.1f * menu.levels[3].transform.localPosition.x, menu.bar.localPosition.x, 4);
        Engine.Run(2);
        Assert.Equal(menu.levels[3].transform.localPosition.x, menu.bar.localPosition.x, 2);
        Assert.Equal(menu.levels[3].transform.localPosition.y, menu.bar.localPosition.y, 2);
    }

    /// <summary>The game-over dialog as its scene holds it: the camera on the dialog's own object.</summary>
    static GameOver GameOverDialog(string result)
    {
        PlayerPrefs.SetString("GameOver", result);
        Application.LoadLevel("Game Over");
        GameObject dialog = Node("GameOver", null, 0, 0);
        dialog.transform.position = new Vector3(0, 0, -10);
        dialog.AddComponent<Camera>();
        GameOver script = dialog.AddComponent<GameOver>();
        script.crash = Node("Crash", null, 0, 0, false);
        script.timeUp = Node("TimeUp", null, 0, 0, false);
        script.levelComplete = Node("LevelComplete", null, 0, 0, false);
        script.nextButton = Button("Next", null, 3, -3, false);
        script.restartButton = Button("Restart", null, 0, -3, false);
        script.mainMenuButton = Button("MainMenu", null, -3, -3, false);
        script.loading = Button("Loading", null, 0, 0, false);
        script.loading.GetComponent<BoxCollider>().enabled = false;
        Button("Spinner", script.loading.transform, 0, 0).GetComponent<BoxCollider>().enabled = false;
        script.totalEarningTxt = Node("Total", null, 0, 0).AddComponent<TextMesh>();
        script.MissionEarning = Node("Mission", null, 0, 0).AddComponent<TextMesh>();
        script.timeText = Node("Time", null, 0, 0).AddComponent<TextMesh>();
        Engine.Frame();
        return script;
    }

    [Fact]
    public void GameOverAddsTheEarningOnceShowsTheTimeAndNextLoadsTheNextLevel()
    {
        PlayerPrefs.SetInt("TotalEarning", 1000);
        PlayerPrefs.SetInt("missionearning", 500);
        PlayerPrefs.SetString("time", "1:20sec");
        PlayerPrefs.SetInt("Level", 3);
        GameOver dialog = GameOverDialog("LevelCompleted");
        Engine.Run(1);
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(new[] { "$ 1500", "500", "1:20sec" }, new[] { dialog.totalEarningTxt.text, dialog.MissionEarning.text, dialog.timeText.text });

        Click(dialog.camera, dialog.nextButton);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.False(dialog.nextButton.collider.enabled);
        Engine.Run(0.5f);
        Assert.Equal("Level4", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("LevelCompleted", true, false)]
    [InlineData("TimesUp", false, false)]
    [InlineData("Crashed", false, true)]
    public void TheStoredResultPicksTheButtons(string result, bool next, bool crash)
    {
        GameOver dialog = GameOverDialog(result);
        Assert.Equal(next, dialog.nextButton.activeSelf);
        Assert.Equal(crash, dialog.crash.activeSelf);
        Assert.Equal(result == "LevelCompleted", dialog.levelComplete.activeSelf);
        Assert.Equal(result == "TimesUp", dialog.timeUp.activeSelf);
        Assert.True(dialog.restartButton.activeSelf && dialog.mainMenuButton.activeSelf);
    }

    [Fact]
    public void NextDoesNothingAtLevel15()
    {
        PlayerPrefs.SetInt("Level", 15);
        GameOver dialog = GameOverDialog("LevelCompleted");
        Click(dialog.camera, dialog.nextButton);
        Engine.Run(1);
        Assert.Equal(15, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Game Over", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Restart", "Level7")]
    [InlineData("MainMenu", "Vehicle Selection")]
    public void RestartAndMainMenuLoadTheirScenes(string button, string scene)
    {
        PlayerPrefs.SetInt("Level", 7);
        GameOver dialog = GameOverDialog("TimesUp");
        Click(dialog.camera, GameObject.Find(button));
        Assert.True(dialog.loading.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
