// The start: does the host's part. It loads "TitleScreen", then turns typed commands into mouse
// and key input and steps frames, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.TryParse read "1.5" and makes Vector3 print with a dot,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Host.LoadScene("TitleScreen");
        string line;
        // Quitting is checked before each read, so a command that quits ends the loop without
        // waiting for more input; a null line means the input has ended.
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Do(line);
        }
    }

    public static void Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only active objects are found; an unknown name leaves target null, so click and drag
        // fall through to the usage line.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words.Length == 2 && words[0] == "click" && target != null)
        {
            // Press and release happen on separate frames, so OnMouseDown and OnMouseUp arrive in
            // different steps.
            Input.mousePosition = target.transform.position;
            Host.Press();
            Frames(1);
            Host.Release();
            Frames(1);
        }
        else if (words.Length == 3 && words[0] == "drag" && target != null)
            Drag(target, words[2]);
        else if (command == "key space")
        {
            // The key counts as down for one step only, because Host.Step clears it at the end of
            // the frame.
            Host.PressKey(KeyCode.Space);
            Frames(1);
        }
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames))
            Frames(frames);
        else if (command == "look")
            Look();
        else
            Console.WriteLine("? click NAME | drag NAME TO (a name or x,y) | key space | wait FRAMES | look");
    }

    static void Drag(GameObject target, string to)
    {
        GameObject toObject = GameObject.Find(to);
        // For example "3,-2" gives {3, -2} and "Tray" gives {NaN}; an active object with that name
        // wins over any parsed point.
        float[] point = to.Split(',').Select(n => float.TryParse(n, out float f) ? f : float.NaN).ToArray();
        if (toObject == null && (point.Length != 2 || point.Any(float.IsNaN)))
        {
            Console.WriteLine("? TO is an active object's name or a point x,y");
            return;
        }
        Input.mousePosition = target.transform.position;
        Host.Press();
        Frames(1);
        Input.mousePosition = toObject != null ? toObject.transform.position : new Vector3(point[0], point[1]);
        // Frames run until the object stops following the pointer.
        for (int frame = 0; frame < 300; frame++)
        {
            Vector3 was = target.transform.position;
            Frames(1);
            if (target.transform.position.Equals(was))
                break;
        }
        Host.Release();
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int frame = 0; frame < count && !Host.Quitting; frame++)
            Host.Step();
    }

    // What a renderer would draw: each active sprite or text.
    static void Look()
    {
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
        {
            // A TextMesh's text is preferred over a sprite's name; objects with neither print
            // nothing.
            string shown = o.GetComponent<TextMesh>()?.text ?? o.GetComponent<SpriteRenderer>()?.sprite?.name;
            if (shown != null)
                Console.WriteLine($"{o.name} {o.transform.position} {shown.Replace("\n", "\\n")}");
        }
    }
}
