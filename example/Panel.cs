/*
 * Builds the panel from components on several game objects and drives it from standard input. The
 * constructor links the calculator to a button, the facing arrow and label, and four managed input
 * fields, then runs one frame. Main applies each line, runs a frame and prints the resulting
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: builds the panel as its scene would, runs frames, turns lines into typing and clicks.
public class Panel
{
    public readonly Dictionary<string, InputField> Fields = new();
    public readonly AOBCalculator Calculator;
    public readonly FacingButtonManager Facing;
    /// <summary>
    /// Every component made through Add, in the order made; Frame visits only these.
    /// </summary>
    private readonly List<MonoBehaviour> behaviours = new();
    /// <summary>
    /// False until the first Frame, which alone runs Start; the constructor's own Frame sets it.
    /// </summary>
    private bool started;

    public Panel()
    {
        GameObject panel = new();
        // The Text shares the calculator's object, so GetComponent<Text>() on the calculator reads
        // the result.
        Calculator = Add<AOBCalculator>(panel);
        Add<Text>(panel);
        GameObject button = new();
        Calculator.facingButton = Add<Button>(button);
        Facing = Add<FacingButtonManager>(button);
        Facing.arrow = Add<Image>(new GameObject());
        Facing.text = Add<Text>(new GameObject());
        Facing.text.text = "Target is Facing Towards";
        Calculator.crLength = AddField("crLength");
        Calculator.crHeight = AddField("crHeight");
        Calculator.aLength = AddField("aLength");
        Calculator.aHeight = AddField("aHeight");
        Frame();
    }

    private T Add<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        T behaviour = owner.AddComponent<T>();
        behaviours.Add(behaviour);
        return behaviour;
    }

    private InputField AddField(string name)
    {
        GameObject field = new();
        InputFieldManager manager = Add<InputFieldManager>(field);
        manager.limit = 6;
        manager.invalidObj = new GameObject();
        // Stores the field under its name and returns it; the four calls fix the order in which
        // the tests' Type fills the fields.
        return Fields[name] = Add<InputField>(field);
    }

    /// <summary>
    /// A new GameObject starts active, so a field reads as marked until something deactivates its
    /// marker.
    /// </summary>
    public bool Marked(string name) => Fields[name].GetComponent<InputFieldManager>().invalidObj.activeSelf;

    // Start on every behaviour the first time, then Update on each, the calculator first.
    public void Frame()
    {
        foreach (string step in started ? new[] { "Update" } : new[] { "Start", "Update" })
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Components without their own Start or Update, such as Text or Button, give null
                // here and are skipped.
                behaviour.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
        }
        started = true;
    }

    public static void Main()
    {
        Panel panel = new Panel();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A limit of 2 keeps the rest intact: "crLength 1 2" gives the name and "1 2".
            string[] words = line.Split(' ', 2);
            if (words[0] == "click")
            {
                panel.Calculator.facingButton.onClick.Invoke();
            }
            else if (panel.Fields.TryGetValue(words[0], out InputField field))
            {
                field.text = words.Length > 1 ? words[1] : "";
            }
            panel.Frame();
            Text shown = panel.Calculator.GetComponent<Text>();
            Console.WriteLine($"{shown.text} {shown.color} | {panel.Facing.text.text} | invalid: {string.Join(" ", panel.Fields.Keys.Where(panel.Marked))}");
        }
    }
}
