// The host's part: loads Splash, then reads commands until quit, end of input or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Application.quitting sets this flag, and Main tests it before each read, so a command that
    /// calls Application.Quit ends the loop once that command returns.
    /// </summary>
    static bool quit;

    /// <summary>
    /// The invariant culture makes move and wait parse a dot as the decimal point, and makes Show
    /// print one, on any machine. Register must run before the first Load, because Player.Frame
    /// looks the builder up by scene name.
    /// </summary>
    static Host()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        // LoadScene only queues the scene. The Player.Frame inside Load builds it and runs its
        // first Awake and Start before any command is read.
        Load("Splash");
        for (string line; !quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Run(line);
    }

    /// <summary>Loads a scene and runs the frame that builds and starts it.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Player.Frame();
    }

    /// <summary>An object of the current scene by name, inactive ones too.</summary>
    public static GameObject Find(string name) => Player.objects.Find(o => o.name == name);

    public static void Run(string line)
    {
        // Empty entries are dropped so repeated spaces don't shift the arguments. A blank line
        // gives no words, so FirstOrDefault gives null and the help text prints.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "click":
                    // The words after the method name are joined back with single spaces, so an
                    // argument may hold spaces, and it is empty when none are given. A missing
                    // object or method word throws IndexOutOfRangeException, which is caught
                    // below.
                    Click(words[1], words[2], string.Join(" ", words.Skip(3)));
                    break;
                case "press":
                case "release":
                    if (!Enum.TryParse(words[1], out KeyCode key)) Console.WriteLine("no key " + words[1]);
                    else if (words[0] == "press") Player.keys.Add(key);
                    else Player.keys.Remove(key);
                    break;
                case "move":
                    GameObject moved = Find(words[1]);
                    if (moved == null) Console.WriteLine("no object " + words[1]);
                    else moved.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
                    break;
                case "wait":
                    // Each frame is 0.02 s, so a second takes 50 frames. "wait 1.5" runs 75
                    // frames, and "wait 0.001" rounds to 0 and runs none.
                    for (int i = (int)Math.Round(double.Parse(words[1]) * 50); i > 0; i--) Player.Frame();
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: click OBJECT METHOD [ARG], press KEY, release KEY, move OBJECT X Y Z, wait SECONDS, show, quit");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("can't read: " + line);
        }
    }

    /// <summary>What a UI button does: calls a public method of a component of an active object.</summary>
    static void Click(string name, string method, string arg)
    {
        GameObject target = Find(name);
        if (target == null || !target.activeInHierarchy)
        {
            Console.WriteLine(target == null ? "no object " + name : name + " is not active");
            return;
        }
        // Components are tried in the order they were added. The first one with a public method of
        // that name and at most one parameter is called, and no later component is tried.
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            var call = behaviour.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
            if (call == null) continue;
            object[] args = [];
            if (call.GetParameters().Length == 1)
            {
                Type type = call.GetParameters()[0].ParameterType;
                // The argument is converted by the parameter type: int is parsed, GameObject is
                // looked up by name, and any other type gets the string unchanged. Only a failed
                // GameObject lookup gives null.
                object value = type == typeof(int) ? int.Parse(arg) : type == typeof(GameObject) ? Find(arg) : arg;
                if (value == null)
                {
                    Console.WriteLine("no object " + arg);
                    return;
                }
                args = [value];
            }
            try
            {
                // An exception thrown inside the called method arrives wrapped in
                // TargetInvocationException. Its inner message is printed and the host reads on.
                call.Invoke(behaviour, args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.Message);
            }
            return;
        }
        Console.WriteLine("no method " + method + " on " + name);
    }

    static void Show()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, skybox {RenderSettings.skybox?.name}, timeScale {Time.timeScale}");
        foreach (GameObject o in Player.objects.Where(o => o.activeInHierarchy))
        {
            string line = o.name;
            if (o.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
            // off is added only when the object has a Button and that button is not interactable.
            if (o.GetComponent<Button>() is { interactable: false }) line += " off";
            if (o.GetComponent<Rigidbody>() is Rigidbody body) line += $" at {Format(o.transform.position)} velocity {Format(body.velocity)}";
            Console.WriteLine(line);
        }
        foreach (var (key, value) in Player.prefs) Console.WriteLine($"{key} = {value}");
    }

    static string Format(Vector3 v) => $"({v.x}, {v.y}, {v.z})";
}
