// The example host: does Unity's part for the scripts in src/ on the engine stand-in in stubs/. It loads
// scene 0, then runs one command a line from standard input; README.md lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
    public static void Main()
    {
        // Parsing and printing both follow this culture, so commands write decimals with a point,
        // as in "frames 5 0.5", on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        UnityEngine.Random.InitState(1); // a fixed seed, so that a session can be repeated
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(0);
        string line;
        // Stops at the end of input or once QuitRequested is set, by the quit command or by a
        // script during a frame.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A failing command is printed and the session goes on with the next line. A missing
            // word, for example, makes words[1] throw.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message); }
        }
        PlayerPrefs.Save();
    }

    public static void Run(string line)
    {
        List<string> words = Split(line);
        if (words.Count == 0) return;
        switch (words[0])
        {
            case "load": Engine.LoadScene(int.Parse(words[1])); break;
            case "frames":
                // frames N [seconds]: runs N frames of the given length, or 0.02 if it is left
                // out. An N of zero or less runs none.
                float seconds = words.Count > 2 ? float.Parse(words[2]) : 0.02f;
                for (int i = int.Parse(words[1]); i > 0 && !Engine.QuitRequested; i--) Engine.Frame(seconds);
                break;
            case "send":
                Collider2D other = null;
                // An optional fourth word names an object whose Collider2D is passed to the
                // method, as in "send Players OnTriggerEnter2D SW". Without it, the argument is
                // null.
                if (words.Count > 3) other = Find(words[3]).GetComponent<Collider2D>() ?? throw new ArgumentException(words[3] + " has no Collider2D");
                Find(words[1]).SendMessage(words[2], other);
                break;
            // The key is only queued here. The next Frame moves it into the set that counts as
            // pressed for that one frame.
            case "down": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
            case "up": Engine.ReleaseKey(Enum.Parse<KeyCode>(words[1])); break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "drag":
                var pointer = new PointerEventData { position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) };
                // Calls OnDrag directly on each IDragHandler of the object. ToList takes the list
                // before any handler runs.
                foreach (var handler in Engine.Components(Find(words[1])).OfType<IDragHandler>().ToList()) handler.OnDrag(pointer);
                break;
            case "show":
                GameObject shown = Find(words[1]);
                Console.WriteLine(words[1] + " active=" + shown.activeSelf + " tag=" + shown.tag);
                foreach (var component in Engine.Components(shown)) Console.WriteLine("  " + component);
                break;
            // With no target, only a static member can be read, because the owner passed to
            // GetValue is null.
            case "get": Console.WriteLine(words[1] + " = " + Show(Member(null, words[1], out object owner).GetValue(owner))); break;
            case "set":
                // "set path Type.member value" sets a member of a component on that object, and
                // three words set a static one. The last two words are always the member and the
                // value.
                GameObject target = words.Count > 3 ? Find(words[1]) : null;
                Accessor member = Member(target, words[words.Count - 2], out object instance);
                member.SetValue(instance, Parse(words[words.Count - 1], member.Type));
                break;
            case "quit": Engine.QuitRequested = true; break;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static GameObject Find(string path)
    {
        // The path starts at a root object and may reach an inactive one. The message lists the
        // roots.
        return Engine.Get(path) ?? throw new ArgumentException("no object " + path + "; the roots are: " + string.Join(", ", Engine.Roots().Select(o => o.name)));
    }

    /// <summary>Splits a line into words; quotes keep spaces, # starts a comment.</summary>
    static List<string> Split(string line)
    {
        var words = new List<string>();
        string word = null;
        bool quoted = false;
        foreach (char c in line)
        {
            // A quote toggles quoting and also starts a word, so "" gives an empty word and a"b
            // c"d gives the single word ab cd.
            if (c == '"') { quoted = !quoted; word ??= ""; }
            else if (c == '#' && !quoted) break;
            else if (char.IsWhiteSpace(c) && !quoted) { if (word != null) words.Add(word); word = null; }
            else word += c;
        }
        if (word != null) words.Add(word);
        return words;
    }

    public class Accessor
    {
        public Type Type;
        public Func<object, object> GetValue;
        public Action<object, object> SetValue;
    }

    /// <summary>Type.member: a static field or property, or one of a component on the target.</summary>
    static Accessor Member(GameObject target, string name, out object owner)
    {
        int dot = name.LastIndexOf('.');
        // Splits at the last dot, so "Time.timeScale" gives type Time and member timeScale. A name
        // with no dot makes Substring throw, which Main reports.
        string typeName = name.Substring(0, dot), memberName = name.Substring(dot + 1);
        Type type = new[] { typeof(Scenes).Assembly, typeof(JiNengZTSC).Assembly, typeof(Engine).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == typeName) ?? throw new ArgumentException("no type " + typeName);
        owner = target == null ? null : Engine.Components(target).FirstOrDefault(c => type.IsInstanceOfType(c)) ?? throw new ArgumentException("no " + typeName + " on " + target.name);
        // FlattenHierarchy also finds public and protected static members of base types. A field
        // of that name is preferred to a property.
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
        if (type.GetField(memberName, flags) is FieldInfo field)
            return new Accessor { Type = field.FieldType, GetValue = field.GetValue, SetValue = field.SetValue };
        if (type.GetProperty(memberName, flags) is PropertyInfo property)
            return new Accessor { Type = property.PropertyType, GetValue = property.GetValue, SetValue = property.SetValue };
        throw new ArgumentException("no member " + name);
    }

    static object Parse(string text, Type type)
    {
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text);
        // Vectors are written as "1,2" or "1,2,3", without spaces unless quoted. Too few numbers
        // throw IndexOutOfRangeException.
        float[] numbers = type == typeof(Vector2) || type == typeof(Vector3) ? text.Split(',').Select(float.Parse).ToArray() : null;
        if (type == typeof(Vector2)) return new Vector2(numbers[0], numbers[1]);
        if (type == typeof(Vector3)) return new Vector3(numbers[0], numbers[1], numbers[2]);
        // Handles numbers and bools such as "True" or "false". Text that does not fit the type
        // throws FormatException.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Show(object value)
    {
        // Arrays print element by element, as [1, 2, 3], and null prints as null.
        return value is Array array ? "[" + string.Join(", ", array.Cast<object>()) + "]" : value?.ToString() ?? "null";
    }
}
