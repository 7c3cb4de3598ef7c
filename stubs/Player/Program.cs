// Stand-in for the Unity player: makes one GameObject with LuaFramework.Main, runs frames at the
// game's frame rate and reads typed lines on standard input as the player's input and screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    const string Help = "commands: frames N | click PATH [X Y] | mouse X Y | mouse down [PATH] | mouse up | gui LABEL | type PATH TEXT | key down|up KEYCODE | slide PATH VALUE | add PATH TYPE | set PATH TYPE.MEMBER VALUE | tree [PATH] | quit (a PATH with spaces in quotes)";
    static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

    // The mouse: on the screen in pixels from the bottom left, its button held on the scene, or pressed on a control
    // (the EventSystem's press, which nothing raycasts here, so the control is named), with that press's event data.
    static Vector2 mouse;
    static bool mouseHeld, dragging;
    static GameObject pressed;
    static PointerEventData pointer;

    static int Main(string[] args)
    {
        Application.targetFrameRate = LuaFramework.AppConst.GameFrameRate;
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        new GameObject("Main").AddComponent<LuaFramework.Main>();
        Console.WriteLine("player started; " + Help);
        var clock = Stopwatch.StartNew();
        long frame = 0;
        int wait = 0;
        double frameSeconds = 1.0 / Application.targetFrameRate;
        while (true)
        {
            EngineLoop.RunFrame();
            frame++;
            if (wait > 0) wait--;
            while (wait == 0 && lines.TryTake(out string line))
            {
                if (!Run(line.Trim(), ref wait)) return 0;
            }
            if (wait == 0 && lines.IsCompleted) return 0;
            double ahead = frame * frameSeconds - clock.Elapsed.TotalSeconds;
            if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }
    }

    static bool Run(string line, ref int wait)
    {
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] words = Words(line, line.Split(' ')[0] switch { "click" or "set" => 4, "tree" or "gui" => 2, _ => 3 });
        GameObject go;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "frames": wait = int.Parse(words[1]); break;
                case "click":
                    if (words.Length > 3) Move(words[2], words[3]);
                    go = Press(Find(words[1]));
                    Release();
                    Console.WriteLine("clicked " + go.name + " at " + mouse);
                    break;
                case "mouse":
                    if (words[1] == "down" && words.Length > 2) Press(Find(words[2]));
                    else if (words[1] == "up" && pressed != null) Release();
                    else if (words[1] == "down" || words[1] == "up")
                    {
                        if (words[1] == "down") Deselect(null);
                        Input.SetMouse(mouse, mouseHeld = words[1] == "down");
                    }
                    else Move(words[1], words[2]);
                    Console.WriteLine("mouse at " + mouse + (pressed != null ? " on " + pressed.name : mouseHeld ? " held" : ""));
                    wait = 1;   // one frame reads each step
                    break;
                case "gui":
                    GUI.Press(words[1]);
                    Console.WriteLine("pressed the OnGUI button " + words[1]);
                    break;
                case "type": Type(Find(words[1]), words.Length > 2 ? words[2] : ""); break;
                case "key":
                    Input.SetKey(Enum.Parse<KeyCode>(words[2], true), words[1] == "down");
                    break;
                case "slide":
                    go = Find(words[1]);
                    var bar = go.GetComponent<Slider>() ?? throw new InvalidOperationException(go.name + " has no Slider");
                    bar.value = float.Parse(words[2], Invariant);
                    Console.WriteLine("slid " + go.name + " to " + bar.value);
                    break;
                // As the editor attaches a behaviour and fills its fields (developer tools such as TestClientExeCmd):
                // its public string fields hold "" before it wakes.
                case "add":
                    go = Find(words[1]);
                    Component added;
                    EngineLoop.suppressLifecycle++;
                    try
                    {
                        added = go.AddComponent(GameType(words[2]));
                        foreach (var f in added.GetType().GetFields().Where(f => f.FieldType == typeof(string) && !f.IsStatic && f.GetValue(added) == null))
                            f.SetValue(added, "");
                    }
                    finally { EngineLoop.suppressLifecycle--; }
                    added.EngineOnAdd();
                    added.RefreshState();
                    Console.WriteLine("added " + added.GetType().Name + " to " + go.name);
                    break;
                case "set":
                    go = Find(words[1]);
                    int dot = words[2].LastIndexOf('.');
                    var target = go.GetComponent(GameType(words[2].Substring(0, dot))) ?? throw new InvalidOperationException(go.name + " has no " + words[2].Substring(0, dot));
                    string member = words[2].Substring(dot + 1), value = words.Length > 3 ? words[3] : "";
                    var field = target.GetType().GetField(member);
                    var property = field == null ? target.GetType().GetProperty(member) : null;
                    Type kind = field?.FieldType ?? property?.PropertyType ?? throw new InvalidOperationException("no member " + member);
                    object converted = Convert.ChangeType(value, kind, Invariant);
                    if (field != null) field.SetValue(target, converted); else property.SetValue(target, converted);
                    Console.WriteLine("set " + target.GetType().Name + "." + member + " = " + value);
                    break;
                case "tree":
                    var sb = new StringBuilder();
                    if (words.Length > 1) Print(Find(words[1]).transform, 0, sb);
                    else foreach (var root in EngineLoop.RootObjects.ToList()) Print(root.transform, 0, sb);
                    Console.Write(sb);
                    break;
                default: Console.WriteLine(Help); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + line + ": " + e.Message);
        }
        return true;
    }

    static Type GameType(string name) =>
        typeof(LuaFramework.Main).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? throw new ArgumentException("no game or engine type " + name);

    // A path starts at a root object: "UGUIRootCanvas/UGUILoginPanel/goBody/fightBtn".
    static GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        foreach (var root in EngineLoop.RootObjects.ToList())
        {
            if (root.name != parts[0]) continue;
            Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("no object at " + path);
    }

    // The line's first n-1 words (one in quotes may hold spaces: "Scene6301/Main Camera"), then the rest of it.
    static string[] Words(string line, int n)
    {
        var words = new List<string>();
        for (line = line.Trim(); line.Length > 0; line = line.TrimStart())
        {
            bool quoted = line[0] == '"';
            int end = quoted ? line.IndexOf('"', 1) : line.IndexOf(' ');
            if (words.Count == n - 1 && !(quoted && end == line.Length - 1)) { words.Add(line); break; }
            if (end < 0) end = line.Length;
            words.Add(quoted ? line.Substring(1, end - 1) : line.Substring(0, end));
            line = line.Substring(Math.Min(end + 1, line.Length));
        }
        return words.ToArray();
    }

    // A press on the control go, as the EventSystem gives it to the control under the mouse.
    static GameObject Press(GameObject go)
    {
        if (!go.activeInHierarchy) throw new InvalidOperationException(go.name + " is not active");
        Deselect(go);
        pressed = go;
        dragging = false;
        pointer = new PointerEventData(EventSystem.current) { position = mouse };
        Send<IPointerDownHandler>(h => h.OnPointerDown(pointer));
        return go;
    }

    // As Unity's input module: a press on anything but the selected object clears the selection.
    static void Deselect(GameObject go)
    {
        var events = EventSystem.current;
        if (events != null && events.currentSelectedGameObject != go) events.SetSelectedGameObject(null);
    }

    static void Release()
    {
        Send<IPointerUpHandler>(h => h.OnPointerUp(pointer));
        // No OnDrop is sent; Unity's input module sends OnDrop to the object under the pointer
        // before OnEndDrag.
        if (dragging) Send<IEndDragHandler>(h => h.OnEndDrag(pointer));
        else Send<IPointerClickHandler>(h => h.OnPointerClick(pointer));
        pressed = null;
    }

    // The mouse moves: a move while it is held on the scene is OnGUI's MouseDrag; one while pressed on a control drags it.
    static void Move(string x, string y)
    {
        mouse = new Vector2(float.Parse(x, Invariant), float.Parse(y, Invariant));
        Input.SetMouse(mouse, mouseHeld);
        if (pressed == null) return;
        pointer.delta = mouse - pointer.position;
        pointer.position = mouse;
        // Any move at all begins a drag here, where Unity's EventSystem waits until the pointer
        // has moved past its drag threshold.
        if (!dragging) Send<IBeginDragHandler>(h => h.OnBeginDrag(pointer));
        dragging = true;
        Send<IDragHandler>(h => h.OnDrag(pointer));
    }

    /// <summary>
    /// Every handler of T on the pressed object itself is called, disabled behaviours included, and
    /// none on its parents; Unity's input module sends the event only to active, enabled handlers
    /// on the nearest object up the hierarchy that has one.
    /// </summary>
    static void Send<T>(Action<T> call) where T : class
    {
        foreach (var c in pressed.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == pressed).ToList())
            if (c is T handler) call(handler);
    }

    static void Type(GameObject go, string text)
    {
        var field = go.GetComponent<InputField>();
        if (field == null) throw new InvalidOperationException(go.name + " has no InputField");
        field.text = text;
        Console.WriteLine("typed into " + go.name + ": " + field.text);
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeSelf) return;
        sb.Append(' ', depth * 2).Append(t.name);
        var text = t.GetComponent<Text>();
        if (text != null) sb.Append(" \"").Append(text.text).Append('"');
        var image = t.GetComponent<Image>();
        if (image != null && image.sprite != null) sb.Append(" [image ").Append(image.sprite.name).Append(']');
        var input = t.GetComponent<InputField>();
        if (input != null) sb.Append(" [input \"").Append(input.text).Append("\"]");
        var toggle = t.GetComponent<Toggle>();
        if (toggle != null) sb.Append(toggle.isOn ? " [on]" : " [off]");
        var slider = t.GetComponent<Slider>();
        if (slider != null) sb.Append(" [").Append(slider.value.ToString("0.##")).Append(']');
        foreach (var audio in t.GetComponentsInChildren<AudioSource>(true).Where(a => a.transform == t))
            if (audio.clip != null) sb.Append(" [sound ").Append(audio.clip.name).Append(audio.isPlaying ? " playing" : " stopped").Append(" at ").Append(audio.volume.ToString("0.###")).Append(']');
        // Objects of the scene (not of a canvas) show where they stand.
        if (!(t is RectTransform) && t.GetComponentInParent<Canvas>() == null) sb.Append(" @").Append(t.position);
        sb.AppendLine();
        foreach (Transform child in t) Print(child, depth + 1, sb);
    }
}
