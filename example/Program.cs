// Plays the Unity player's part: builds the scene in code, then plays one frame a line of typed
// input through the scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // Invariant culture lets typed coordinates parse with a dot and floats print as "3.5" on
        // any machine, which the printed positions and colours depend on.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Must come first: it empties the scene, releases the button, forgets loaded scenes and
        // rereads the prefs file, so each call of Main starts fresh.
        Engine.Launch();

        GameObject menu = Add("menu", 0, 0);
        MonoBehaviour[] menuScripts = { menu.AddComponent<GameManager>(), menu.AddComponent<newGame>(), menu.AddComponent<Continue>() };
        Add("back", 10, 8).AddComponent<BackButton>();
        GameObject ereaserPrefab = Prefab("ereaser");
        string[] tools = { "pen", "stamp", "bucket", "ereaser" };
        for (int i = 0; i < tools.Length; i++)
        {
            // Tools sit at x 0, 2, 4 and 6 on row 8, so typing "4 8" presses the bucket.
            Add(tools[i], 2 * i, 8).AddComponent<toolcontrol>().ereaserPrefab = ereaserPrefab;
        }
        Color[] colors = { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1) };
        string[] swatches = { "red", "green", "blue", "yellow" };
        for (int i = 0; i < swatches.Length; i++)
        {
            // Swatches lie on row 6 in the order of colors, so "4 6" presses blue.
            GameObject swatch = Add(swatches[i], 2 * i, 6);
            swatch.tag = "ColorObject";
            swatch.AddComponent<SpriteRenderer>().color = colors[i];
        }
        GameObject board = Add("board", 0, 0);
        board.AddComponent<pencontrol>().dotPrefab = Prefab("dot");
        board.AddComponent<stampcontrol>().stampPrefab = Prefab("stamp");
        board.AddComponent<bucketcontrol>().panel = Prefab("panel");

        string tool = null;
        int scenes = 0;
        // Starting empty gives one frame with the button up before any input is read, the frame
        // that sends Start to every script built above.
        string line = "";
        do
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Two numbers hold the button at that point and a blank line releases it; a press
            // counts only on the frame the button goes down, so consecutive coordinate lines drag.
            if (words.Length == 2 && float.TryParse(words[0], out float x) && float.TryParse(words[1], out float y))
            {
                Input.held = true;
                Input.mousePosition = new Vector3 { x = x, y = y };
            }
            else if (words.Length == 0)
            {
                Input.held = false;
            }
            else
            {
                foreach (MonoBehaviour script in menuScripts)
                {
                    // Other lines name a method, called without arguments on each menu script that
                    // has a public one of that name; the button stays as it was.
                    script.GetType().GetMethod(line.Trim())?.Invoke(script, null);
                }
            }

            // Instantiate appends to objects, so anything past the old count was made this frame.
            int seen = Engine.objects.Count;
            Engine.Frame();
            foreach (GameObject created in Engine.objects.Skip(seen))
            {
                Console.WriteLine(created.name + " " + created.position + " " + created.GetComponent<SpriteRenderer>().color);
            }
            if (paintgm.toolType != tool)
            {
                tool = paintgm.toolType;
                Console.WriteLine("tool " + tool);
            }
            // scenes counts the names already printed, so each loaded scene prints once.
            for (; scenes < SceneManager.loaded.Count; scenes++)
            {
                Console.WriteLine("scene " + SceneManager.loaded[scenes]);
            }
        }
        while ((line = Console.ReadLine()) != null);
    }

    // An object in the scene; all but the menu and the board are clickable, with a collider,
    // and printed with where they lie.
    static GameObject Add(string name, float x, float y)
    {
        GameObject added = new GameObject { name = name, position = new Vector3 { x = x, y = y } };
        if (name != "menu" && name != "board")
        {
            added.AddComponent<Collider2D>();
            Console.WriteLine(name + ": " + x + " " + y);
        }
        Engine.objects.Add(added);
        return added;
    }

    // A blank placeholder prefab, not in the scene.
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject { name = name };
        prefab.AddComponent<SpriteRenderer>();
        return prefab;
    }
}
