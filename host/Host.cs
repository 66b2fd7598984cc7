// The host: a console program that plays Unity's part for the game's scripts. It reads commands from
// standard input, one a line (see README.md): adds behaviours as a scene would, runs frames, clicks
// buttons, sets and reads texts, and calls the methods a scene would wire to buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Keeps the behaviours added by name, turns each input line into one command, and prints answers
/// and errors on standard output. A failed command prints "error: " and its message, and the run
/// goes on.
/// </summary>
public class Host
{
    /// <summary>
    /// Keyed by the class name given to add. Adding the same name again replaces the entry, so
    /// later commands reach only the newest behaviour; the older one is not removed from the scene.
    /// </summary>
    readonly Dictionary<string, MonoBehaviour> added = new Dictionary<string, MonoBehaviour>();
    /// <summary>
    /// add and call look class names up in this assembly, so a name has to be the full name,
    /// namespace included.
    /// </summary>
    static readonly Assembly game = typeof(Item).Assembly;

    public static void Main()
    {
        // UTF-8 both ways lets non-ASCII text pass through commands and printed values unchanged.
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        new Host().Run(Console.In);
    }

    public Host()
    {
        // Engine state is static, so each new Host starts from an empty scene with the clock at 0.
        Engine.Reset();
    }

    /// <summary>
    /// Runs every command of the input; stops at its end or after quit.
    /// </summary>
    public void Run(TextReader input)
    {
        string line;
        // At the end of input the run stops without broadcasting OnApplicationQuit, unlike the
        // quit command.
        while ((line = input.ReadLine()) != null)
        {
            if (!Execute(line)) return;
        }
    }

    /// <summary>
    /// Runs one command line; false after quit.
    /// </summary>
    public bool Execute(string line)
    {
        List<string> words = Split(line);
        // Blank lines and comment-only lines do nothing.
        if (words.Count == 0) return true;
        try
        {
            // Only HostError becomes an error line. Any other exception thrown by a command passes
            // out of Execute.
            return Command(words[0], words.Skip(1).ToArray());
        }
        catch (HostError e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// Thrown for a malformed command; Execute prints its message after "error: ".
    /// </summary>
    class HostError : Exception
    {
        public HostError(string message) : base(message) { }
    }

    /// <summary>
    /// Returns false only for quit, which ends Run.
    /// </summary>
    bool Command(string command, string[] args)
    {
        switch (command)
        {
            case "add":
                Need(args, 1);
                Type type = game.GetType(args[0]);
                if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) throw new HostError("no behaviour " + args[0]);
                // The engine creates an object named after the class, fills its serialized fields
                // and runs Awake and OnEnable. Start waits for the next frame.
                added[args[0]] = Engine.AddToScene(type);
                break;
            case "frames":
                Need(args, 1);
                // dt defaults to 0.02 s. For example, "frames 10 0.1" runs ten frames and moves
                // Time.time forward by 1 s. The count is truncated, so "frames 2.9" runs two
                // frames.
                float dt = args.Length > 1 ? Number(args[1]) : 0.02f;
                for (int i = 0; i < (int)Number(args[0]); i++) Engine.Frame(dt);
                break;
            case "wait":
                Need(args, 1);
                // This is a real sleep in milliseconds, so code that reads the machine's clock
                // sees the time pass. For example, "wait 1.5" sleeps 1500 ms, but the engine clock
                // moves forward only by the single 0.02 s frame after it.
                Thread.Sleep((int)(Number(args[0]) * 1000));
                Engine.Frame(0.02f);
                break;
            case "click":
                Need(args, 1);
                GameObject clicked = Resolve(args[0]);
                // An inactive button could not be clicked in a scene, so it is refused here.
                if (!clicked.HasComponent(typeof(Button))) throw new HostError("no Button at " + args[0]);
                if (!clicked.activeInHierarchy) throw new HostError(args[0] + " is inactive");
                // An exception from the game's handler is logged and the command still counts as
                // done.
                Guard(() => clicked.GetComponent<Button>().Press());
                break;
            case "select":
                Need(args, 1);
                // The path is not checked for any component; any resolved object becomes the
                // selection.
                EventSystem.current.SetSelectedGameObject(Resolve(args[0]));
                break;
            case "call":
                Need(args, 2);
                Call(args[0], args[1], args.Skip(2).ToArray());
                break;
            case "text":
                Need(args, 1);
                GameObject labelled = Resolve(args[0]);
                // With a second word the text is set, otherwise it is printed. In both cases an
                // InputField takes precedence over a Text.
                if (args.Length > 1) SetText(labelled, args[1]);
                else Console.WriteLine(GetText(labelled));
                break;
            case "input":
                Need(args, 2);
                // The text is assigned directly, as if typed in full.
                Resolve(args[0]).GetComponent<InputField>().text = args[1];
                break;
            case "value":
                Need(args, 1);
                GameObject valued = Resolve(args[0]);
                // A Dropdown takes precedence over a Slider. A Dropdown value is parsed as a float
                // and truncated, so "value x 2.7" sets 2.
                if (args.Length < 2) Console.WriteLine(Format(valued.HasComponent(typeof(Dropdown)) ? valued.GetComponent<Dropdown>().value : valued.GetComponent<Slider>().value));
                else if (valued.HasComponent(typeof(Dropdown))) valued.GetComponent<Dropdown>().value = (int)Number(args[1]);
                else valued.GetComponent<Slider>().value = Number(args[1]);
                break;
            case "show":
                Need(args, 1);
                Show(Resolve(args[0]), args[0]);
                break;
            case "active":
                Need(args, 1);
                // Any word other than "true" deactivates the object. Reading prints
                // activeInHierarchy, so a child of an inactive parent reads false.
                if (args.Length > 1) Resolve(args[0]).SetActive(args[1] == "true");
                else Console.WriteLine(Format(Resolve(args[0]).activeInHierarchy));
                break;
            case "get":
                Need(args, 2);
                // The field path starts at a behaviour named in add; "get Shop items.0" reads
                // element 0 of the field items.
                Console.WriteLine(Format(Get(Added(args[0]), args[1])));
                break;
            case "pause":
                // Every behaviour in the scene gets OnApplicationPause(true); resume sends false.
                Engine.Broadcast("OnApplicationPause", true);
                break;
            case "resume":
                Engine.Broadcast("OnApplicationPause", false);
                break;
            case "quit":
                // The quit broadcast runs before Run stops reading.
                Engine.Broadcast("OnApplicationQuit");
                return false;
            default:
                throw new HostError("unknown command " + command);
        }
        return true;
    }

    /// <summary>
    /// Checks only the minimum count. Extra words are ignored, except by call, which passes them to
    /// the method.
    /// </summary>
    static void Need(string[] args, int n)
    {
        if (args.Length < n) throw new HostError("too few arguments");
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse the same under any locale. NumberStyles.Float
        // also accepts a sign and an exponent, such as "1e3", which gives 1000.
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) throw new HostError("not a number: " + s);
        return f;
    }

    /// <summary>
    /// Words split at spaces; double quotes hold words together; # starts a comment.
    /// </summary>
    static List<string> Split(string line)
    {
        // For example, `text a "hello world" # note` gives the words text, a and hello world. An
        // unclosed quote runs to the end of the line, and there is no way to escape a quote.
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line)
        {
            // Setting any here makes "" produce an empty word, and it lets quotes join text inside
            // a word: ab"c d" becomes "abc d".
            if (ch == '"') { quoted = !quoted; any = true; continue; }
            if (!quoted && ch == '#') break;
            if (!quoted && char.IsWhiteSpace(ch))
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
                continue;
            }
            word.Append(ch);
            any = true;
        }
        if (any) words.Add(word.ToString());
        return words;
    }

    /// <summary>
    /// Only behaviours created by add can be reached this way.
    /// </summary>
    MonoBehaviour Added(string className)
    {
        if (!added.TryGetValue(className, out MonoBehaviour mb)) throw new HostError(className + " was not added");
        return mb;
    }

    /// <summary>
    /// A root (&lt;Class&gt;, &lt;Class&gt;.&lt;field&gt; or an object's name), then /&lt;child index&gt; or /.. steps.
    /// </summary>
    GameObject Resolve(string path)
    {
        string[] steps = path.Split('/');
        GameObject go;
        // A dotted root counts as a field path only if the part before the dot is an added class
        // name. Otherwise the whole step is looked up as an object name, so an object named "A.b"
        // is still found.
        int dot = steps[0].IndexOf('.');
        if (dot > 0 && added.ContainsKey(steps[0].Substring(0, dot)))
        {
            object value = Get(added[steps[0].Substring(0, dot)], steps[0].Substring(dot + 1));
            // A field holding a component stands for the object that component is on.
            go = value as GameObject ?? (value as Component)?.gameObject;
            if (go == null) throw new HostError(steps[0] + " holds no object");
        }
        else if (added.TryGetValue(steps[0], out MonoBehaviour mb)) go = mb.gameObject;
        else go = GameObject.Find(steps[0]);
        foreach (string step in steps.Skip(1))
        {
            // For example, "Shop.panel/0/.." goes from the object in the field panel to its first
            // child and back. Negative indices are refused.
            if (step == "..") go = go.transform.parent.gameObject;
            else if (int.TryParse(step, out int i) && i >= 0) go = go.transform.GetChild(i).gameObject;
            else throw new HostError("bad path step " + step);
        }
        return go;
    }

    static string GetText(GameObject go)
    {
        // An InputField takes precedence over a Text on the same object.
        return go.HasComponent(typeof(InputField)) ? go.GetComponent<InputField>().text : go.GetComponent<Text>().text;
    }

    static void SetText(GameObject go, string text)
    {
        if (go.HasComponent(typeof(InputField))) go.GetComponent<InputField>().text = text;
        else go.GetComponent<Text>().text = text;
    }

    /// <summary>
    /// Prints every object in the subtree that has text, under paths built from child indices, such
    /// as "panel/1/0: Buy (inactive)". Children of an inactive object are still listed.
    /// </summary>
    static void Show(GameObject go, string path)
    {
        if (go.HasComponent(typeof(Text)) || go.HasComponent(typeof(InputField)))
            Console.WriteLine(path + ": " + GetText(go) + (go.activeInHierarchy ? "" : " (inactive)"));
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, path + "/" + i);
    }

    /// <summary>
    /// Follows field names (private too) and list indices from an object.
    /// </summary>
    static object Get(object obj, string fields)
    {
        // For example, "items.0.name" reads the field items, indexes a list with 0, and then reads
        // name.
        foreach (string name in fields.Split('.'))
        {
            if (obj == null) throw new HostError("null before " + name);
            if (obj is IList list && int.TryParse(name, out int i))
            {
                // A list of objects the scene would fill is made on demand, as children are.
                while (obj is List<GameObject> objects && objects.Count <= i) objects.Add(new GameObject("Element " + objects.Count));
                if (i < 0 || i >= list.Count) throw new HostError("no index " + name);
                obj = list[i];
                continue;
            }
            FieldInfo f = null;
            // Each base type is searched on its own with DeclaredOnly, because private fields of a
            // base class are not returned through the derived type.
            for (Type t = obj.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) { obj = f.GetValue(obj); continue; }
            // Properties are tried after fields, and only public ones are found.
            PropertyInfo p = obj.GetType().GetProperty(name);
            if (p == null) throw new HostError("no field " + name);
            obj = p.GetValue(obj);
        }
        return obj;
    }

    /// <summary>
    /// A public method of the added behaviour (as a scene wires a button to it), else a static one.
    /// </summary>
    void Call(string className, string methodName, string[] args)
    {
        added.TryGetValue(className, out MonoBehaviour target);
        // Instance methods are looked for only when the class was added. Otherwise the name is
        // searched in the game's assembly and then in the assembly holding GameObject.
        Type type = target?.GetType() ?? game.GetType(className) ?? typeof(GameObject).Assembly.GetType(className);
        if (type == null) throw new HostError("no class " + className);
        MethodInfo m = type.GetMethods(BindingFlags.Public | (target != null ? BindingFlags.Instance : 0) | BindingFlags.Static)
            .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
        if (m == null) throw new HostError("no public method " + className + "." + methodName + " with " + args.Length + " arguments");
        // Each word is converted to its parameter's type with the invariant culture, so "3"
        // becomes an int and "true" a bool. This happens before Guard runs.
        object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        Guard(() =>
        {
            object result = m.Invoke(m.IsStatic ? null : target, values);
            // A result is printed through Format; a void method prints nothing.
            if (m.ReturnType != typeof(void)) Console.WriteLine(Format(result));
        });
    }

    /// <summary>
    /// The game's exception is logged and the host goes on, as in Unity.
    /// </summary>
    static void Guard(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // A method called by reflection wraps the game's exception, so it is unwrapped to log
            // the one the game threw.
            Engine.LogException(e is TargetInvocationException ? e.InnerException : e);
        }
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            case string s: return s;
            case bool b: return b ? "true" : "false";
            // Numbers are printed in the invariant culture, so 0.5f prints "0.5". An enum is not
            // primitive and goes to the JSON case.
            case IFormattable f when value.GetType().IsPrimitive || value is decimal: return f.ToString(null, CultureInfo.InvariantCulture);
            case GameObject go: return go.name;
            // A component without an object falls through to JSON.
            case Component c when c.gameObject != null: return c.gameObject.name;
            default: return JsonUtility.ToJson(value);
        }
    }
}
