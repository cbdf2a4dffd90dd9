// The host's commands, shared by the player's loop and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Program falls back to this when the CASINO_SERVER variable is unset.
    /// </summary>
    public const string DefaultServer = "ws://127.0.0.1:8765/";
    public static string ServerUrl = DefaultServer;

    /// <summary>Registers the scenes and loads scene 0, which connects to the server.</summary>
    public static void Boot(string serverUrl)
    {
        // The URL is stored before Engine.Start(0), so scene 0 is started only after ServerUrl
        // holds the new value.
        ServerUrl = serverUrl;
        Engine.Reset();
        Scenes.Register();
        Engine.Start(0);
    }

    /// <summary>
    /// Runs one input line and returns its reply, empty when the command has nothing to report. The
    /// first word picks the command; everything after the first space, inner spaces kept, becomes
    /// rest, so "type Input_UserName ann lee" gives rest "Input_UserName ann lee". A blank line
    /// returns "" without running a frame.
    /// </summary>
    public static string Command(string line)
    {
        string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        string rest = parts.Length > 1 ? parts[1] : "";
        // A pending start gets one frame before the command runs, so the command acts on the state
        // that frame leaves.
        if (Engine.StartPending) Engine.Frame();
        try
        {
            switch (parts[0])
            {
                case "show": return Show();
                case "type": return Type(rest);
                case "toggle": return SetToggle(rest);
                case "click": return Click(rest, 0);
                case "rclick": return Click(rest, 1);
                case "press": return Hold(rest);
                case "release": return Hold(null);
                case "call": return Call(rest);
                case "wait":
                    // The invariant culture makes "0.5" mean half a second on any locale; text
                    // that doesn't parse lands in the catch below.
                    Engine.RunFor(double.Parse(rest, CultureInfo.InvariantCulture));
                    return "";
                case "quit":
                    // Only a flag: Program's loop checks it at the top of its next pass and stops.
                    Engine.QuitRequested = true;
                    return "";
                default: return "unknown command: " + parts[0];
            }
        }
        catch (Exception e)
        {
            // Any exception becomes a reply instead of ending the loop. Call invokes through
            // reflection, which wraps the method's own exception, so the inner message is the one
            // reported.
            return "error: " + (e is TargetInvocationException t ? t.InnerException : e).Message;
        }
    }

    /// <summary>
    /// Throws instead of returning null, so every command that names an absent object replies
    /// "error: no object named X".
    /// </summary>
    static GameObject Named(string name)
    {
        GameObject go = Engine.FindAny(name);
        if (go == null) throw new ArgumentException("no object named " + name);
        return go;
    }

    /// <summary>
    /// True when the object or any ancestor has zero x scale; Show marks such active but
    /// scaled-shut objects "(closed)".
    /// </summary>
    static bool Hidden(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.localScale.x == 0) return true;
        return false;
    }

    /// <summary>The active scene, then each active Text, InputField, Toggle, Button and Image by object name.</summary>
    public static string Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        StringBuilder sb = new StringBuilder();
        sb.Append("scene ").Append(scene.name).Append(" (").Append(scene.buildIndex).Append(")");
        // Inactive objects, row templates included, are skipped. One object can print several
        // lines, one per component it has, in the order Text, InputField, Toggle, Button, Image.
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string hidden = Hidden(go) ? " (closed)" : "";
            Text text = go.GetComponent<Text>();
            if (text != null) sb.Append("\nText ").Append(go.name).Append(": \"").Append(text.text).Append('"').Append(hidden);
            InputField input = go.GetComponent<InputField>();
            if (input != null) sb.Append("\nInputField ").Append(go.name).Append(": \"").Append(input.text).Append('"').Append(hidden);
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) sb.Append("\nToggle ").Append(go.name).Append(": ").Append(toggle.isOn ? "on" : "off").Append(hidden);
            Button button = go.GetComponent<Button>();
            if (button != null) sb.Append("\nButton ").Append(go.name).Append(button.interactable ? "" : " (not interactable)").Append(hidden);
            Image image = go.GetComponent<Image>();
            // Disabled images and images without a sprite are left out of the listing.
            if (image != null && image.enabled && image.sprite != null) sb.Append("\nImage ").Append(go.name).Append(": ").Append(image.sprite.name).Append(hidden);
        }
        return sb.ToString();
    }

    static string Type(string rest)
    {
        // Only the first space splits, so the typed text keeps its spaces; with no text the field
        // is emptied.
        string[] p = rest.Split(' ', 2);
        Named(p[0]).GetComponent<InputField>().text = p.Length > 1 ? p[1] : "";
        return "";
    }

    static string SetToggle(string rest)
    {
        string[] p = rest.Split(' ');
        // Any word other than "on" turns the toggle off.
        Named(p[0]).GetComponent<Toggle>().isOn = p[1] == "on";
        return "";
    }

    /// <summary>A Button's onClick, or else a press of the mouse button with the pointer over the object.</summary>
    static string Click(string name, int button)
    {
        GameObject go = Named(name.Trim());
        Button b = go.GetComponent<Button>();
        // Only a left click on an object with a Button goes straight to onClick; a
        // non-interactable or inactive button gives a plain reply, not an "error:" one.
        if (button == 0 && b != null)
        {
            if (!b.interactable || !go.activeInHierarchy) return name + " is not interactable";
            b.onClick.Invoke();
            return "";
        }
        // Every other click moves the pointer over the object and clicks through Engine, then runs
        // frames until no input is pending, so the click has been handled when the reply returns.
        Engine.PointerOver(go);
        Engine.Click(button);
        while (Engine.InputPending) Engine.Frame();
        return "";
    }

    /// <summary>Holds the left mouse button down with the pointer over object NAME, or with null releases it.</summary>
    static string Hold(string name)
    {
        if (name == null) Engine.Release(0);
        else
        {
            Engine.PointerOver(Named(name.Trim()));
            Engine.Press(0);
        }
        while (Engine.InputPending) Engine.Frame();
        return "";
    }

    /// <summary>What a scene's button, toggle or input event would call: Script.Method with at most one argument.</summary>
    static string Call(string rest)
    {
        // "call DoubleChanceHendler.AC on" gives target ["DoubleChanceHendler", "AC"] and the
        // argument "on"; AC takes a bool, as a Toggle listener must, so Arg turns "on" into true.
        string[] p = rest.Split(' ', 2);
        string[] target = p[0].Split('.');
        System.Type type = FindType(target[0]);
        // The first active object carrying such a component is used, in Engine.Objects order.
        MonoBehaviour mb = Engine.Objects.Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent(type) as MonoBehaviour).FirstOrDefault(c => c != null);
        if (mb == null) throw new ArgumentException("no active " + target[0]);
        MethodInfo m = null;
        // Walks from the component's own type up its base types, looking only at each level's own
        // methods, public or not; the first method with that name and the right parameter count
        // (one with an argument, else none) wins, so a derived declaration hides a base one.
        for (System.Type t = mb.GetType(); t != null && m == null; t = t.BaseType)
            m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == target[1] && x.GetParameters().Length == (p.Length > 1 ? 1 : 0));
        if (m == null) throw new ArgumentException("no method " + p[0]);
        object[] args = p.Length > 1 ? new[] { Arg(p[1], m.GetParameters()[0].ParameterType) } : null;
        m.Invoke(mb, args);
        return "";
    }

    static System.Type FindType(string name)
    {
        // Looked up by name in the assembly that holds GS, so only types of that assembly can be
        // called.
        System.Type t = typeof(GS).Assembly.GetType(name);
        if (t == null) throw new ArgumentException("no script " + name);
        return t;
    }

    static object Arg(string text, System.Type type)
    {
        // Only "on" and "true" give true; any other text, "1" included, gives false.
        if (type == typeof(bool)) return text == "on" || text == "true";
        if (type == typeof(string)) return text;
        // Other types go through Convert.ChangeType with the invariant culture, so "10" for an int
        // parameter gives 10; text that doesn't fit throws and Command reports it.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
