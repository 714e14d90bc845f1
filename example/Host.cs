/*
 * Reads commands from standard input one line at a time, echoes each with "> ", runs it through Do
 * and prints any non-null result, joining lists with ", ". An exception prints its inner
 * exception's message if it has one, and the loop goes on. Do handles three keywords itself: load,
 * wait and show. Any other head is a dotted path that starts at a live component written as
 * Type[n], or at a type for static access. The path then walks fields, properties and methods by
 * reflection, and Convert parses the remaining words as arguments. PlayerPrefs is saved once input
 * ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example host: plays the engine's part for any script of the game, driven by typed commands on
/// standard input, one a line; each line is echoed, then what it printed.
/// </summary>
public static class Host
{
    /// <summary>
    /// DeclaredOnly limits each lookup to members declared on that exact type, so Member and Call
    /// climb BaseType themselves; NonPublic lets commands reach private members.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                object value = Do(line);
                // A string is also IEnumerable, so it is excluded to print whole instead of
                // character by character.
                if (value != null) Console.WriteLine(value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value);
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown inside an invoked method in
                // TargetInvocationException, so the wrapped message is the useful one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command; returns the value it reads or a method's result.</summary>
    public static object Do(string line)
    {
        // Text after '#' is dropped and repeated spaces give no empty words; e.g. "Ball[0].Hit 0 0
        // 6 1 # serve" gives head "Ball[0].Hit" and arguments 0 0 6 1.
        Queue<string> args = new Queue<string>(line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (args.Count == 0) return null;
        string head = args.Dequeue();
        switch (head)
        {
            // A missing argument makes Dequeue throw, which Main prints as an error.
            case "load": return PlayerLoop.Load(FindType(args.Dequeue()));
            case "wait": PlayerLoop.Run(float.Parse(args.Dequeue(), CultureInfo.InvariantCulture)); return null;
            case "show":
                foreach (GameObject go in PlayerLoop.Objects) if (go.transform.parent == null) Show(go, "");
                return null;
        }
        string[] path = head.Split('.');
        object target = Component(path[0]);
        // For "SaveData.CoinCount" the head has no '[', so the target stays null and SaveData's
        // static members are used.
        Type type = target == null ? FindType(path[0]) : target.GetType();
        for (int i = 1; i < path.Length; i++)
        {
            // "list[2]" splits into member name "list" and index "2"; a segment without brackets
            // gives one element.
            string[] index = path[i].TrimEnd(']').Split('[');
            path[i] = index[0];
            MemberInfo member = Member(type, path[i]);
            // Only the last segment receives the arguments; a method earlier in the path gets an
            // empty queue, so its parameters must all have defaults.
            if (member is MethodInfo)
                target = Call(type, target, path[i], i == path.Length - 1 ? args : new Queue<string>());
            else if (i == path.Length - 1 && args.Count > 0)
            {
                // Assignment happens only at the last segment when words remain, and returns null
                // so nothing is printed; without words the value is read instead.
                if (member is FieldInfo f) f.SetValue(target, Convert(f.FieldType, args));
                else ((PropertyInfo)member).SetValue(target, Convert(((PropertyInfo)member).PropertyType, args));
                return null;
            }
            else target = member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);
            // The index applies to the value just read, which must implement IList.
            if (index.Length > 1) target = ((IList)target)[int.Parse(index[1])];
            // A null value leaves type null, so any further segment fails.
            type = target?.GetType();
        }
        return target;
    }

    /// <summary>
    /// Prints one line per object with name, activity, any Text, Image and Slider state and world
    /// position, then recurses into children indented two more spaces; newlines in text are escaped
    /// so each object stays on one line.
    /// </summary>
    static void Show(GameObject go, string indent)
    {
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Slider slider = go.GetComponent<Slider>();
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)")
            + (text == null ? "" : " text=\"" + text.text.Replace("\n", "\\n") + "\" " + text.color)
            + (image == null ? "" : " sprite=" + image.sprite?.name + " " + image.color)
            + (slider == null ? "" : " value=" + slider.value) + " pos=" + go.transform.position);
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
    }

    static Type FindType(string name)
    {
        // First throws when no type in PlayerLoop's assembly has that simple name; when several
        // do, the first one found wins.
        return typeof(PlayerLoop).Assembly.GetTypes().First(t => t.Name == name);
    }

    static Component Component(string token)
    {
        int open = token.IndexOf('[');
        // "Ball[0]" takes the type Ball and indexes PlayerLoop.Live's result at 0; a token without
        // '[' gives null.
        return open < 0 ? null : PlayerLoop.Live(FindType(token.Substring(0, open)))[int.Parse(token.Substring(open + 1).TrimEnd(']'))];
    }

    static MemberInfo Member(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            MemberInfo[] found = t.GetMember(name, All);
            // The nearest declaring type wins and only its first match is returned; Call picks
            // among overloads separately.
            if (found.Length > 0) return found[0];
        }
        throw new MissingMemberException(type.Name, name);
    }

    static object Call(Type type, object target, string name, Queue<string> args)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(All).Where(m => m.Name == name))
            {
                // Each overload gets a fresh copy of the words, so a failed attempt consumes
                // nothing from the next.
                Queue<string> left = new Queue<string>(args);
                try
                {
                    // A default value is used only once the words run out; a parse failure in
                    // Convert throws and is caught below.
                    object[] values = m.GetParameters().Select(p => left.Count == 0 && p.HasDefaultValue ? p.DefaultValue : Convert(p.ParameterType, left)).ToArray();
                    // An overload is chosen only if it uses up every word exactly.
                    if (left.Count == 0) return m.Invoke(target, values);
                }
                catch (Exception e) when (!(e is TargetInvocationException)) { }
            }
        }
        // Exceptions from the called method itself pass through the filter, while parse failures
        // just move on to the next overload.
        throw new MissingMethodException(type.Name, name);
    }

    /// <summary>Reads a value of the type from the arguments.</summary>
    static object Convert(Type type, Queue<string> args)
    {
        // A Vector3 takes the next three words as x, y and z.
        if (type == typeof(Vector3)) return new Vector3(Number(args), Number(args), Number(args));
        string arg = args.Dequeue();
        if (type == typeof(string)) return arg;
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(List<int>)) return arg.Split(',').Select(int.Parse).ToList();
        // A Collision is built around a new GameObject whose name and tag are both the word.
        if (type == typeof(Collision)) return new Collision { gameObject = new GameObject(arg) { tag = arg } };
        // Unity objects are written as Type[n] tokens and resolved through Component.
        if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Component(arg);
        PropertyInfo named = type.GetProperty(arg, BindingFlags.Static | BindingFlags.Public);
        // A word naming a public static property of the target type yields that property's value.
        if (named != null) return named.GetValue(null);
        // The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static float Number(Queue<string> args)
    {
        return float.Parse(args.Dequeue(), CultureInfo.InvariantCulture);
    }
}
