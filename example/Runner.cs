using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The example host: does the engine's part for the game's scripts on the engine stand-in. The run
/// starts at scene 0 and takes one command a line from standard input (see the README).
/// </summary>
public static class Runner
{
    public static void Main()
    {
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        Host.Reset();
        Scenes.Register();
        Host.Load(0);
    }

    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            switch (w[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / 0.02f); i > 0 && !Host.quit; i--) Host.Step();
                    break;
                case "key":
                    Host.Press(Enum.Parse<KeyCode>(w[1]));
                    Host.Step();
                    break;
                case "send":
                    if (w.Length > 3) Active(w[1]).SendMessage(w[2], int.Parse(w[3]));
                    else Active(w[1]).SendMessage(w[2]);
                    break;
                case "enter":
                    Active(w[1]).SendMessage("OnTriggerEnter", Active(w[2]).GetComponent<Collider>() ?? throw new ArgumentException(w[2] + " has no collider"));
                    break;
                case "hit":
                    Active(w[1]).SendMessage("OnCollisionEnter", new Collision(Active(w[2])));
                    break;
                case "pref":
                    PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                    break;
                case "load":
                    Host.Load(int.Parse(w[1]));
                    break;
                case "show":
                    Console.WriteLine(Show(Host.Find(w[1]) ?? throw new ArgumentException("no object " + w[1])));
                    break;
                default:
                    throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("error: " + ex.Message);
        }
        if (Host.quit) Console.WriteLine("quit");
    }

    // Physics and buttons only reach objects that are active in the scene.
    static GameObject Active(string path)
    {
        GameObject go = Host.Find(path) ?? throw new ArgumentException("no object " + path);
        return go.activeInHierarchy ? go : throw new ArgumentException(path + " is inactive");
    }

    static string Show(GameObject go)
    {
        Transform t = go.transform;
        StringBuilder s = new StringBuilder($"{go.name} active={go.activeInHierarchy} position={t.localPosition} euler={t.localEulerAngles} scale={t.localScale}");
        foreach (Component c in Host.Components(go))
        {
            if (c is Transform) continue;
            s.Append(" | ").Append(c.GetType().Name);
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                s.Append(' ').Append(f.Name).Append('=').Append(Text(f.GetValue(c)));
            foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                s.Append(' ').Append(p.Name).Append('=').Append(Text(p.GetValue(c)));
        }
        return s.ToString();
    }

    static string Text(object value)
    {
        if (value is Component c) return c.gameObject.name;
        if (value is Array a)
        {
            string[] items = new string[a.Length];
            for (int i = 0; i < a.Length; i++) items[i] = Text(a.GetValue(i));
            return "[" + string.Join(", ", items) + "]";
        }
        if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
        return value == null ? "null" : value.ToString();
    }
}
