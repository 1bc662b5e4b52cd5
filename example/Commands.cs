/*
 * Turns typed lines into game actions and queries, printing one result line for each. Execute
 * splits a line into words, with quotes grouping words, and dispatches on the first word. Actions
 * that touch the UI run inside one EngineHost.Frame through Act, while stick, mouse and wait go
 * straight to EngineHost. A Mistake marks bad input and is printed as an error, while an exception
 * thrown by game code during an action goes to EngineHost.ReportError and the command carries on.
 * Objects are found by name, active ones first, and reflection reaches component methods, fields
 * and properties of any visibility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The typed commands, one a line: each prints what it did or the error. An action (call, click,
/// set, drag, press, release) takes one frame, as a tap is handled inside a frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Instance members only, public or not; used both to look up methods for call and to read
    /// fields and properties for get.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Runs one line; false once the game should end (quit, or the game quit).</summary>
    public static bool Execute(string line)
    {
        // A blank line, or one whose first word starts with #, returns true straight away without
        // checking QuitRequested.
        List<string> args = Split(line);
        if (args.Count == 0 || args[0].StartsWith("#"))
            return true;
        try
        {
            switch (args[0])
            {
                case "call":
                    // Need counts the command word as well, so Need(args, 3) asks for two
                    // arguments.
                    Need(args, 3);
                    // Call runs inside the lambda, so a Mistake it raises is thrown inside the
                    // frame and rethrown by Act once the frame is over.
                    Act(() => Call(args), "called " + args[2] + " on " + args[1]);
                    break;
                case "click":
                    Need(args, 2);
                    // Active limits clicks to active objects; Component throws a Mistake when the
                    // object has no Button.
                    Act(() => Component<Button>(Active(args[1])).onClick.Invoke(), "clicked " + args[1]);
                    break;
                case "set":
                    Need(args, 3);
                    Act(() => Set(Active(args[1]), args[2]), "set " + args[1] + " = " + args[2]);
                    break;
                case "drag":
                    Need(args, 2);
                    Act(() => Trigger(Active(args[1]), EventTriggerType.Drag), "dragged " + args[1]);
                    break;
                case "press":
                    Need(args, 2);
                    Act(() => Trigger(Active(args[1]), EventTriggerType.PointerDown), "pressed " + args[1]);
                    break;
                case "release":
                    Need(args, 2);
                    Act(() => Trigger(Active(args[1]), EventTriggerType.PointerUp), "released " + args[1]);
                    break;
                case "stick":
                    Need(args, 3);
                    // Number parses with the invariant culture, so "0.5" is accepted and "0,5" is
                    // refused before either axis is set.
                    EngineHost.SetAxis("Horizontal", Number(args[1]));
                    EngineHost.SetAxis("Vertical", Number(args[2]));
                    Print("stick " + args[1] + " " + args[2]);
                    break;
                case "mouse":
                    Need(args, 3);
                    EngineHost.SetAxis("Mouse X", Number(args[1]));
                    EngineHost.SetAxis("Mouse Y", Number(args[2]));
                    Print("mouse " + args[1] + " " + args[2]);
                    break;
                case "wait":
                    Need(args, 2);
                    // wait is not wrapped in Act; it steps the engine by the given number of
                    // seconds.
                    EngineHost.Step(Number(args[1]));
                    Print("waited " + args[1] + " s");
                    break;
                case "show":
                    // Without an argument every root is listed. Any can return an inactive object,
                    // but ShowTexts then prints nothing because that object is inactive itself.
                    Show(args.Count > 1 ? Any(args[1]) : null);
                    break;
                case "get":
                    Need(args, 3);
                    // get uses Any, so fields of inactive objects can be read too.
                    Print(args[1] + " " + args[2] + " = " + Get(Any(args[1]), args[2]));
                    break;
                case "quit":
                    Print("bye");
                    // quit ends the session at once, without checking QuitRequested.
                    return false;
                default:
                    throw new Mistake("unknown command '" + args[0] + "' (call, click, set, stick, mouse, drag, press, release, wait, show, get, quit)");
            }
        }
        catch (Exception e)
        {
            // Every exception, including a Mistake rethrown by Act, is printed here and the
            // session goes on.
            Print("error: " + e.Message);
        }
        // A quit request made by the game during this command ends the session once the command
        // has finished.
        return !EngineHost.QuitRequested;
    }

    static void Print(string line)
    {
        EngineHost.Print(line);
    }

    // A typed line that the host's own checks refuse: printed as a typing mistake.
    sealed class Mistake : Exception
    {
        public Mistake(string message) : base(message)
        {
        }
    }

    // The action is handled inside one frame, as a tap is; an exception in the game's code is
    // reported and the frame goes on, as the engine logs it and goes on.
    static void Act(Action action, string done)
    {
        // Held outside the frame and thrown after it, so a typing mistake reaches the catch in
        // Execute and prints as an error, while exceptions from game code are reported inside the
        // frame.
        Mistake wrong = null;
        EngineHost.Frame(EngineHost.FixedStep, () =>
        {
            try
            {
                action();
                // The done line is printed only when the action returned without throwing.
                Print(done);
            }
            catch (Mistake e)
            {
                wrong = e;
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps an exception thrown by the invoked method, so the inner
                // exception is reported to show the real failure.
                EngineHost.ReportError(done, e.InnerException);
            }
            catch (Exception e)
            {
                EngineHost.ReportError(done, e);
            }
        });
        if (wrong != null)
            throw wrong;
    }

    static void Need(List<string> args, int count)
    {
        // For example, "click" alone has 1 word, fewer than 2, and gives "click needs 1
        // argument(s)".
        if (args.Count < count)
            throw new Mistake(args[0] + " needs " + (count - 1) + " argument(s)");
    }

    static float Number(string s)
    {
        float value;
        // NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
        // separators.
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            throw new Mistake("'" + s + "' is not a number");
        return value;
    }

    /// <summary>
    /// Example: call "Canvas ui" A.B 3 becomes call, Canvas ui, A.B and 3. A quote can start or end
    /// in the middle of a word (ab"c d" gives abc d), and an unclosed quote runs to the end of the
    /// line.
    /// </summary>
    static List<string> Split(string line)
    {
        List<string> args = new List<string>();
        StringBuilder current = null;
        bool quoted = false;
        foreach (char ch in line.Trim())
        {
            if (ch == '"')
            {
                quoted = !quoted;
                // The builder is created on a quote, so a pair of empty quotes gives an empty
                // argument instead of nothing.
                current = current ?? new StringBuilder();
            }
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (current != null)
                    args.Add(current.ToString());
                current = null;
            }
            else
            {
                current = (current ?? new StringBuilder()).Append(ch);
            }
        }
        if (current != null)
            args.Add(current.ToString());
        return args;
    }

    // What a player can touch: an active object.
    static GameObject Active(string name)
    {
        // GameObject.Find returns only active objects, so an inactive control cannot be clicked,
        // set or dragged.
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new Mistake("no active object '" + name + "'");
        return go;
    }

    // What a reader may look at: an active object first, else any object of the scene.
    static GameObject Any(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go != null)
            return go;
        // Fallback for inactive objects: the first object in the order of SceneObjects whose name
        // matches.
        foreach (GameObject g in EngineHost.SceneObjects())
        {
            if (g.name == name)
                return g;
        }
        throw new Mistake("no object '" + name + "'");
    }

    static T Component<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        if (c == null)
            throw new Mistake(go.name + " has no " + typeof(T).Name);
        return c;
    }

    // A wired call may target a component of the object or of one of its parents.
    static Component Named(GameObject go, string type)
    {
        // Walks from the object up to the root, and the nearest component of that type name wins.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            Component c = t.gameObject.GetComponent(type);
            if (c != null)
                return c;
        }
        throw new Mistake(go.name + " (or its parents) has no " + type);
    }

    static void Call(List<string> args)
    {
        // "Quests.Start" splits into two parts; a name with no dot or with two dots is refused.
        string[] parts = args[2].Split('.');
        if (parts.Length != 2)
            throw new Mistake("call OBJECT Component.Method [arg]");
        Component target = Named(Active(args[1]), parts[0]);
        MethodInfo m = target.GetType().GetMethod(parts[1], Members);
        if (m == null)
            throw new Mistake(parts[0] + " has no method " + parts[1]);
        ParameterInfo[] ps = m.GetParameters();
        // Example: call actor ActorMove.Go 1 2 has 5 words, so the method must take exactly 2
        // parameters.
        if (ps.Length != args.Count - 3)
            throw new Mistake(parts[1] + " takes " + ps.Length + " argument(s)");
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            try
            {
                // Each word is converted to its parameter's type with the invariant culture, for
                // example "0.5" to float or "true" to bool. Only a FormatException is turned into
                // a Mistake here; any other conversion failure reaches Act as a game exception.
                values[i] = Convert.ChangeType(args[3 + i], ps[i].ParameterType, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new Mistake("'" + args[3 + i] + "' is not a " + ps[i].ParameterType.Name);
            }
        }
        object result = m.Invoke(target, values);
        // A method that returns IEnumerator is started as a coroutine on its target, which must
        // then be a MonoBehaviour for the cast to succeed.
        if (result is IEnumerator routine)
            ((MonoBehaviour)target).StartCoroutine(routine);
    }

    static void Set(GameObject go, string value)
    {
        // Slider is checked first, then Dropdown, then InputField, so an object with several of
        // them only has the first one set. A dropdown value is truncated, so "2.7" gives 2.
        if (go.GetComponent<Slider>() != null)
            go.GetComponent<Slider>().value = Number(value);
        else if (go.GetComponent<Dropdown>() != null)
            go.GetComponent<Dropdown>().value = (int)Number(value);
        else if (go.GetComponent<InputField>() != null)
            go.GetComponent<InputField>().text = value;
        else
            throw new Mistake(go.name + " has no Slider, Dropdown or InputField");
    }

    // The object's EventTrigger entries of that kind: a drag, or a held control pressed or let go.
    static void Trigger(GameObject go, EventTriggerType kind)
    {
        // The array copy lets a handler add or remove entries while the loop runs. Entries of
        // other kinds are skipped, and when none match nothing runs but the done line is still
        // printed.
        foreach (EventTrigger.Entry entry in Component<EventTrigger>(go).triggers.ToArray())
        {
            if (entry.eventID == kind)
                entry.callback.Invoke(new BaseEventData());
        }
    }

    static string Get(GameObject go, string path)
    {
        string[] parts = path.Split('.');
        if (parts.Length != 2)
            throw new Mistake("get OBJECT Component.field");
        // The first part "GameObject" reads the object itself. Any other first part is a component
        // type name, looked up on the object or its parents.
        object target = parts[0] == "GameObject" ? go : (object)Named(go, parts[0]);
        Type type = target.GetType();
        FieldInfo f = type.GetField(parts[1], Members);
        // A field wins over a property of the same name.
        PropertyInfo p = f == null ? type.GetProperty(parts[1], Members) : null;
        if (f == null && p == null)
            throw new Mistake(parts[0] + " has no field " + parts[1]);
        return Format(f != null ? f.GetValue(target) : p.GetValue(target));
    }

    static string Format(object value)
    {
        // The second test catches destroyed Unity objects, which compare equal to null although
        // the reference is not null.
        if (value == null || (value is UnityEngine.Object o && o == null))
            return "null";
        if (value is UnityEngine.Object named)
            return named.name;
        // Strings are tested before IEnumerable, so a string prints whole instead of as a list of
        // characters.
        if (value is string s)
            return s;
        // Numbers and other formattables use the invariant culture and the default format, so 0.5f
        // prints as 0.5.
        if (value is IFormattable f)
            return f.ToString(null, CultureInfo.InvariantCulture);
        // Lists and arrays print as [a, b], each item formatted by the same rules, so a list of
        // GameObjects prints their names.
        if (value is IEnumerable list)
        {
            List<string> items = new List<string>();
            foreach (object item in list)
                items.Add(Format(item));
            return "[" + string.Join(", ", items) + "]";
        }
        return value.ToString();
    }

    // The screen: every active text with something in it, in scene order.
    static void Show(GameObject under)
    {
        // The header shows the scene name and Time.time to two decimals, for example "scene
        // kordon, 3.50 s".
        Print("scene " + EngineHost.ActiveSceneName + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
        if (under != null)
            ShowTexts(under.transform);
        else
        {
            foreach (GameObject root in EngineHost.RootObjects())
                ShowTexts(root.transform);
        }
    }

    static void ShowTexts(Transform t)
    {
        // activeSelf is checked on every node, so an inactive parent hides its whole subtree.
        // Children are visited in child index order.
        if (!t.gameObject.activeSelf)
            return;
        Text text = t.GetComponent<Text>();
        // A Text with an empty string is skipped.
        if (text != null && text.text != "")
            Print("  " + t.name + ": " + text.text);
        for (int i = 0; i < t.childCount; i++)
            ShowTexts(t.GetChild(i));
    }
}
