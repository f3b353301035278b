// The host: does Unity's part for the game's scripts over the engine stand-in in stubs/.
// It builds each scene in code, runs the frame loop and turns typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs one game session over the engine's static state. Run turns a command into input or a click
/// and then drives Frame, which calls each script's event methods in a fixed order and swaps scenes
/// only at the end of a frame.
/// </summary>
public class Game
{
    /// <summary>
    /// Looked-up event methods per script type and method name. A type without the method is stored
    /// as null, so reflection runs once per pair, shared by every Game.
    /// </summary>
    static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
    /// <summary>
    /// Objects that were under the mouse at the last Hover; comparing them with the new set decides
    /// which get OnMouseExit and which get OnMouseEnter.
    /// </summary>
    HashSet<GameObject> hovered = new HashSet<GameObject>();

    public string Scene { get; private set; }

    public bool Quit { get { return Application.quit; } }

    /// <summary>
    /// The engine state is static and outlives a Game, so it is reset first; assets come before the
    /// scene because BuildMission reads them through Resources.Load.
    /// </summary>
    public Game(string scene = "Menu")
    {
        Application.quit = false;
        SceneManager.requested = null;
        Input.pressed.Clear();
        Input.mousePosition = Vector3.zero;
        World.time = 0;
        Scenes.LoadAssets();
        Load(scene);
    }

    void Load(string name)
    {
        // Clearing marks every old object destroyed, so scripts still holding one see null;
        // hovered is emptied so no OnMouseExit reaches the old scene.
        World.Clear();
        hovered.Clear();
        Scene = name;
        Scenes.Build(name);
        StartScripts();
    }

    /// <summary>Calls Start once for each script that has not started yet.</summary>
    static void StartScripts()
    {
        // The list is a snapshot, so scripts created inside a Start wait for the next call, which
        // is the start of the next Frame.
        foreach (MonoBehaviour script in Scripts(false))
        {
            // The flag is set before the call, so a Start that throws is not run again.
            script.started = true;
            Call(script, "Start");
        }
    }

    /// <summary>One frame of one fixed step: Start for new scripts (a loaded scene's start at once), FixedUpdate, physics, mouse,
    /// Update, LateUpdate, the destroys that are due, then the scene asked for.</summary>
    public void Frame()
    {
        StartScripts();
        // Each pass filters on started, so a script instantiated during this frame gets no
        // FixedUpdate, Update or LateUpdate before its Start in the next Frame.
        foreach (MonoBehaviour script in Scripts(true)) Call(script, "FixedUpdate");
        Physics2D.Simulate(Time.fixedDeltaTime);
        Hover();
        foreach (MonoBehaviour script in Scripts(true)) Call(script, "Update");
        foreach (MonoBehaviour script in Scripts(true)) Call(script, "LateUpdate");
        // Clearing after LateUpdate keeps a pressed button down for exactly one frame of
        // GetButtonDown.
        Input.pressed.Clear();
        World.time += Time.fixedDeltaTime;
        // The clock moves first, so Destroy(x) from this frame, due at the old time, is carried
        // out now; Destroy(x, 0.5) at time 1.0 is due at 1.5 and goes at the end of the frame
        // whose clock reaches it.
        World.DestroyDue();
        if (SceneManager.requested != null)
        {
            string next = SceneManager.requested;
            // The request is cleared before loading, so a request made during the new scene's
            // Start survives and loads at the end of the next Frame.
            SceneManager.requested = null;
            Load(next);
        }
    }

    static List<MonoBehaviour> Scripts(bool started)
    {
        // Only enabled scripts on objects active in the hierarchy. ToList freezes the set so a
        // callback may add or remove objects during the pass.
        return World.Active<MonoBehaviour>().Where(s => s.enabled && s.started == started).ToList();
    }

    static void Call(MonoBehaviour script, string method)
    {
        // Uses the engine's null test, so a script that is destroyed, or whose object was taken
        // out of the scene, gets no call.
        if (!script) return;
        var key = Tuple.Create(script.GetType(), method);
        MethodInfo m;
        if (!methods.TryGetValue(key, out m))
            methods[key] = m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            // The method is invoked with no arguments, so only parameterless event methods can
            // run.
            if (m != null) m.Invoke(script, null);
        }
        catch (TargetInvocationException e)
        {
            // Only exceptions thrown inside the script land here; they are printed with the
            // object's name, and the pass goes on with the next script.
            Console.Error.WriteLine(script.name + "." + method + ": " + e.InnerException);
        }
    }

    /// <summary>Sends OnMouseEnter and OnMouseExit as the mouse moves onto or off an object's collider.</summary>
    void Hover()
    {
        Camera cam = Camera.main;
        // Without an object named "Main Camera", as in the menu, no hover events are sent.
        if (cam == null) return;
        // In Mission1 an orthographicSize of 20 makes a pixel 40/600 units. With the camera still
        // at (1060, 463), the mouse at (400, 420) maps to (1060, 471), Bauplatz3's position.
        Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
        // An area from p to p is a single point, so only colliders covering the mouse's point
        // count.
        var now = new HashSet<GameObject>(Physics2D.OverlapAreaAll(p, p).Select(c => c.gameObject));
        // Exits are sent before enters; objects destroyed since the last Hover get no exit.
        foreach (GameObject go in hovered.Where(g => g && !now.Contains(g)).ToList()) go.SendMessage("OnMouseExit");
        foreach (GameObject go in now.Where(g => !hovered.Contains(g)).ToList()) go.SendMessage("OnMouseEnter");
        hovered = now;
    }

    /// <summary>Carries out one typed command and returns what it shows.</summary>
    public string Run(string line)
    {
        // Splits once: the first word is the command, and everything after it, spaces included, is
        // the argument.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                Button button = Button(arg);
                if (button == null) return "no button " + arg;
                // The handlers run at once, then one frame runs so that their effects, such as a
                // scene request, take hold.
                button.onClick.Invoke();
                return Frames(1);
            case "type":
                string[] parts = arg.Split(new[] { ' ' }, 2);
                TMP_InputField field = World.Active<TMP_InputField>().FirstOrDefault(f => f.name == parts[0]);
                if (field == null) return "no input " + parts[0];
                // Only the first word names the field, so the text may hold spaces; no frame runs
                // here.
                field.text = parts.Length > 1 ? parts[1] : "";
                return "";
            case "run":
                int count;
                // An argument that is not a number runs one frame; zero or a negative number runs
                // none.
                return Frames(int.TryParse(arg, out count) ? count : 1);
            case "mouse":
                string[] xy = arg.Split(' ');
                // Screen pixels, with (0, 0) at bottom left and (400, 300) at the camera's centre;
                // invariant culture makes the dot the decimal sign.
                Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                return Frames(1);
            case "press":
                Input.pressed.Add(arg);
                return Frames(1);
            case "show":
                return Show();
            case "quit":
                // Only sets the flag; Program's loop and Frames stop on it.
                Application.Quit();
                return "";
            case "":
                return "";
            default:
                return "commands: click NAME|LABEL, type FIELD TEXT, run N, mouse X Y, press Fire1|Fire2, show, quit";
        }
    }

    string Frames(int count)
    {
        string scene = Scene;
        // Stops as soon as a script quits. Only a changed scene name is reported, so a scene that
        // reloads itself shows nothing.
        for (int i = 0; i < count && !Quit; i++) Frame();
        return Scene != scene ? "scene " + Scene : "";
    }

    /// <summary>The active button of that object name, or whose text reads so.</summary>
    static Button Button(string nameOrLabel)
    {
        // A name match on any active button wins over a label match; the label is the first
        // TMP_Text in that button's own tree.
        return World.Active<Button>().FirstOrDefault(b => b.name == nameOrLabel)
            ?? World.Active<Button>().FirstOrDefault(b => b.gameObject.GetComponentInChildren<TMP_Text>()?.text == nameOrLabel);
    }

    /// <summary>The scene's name, its active objects with their positions, texts, inputs, sounds and colours.</summary>
    public string Show()
    {
        var text = new StringBuilder("scene " + Scene);
        // World.objects holds children too, in creation order; assets are kept out of it, so they
        // never show.
        foreach (GameObject go in World.objects.Where(g => g.activeInHierarchy))
        {
            Vector3 p = go.transform.position;
            text.AppendFormat(CultureInfo.InvariantCulture, "\n{0} ({1:0.0}, {2:0.0})", go.name, p.x, p.y);
            TMP_Text label = go.GetComponent<TMP_Text>();
            if (label != null) text.Append(" text \"" + label.text + "\"");
            TMP_InputField input = go.GetComponent<TMP_InputField>();
            if (input != null) text.Append(" input \"" + input.text + "\"");
            AudioSource sound = go.GetComponent<AudioSource>();
            if (sound != null && sound.isPlaying) text.Append(" playing");
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            // Colours are compared by their text; a sprite whose material colour was never set
            // reads white and prints nothing.
            if (sprite != null && sprite.material.GetColor("_Color").ToString() != Color.white.ToString())
                text.Append(" colour " + sprite.material.GetColor("_Color"));
        }
        return text.ToString();
    }
}
