using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: loads the title scene as the engine loads its first scene, steps frames of a fixed
/// length and reads one command a line from standard input; the trace goes to standard output.
/// </summary>
public static class Program
{
    public const float FRAME = 0.02f;
    const int DRAG_FRAMES = 10;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(Scenes.TITLE);
        Engine.Step(FRAME);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
        Engine.Quit();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FRAME); i++) Engine.Step(FRAME);
    }

    /// <summary>One typed command: wait S, click NAME [N], drag DX, slide NAME V, show NAME [N].</summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2)
        {
            if (words.Length > 0) Console.WriteLine("usage: wait S | click NAME [N] | drag DX | slide NAME V | show NAME [N]");
            return;
        }
        string rest = string.Join(" ", words.Skip(1));
        int index = 1;
        if (words.Length > 2 && int.TryParse(words[words.Length - 1], out int n))
        {
            index = n;
            rest = string.Join(" ", words.Skip(1).Take(words.Length - 2));
        }
        switch (words[0])
        {
            case "wait":
                Wait(Number(words[1]));
                break;
            case "drag":
                Drag(Number(words[1]));
                break;
            case "click":
                if (Found(rest, index) is GameObject target)
                {
                    if (OnHiddenWindow(target.transform)) Console.WriteLine(rest + " is on a window that is not shown");
                    else Engine.Click(target);
                    Engine.Step(FRAME);
                }
                break;
            case "slide":
                string name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
                if (Found(name, 1)?.GetComponent<Slider>() is Slider slider)
                {
                    if (OnHiddenWindow(slider.transform)) Console.WriteLine(name + " is on a window that is not shown");
                    else slider.value = Number(words[words.Length - 1]);
                }
                break;
            case "show":
                if (Found(rest, index) is GameObject shown) Console.WriteLine(Show(shown));
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>A window's buttons can only be reached while it is shown, as on a screen.</summary>
    static bool OnHiddenWindow(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            if (t.GetComponent<WindowGUI>() is WindowGUI window) return !window.isActive;
        }
        return false;
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static GameObject Found(string name, int index)
    {
        GameObject target = Engine.FindActive(name, index);
        if (target == null) Console.WriteLine("no active object " + name + (index > 1 ? " " + index : ""));
        return target;
    }

    /// <summary>Press the mouse, move it dx pixels over a few frames, release.</summary>
    public static void Drag(float dx)
    {
        var start = new Vector3(400f, 300f, 0f);
        for (int i = 0; i <= DRAG_FRAMES; i++)
        {
            Engine.SetMouse(start + new Vector3(dx * i / DRAG_FRAMES, 0f, 0f), true);
            Engine.Step(FRAME);
        }
        Engine.SetMouse(start + new Vector3(dx, 0f, 0f), false);
        Engine.Step(FRAME);
    }

    /// <summary>One line of an object's state: active, world position, animator state, renderer, collider, audio, slider value.</summary>
    public static string Show(GameObject g)
    {
        Animator animator = g.GetComponent<Animator>();
        SpriteRenderer sprite = g.GetComponentsInChildren<SpriteRenderer>().FirstOrDefault(r => r.enabled);
        Renderer renderer = g.GetComponent<Renderer>();
        Collider2D collider = g.GetComponent<Collider2D>();
        AudioSource[] audio = g.GetComponents<AudioSource>();
        Vector3 angles = Engine.AnglesOf(g.transform);
        return g.name + " active=" + g.activeSelf + " position=" + g.transform.position
            + (animator != null ? " anim=" + Engine.StateOf(animator) : "")
            + (renderer != null ? " renderer=" + (renderer.enabled ? "on" : "off") : "")
            + (sprite?.sprite != null ? " sprite=" + sprite.sprite.name : "")
            + (collider != null ? " collider=" + (collider.enabled ? "on" : "off") : "")
            + (audio.Length > 0 ? " audio=" + (audio.Any(a => a.isPlaying) ? "playing" : "silent") + FormattableString.Invariant($" volume={audio[0].volume:0.00}") : "")
            + (g.GetComponent<Slider>() is Slider slider ? FormattableString.Invariant($" value={slider.value:0.00}") : "")
            + (g.GetComponent<RectTransform>() is RectTransform rect ? " anchored=" + rect.anchoredPosition : "")
            + (g.transform.localScale.x != 1f ? " scale=" + g.transform.localScale : "")
            + (angles.z != 0f ? " rotation=" + angles : "");
    }
}
