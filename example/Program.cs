/*
 * Runs the game's HUD from text commands. It loads the scene and prints the HUD. Then, for each
 * line on stdin, it either moves the clock ("wait 0.5") or calls the UIController method named by
 * the first word. Any coroutine that method returns runs on the stub clock.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        var ui = Scene.Load();
        Print(ui);
        // Print is the loop's step, so it also runs after continue and after a caught exception.
        for (string line; (line = Console.ReadLine()) != null; Print(ui))
        {
            var words = line.Split(' ');
            try
            {
                if (words[0] == "wait")
                {
                    Time.Advance(float.Parse(words[1]));
                    continue;
                }
                var method = typeof(UIController).GetMethod(words[0]);
                // Parameter i takes word i+1, converted to its type, so "UpdateHealth 70 0" passes
                // "70" and "0". Too few words throw an index error, which the catch prints.
                var args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
                if (method.Invoke(ui, args) is IEnumerator routine)
                {
                    ui.StartCoroutine(routine);
                }
                // One frame runs any pending Start and lets a coroutine move past a yield null.
                Time.Advance(Time.deltaTime);
            }
            catch (Exception e)
            {
                // Invoke wraps the method's own exception, so the inner one is printed when there
                // is one.
                Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Print(UIController ui)
    {
        foreach (var fields in typeof(UIController).GetFields().GroupBy(f => f.FieldType))
        {
            Console.WriteLine(string.Join("  ", fields.Select(f => f.Name + ": " + f.GetValue(ui) switch
            {
                Text text => text.text,
                Slider slider => $"{slider.value} ({slider.minValue}..{slider.maxValue})",
                Image image => image.color,
                GameObject panel => panel.activeSelf ? "shown" : "hidden",
                var value => value
            })));
        }
        var input = UnityEngine.Object.FindObjectOfType<MobleInputController>().input;
        var weapons = GameSceneController.Instance;
        // FindIndex gives -1 when no gun is active.
        var hand = weapons.grenade.activeSelf ? "grenade" : "gun " + Array.FindIndex(weapons.guns, g => g.activeSelf);
        Console.WriteLine($"fireHold: {input.fireHold}  grenadeHold: {input.grenadeHold}  in hand: {hand}\n");
    }
}
