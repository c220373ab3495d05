// The engine's part for the game's two scenes: it builds them in code, as the engine would from the scene
// files (which are not written here), sets the fields that those files would, runs frames, and hands the
// scripts typed lines and button clicks. The room is kept small; its replies are placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    static readonly string[] verbs = { "cry", "grab", "struggle", "stab", "look", "wait", "throw", "pull", "use", "say" };
    static GameObject[] panels = new GameObject[0];
    static string printed = "";

    /// <summary>Build index 0 is the main menu, build index 1 the room.</summary>
    public static void Register()
    {
        SceneManager.AddScene(0, BuildMenu);
        SceneManager.AddScene(1, BuildRoom);
    }

    static void BuildMenu()
    {
        panels = new GameObject[0];
        new GameObject("PlayButton").AddComponent<GoToCaretaker>();
        Console.WriteLine("[Main menu. Buttons: /play]");
    }

    static void BuildRoom()
    {
        Room room = new GameObject("Room").AddComponent<Room>();
        outside outside = new GameObject("Outside").AddComponent<outside>();
        Object self = Thing("self", 0, room, "cry struggle look wait say");
        self.gameObject.AddComponent<Doll>();
        Object scissors = Thing("Scissors", 1, room, "look use");
        Object rope = Thing("Rope", 2, room, "look pull");
        rope.effectEvent = true;
        rope.effectKey = scissors;
        rope.effectEventNum = 22;
        Thing("Cup", 3, room, "look grab:23 throw").weight = 2;
        Object mirror = Thing("Mirror", 4, room, "look grab:23");
        mirror.weight = 10;
        mirror.effectEvent = true;
        mirror.effectBasedOnWeight = true;
        mirror.effectWeight = 2;
        mirror.effectEventNum = 20;
        Object clock = Thing("Clock", 5, room, "look:18 wait");
        clock.affectedByGaslighting = true;
        clock.gaslightingResponses[4] = "The Clock has no hands. It never had any.";
        Thing("Miss", 6, outside, "look say").gameObject.AddComponent<Genevieve>();
        Thing("Glass", 7, outside, "look grab:23");
        Thing("Bandages", 8, outside, "look use:34");

        GameObject log = new GameObject("LogOutput");
        log.AddComponent<logoutput>();
        log.AddComponent<Text>();
        log.AddComponent<ScrollRect>();
        GameObject input = new GameObject("LogInput");
        input.AddComponent<Text>();
        new GameObject("EventList").AddComponent<EventList>();
        new GameObject("ConceptOfTime").AddComponent<ConceptOfTime>();
        Text_Display display = new GameObject("Text_Display").AddComponent<Text_Display>();
        display.logOutput = log;
        display.logInput = input;
        display.Room = room.gameObject;
        display.Self = self;
        new GameObject("SaverLoader").AddComponent<SaverLoader>();
        GameObject cutscenes = new GameObject("cutsceneHandler");
        cutscenes.AddComponent<cutsceneHandler>();
        cutscenes.AddComponent<Text>().text = "A doll sits in a chair. What is its name?";

        panels = new[] { Panel("save list: /save 1, /save 2, /save 3"), Panel("load list: /load 1, /load 2, /load 3"),
            Panel("verbs: " + string.Join(", ", verbs)), Panel("note: (blank)") };
        new GameObject("SaveButton").AddComponent<togglesave>().saveobject = panels[0];
        new GameObject("LoadButton").AddComponent<toggleload>().loadobject = panels[1];
        Set(new GameObject("VerbsButton").AddComponent<toggleverbs>(), "vlist", panels[2]);
        Set(new GameObject("NoteButton").AddComponent<shownote>(), "noteToShow", panels[3]);
        new GameObject("MenuButton").AddComponent<GoToMainMenu>();
        Console.WriteLine("[The room. Buttons: /menu /savelist /loadlist /save N /load N /verbs /note]");
    }

    /// <summary>An object of the room with the ten replies and ten gaslit entries that Object.Start
    /// needs; verbs names the verbs it answers, each with its paired event after a colon.</summary>
    static Object Thing(string name, int id, Component parent, string answers)
    {
        GameObject thing = new GameObject(name);
        thing.transform.parent = parent.transform;
        Object o = thing.AddComponent<Object>();
        o.ID = id;
        o.weight = 1;
        o.responseList = verbs.Select(verb => $"It tries to {verb} the {name}.").ToArray();
        o.gaslightingResponses = verbs.Select(verb => "").ToArray();
        foreach (string[] answer in answers.Split(' ').Select(a => a.Split(':')))
        {
            Set(o, answer[0] == "throw" ? "ithrow" : answer[0], true);
            if (answer.Length > 1)
            {
                Set(o, answer[0] + "Event", true);
                Set(o, answer[0] + "Pair", int.Parse(answer[1]));
            }
        }
        return o;
    }

    static GameObject Panel(string text)
    {
        GameObject panel = new GameObject(text);
        panel.AddComponent<Text>().text = text;
        panel.SetActive(false);
        return panel;
    }

    /// <summary>Sets a serialized field, private or not, as the engine's scene loader does.</summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>Runs frames until the log has stopped typing.</summary>
    public static void Settle()
    {
        Text_Display display;
        do Engine.Frame(0.05f);
        while ((display = Object.FindFirstObjectByType<Text_Display>()) && display.textActive);
    }

    /// <summary>What the log shows that was not printed yet; all of it when the log was replaced.</summary>
    public static string NewText()
    {
        logoutput log = Object.FindFirstObjectByType<logoutput>();
        string shown = log ? log.GetComponent<Text>().text : "";
        string text = shown.StartsWith(printed) ? shown.Substring(printed.Length).TrimStart('\n') : shown;
        printed = shown;
        return text == "" ? "" : text + "\n";
    }

    /// <summary>A line that starts with "/" clicks a button of the loaded scene; any other line is typed
    /// into the log's input and submitted, as the input field does.</summary>
    public static void Enter(string line)
    {
        Text_Display display = Object.FindFirstObjectByType<Text_Display>();
        if (line.StartsWith("/"))
        {
            string[] words = line.Split(' ');
            int slot = 0;
            bool slotShown = words.Length > 1 && int.TryParse(words[1], out slot) && slot >= 1 && slot <= 3;
            bool clicked = words[0] switch
            {
                "/play" => Click<GoToCaretaker>(button => button.ToCaretaker()),
                "/menu" => Click<GoToMainMenu>(button => button.ToMain()),
                "/savelist" => Click<togglesave>(button => button.togglesavelist()),
                "/loadlist" => Click<toggleload>(button => button.toggleloadlist()),
                "/verbs" => Click<toggleverbs>(button => button.verbs()),
                "/note" => Click<shownote>(button => button.ToggleNote()),
                "/save" => slotShown && Shown(0) && Click<SaverLoader>(slots => slots.SaveToSlot(slot)),
                "/load" => slotShown && Shown(1) && Click<SaverLoader>(slots => slots.LoadFromSlot(slot)),
                _ => false,
            };
            string shown = string.Join(" | ", panels.Where(panel => panel.activeSelf).Select(panel => panel.name));
            Console.WriteLine(clicked ? $"[shown: {(shown == "" ? "none" : shown)}]" : "[no such button here]");
        }
        else if (display)
        {
            display.logInput.GetComponent<Text>().text = line;
            display.ThinkAboutInput();
        }
        Settle();
    }

    static bool Shown(int panel)
    {
        return panels.Length > panel && panels[panel].activeSelf;
    }

    static bool Click<T>(Action<T> click) where T : class
    {
        T button = Object.FindFirstObjectByType<T>();
        if (button != null)
            click(button);
        return button != null;
    }
}
