/*
 * Drives each registered scene through Engine.Frame and checks what the scripts leave on
 * positions, velocities, texts, alphas, materials and the printed sound lines. The constructor
 * sends Console to a fresh StringWriter for each test and registers the builders, then every test
 * starts with Engine.Load. Run holds its keys for all its frames, so a key counts as pressed down
 * only on the first frame of a call. Engine state and Time.time are static and Load never resets
 * the time, so tests run one at a time and read the time as it stands.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.KeyCode;

// The engine stand-in keeps its state in statics, as the engine does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Program.Register();
    }

    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Reads the Text colour when there is one, else the Image colour; an object with neither
    /// throws.
    /// </summary>
    static float Alpha(string name) => Find(name).GetComponent<Text>()?.color.a ?? Find(name).GetComponent<Image>().color.a;
    static string Material(string name) => Find(name).GetComponent<Renderer>().material.name;

    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(keys);
    }

    /// <summary>
    /// Strips the 7-character "sound: " prefix; Trim drops a trailing \r where newlines are \r\n.
    /// </summary>
    string[] Sounds() => output.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7).Trim()).ToArray();

    /// <summary>The race scene, run through its countdown.</summary>
    static Transform Race()
    {
        Engine.Load("SampleScene");
        Run(244);
        return Find("Cart").transform;
    }

    /// <summary>One loop of the track as the README drives it.</summary>
    static void Lap()
    {
        // Each side is 150 frames of W, 50 of S, 25 of D and 10 idle: 235 frames, 4.7 seconds, so
        // a loop takes 940 frames.
        for (int side = 0; side < 4; side++)
        {
            Run(150, W);
            Run(50, S);
            Run(25, D);
            Run(10);
        }
    }

    /// <summary>Puts the cart inside an object's trigger for a frame, then far away for a frame.</summary>
    static void Visit(string name)
    {
        Find("Cart").transform.position = Find(name).transform.position;
        Run(1);
        // Moving far off makes the next frame report the exit, so the pair leaves the touching set
        // and the next visit counts as a new entry.
        Find("Cart").transform.position = new Vector3(0, 0, -100);
        Run(1);
    }

    [Fact]
    public void TitleCameraDriftsAndSpaceFadesToTheLoadScene()
    {
        Engine.Load("Title");
        Run(10);
        var cam = Find("CamParent").transform.position;
        // Frame adds deltaTime after Update, so the last Update saw Time.time minus 0.02;
        // Time.time is not reset by Load, so the expected phase is computed from it.
        float t = (Time.time - Time.deltaTime) * 0.1f;
        Assert.Equal(10 * Mathf.Sin(t), cam.x, 4);
        Assert.Equal(40 * Mathf.Cos(t), cam.z, 4);
        Run(1, Space);
        Assert.Equal(0.03f, Alpha("Panel"), 4);
        // Space stays held, so no new key-down happens; Load is applied only at the end of the
        // frame that asks for it, so the scene is still Title after these 33 frames and is Load
        // after the 34th.
        Run(32, Space);
        Assert.Equal("Title", Engine.scene);
        Run(1);
        Assert.Equal("Load", Engine.scene);
    }

    [Fact]
    public void LoadingFillsTheBarShowsThePromptAndSpaceLoadsTheRace()
    {
        Engine.Load("Load");
        // Taken before any frame, so the later check shows the prompt has moved.
        float promptY = Find("PressSpace").transform.position.y;
        Run(330);
        Assert.True(Alpha("Panel") <= 0);
        Assert.Equal(1, Find("LoadBar").transform.localScale.x);
        Assert.True(Alpha("PressSpace") >= 1);
        Assert.NotEqual(promptY, Find("PressSpace").transform.position.y);
        Run(1, Space);
        Run(99);
        Assert.Equal("Load", Engine.scene);
        Run(2);
        Assert.Equal("SampleScene", Engine.scene);
    }

    [Fact]
    public void SpaceBeforeThePromptIsFullyShownDoesNothing()
    {
        Engine.Load("Load");
        // After 305 frames the prompt is still partly shown; the Space held then, and the 200
        // frames after, leave the scene at Load.
        Run(305);
        Assert.InRange(Alpha("PressSpace"), 0.01f, 0.99f);
        Run(5, Space);
        Run(200);
        Assert.True(Alpha("Panel") <= 0);
        Assert.Equal("Load", Engine.scene);
    }

    [Fact]
    public void CountdownSoundsThreeTwoOneStartAndOnlyThenTheCartObeys()
    {
        Engine.Load("SampleScene");
        var cart = Find("Cart").transform;
        Run(61, W);
        Assert.Equal("3", Text("StartText"));
        Assert.True(Alpha("Panel") < 1);
        Run(122, W);
        Assert.Equal("1", Text("StartText"));
        Run(60, W);
        Assert.Equal(-15, cart.position.z);
        Run(10, W);
        Assert.Equal("Start", Text("StartText"));
        Assert.True(cart.position.z > -15);
        Assert.True(Alpha("StartText") < 1);
        Assert.Equal(new[] { "count", "count", "count", "start" }, Sounds());
    }

    [Fact]
    public void KeysDriveSteerAndEaseBackWithTheSpeedCapped()
    {
        var cart = Race();
        var body = cart.GetComponent<Rigidbody>();
        Run(200, W);
        Assert.Equal(10.2f, body.velocity.z, 4);
        Assert.True(cart.position.z > 0);
        Run(200, S);
        Assert.Equal(-10.2f, body.velocity.z, 4);
        Run(25, D);
        // Engine turns a body by |angularVelocity| × 0.02 radians each step, so π rad/s is 3.6
        // degrees a frame.
        Assert.Equal(Mathf.PI, body.angularVelocity.y, 4);
        Assert.True(cart.forward.x > 0.5f);
        Run(15);
        Assert.Equal(0, body.angularVelocity.y);
        Run(5, A);
        Assert.True(body.angularVelocity.y < 0);
    }

    [Fact]
    public void DrivenLapsFillTheSlotsAndTheLabel()
    {
        Race();
        // A goal pass without both checkpoints set counts nothing, as the goal test shows; the
        // cart starts behind the goal, so two loops give one counted lap and the label Rap2.
        Lap();
        Lap();
        Assert.Equal("Rap2", Text("RapCount"));
        Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("RapTime1"));
        Assert.Equal("", Text("RapTime2"));
        Lap();
        Assert.Equal("FinalRap", Text("RapCount"));
        Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("RapTime2"));
    }

    [Fact]
    public void TheGoalCountsALapOnlyWithEveryCheckpointSetAndClearsThem()
    {
        Race();
        Visit("Checkpoint1");
        Visit("Goal");
        Assert.Equal("Rap1", Text("RapCount"));
        Visit("Checkpoint2");
        Visit("Goal");
        Assert.Equal("Rap2", Text("RapCount"));
        // Counting a lap clears every flag, so a third pass with none set leaves the count at
        // Rap2.
        Assert.All(Find("Goal").GetComponent<cs_Goal>().cs_checkpoint, c => Assert.False(c.bo_Check));
        Visit("Goal");
        Assert.Equal("Rap2", Text("RapCount"));
    }

    [Fact]
    public void TheRunningTimeShowsMinutesSecondsAndHundredthsOfNinetyNine()
    {
        Race();
        Run(99);
        Assert.Equal("00:01:00", Text("RapTime0"));
        Run(5901);
        Assert.Equal("01:00:60", Text("RapTime0"));
    }

    [Fact]
    public void AfterTheThirdLapTheResultsFadeInAndSpaceGoesToTheTitle()
    {
        Race();
        for (int lap = 0; lap < 3; lap++) Lap();
        Run(100, W);
        // Cleared so that Sounds sees only what plays in the 200 result frames; ring sounds from
        // the track are filtered out below.
        output.GetStringBuilder().Clear();
        Run(200);
        Assert.True(Alpha("Panel") > 0.7f);
        Assert.All(new[] { "ClearTime1", "ClearTime2", "ClearTime3", "ClearTime4", "EnterTitle" }, t => Assert.True(Alpha(t) > 1));
        Assert.Equal(new[] { "count", "count", "count", "countEnd" }, Sounds().Where(s => s != "ring"));
        Run(1, Space);
        Assert.Equal("Title", Engine.scene);
    }

    [Fact]
    public void APadTriplesPushAndCapForTwelveFramesAndDoesNotStack()
    {
        var cart = Race();
        var body = cart.GetComponent<Rigidbody>();
        var pad = Find("SpeedUp").transform.position;
        Run(60, W);
        cart.position = pad;
        // Entered, left and entered again, the pad gives one ring sound and a boost of 12 frames,
        // not two stacked boosts.
        Run(6, W);
        cart.position = new Vector3(0, 0, -100);
        Run(1, W);
        cart.position = pad;
        Run(6, W);
        Assert.Equal(new[] { "count", "count", "count", "start", "ring" }, Sounds());
        // 10.2 + 12 × 0.6 = 17.4 is the expected boosted speed; one frame later it is back at
        // 10.2.
        Assert.Equal(10.2f + 12 * 0.6f, body.velocity.z, 3);
        Run(1, W);
        Assert.Equal(10.2f, body.velocity.z, 4);
    }

    [Fact]
    public void OneArrowIsLitAtATimeEveryThirtyFramesWrapping()
    {
        Engine.Load("SampleScene");
        foreach (var lit in new[] { "Arrow2", "Arrow3", "Arrow1" })
        {
            Run(30);
            Assert.All(new[] { "Arrow1", "Arrow2", "Arrow3" }, a => Assert.Equal(a == lit ? "ArrowLit" : "ArrowUnlit", Material(a)));
        }
    }

    [Fact]
    public void TheRingSpinsFastWhileThePlayerIsInside()
    {
        Engine.Load("SampleScene");
        var ring = Find("Ring").transform;
        float Spin()
        {
            var before = (System.Numerics.Quaternion)ring.rotation;
            Run(1);
            float dot = Math.Abs(System.Numerics.Quaternion.Dot(before, ring.rotation));
            // 2·acos(|dot|) is the angle between the two rotations, turned into degrees; the
            // absolute value makes q and -q equal, and Min keeps rounding above 1 from giving NaN.
            return 2 * MathF.Acos(Math.Min(dot, 1)) * 180 / MathF.PI;
        }
        Assert.Equal(5, Spin(), 2);
        Find("Cart").transform.position = ring.position;
        // One frame lets the enter message arrive before the spin is measured.
        Run(1);
        Assert.Equal(50, Spin(), 2);
        Find("Cart").transform.position = new Vector3(0, 0, -100);
        Run(1);
        Assert.Equal(5, Spin(), 2);
    }

    [Fact]
    public void AWallShowsTheTouchedMaterialWhileAColliderIsInside()
    {
        Engine.Load("SampleScene");
        Find("Cart").transform.position = Find("Wall").transform.position;
        Run(1);
        Assert.Equal("WallTouched", Material("Wall"));
        Find("Cart").transform.position = new Vector3(0, 0, -100);
        Run(1);
        Assert.Equal("WallNormal", Material("Wall"));
    }

    [Fact]
    public void TheCubeRisesToThirtyThreeAtItsPlaceWhileSpinning()
    {
        Engine.Load("Sphere");
        var cube = Find("Cube").transform;
        Run(1);
        // Vector3 has no Equals of its own, so Assert.Equal compares the three floats exactly.
        Assert.Equal(new Vector3(37, 6, 22), cube.position);
        var turned = cube.rotation;
        Run(40);
        Assert.Equal(new Vector3(37, 33, 22), cube.position);
        Assert.NotEqual(turned, cube.rotation);
    }

    [Fact]
    public void KeysRollTheSphereAndTheFollowerKeepsItsOffsetFacingTheTravel()
    {
        Engine.Load("Sphere");
        var sphere = Find("Sphere").transform;
        var cam = Find("CamParent").transform;
        Run(20, W);
        Assert.True(sphere.position.z > 0);
        Assert.Equal(0, sphere.position.x);
        Run(20, D);
        Assert.True(sphere.position.x > 0);
        Assert.Equal(new Vector3(0, 2, -6), cam.position - sphere.position);
        Assert.True(cam.forward.x > 0);
    }
}
