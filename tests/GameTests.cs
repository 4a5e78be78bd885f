/*
 * Checks the game end to end: before each test the scene is rebuilt with Program.Build, frames are
 * run through Engine.Frame with keys held, and positions, active flags, camera flags and script
 * values are read back. The engine keeps its objects in static lists, so every test relies on the
 * constructor's rebuild and on tests running one at a time. Frame counts stand for time at 60
 * frames a second, so 60 frames are one second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's objects are shared, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the start's scene, holds keys for frames and reads the objects back.</summary>
public class GameTests
{
    /// <summary>
    /// Every follow camera but Main Camera, named as Build names them.
    /// </summary>
    static readonly string[] AreaCameras =
        { "Cam Two", "Cam Three", "Cam Four", "Cam Five", "Cam Six", "Cam Seven", "Cam Eight", "Cam Nine" };

    /// <summary>
    /// xUnit makes a new instance for each test, and Build starts with Engine.Clear, which also
    /// puts physicsSteps back to 1 after tests that change it.
    /// </summary>
    public GameTests() => Program.Build();

    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    /// <summary>
    /// X is held for exactly one frame, so GetKeyDown sees it only then; the empty frame after it
    /// lets the next Press count as a fresh press.
    /// </summary>
    static void Press()
    {
        Run(1, "x");
        Run(1);
    }

    /// <summary>
    /// Returns null once a destroyed object has left GameObject.all at the end of its frame.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static Vector3 At(string name) => Find(name).transform.position;

    static Camera Cam(string name) => Find(name).GetComponent<Camera>();

    /// <summary>
    /// Only objects made by Build's Sprite helper have a SpriteRenderer to check.
    /// </summary>
    static bool Shown(string name) => Find(name).activeSelf && Find(name).GetComponent<SpriteRenderer>().enabled;

    static int Score => Find("Player").GetComponent<Movement>().score;

    [Fact]
    public void ArrowKeysWalkAtOneUnitASecondAndDriveTheAnimator()
    {
        var animator = Find("Player").GetComponent<Animator>();
        // 60 frames of 1/60 s at one unit a second: x = 60 × 1/60 = 1.
        Run(60, "right");
        Assert.Equal(1, At("Player").x, 3);
        Assert.True(animator.GetBool("isMoving"));
        Assert.Equal(1, animator.GetFloat("x"));
        Run(60, "up", "left");
        // Up with left gives axes (-1, 1), and the expected step of √0.5 on each axis means the
        // move keeps a length of 1 on the diagonal.
        Assert.Equal(1 - Math.Sqrt(0.5), At("Player").x, 3);
        Assert.Equal(Math.Sqrt(0.5), At("Player").y, 3);
        Assert.Equal(-1, animator.GetFloat("x"));
        Assert.Equal(1, animator.GetFloat("y"));
        Run(1);
        Assert.False(animator.GetBool("isMoving"));
    }

    [Fact]
    public void PressingXInAnItemsBoxTakesItScoresAndPlaysItsSound()
    {
        var sound = Find("Item 5").GetComponent<AudioSource>();
        // Going down 3 reaches the items' row at y = -3. At x = 0, Item 4 (x = -1) and Item 5 (x =
        // 1) are both 1 away, beyond the 0.75 that the two half-widths (0.25 + 0.5) allow, so that
        // first press takes nothing.
        Run(180, "down");
        Press();
        Assert.Equal(0, Score);
        Run(60, "right");
        Press();
        Assert.Null(Find("Item 5"));
        Assert.Equal(1, Score);
        Assert.True(sound.isPlaying);
        // Only inside the box, but also on a frame with no physics step.
        Run(180, "right");
        Press();
        Assert.Equal(1, Score);
        // After 180 more frames to the right the player is at x = 4, between Items 6 and 7. Going
        // back left to x = 3 puts it on Item 6, and that press comes on a frame with no physics
        // step.
        Run(60, "left");
        Engine.physicsSteps = 0;
        Press();
        Assert.Equal(2, Score);
    }

    [Fact]
    public void TakingAllEightItemsWinsTheGame()
    {
        Run(180, "down");
        // This puts the player at (-7, -3) on Item 1 (2 × 1 - 9). Each later 120 frames to the
        // right covers the 2 units to the next item.
        Run(420, "left");
        for (int i = 0; i < 8; i++)
        {
            if (i == 7)
            {
                // Before the last take the view is moved to Cam Five, so the checks below show
                // that winning turns every area camera off and Main Camera back on.
                Cam("Main Camera").enabled = false;
                Cam("Cam Five").enabled = true;
            }
            Run(i == 0 ? 0 : 120, "right");
            Press();
            Assert.Equal(i == 7, Find("Congrats").activeSelf);
        }
        Assert.True(Cam("Main Camera").enabled);
        Assert.All(AreaCameras, name => Assert.False(Cam(name).enabled));
        Assert.Equal(At("Win Spot"), At("Player"));
        Assert.False(Find("Player").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FollowCamerasEaseTowardThePlayerAndStayInTheirBoxes()
    {
        var cameras = AreaCameras.Prepend("Main Camera").Select(Find).ToArray();
        Run(1);
        var starts = cameras.Select(camera => camera.transform.position).ToArray();
        var player = new Vector3(5, 1, 0);
        Find("Player").transform.position = player;
        Run(1);
        for (int i = 0; i < cameras.Length; i++)
        {
            // After one frame each camera has covered a tenth of the way from its start to the
            // player, held inside its script's box.
            AssertFollows(cameras[i], starts[i] * 0.9f + player * 0.1f);
            Assert.Equal(2, cameras[i].GetComponent<Camera>().orthographicSize);
        }
        // After 600 frames only 0.9^600 of the gap is left, so the camera sits on the clamped
        // point.
        Run(600);
        foreach (var camera in cameras)
            AssertFollows(camera, player);
    }

    /// <summary>The camera stands at the point of its script's box nearest to the given one.</summary>
    static void AssertFollows(GameObject camera, Vector3 point)
    {
        // Each camera has its own script type, so the box bounds are read by name at run time.
        // This relies on the follow script being the only MonoBehaviour on the camera's object.
        dynamic box = camera.GetComponent<MonoBehaviour>();
        var at = camera.transform.position;
        Assert.Equal(Mathf.Clamp(point.x, (float)box.minX, (float)box.maxX), at.x, 3);
        Assert.Equal(Mathf.Clamp(point.y, (float)box.minY, (float)box.maxY), at.y, 3);
        Assert.Equal(-12, at.z);
    }

    [Fact]
    public void AreaCamerasStartOffAndEastEntryTurnsCamThreeOn()
    {
        Run(1);
        Assert.All(AreaCameras, name => Assert.False(Cam(name).enabled));
        Find("Player").transform.position = At("East Entry");
        Run(1);
        Assert.True(Cam("Cam Three").enabled);
    }

    [Fact]
    public void DoorsCarryThePlayerBetweenAreas()
    {
        // The door's trigger is reached once x passes 5.25 (6 - 0.75). The player is then carried
        // to x = 13.6, and the few frames left add less than a tenth of a unit. The next 220
        // frames likewise reach the East Door past 17.25 and land the player at x = 4.
        Run(320, "right");
        Assert.InRange(At("Player").x, 13.6f, 13.7f);
        Assert.False(Cam("Main Camera").enabled);
        Assert.True(Cam("Cam Three").enabled);
        Assert.True(Find("Door").GetComponent<AudioSource>().isPlaying);
        Run(220, "right");
        Assert.InRange(At("Player").x, 4f, 4.1f);
        Assert.False(Cam("Cam Three").enabled);
        Assert.True(Cam("Main Camera").enabled);
        Assert.True(Find("East Door").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SignShowsOnEntryAndHidesFourSecondsAfterTheFirstEntry()
    {
        Run(1);
        Assert.False(Shown("Sign Board"));
        // The boxes first meet at x < -2.25 (-3 + 0.75), on frame 137 of the test. Four seconds
        // later is frame 377: the sign still shows at frame 361 and is hidden by frame 381, so the
        // timer runs from the first entry, not the second.
        Run(140, "left");
        Assert.True(Shown("Sign Board"));
        Run(60, "right");
        Run(60, "left");
        Run(100);
        Assert.True(Shown("Sign Board"));
        Run(20);
        Assert.False(Shown("Sign Board"));
    }

    [Fact]
    public void EachXPressShowsTheNpcsNextLineWhereverThePlayerIs()
    {
        var lines = new[] { "Npc hey", "Npc press" }.Concat(Enumerable.Range(1, 12).Select(i => "Npc text" + i)).ToArray();
        Run(1);
        PressThrough(lines);
        AssertSwitchedOffAfter("Npc", 240);
    }

    [Fact]
    public void XStepsThroughTheGuidesLinesOnlyInsideItsBox()
    {
        var lines = Enumerable.Range(1, 14).Select(i => i == 1 ? "Guide hey" : "Guide text" + i).ToArray();
        Run(1);
        Press();
        Assert.True(Shown("Guide hey"));
        Assert.False(Shown("Guide text2"));
        Run(120, "up");
        Run(180, "right");
        // The slices share one line each, so each PressThrough starts from the line already shown.
        PressThrough(lines[..5]);
        // Frames with several physics steps, then with none.
        Engine.physicsSteps = 2;
        PressThrough(lines[4..10]);
        Engine.physicsSteps = 0;
        PressThrough(lines[9..]);
        AssertSwitchedOffAfter("Guide", 300);
    }

    /// <summary>Each press of X shows the next line and switches the one before it off.</summary>
    static void PressThrough(string[] lines)
    {
        // The count starts at 1 because lines[0] is already shown when the presses begin.
        for (int i = 1; i < lines.Length; i++)
        {
            Assert.False(Shown(lines[i]));
            Press();
            Assert.True(Shown(lines[i]));
            Assert.False(Find(lines[i - 1]).activeSelf);
        }
    }

    /// <summary>The object is switched off within ten frames either side of the given count.</summary>
    static void AssertSwitchedOffAfter(string name, int frames)
    {
        Run(frames - 10);
        Assert.True(Find(name).activeSelf);
        Run(20);
        Assert.False(Find(name).activeSelf);
    }

    [Fact]
    public void TheGreetingIsTypedOneLetterAtATime()
    {
        var text = Find("Guide Words").GetComponent<GUIText>();
        string greeting = text.text;
        var seen = new List<string>();
        // A text is added only when it changes, so the list gets each prefix once.
        for (int i = 0; i < 200; i++)
        {
            Run(1);
            if (seen.LastOrDefault() != text.text)
                seen.Add(text.text);
        }
        Assert.Equal(Enumerable.Range(1, greeting.Length).Select(length => greeting[..length]), seen);
    }

    [Fact]
    public void GuideWordsStandAtTheBubble()
    {
        Run(1);
        Assert.Equal(At("Guide Bubble"), At("Guide Words"));
    }

    [Fact]
    public void OnlyThePlayerSetsOffTheSignTheAreaCamerasAndTheItems()
    {
        // This box has no Player tag and is not a trigger. Two frames let the triggers register it
        // before the press.
        var stranger = new GameObject("Stranger");
        stranger.AddComponent<BoxCollider2D>();
        foreach (var place in new[] { "Sign", "East Entry", "Item 1" })
        {
            stranger.transform.position = At(place);
            Run(2);
            Press();
        }
        Assert.False(Shown("Sign Board"));
        Assert.False(Cam("Cam Three").enabled);
        Assert.NotNull(Find("Item 1"));
        Assert.Equal(0, Score);
    }
}
