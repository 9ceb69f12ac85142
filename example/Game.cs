using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for a player: loads level 0, then takes one command at a time
/// (`NAME` clicks a button, `NAME = TEXT` types into a field, `key KEY`, `turn ORIENTATION`,
/// `wait SECONDS`), runs one frame (or the wait) and prints the screen.
/// </summary>
public sealed class Game
{
    readonly TextWriter output;

    public Game(string dataPath, TextWriter output)
    {
        this.output = output;
        Host.Reset();
        Host.Output = line => output.WriteLine(line);
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        Levels.Register();
        Host.LoadLevel(0);
        // Level 0 asks for the menu on its first frame; the second frame is the menu's first.
        Host.Frame();
        Host.Frame();
    }

    public bool Over => Host.QuitRequested;

    public void Play(TextReader input)
    {
        output.Write(Screen());
        string line;
        while (!Over && (line = input.ReadLine()) != null)
            if (line.Trim().Length > 0) Do(line);
    }

    public void Do(string command)
    {
        command = command.Trim();
        var words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var eq = command.IndexOf(" = ", StringComparison.Ordinal);
        if (words[0] == "wait" && words.Length == 2)
            Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else
        {
            if (words[0] == "key" && words.Length == 2) Host.PressKey(Enum.Parse<KeyCode>(words[1], true));
            else if (words[0] == "turn" && words.Length == 2) UnityEngine.Screen.orientation = Enum.Parse<ScreenOrientation>(words[1], true);
            else if (eq > 0) Type(command.Substring(0, eq).Trim(), command.Substring(eq + 3));
            else Click(command);
            Host.Frame();
        }
        if (!Over) output.Write(Screen());
    }

    /// <summary>A live object by name, shown or not.</summary>
    public static GameObject Find(string name) => Host.SceneObjects().FirstOrDefault(o => o.name == name);

    void Click(string name)
    {
        var target = Host.SceneObjects().Where(o => o.name == name && (o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null))
            .OrderBy(o => Clickable(o) ? 0 : Shown(o) ? 1 : 2).FirstOrDefault();
        if (target == null || !Shown(target)) output.WriteLine($"({name} is not on the screen)");
        else if (!Clickable(target)) output.WriteLine($"({name} is off)");
        else if (target.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = !toggle.isOn;
        else target.GetComponent<Button>().onClick.Invoke();
    }

    void Type(string name, string text)
    {
        var field = Host.SceneObjects().Where(o => o.name == name && Shown(o)).Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
        if (field == null || !field.interactable) output.WriteLine($"({name} is not a field on the screen)");
        else field.text = text;
    }

    static bool Shown(GameObject o) =>
        o.activeInHierarchy && Ancestors(o).All(a => a.GetComponent<Canvas>() is not Canvas c || c.enabled);

    static bool Clickable(GameObject o)
    {
        var s = (Selectable)o.GetComponent<Button>() ?? o.GetComponent<Toggle>();
        return Shown(o) && s.enabled && s.interactable;
    }

    static System.Collections.Generic.IEnumerable<GameObject> Ancestors(GameObject o)
    {
        for (Transform t = o.transform; t != null; t = t.parent) yield return t.gameObject;
    }

    /// <summary>
    /// Every shown Text, InputField and Toggle as `name: text`, an Image's placeholder art as `name: (art)`,
    /// then the shown buttons.
    /// </summary>
    public string Screen()
    {
        var shown = Host.SceneObjects().Where(Shown).ToList();
        var screen = new StringBuilder("----\n");
        foreach (var o in shown)
        {
            if (o.GetComponent<Text>() is Text t && t.enabled) screen.Append(o.name).Append(": ").Append(t.text).Append('\n');
            if (o.GetComponent<InputField>() is InputField f) screen.Append(o.name).Append(": ").Append(f.text).Append('\n');
            if (o.GetComponent<Toggle>() is Toggle g) screen.Append(o.name).Append(": ").Append(g.isOn ? "on" : "off").Append('\n');
            if (o.GetComponent<Image>() is Image i && i.sprite != null) screen.Append(o.name).Append(": (").Append(i.sprite.name).Append(")\n");
        }
        var buttons = shown.Where(o => o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null)
            .Select(o => Clickable(o) ? $"[{o.name}]" : $"[{o.name} (off)]");
        return screen.Append(string.Join(" ", buttons)).Append('\n').ToString();
    }
}
