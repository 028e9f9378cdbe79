/*
 * Runs the game from text. Main builds the scene, wakes it with Engine.Load, then hands each line
 * of standard input to Commands.Run until input ends. Each line becomes frames, a tap or drag, a
 * call to a public method of a live component, or a listing of what live objects display. An
 * exception that a command lets out is printed as one error line, and reading goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds and loads the scene, then runs frames as the commands read from standard
/// input ask, until input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Build has to finish before Load, because objects made before loading stay asleep. That
        // way every script's Awake and OnEnable run with its fields already wired.
        SceneBuilder.Build();
        Engine.Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }
}

/// <summary>
/// wait S | click Type[#n].method [arg] | tap X Y | drag DX DY | show
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Runs of spaces are dropped. A blank line gives no words, so FirstOrDefault is null and
        // the null case does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // wait 1 runs Math.Round(1 / 0.02) = 50 frames.
                Engine.Run(Number(words[1]));
                break;
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "tap":
                Engine.Tap(Number(words[1]), Number(words[2]));
                break;
            case "drag":
                Engine.Drag(Number(words[1]), Number(words[2]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Calls a public method on the n-th active component of a type, as a button's OnClick does.
    /// </summary>
    static void Click(string target, string argument)
    {
        // The target is split at the first dot only: GameManager#2.Buy gives GameManager#2 and
        // Buy. With no dot, the single part is also taken as the method name below.
        string[] parts = target.Split('.', 2);
        string[] typeAndIndex = parts[0].Split('#');
        Type type = typeof(Program).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeAndIndex[0] && typeof(Component).IsAssignableFrom(t));
        if (type == null)
        {
            Console.WriteLine("unknown type: " + typeAndIndex[0]);
            return;
        }
        // The index counts from 1: #2 skips one match, and #0 or a negative number skips none, as
        // Skip does with counts below 1.
        int index = typeAndIndex.Length > 1 ? int.Parse(typeAndIndex[1]) : 1;
        Component component = Engine.Live<Component>().Where(type.IsInstanceOfType).Skip(index - 1).FirstOrDefault();
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == parts.Last() && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (component == null || method == null)
        {
            Console.WriteLine(component == null ? "no active " + parts[0] : "no method " + target + (argument == null ? "()" : "(arg)"));
            return;
        }
        // Convert.ChangeType turns the text into the parameter's type, so 3 becomes the int 3. A
        // type it cannot convert to throws, and Main prints the error.
        object[] arguments = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        // DoNotWrapExceptions lets a script's own exception reach Main unwrapped, so its message
        // is printed rather than that of a TargetInvocationException.
        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    /// <summary>
    /// Prints each active object that shows something, and what it shows.
    /// </summary>
    static void Show()
    {
        // GroupBy keeps the order in which objects first appear, so lines follow scene order. An
        // object whose components all describe to null prints nothing.
        foreach (IGrouping<GameObject, Component> shown in Engine.Live<Component>().GroupBy(c => c.gameObject))
        {
            string[] parts = shown.Select(Describe).Where(d => d != null).ToArray();
            if (parts.Length > 0)
            {
                Console.WriteLine(PathOf(shown.Key.transform) + ": " + string.Join("; ", parts));
            }
        }
    }

    static string PathOf(Transform transform)
    {
        return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
    }

    static string Describe(Component component)
    {
        switch (component)
        {
            case Text text:
                return "text \"" + text.text + "\"";
            case Image image:
                // Fill is listed only below 1 (0.456 prints as fill 0.46). Colour is listed only
                // when it is not opaque white, and that test relies on Color.ToString giving hex.
                return "image " + image.sprite?.name + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + (image.color.ToString() != "#FFFFFFFF" ? " colour " + image.color : "");
            case SpriteRenderer renderer:
                return "sprite " + renderer.sprite?.name + " colour " + renderer.color + " at " + (Vector2)renderer.transform.position;
            case Animator animator:
                return "animation " + animator.state + (animator.enabled ? "" : " (stopped)");
            case Button button:
                return button.interactable ? "button" : "button (disabled)";
            default:
                return null;
        }
    }
}
