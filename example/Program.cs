using System;
using System.Globalization;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The device: starts the scene, then reads commands from standard input until it ends:
/// wait SECONDS, click NAME [N], swipe DX DY, screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "wait":
                    EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Click(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1);
                    break;
                case "swipe":
                    Swipe(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "screen":
                    PrintScreen();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
    }

    // A tap on the n-th active object of that name in scene order, counted from 1 (a path with '/' works too for the first).
    public static void Click(string name, int n = 1)
    {
        GameObject target = GameObject.Find(name);
        if (n != 1)
        {
            GameObject[] named = Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.name == name);
            target = n >= 1 && n <= named.Length ? named[n - 1] : null;
        }
        Button button = target != null ? target.GetComponent<Button>() : null;
        Toggle toggle = target != null ? target.GetComponent<Toggle>() : null;
        if (button != null && button.isActiveAndEnabled)
        {
            if (button.interactable)
            {
                button.onClick.Invoke();
            }
        }
        else if (toggle != null && toggle.isActiveAndEnabled)
        {
            if (toggle.interactable)
            {
                toggle.isOn = !toggle.isOn;
            }
        }
        else
        {
            Console.WriteLine("nothing to click: " + name);
        }
    }

    // A drag spread over five frames.
    static void Swipe(float dx, float dy)
    {
        for (int i = 0; i < 5; i++)
        {
            EngineHost.SetTouch(new Vector2(dx / 5, dy / 5));
            EngineHost.Step();
        }
        EngineHost.SetTouch(null);
        EngineHost.Step();
    }

    // Faded texts and texts under an element scaled to zero (a closed tab) are not seen.
    static void PrintScreen()
    {
        foreach (UIPanel panel in UIMgr.Panels)
        {
            if (panel == null || !panel.gameObject.activeInHierarchy)
            {
                continue;
            }
            Console.WriteLine("[" + panel.name + "]");
            foreach (Text text in panel.GetComponentsInChildren<Text>())
            {
                if (text.isActiveAndEnabled && text.text.Length > 0 && text.color.a > 0f && text.transform.lossyScale.x != 0f)
                {
                    Console.WriteLine("  " + text.name + ": " + text.text.Replace("\n", " "));
                }
            }
        }
    }
}
