// Stand-in for the Unity player: makes one GameObject with LuaFramework.Main, runs frames at the
// game's frame rate and reads typed lines on standard input as the player's input and screen.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    const string Help = "commands: frames N | click PATH | type PATH TEXT | key down|up KEYCODE | slide PATH VALUE | add PATH TYPE | set PATH TYPE.MEMBER VALUE | tree [PATH] | quit";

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
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        GameObject go;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "frames": wait = int.Parse(words[1]); break;
                case "click": Click(Find(words[1])); break;
                case "type": Type(Find(words[1]), words.Length > 2 ? words[2] : ""); break;
                case "key":
                    Input.SetKey(Enum.Parse<KeyCode>(words[2], true), words[1] == "down");
                    break;
                case "slide":
                    go = Find(words[1]);
                    var bar = go.GetComponent<Slider>() ?? throw new InvalidOperationException(go.name + " has no Slider");
                    bar.value = float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture);
                    Console.WriteLine("slid " + go.name + " to " + bar.value);
                    break;
                // As the editor attaches a behaviour and fills its fields (developer tools such as TestClientExeCmd).
                case "add":
                    go = Find(words[1]);
                    Console.WriteLine("added " + go.AddComponent(GameType(words[2])).GetType().Name + " to " + go.name);
                    break;
                case "set":
                    go = Find(words[1]);
                    string[] parts = words[2].Split(' ', 2);
                    int dot = parts[0].LastIndexOf('.');
                    var target = go.GetComponent(GameType(parts[0].Substring(0, dot))) ?? throw new InvalidOperationException(go.name + " has no " + parts[0].Substring(0, dot));
                    string member = parts[0].Substring(dot + 1), value = parts.Length > 1 ? parts[1] : "";
                    var field = target.GetType().GetField(member);
                    var property = field == null ? target.GetType().GetProperty(member) : null;
                    Type kind = field?.FieldType ?? property?.PropertyType ?? throw new InvalidOperationException("no member " + member);
                    object converted = Convert.ChangeType(value, kind, System.Globalization.CultureInfo.InvariantCulture);
                    if (field != null) field.SetValue(target, converted); else property.SetValue(target, converted);
                    Console.WriteLine("set " + target.GetType().Name + "." + member + " = " + value);
                    break;
                case "tree":
                    var sb = new StringBuilder();
                    if (words.Length > 1) Print(Find(line.Substring(5).Trim()).transform, 0, sb);   // the path may hold spaces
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

    static void Click(GameObject go)
    {
        if (!go.activeInHierarchy) throw new InvalidOperationException(go.name + " is not active");
        var data = new PointerEventData(EventSystem.current);
        foreach (var c in go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go).ToList())
        {
            if (c is IPointerDownHandler down) down.OnPointerDown(data);
            if (c is IPointerUpHandler up) up.OnPointerUp(data);
            if (c is IPointerClickHandler click) click.OnPointerClick(data);
        }
        Console.WriteLine("clicked " + go.name);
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
