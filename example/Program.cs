// The start: does the host's part in place of the editor's scenes. It builds each scene in code,
// attaches the scripts of src/, sets their public fields as the inspector would, runs frames with
// the keys typed on standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part for each scene: Register maps scene names to the builder methods below,
/// Main loads one and steps frames from standard input, and Show prints the state of the loaded
/// scene after each input line.
/// </summary>
public static class Program
{
    /// <summary>Objects whose position and rotation the screen shows.</summary>
    static readonly HashSet<GameObject> moving = new HashSet<GameObject>();

    public static void Main(string[] args)
    {
        // Show formats its alphas with the current culture, and parsing follows it too, so fixing
        // the invariant culture keeps a dot as the decimal mark on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Register();
        // Without an argument the Title scene is built; a name with no registered builder throws
        // KeyNotFoundException from the scenes dictionary.
        Engine.Load(args.Length > 0 ? args[0] : "Title");
        string line;
        // Each line is a frame count then key names: "30 W D" runs 30 frames with W and D held,
        // then prints the screen once; end of input ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Names are matched ignoring case, so "space" gives KeyCode.Space; an unknown name
            // throws ArgumentException. The same keys stay held for the whole count, so GetKeyDown
            // is true only on its first frame.
            var keys = words.Skip(1).Select(w => Enum.Parse<KeyCode>(w, true)).ToArray();
            for (int i = int.Parse(words[0]); i > 0; i--) Engine.Frame(keys);
            Show();
        }
    }

    /// <summary>
    /// Public so the tests can register the builders without running Main; the race is registered
    /// under "SampleScene", the name that Engine.Load or SceneManager.LoadScene must be given to
    /// build it.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Title"] = Title;
        Engine.scenes["Load"] = Load;
        Engine.scenes["SampleScene"] = Race;
        Engine.scenes["Sphere"] = Sphere;
    }

    /// <summary>
    /// Engine.objects holds only the loaded scene, so objects of earlier scenes that stay in moving
    /// are not printed. An object with nothing to show gets no line.
    /// </summary>
    static void Show()
    {
        Console.WriteLine($"[{Engine.scene}]");
        foreach (var o in Engine.objects)
        {
            var parts = new List<string>();
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var renderer = o.GetComponent<Renderer>();
            if (text != null) parts.Add($"\"{text.text}\" alpha {text.color.a:F2}");
            if (image != null) parts.Add($"alpha {image.color.a:F2}");
            // A bare RectTransform, such as LoadBar, is shown by its scale.
            if (o.transform is RectTransform && text == null && image == null) parts.Add($"scale {o.transform.localScale}");
            if (renderer != null) parts.Add($"material {renderer.material}");
            if (moving.Contains(o)) parts.Add($"at {o.transform.position} rotation {o.transform.rotation}");
            if (parts.Count > 0) Console.WriteLine($"  {o.name}: {string.Join(", ", parts)}");
        }
    }

    /// <summary>
    /// The GameObject constructor appends the object to Engine.objects, so this belongs only inside
    /// a builder run by Engine.Load, after it has cleared the old scene.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, bool moves = false)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        if (moves) moving.Add(o);
        return o;
    }

    /// <summary>
    /// AddComponent swaps the default Transform for this RectTransform, which is how Show tells UI
    /// objects apart.
    /// </summary>
    static GameObject UI(string name)
    {
        var o = new GameObject(name);
        o.AddComponent<RectTransform>();
        return o;
    }

    static Image Panel(float alpha)
    {
        var image = UI("Panel").AddComponent<Image>();
        image.color = new Color(0, 0, 0, alpha);
        return image;
    }

    static Text Label(string name, string text, float alpha = 1)
    {
        var label = UI(name).AddComponent<Text>();
        label.text = text;
        label.color = new Color(1, 1, 1, alpha);
        return label;
    }

    /// <summary>
    /// Engine only tests pairs where at least one box is a trigger, so the solid cart meets every
    /// trigger here but two solid boxes never meet. Example: the goal, 10 by 4 by 1 at the origin,
    /// and the 1-cube cart at z -15 give a z gap of 15 × 2 - 2 = 28, not below zero, so no overlap.
    /// </summary>
    static T Box<T>(GameObject o, float x, float y, float z, bool trigger = true) where T : MonoBehaviour, new()
    {
        var box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return o.AddComponent<T>();
    }

    static Material Mat(string name) => new Material { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Title()
    {
        var panel = Panel(0);
        panel.gameObject.AddComponent<cs_Title>().img_Panel = panel;
        var camParent = Obj("CamParent", moves: true);
        var camMove = camParent.AddComponent<cs_TitleCamMove>();
        camMove.obj_CamParent = camParent;
        // Both fields get the one object, so any motion given to either shows on CamParent.
        camMove.obj_Cam = camParent;
    }

    static void Load()
    {
        var panel = Panel(1);
        var loading = panel.gameObject.AddComponent<cs_Loading>();
        loading.img_Panel = panel;
        loading.rt_LoadBar = (RectTransform)UI("LoadBar").transform;
        // The bar starts empty at x scale 0, and the prompt label starts at alpha 0.
        loading.rt_LoadBar.localScale = new Vector3(0, 1, 1);
        loading.text_PressSpace = Label("PressSpace", "Press Space", 0);
        loading.text_PressSpace.gameObject.AddComponent<cs_sinMove>();
        moving.Add(loading.text_PressSpace.gameObject);
    }

    /// <summary>
    /// A square track, 30 by 30, driven clockwise from (0, 0, -15) facing +z: the goal at (0, 0, 0),
    /// the speed-up pad at (0, 0, 7), the ring at (8, 0, 15), checkpoint 1 at (20, 0, 15),
    /// checkpoint 2 at (30, 0, 0), the wall at (15, 0, -15); the arrows stand beside the start.
    /// </summary>
    static void Race()
    {
        // Frame runs scripts in object order, so cs_Input on this first object runs before every
        // other script of the race in each pass.
        var metaData = Obj("MetaData");
        metaData.tag = "MetaData";
        metaData.AddComponent<cs_Input>();
        Material normal = Mat("WallNormal"), touched = Mat("WallTouched");
        metaData.AddComponent<cs_MetaData>().Mat_Wall = new[] { normal, touched };

        var se = Obj("SE").AddComponent<cs_SEManager>();
        se.as_ = se.gameObject.AddComponent<AudioSource>();
        (se.ac_ring, se.ac_count, se.ac_countEnd, se.ac_Start) = (Clip("ring"), Clip("count"), Clip("countEnd"), Clip("start"));

        var panel = Panel(1);
        var ui = panel.gameObject.AddComponent<cs_UI>();
        ui.cs_seManaget = se;
        ui.img_Panel = panel;
        ui.text_RapTime = new[] { Label("RapTime0", "00:00:00"), Label("RapTime1", ""), Label("RapTime2", "") };
        ui.text_RapCount = Label("RapCount", "Rap1");
        ui.text_StartText = Label("StartText", "");
        ui.text_ClearRapTime = Enumerable.Range(1, 4).Select(i => Label($"ClearTime{i}", "", 0)).ToArray();
        ui.text_EnterTitle = Label("EnterTitle", "Press Space", 0);

        var cart = Obj("Cart", 0, 0, -15, true);
        cart.tag = "Player";
        var control = Box<cs_CartControl>(cart, 1, 1, 1, false);
        control.rb_Cart = cart.AddComponent<Rigidbody>();
        // With mass 50, a force of 500 adds 500 × 0.02 / 50 = 0.2 to the velocity each step.
        control.rb_Cart.mass = 50;
        control.flo_MaxSpeed = 10;
        control.cs_ui = ui;
        control.cs_seManager = se;

        var goal = Box<cs_Goal>(Obj("Goal"), 10, 4, 1);
        goal.cs_ui = ui;
        goal.cs_checkpoint = new[] { Box<cs_Checkpoint>(Obj("Checkpoint1", 20, 0, 15), 1, 4, 10), Box<cs_Checkpoint>(Obj("Checkpoint2", 30, 0, 0), 10, 4, 1) };
        Box<cs_SpeedUp>(Obj("SpeedUp", 0, 0, 7), 4, 1, 2);
        var ring = Obj("Ring", 8, 0, 15, true);
        Box<cs_Ring>(ring, 2, 4, 4).obj_Ring = ring;
        var wall = Obj("Wall", 15, 0, -15);
        wall.AddComponent<MeshRenderer>().material = normal;
        Box<cs_Wall>(wall, 1, 4, 4);

        Material unlit = Mat("ArrowUnlit"), lit = Mat("ArrowLit");
        var arrows = Obj("Arrows").AddComponent<cs_ArrowsLight>();
        arrows.mat_ = new[] { unlit, lit };
        // z = 5i - 25 puts the arrows at -20, -15 and -10, beside the start at z -15.
        arrows.obj_Arrow = Enumerable.Range(1, 3).Select(i => Obj($"Arrow{i}", -4, 0, 5 * i - 25)).ToArray();
        foreach (var arrow in arrows.obj_Arrow) arrow.AddComponent<MeshRenderer>().material = unlit;
    }

    static void Sphere()
    {
        var metaData = Obj("MetaData");
        metaData.tag = "MetaData";
        metaData.AddComponent<cs_Input>();
        var sphere = Obj("Sphere", moves: true);
        sphere.AddComponent<Rigidbody>();
        var camParent = Obj("CamParent", 0, 2, -6, true);
        var move = sphere.AddComponent<cs_MoveSphere>();
        move.obj_Cam = camParent;
        var follower = camParent.AddComponent<cs_Follower>();
        (follower.obj_Target, follower.cs_moveSphere, follower.obj_CamParent) = (sphere, move, camParent);
        Obj("Cube", moves: true).AddComponent<cs_RotateCube>().bo_ = true;
    }
}
