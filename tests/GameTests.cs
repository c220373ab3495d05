/*
 * Drives the room and menu through the same Game helpers that the console start uses, and checks
 * the log, the doll's state, where objects sit and which panels are shown. Each test starts from a
 * freshly built room with the saved-prefs file deleted. Intro and Free replay the opening lines so
 * that later tests begin past the naming cutscene. The scene and engine state are static, so the
 * assembly attribute makes tests run one at a time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in holds one scene per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes as the start does: clicks and typed lines through Game.Enter.</summary>
public class GameTests
{
    /// <summary>
    /// The builders must be registered before any constructor calls LoadScene; a static constructor
    /// does this once per process.
    /// </summary>
    static GameTests()
    {
        Game.Register();
    }

    public GameTests()
    {
        // PlayerPrefs reads this file on every call, so deleting it leaves all three slots empty;
        // otherwise a slot saved by an earlier test could be loaded.
        File.Delete(PlayerPrefs.file);
        // LoadScene clears every component and coroutine before it builds, so no object from the
        // previous test survives.
        SceneManager.LoadScene(1);
        // The previous test's log does not prefix the new, empty one, so this call resets the
        // printed baseline and later NewText calls compare against this scene only.
        Game.NewText();
        // The first frame runs Start on every script; frames then continue until the display stops
        // typing.
        Game.Settle();
    }

    /// <summary>
    /// NewText is called once after all the lines, so the result is the text that all of them added
    /// together.
    /// </summary>
    static string Say(params string[] lines)
    {
        foreach (string line in lines)
            Game.Enter(line);
        return Game.NewText();
    }

    static void Intro() => Say("Dolly", "Gen");
    /// <summary>
    /// After Intro, using the scissors on the rope leaves the doll normal and the Scissors gone
    /// from the room; Game.Thing gave the Rope the Scissors as its effect key.
    /// </summary>
    static void Free() => Say("Dolly", "Gen", "use scissors", "rope");
    static T Find<T>() => UnityEngine.Object.FindFirstObjectByType<T>();
    static Doll Self => Find<Doll>();

    /// <summary>
    /// Fires a story event directly, without a typed verb; Settle lets any typing and coroutines it
    /// starts finish.
    /// </summary>
    static void Event(int number)
    {
        Find<EventList>().DoEvent(number);
        Game.Settle();
    }

    /// <summary>
    /// Only active objects are searched, and First throws if none has this name; the result is true
    /// when the object's parent carries the Room component.
    /// </summary>
    static bool InRoom(string name) => UnityEngine.Object.FindObjectsByType<Object>(FindObjectsSortMode.None).First(o => o.name == name).transform.parent.GetComponent<Room>();
    /// <summary>
    /// Each panel's Text begins with its label, and an inactive panel is left out of the search, so
    /// this tests visibility.
    /// </summary>
    static bool Shown(string panel) => UnityEngine.Object.FindObjectsByType<Text>(FindObjectsSortMode.None).Any(text => text.text.StartsWith(panel));
    static string Log => Find<logoutput>().GetComponent<Text>().text;

    [Fact]
    public void MenuButtonLoadsTheRoomAndTheRoomsButtonGoesBack()
    {
        SceneManager.LoadScene(0);
        Say("/play");
        Assert.NotNull(Find<Text_Display>());
        Say("/menu");
        Assert.Null(Find<Text_Display>());
        Assert.NotNull(Find<GoToCaretaker>());
    }

    [Fact]
    public void IntroAsksBothNamesThenBindsTheDoll()
    {
        SceneManager.LoadScene(1);
        Game.Settle();
        Assert.Equal("A doll sits in a chair. What is its name?\n", Game.NewText());
        Assert.Contains("Dolly? " + Find<cutsceneHandler>().SetNext1(), Say("Dolly"));
        Assert.Contains("Gen? " + Find<cutsceneHandler>().SetNext2(), Say("Gen"));
        Assert.Equal(Doll.DollState.bound, Self.myState);
    }

    [Fact]
    public void TypedCommandsListTheRoomAnswerAndFireTheirEvent()
    {
        Intro();
        // Only children of Room are listed; Glass is under Outside, so looking at it gives just
        // the echo.
        Assert.EndsWith(" > look room\nThere is a Scissors, Rope, Cup, Mirror, and a Clock.\n", Say("look room"));
        Assert.EndsWith(" > look glass\n", Say("look glass"));
        // The Clock's look is paired with event 18, which adds the reality-shift line after the
        // normal reply.
        Assert.EndsWith(" > look clock\nIt tries to look the Clock.\nReality seems to shift a little.\n", Say("look clock"));
        Text_Display display = Find<Text_Display>();
        display.ThinkAboutInput();
        display.ThinkAboutInput();
        Game.Settle();
        Assert.Equal(2, Self.gaslighting);
    }

    [Fact]
    public void DollStatesLimitWhatItCanDo()
    {
        Intro();
        Assert.Contains("It's unable to do that due to being bound.", Say("grab cup"));
        Assert.Contains("It tries to look the Cup.", Say("look cup"));
        Event(13);
        Assert.Contains("Everything is hazy.", Say("say hello"));
        Event(11);
        Assert.Contains("It looks down at the blood gushing from its wound.", Say("grab cup"));
        Assert.Contains("Use Scissors on what?", Say("use scissors"));
    }

    [Fact]
    public void InPsychosisAGaslitObjectGivesItsGaslitReplyOrElseItsNormalOne()
    {
        Intro();
        Event(10);
        // The verbs array puts look at index 4, where the Clock's gaslit reply was set, so that
        // reply wins.
        Assert.Contains("The Clock has no hands.", Say("look clock"));
        // Wait's gaslit entry is "", so the normal reply is given instead.
        Assert.EndsWith(" > wait clock\nIt tries to wait the Clock.\n", Say("wait clock"));
    }

    [Fact]
    public void PickUpThrowAndUseOn()
    {
        Free();
        Assert.Equal(Doll.DollState.normal, Self.myState);
        Assert.False(InRoom("Scissors"));
        Assert.Contains("It can't lift the Mirror without help.", Say("grab mirror"));
        Assert.Contains("It isn't holding the Cup.", Say("throw cup"));
        Say("grab cup");
        // A throw with no target prompts for one, and the next line answers the prompt.
        Assert.Contains("Doll foolishly tries to throw an object at itself.", Say("throw cup", "cup"));
        Say("throw cup");
        Assert.DoesNotContain("at what?", Say("throw the cup at the clock"));
        Assert.Contains("It throws the Cup at the Clock.", Say("throw cup", "clock"));
        Assert.Null(Self.heldObject);
    }

    [Fact]
    public void StoryEventsBreakTheMirrorHealTheWoundAndWaitForMissToLeave()
    {
        Free();
        // The Cup weighs 2 and the Mirror's effect needs weight 2, so hitting the Mirror fires
        // event 20: the Mirror leaves the room and the Glass enters it.
        Say("grab cup", "throw cup", "mirror");
        Assert.False(InRoom("Mirror"));
        Assert.True(InRoom("Glass"));
        Assert.Equal(Doll.DollState.bleeding, Self.myState);
        Say("wait", "wait", "use bandages", "self");
        Assert.Equal(Doll.DollState.normal, Self.myState);
        Event(8);
        Event(32);
        Assert.Contains("It can feel Miss looking at it. It should wait.", Game.NewText());
        Assert.DoesNotContain("With the bars out of the way", Log);
    }

    [Fact]
    public void MissComesAtFiveLeavesAtSixAndThePliersScenePlaysOnce()
    {
        Free();
        Say("wait", "wait", "wait");
        Assert.True(InRoom("Miss"));
        Say("wait");
        Assert.False(InRoom("Miss"));
        Assert.False(InRoom("Bandages"));
        Say("wait", "wait");
        Assert.True(InRoom("Bandages"));
        // Splitting on the phrase gives two pieces only when it appears exactly once.
        Assert.Equal(2, Log.Split("The phone rings").Length);
    }

    [Fact]
    public void MissMoodMovesWithItsEventsWhileSheIsInAndSpeaksPastAThreshold()
    {
        Intro();
        Genevieve miss = Find<Genevieve>();
        Event(1);
        Assert.Equal(0, miss.bemusedAmused);
        Event(8);
        Event(1);
        Event(2);
        Event(3);
        Assert.Equal((1, 1, 1), (miss.bemusedAmused, miss.subduedAroused, miss.concernedSadistic));
        Event(4);
        Event(5);
        Event(6);
        Assert.Equal((0, 0, 0), (miss.bemusedAmused, miss.subduedAroused, miss.concernedSadistic));
        // Five more of event 3 push the last mood past its threshold.
        for (int i = 0; i < 5; i++)
            Event(3);
        Assert.Contains("Miss fucking kills it.", Game.NewText());
    }

    [Fact]
    public void EnoughRealityShiftsPutTheDollInPsychosis()
    {
        Intro();
        // Four reality shifts keep the doll bound; the fifth puts it into psychosis.
        Say("look clock", "look clock", "look clock", "look clock");
        Assert.Equal(Doll.DollState.bound, Self.myState);
        Say("look clock");
        Assert.Equal(Doll.DollState.psychosis, Self.myState);
    }

    [Fact]
    public void LoadingASlotBringsBackItsTimeAndMiss()
    {
        Free();
        // Game.Enter saves only while the save list is shown, so /savelist must come before /save
        // 1.
        Say("/savelist", "/save 1", "wait", "wait", "wait");
        Event(1);
        Say("/loadlist", "/load 1");
        Assert.Equal(2, Find<ConceptOfTime>().TimeStep);
        Assert.Equal(0, Find<Genevieve>().bemusedAmused);
        Assert.False(InRoom("Miss"));
    }

    [Fact]
    public void EachSlotKeepsItsOwnPlaces()
    {
        Free();
        // Opening the load list hides the save list, so slot 2 is saved while it is still shown.
        Say("/savelist", "/save 1", "grab cup", "throw cup", "mirror", "/save 2", "/loadlist", "/load 1");
        Assert.True(InRoom("Mirror"));
        Assert.False(InRoom("Glass"));
    }

    [Fact]
    public void ASlotComesBackWithWhatTheDollHeldWhenSaved()
    {
        Free();
        // The second /save 2 overwrites the first, so slot 2 keeps the empty hand and slot 1 keeps
        // the Cup.
        Say("grab cup", "/savelist", "/save 1", "/save 2", "throw cup", "clock", "/save 2", "/loadlist", "/load 2");
        Assert.Null(Self.heldObject);
        Say("/load 1");
        Assert.Equal("Cup", Self.heldObject.name);
    }

    [Fact]
    public void AfterALoadTheNextReplyFollowsTheLoadedLog()
    {
        Free();
        Say("/savelist", "/save 1");
        string saved = Log;
        Say("look room", "/loadlist", "/load 1", "look cup");
        // The loaded log replaces the current one, so the look room reply is gone and the new
        // reply follows the saved text.
        Assert.Equal(saved + "\n > look cup\nIt tries to look the Cup.", Log);
    }

    [Fact]
    public void SaveAndLoadListsAreNeverShownTogetherAndVerbsAndNoteToggle()
    {
        Say("/savelist", "/loadlist");
        Assert.False(Shown("save list"));
        Assert.True(Shown("load list"));
        Say("/savelist");
        Assert.False(Shown("load list"));
        Assert.True(Shown("save list"));
        Say("/verbs", "/note");
        Assert.True(Shown("verbs") && Shown("note"));
        Say("/verbs", "/note");
        Assert.False(Shown("verbs") || Shown("note"));
    }

    [Fact]
    public void TheLogTypesTextOutWholeSkipsEmptyTextAndEchoesInput()
    {
        Text_Display display = Find<Text_Display>();
        display.AppendLogText("Hello there.");
        Assert.True(display.textActive);
        Game.Settle();
        Assert.False(display.textActive);
        Assert.Equal(display.fullText, Log);
        Assert.EndsWith("\nHello there.", Log);
        // Empty text does not start typing.
        display.AppendLogText("");
        Assert.False(display.textActive);
        display.logInput.GetComponent<Text>().text = "echo";
        // Echoes the input line into the log and clears the input field.
        display.OnTextEnterSimple();
        Game.Settle();
        Assert.EndsWith("Hello there.\necho", Log);
        Assert.Equal("", display.logInput.GetComponent<Text>().text);
    }
}
