// The host: does the engine's part. It puts the game's GameMgr into the scene, steps the player loop
// at 30 frames a game second, and reads commands from standard input, each followed by one frame:
//   click PATH     clicks the active button whose hierarchy path ends with PATH, if it is interactable
//                  and no Graphic drawn above covers it
//   wait SECONDS   lets the game run
//   back           presses the back key
//   show           prints the open panels' objects that carry a Text, a Button or a Slider
//   quit           quits, which saves (also at the end of the input)
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

public static class Program
{
    private const float FRAME = 1f / 30;

    public static void Main()
    {
        new GameObject("GameMgr").AddComponent<GameMgr>();
        Player.Step(FRAME);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "":
                        continue;
                    case "click":
                        Click(arg);
                        break;
                    case "wait":
                        int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FRAME);
                        for (int i = 0; i < frames; i++)
                        {
                            Player.Step(FRAME);
                        }
                        break;
                    case "back":
                        Player.PressKey(KeyCode.Escape);
                        break;
                    case "show":
                        foreach (Transform panel in UIRoot())
                        {
                            Show(panel, 0);
                        }
                        break;
                    case "quit":
                        Application.Quit();
                        return;
                    default:
                        Console.WriteLine("Unknown command: " + words[0]);
                        break;
                }
                Player.Step(FRAME);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
            }
        }
        Application.Quit();
    }

    private static Transform[] UIRoot()
    {
        Transform root = GameObject.FindGameObjectWithTag("UICamera").transform.parent;
        Transform[] children = new Transform[root.childCount];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = root.GetChild(i);
        }
        return children;
    }

    /// <summary>A hidden parent's name goes before its children's, as a path.</summary>
    private static void Show(Transform t, int depth, string prefix = "")
    {
        if (!t.gameObject.activeSelf || t.GetComponent<Camera>() != null)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        Button button = t.GetComponent<Button>();
        Slider slider = t.GetComponent<Slider>();
        bool isLabel = text != null && t.parent.GetComponent<Button>() != null;
        if (isLabel)
        {
            return;
        }
        string childPrefix = prefix + t.name + "/";
        if (depth == 0 || text != null || button != null || slider != null)
        {
            string line = new string(' ', depth * 2) + prefix + t.name;
            if (button != null)
            {
                Text label = t.GetComponentInChildren<Text>();
                line += label != null && label.text != "" ? " [\"" + label.text + "\"]" : " []";
                line += button.interactable ? "" : " (off)";
                line += Player.IsCovered(button) ? " (covered)" : "";
            }
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            if (slider != null)
            {
                line += " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
            depth++;
            childPrefix = "";
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), depth, childPrefix);
        }
    }

    private static void Click(string path)
    {
        foreach (Transform panel in UIRoot())
        {
            Button button = Find(panel, panel.name, path);
            if (button != null)
            {
                bool off = !button.interactable;
                if (!Player.Click(button))
                {
                    Console.WriteLine("Button is covered: " + path);
                }
                else if (off)
                {
                    Console.WriteLine("Button is off: " + path);
                }
                return;
            }
        }
        Console.WriteLine("No active button at " + path);
    }

    private static Button Find(Transform t, string tPath, string path)
    {
        if (!t.gameObject.activeSelf)
        {
            return null;
        }
        Button button = t.GetComponent<Button>();
        if (button != null && (tPath == path || tPath.EndsWith("/" + path)))
        {
            return button;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Button found = Find(t.GetChild(i), tPath + "/" + t.GetChild(i).name, path);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
