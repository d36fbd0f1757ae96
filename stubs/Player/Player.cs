// Stand-in for the Unity player: starts at the first scene of the list and runs frames for each command
// (click, drag, key, wait, show, quit), as a person would play with mouse and keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
    static readonly KeyCode[] modifiers = { KeyCode.LeftShift };
    readonly TextWriter output;

    public Player(TextWriter output)
    {
        this.output = output;
    }

    public bool Running { get; private set; }

    public void Start()
    {
        FreshStatics(typeof(GameController).Assembly);
        PlayerLoop.Reset(output);
        Scenes.Register();
        Running = true;
        PlayerLoop.LoadScene(Scenes.names[0]);
    }

    /// <summary>
    /// Unlike a new process, static initializers do not run again: each static field that is
    /// neither const nor readonly is set back to a snapshot taken on the first Start. Arrays are
    /// copied only one level deep, and any other object a static held then, such as a list, is the
    /// same instance in every run, so changes made to it carry over. Readonly statics are left as
    /// they are.
    /// </summary>
    static Dictionary<FieldInfo, object> initialStatics;

    // as in a new process: the scripts' static fields hold what they held before the first scene
    static void FreshStatics(Assembly assembly)
    {
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in assembly.GetTypes())
                if (!type.ContainsGenericParameters)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly)
                            initialStatics[f] = Copy(f.GetValue(null));
        }
        else
            foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
                initial.Key.SetValue(null, Copy(initial.Value));
    }

    static object Copy(object value) => value is Array array ? array.Clone() : value;

    public void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || !Running)
            return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "click":
                    if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
                        Click(new Vector2(x, Number(words[2])));
                    else
                        Click(rest);
                    break;
                case "drag":
                    Drag(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                    break;
                case "key":
                    Key(words.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
                    break;
                case "wait":
                    Wait(Number(words[1]));
                    break;
                case "show":
                    Show(rest);
                    Frame();
                    break;
                case "quit":
                    Quit();
                    break;
                default:
                    output.WriteLine("unknown command: " + words[0] + " (click NAME | click X Y | drag X1 Y1 X2 Y2 | key NAME... | wait SECONDS | show [TEXT] | quit)");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            output.WriteLine("bad command: " + line);
        }
    }

    static float Number(string word) => float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);

    void Frame()
    {
        if (!Running)
            return;
        PlayerLoop.Frame();
        if (PlayerLoop.quit)
            Quit();
    }

    // as the Unity player quitting: OnDisable for the scene's active objects, then the end
    void Quit()
    {
        PlayerLoop.DisableScene();
        Running = false;
    }

    void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            output.WriteLine("no active object: " + name);
            Frame();
            return;
        }
        Collider2D collider = target.GetComponent<Collider2D>();
        Click(collider != null ? collider.Centre : (Vector2)target.transform.position);
    }

    void Click(Vector2 point)
    {
        Input.mouse = point;
        Input.mousePressed = Input.mouseHeld = true;
        Frame();
        Release();
    }

    void Release()
    {
        Input.mouseHeld = false;
        Input.mouseReleased = true;
        Frame();
    }

    void Drag(Vector2 from, Vector2 to)
    {
        Input.mouse = from;
        Input.mousePressed = Input.mouseHeld = true;
        Frame();
        const int steps = 10;
        for (int i = 1; i <= steps; i++)
        {
            Input.mouse = from + (to - from) * ((float)i / steps);
            Frame();
        }
        Release();
    }

    // pressed together for a frame, released the next; a modifier is let go a frame after the others
    void Key(KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }
        Frame();
        KeyCode[] held = keys.Where(k => modifiers.Contains(k)).ToArray();
        foreach (KeyCode key in keys.Except(held))
        {
            Input.held.Remove(key);
            Input.released.Add(key);
        }
        Frame();
        if (held.Length == 0)
            return;
        foreach (KeyCode key in held)
        {
            Input.held.Remove(key);
            Input.released.Add(key);
        }
        Frame();
    }

    void Wait(float seconds)
    {
        // Time is counted in frames, not measured: the wait is rounded to whole frames of
        // Time.deltaTime, so 0.1 seconds at 0.02 per frame is 5 frames, and any wait runs at least
        // one frame.
        int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
        for (int i = 0; i < frames && Running; i++)
            Frame();
    }

    // the camera size, then every active object a person would see whose name holds the text
    void Show(string text)
    {
        Camera camera = Camera.main;
        output.WriteLine("camera " + (camera == null ? "none" : Format(camera.orthographicSize)));
        foreach (GameObject g in PlayerLoop.objects.ToArray())
        {
            if (g.destroyed || !g.activeInHierarchy || !g.name.Contains(text))
                continue;
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled && sprite.sprite != null && sprite.color.a > 0)
                output.WriteLine(Describe(g) + " sprite " + sprite.sprite.name + Colour(sprite.color));
            TextMesh mesh = g.GetComponent<TextMesh>();
            if (mesh != null && !string.IsNullOrEmpty(mesh.text) && mesh.color.a > 0)
                output.WriteLine(Describe(g) + " text \"" + mesh.text + "\"" + Colour(mesh.color));
        }
    }

    static string Describe(GameObject g)
    {
        List<string> path = new List<string>();
        for (Transform t = g.transform; t != null; t = t.parent)
            path.Insert(0, t.name);
        Vector3 p = g.transform.position;
        return string.Join("/", path) + " (" + Format(p.x) + ", " + Format(p.y) + ", " + Format(p.z) + ") rot " + Format(g.transform.rotation.eulerAngles.z);
    }

    static string Colour(Color c) =>
        c == Color.white ? string.Empty : " colour " + Format(c.r) + " " + Format(c.g) + " " + Format(c.b) + " " + Format(c.a);

    static string Format(float value)
    {
        double rounded = Math.Round(value, 2);
        return (rounded == 0 ? 0 : rounded).ToString(CultureInfo.InvariantCulture);
    }
}
