// The start of the game, standing in for the engine's player: loads a scene built by Scenes, runs
// the frames, takes the player's typed commands and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives a scene from typed text: loads it, advances frames through PlayerLoop and prints the
/// object tree as an indented listing after each command.
/// </summary>
public static class Player
{
    /// <summary>
    /// Prints the first screen, then echoes each input line after "&gt; " and prints the screen it
    /// produced; the loop ends when standard input closes and ReadLine returns null.
    /// </summary>
    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Main");
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Command(line));
        }
    }

    /// <summary>Builds "Main" or "PhotoTool" and runs its first frames.</summary>
    public static void Load(string scene)
    {
        PlayerLoop.Reset();
        // PhotoToolScene returns its root still inactive, so it is switched on here; MainScene
        // activates its own root and runs a frame before it returns.
        if (scene == "PhotoTool") Scenes.PhotoToolScene().SetActive(true);
        else Scenes.MainScene();
        PlayerLoop.Frame();
    }

    public static void Wait(float seconds)
    {
        // Runs frames until their summed time reaches the request, so "wait 0" runs none and a
        // value between two steps rounds up to a whole frame.
        for (float t = 0; t < seconds; t += PlayerLoop.deltaTime) PlayerLoop.Frame();
    }

    /// <summary>tap NAME [N], type NAME TEXT, pick NAME INDEX or wait SECONDS; returns the screen after it.</summary>
    public static string Command(string line)
    {
        // The split stops at three parts, so typed text keeps its spaces: "type myname hello
        // there" gives type, myname and "hello there".
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "wait 0.5" parse the same under any machine locale.
        if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Wait(seconds);
            return Screen();
        }
        // By default the target is the last active object with that name in PlayerLoop.objects.
        GameObject g = w.Length > 1 ? PlayerLoop.objects.LastOrDefault(o => o.name == w[1] && o.activeInHierarchy) : null;
        // A number makes tap count matches instead, from 1, in hierarchy order from the roots:
        // "tap flag 2" takes the second object named flag; a count past the end leaves g null.
        if (w.Length > 2 && w[0] == "tap" && int.TryParse(w[2], out int nth)) g = PlayerLoop.objects.Where(o => o.transform.parent == null).SelectMany(o => o.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).Where(o => o.name == w[1]).ElementAtOrDefault(nth - 1);
        if (g == null) return w.Length > 1 ? "no object named " + w[1] + "\n" : "unknown command: " + line + "\n";
        try
        {
            if (w[0] == "tap")
            {
                // A frame runs between pointer down and pointer up, so handlers see the press held
                // for one frame; the click fires only if a Button is there and active.
                foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                PlayerLoop.Frame();
                foreach (IPointerUpHandler h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                Button b = g.GetComponent<Button>();
                if (b != null && b.IsActive()) b.onClick.Invoke();
            }
            else if (w[0] == "type" && g.GetComponent<InputField>() != null) g.GetComponent<InputField>().text = w.Length > 2 ? w[2] : "";
            else if (w[0] == "pick" && g.GetComponent<TMP_Dropdown>() != null && w.Length > 2 && int.TryParse(w[2], out int index)) g.GetComponent<TMP_Dropdown>().value = index;
            else return "cannot " + line + "\n";
        }
        catch (TargetInvocationException e)
        {
            // Only the inner exception is logged, and the command still runs a frame and returns
            // the screen.
            PlayerLoop.Log(e.InnerException);
        }
        PlayerLoop.Frame();
        return Screen();
    }

    /// <summary>Each active object that shows something (text, sprite, colour other than white) or can be acted on, indented by depth.</summary>
    public static string Screen()
    {
        StringBuilder s = new StringBuilder();
        foreach (GameObject root in PlayerLoop.objects.Where(o => o.transform.parent == null).ToList()) Draw(root, 0, s);
        return s.ToString();
    }

    static void Draw(GameObject g, int depth, StringBuilder s)
    {
        // An inactive object hides its whole subtree.
        if (!g.activeInHierarchy) return;
        string shows = "";
        bool acts = false;
        foreach (Behaviour c in g.GetComponents<Behaviour>().Where(c => c.enabled))
        {
            if (c is TMP_Text t && t.text != "") shows += " \"" + t.text + "\"";
            if (c is Text x && x.text != "") shows += " \"" + x.text + "\"";
            if (c is InputField f) shows += " [" + f.text + "]";
            if (c is Image i && i.sprite != null) shows += " <" + i.sprite.name + ">";
            // White, the Graphic default, is left out, so only tinted parts print a colour.
            if (c is Graphic gr && gr.color != Color.white) shows += " (" + gr.color + ")";
            acts |= c is Selectable || c is IPointerDownHandler || c is IPointerUpHandler;
        }
        RectTransform rt = g.transform as RectTransform;
        // Anchors print only when they are away from the centre, (0.5, 0.5).
        if (shows != "" && rt != null && (rt.anchorMin.x != 0.5f || rt.anchorMin.y != 0.5f)) shows += " at " + rt.anchorMin;
        if (shows != "" && g.transform.eulerAngles.z != 0) shows += " turned " + g.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture);
        // An object with nothing to show and nothing to act on prints no line, yet its children
        // are still drawn one level deeper, two spaces per level.
        if (shows != "" || acts) s.Append(' ', 2 * depth).Append(g.name).Append(':').AppendLine(shows);
        for (int k = 0; k < g.transform.childCount; k++) Draw(g.transform.GetChild(k).gameObject, depth + 1, s);
    }
}
