// The start: plays the engine player's part. It registers the scenes, loads scene 0 and turns the
// commands read from standard input, one a line, into clicks, touches, keys, frames and physics
// contacts (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text: Main runs Start, then hands each standard-input line to Run until
/// Host.quit is set or input ends. Run splits a line into words and resolves its targets at once
/// through Find and Part. It then wraps the effect in a closure that Host.Frame runs after Awake
/// and Start but before FixedUpdate and Update, so scripts meet it as they would a player's action.
/// The show forms print state instead, walking Host.Objects and naming objects by Path.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Start comes first because it registers the scenes and brings scene 0 into being before
        // any command looks objects up.
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
        // Input that ends without a quit command still ends the game through Application.Quit;
        // after a quit command Host.quit is already set and this is skipped.
        if (!Host.quit) Application.Quit();
    }

    /// <summary>Registers the scenes, loads scene 0 and runs its first frame.</summary>
    public static void Start()
    {
        Scenes.Register();
        Host.quit = false;
        SceneManager.LoadScene(0);
        // Host.Frame gives Start to unstarted behaviours only at its beginning and builds a
        // pending scene only at its end, so two frames are needed for a pending scene to be built
        // and then started.
        Host.Frame();
        Host.Frame();
    }

    /// <summary>Runs one command; every command but show and quit is handed in during a frame (wait runs as many as it asks).</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm and a blank line leaves no
        // words and returns below.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        // The closure run inside the frame; it stays null for swipe and key, which instead set
        // Host state that the next frame exposes and then clears.
        Action input;
        try
        {
            switch (a[0])
            {
                case "click":
                    Button button = Part<Button>(a[1], "button");
                    if (button == null) return;
                    // interactable is read when the frame runs, after Start, so a button disabled
                    // during that same frame's Start still ignores the click.
                    input = () => { if (button.interactable) button.onClick.Invoke(); };
                    break;
                case "slide":
                    Slider slider = Part<Slider>(a[1], "slider");
                    if (slider == null) return;
                    // Parsed here, outside the closure, so a bad number is caught below as a
                    // FormatException before any frame runs.
                    float value = Number(a[2]);
                    input = () => slider.value = value;
                    break;
                case "swipe":
                    Host.Touch(new Vector2(Number(a[1]), 0));
                    input = null;
                    break;
                case "drag": Drag(new Vector2(Number(a[1]), Number(a[2]))); return;
                case "key":
                    if (!Enum.TryParse(a[1], out KeyCode key)) { Console.WriteLine("no key " + a[1]); return; }
                    Host.Key(key);
                    input = null;
                    break;
                case "wait":
                    // Seconds become frames of 0.02 s, rounded to nearest: wait 1 runs 50 frames,
                    // wait 0.03 runs 1 (1.4999… after float rounding) and wait 0.01 runs none.
                    // Frames still pass at Time.timeScale 0, but game time then stands still.
                    for (int i = (int)Math.Round(Number(a[1]) / 0.02); i > 0; i--) Host.Frame();
                    return;
                case "move":
                    Rigidbody2D body = Part<Rigidbody2D>(a[1], "body");
                    if (body == null) return;
                    Vector3 position = new Vector3(Number(a[2]), Number(a[3]), 0);
                    // Velocity defaults to zero and spin to the body's current angular velocity,
                    // so move x y places and stops the body without touching its rotation speed.
                    Vector2 velocity = a.Length > 5 ? new Vector2(Number(a[4]), Number(a[5])) : new Vector2();
                    float spin = a.Length > 6 ? Number(a[6]) : body.angularVelocity;
                    input = () => { body.transform.position = position; body.velocity = velocity; body.angularVelocity = spin; };
                    break;
                case "collide":
                    GameObject first = Find(a[1]), second = Find(a[2]);
                    if (first == null || second == null) return;
                    // speed defaults to 0; Host.Collide reports it to both objects as the relative
                    // velocity (0, speed).
                    float speed = a.Length > 3 ? Number(a[3]) : 0;
                    input = () => Host.Collide(first, second, speed);
                    break;
                case "enter":
                case "exit":
                    GameObject inside = Find(a[1]), trigger = Find(a[2]);
                    if (inside == null || trigger == null) return;
                    // After enter, the pair stays in Host's trigger list, so OnTriggerStay2D
                    // follows every physics step until a matching exit.
                    input = () => Host.Trigger(inside, trigger, a[0] == "enter");
                    break;
                case "pause": input = Host.Pause; break;
                case "show":
                    // The remaining words are rejoined, so a path with spaces such as Main Camera
                    // survives the split.
                    if (a.Length == 1) Show(); else Show(string.Join(" ", a[1..]));
                    return;
                case "quit": Application.Quit(); return;
                default: Console.WriteLine("unknown command: " + line); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // Missing words raise IndexOutOfRangeException and unreadable numbers FormatException;
            // both end the command without a frame, while other exceptions reach the caller.
            Console.WriteLine("cannot read: " + line);
            return;
        }
        // This call is outside the try, so an exception from the closure or from a script during
        // the frame is not reported as cannot read.
        Host.Frame(input);
    }

    /// <summary>
    /// Invariant culture reads 0.5 the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null) Console.WriteLine("no object at " + path);
        return go;
    }

    /// <summary>The component of the object at path, saying so when there is none.</summary>
    static T Part<T>(string path, string what) where T : Component
    {
        GameObject go = Find(path);
        T part = go?.GetComponent<T>();
        // Only a missing component is reported here: Find has already reported a missing object,
        // and go?. keeps part null in that case.
        if (go != null && part == null) Console.WriteLine("no " + what + " at " + path);
        return part;
    }

    /// <summary>A pointer drag on the scroll view over three frames, from the screen's centre.</summary>
    static void Drag(Vector2 delta)
    {
        GameObject view = GameObject.Find("ScrollView");
        if (view == null) { Console.WriteLine("no scroll view here"); return; }
        // Each of the three frames gets a fresh event: begin at the centre, move by delta, end at
        // centre plus delta. Only handlers on the ScrollView object itself are called.
        Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
        Host.Frame(() => { foreach (IBeginDragHandler h in view.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(new PointerEventData { position = centre }); });
        Host.Frame(() => { foreach (IDragHandler h in view.GetComponents<IDragHandler>()) h.OnDrag(new PointerEventData { position = centre + delta, delta = delta }); });
        Host.Frame(() => { foreach (IEndDragHandler h in view.GetComponents<IEndDragHandler>()) h.OnEndDrag(new PointerEventData { position = centre + delta }); });
    }

    /// <summary>The scene's name, each active Text as "path = text", each active Button.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", volume " + AudioListener.volume + ", time scale " + Time.timeScale);
        foreach (GameObject go in Host.Objects())
        {
            // activeInHierarchy also skips objects under an inactive parent, such as the children
            // of the inactive OptionGroup.
            if (!go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null) Console.WriteLine(Path(go) + " = " + text.text.Replace("\r\n", " | "));
            Button button = go.GetComponent<Button>();
            if (button != null) Console.WriteLine("button " + Path(go) + (button.interactable ? "" : " (not interactable)"));
        }
    }

    /// <summary>Each active object at the path (a bare name at any depth), or a line saying there is none.</summary>
    static void Show(string path)
    {
        // A path with a slash is matched against the full Path, with any leading slash ignored, so
        // /Canvas/Option and Canvas/Option find the same object. A bare name such as Text matches
        // every active object of that name at any depth.
        List<GameObject> found = Host.Objects().FindAll(go => go.activeInHierarchy && (path.Contains('/') ? Path(go) == path.TrimStart('/') : go.name == path));
        if (found.Count == 0) Console.WriteLine("no object at " + path);
        foreach (GameObject go in found) Show(go);
    }

    /// <summary>One object: where it is and what its components hold.</summary>
    static void Show(GameObject go)
    {
        Console.WriteLine(Path(go) + " at " + go.transform.position + ", angle " + go.transform.eulerAngles.z);
        foreach (Component c in go.GetComponents<Component>())
        {
            // Only these component kinds print; any other, such as a collider or a game script,
            // gives null and is skipped below.
            string state = c switch
            {
                RectTransform r => "anchored at " + r.anchoredPosition,
                Text t => "text " + t.text.Replace("\r\n", " | ") + ", colour " + Show(t.color),
                Image i => "sprite " + i.sprite?.name + ", colour " + Show(i.color),
                SpriteRenderer r => "colour " + Show(r.color),
                Rigidbody2D b => "velocity " + b.velocity + ", spin " + b.angularVelocity + ", drag " + b.drag + ", angular drag " + b.angularDrag,
                Animator m => "trigger " + m.trigger,
                CanvasGroup g => "alpha " + g.alpha,
                ParticleSystem p => p.isPlaying ? "playing" : "stopped",
                AudioSource s => "clip " + s.clip?.name,
                Slider s => "value " + s.value,
                _ => null,
            };
            if (state != null) Console.WriteLine("  " + c.GetType().Name + ": " + state);
        }
    }

    static string Show(Color c)
    {
        // Two decimals in invariant culture, so half-transparent white prints as (1.00, 1.00,
        // 1.00, 0.50).
        return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", c.r, c.g, c.b, c.a);
    }

    static string Path(GameObject go)
    {
        // Built by recursion up the parents, for example Canvas/Option/Button_Resume in a hole
        // scene.
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }
}
