/*
 * Runs the text adventure's command loop and its typed-out log. ThinkAboutInput reads the
 * lowercased input field, ignores commands while text is typing or intro questions are pending,
 * picks a target object, matches verbs against that object's tables, and replies according to the
 * Doll's state. A throw or use can open a two-step prompt that the next input answers through
 * ParseCauseEffectThrow or ParseCauseEffectUse. Every reply goes through AppendLogText, which
 * extends fullText and starts ResumeText to reveal it one character at a time in logOutput.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class Text_Display : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds between revealed characters; ResumeText sets it back to 0.05 when it
    /// finishes.
    /// </summary>
    public float speed = .05f;
    /// <summary>
    /// The whole log, entries joined by newlines; currText is the prefix shown so far.
    /// </summary>
    public string fullText;
    private string currText = "";
    /// <summary>
    /// True while characters are still being revealed; ThinkAboutInput ignores commands while it is
    /// set.
    /// </summary>
    public bool textActive;
    /// <summary>
    /// Set while a throw or use prompt waits for its target; causeHeld keeps the item being thrown
    /// or used.
    /// </summary>
    public bool causeEffectThrow;
    public bool causeEffectUse;
    public bool intro;
    public bool question1a;
    public bool question1b;
    public bool question2a;
    public bool question2b;
    [SerializeField] public GameObject logOutput;
    [SerializeField] public GameObject logInput;
   
    [SerializeField] public GameObject Room;
    [SerializeField] public Object Self;

    private Object causeHeld;


    // Start is called before the first frame update
    void Start()
    {
        // With intro set, the first Update runs introsequence once.
        intro = true;
        causeEffectThrow = false;
        causeEffectUse = false;
        causeHeld = null;

        
    }

    // Update is called once per frame
    void Update()
    {   
        // introsequence clears intro itself, so this runs on only one frame.
        if (intro == true)
        {
            introsequence();
        }
        if (textActive == true)
        {
            // Keeps the log scrolled to the bottom while text is being revealed.
            FindFirstObjectByType<ScrollRect>().verticalNormalizedPosition = 0;
        }
    }
  
    /// <summary>
    /// Shows the cutscene text and starts the naming questions; question1a makes the next
    /// submission go to dollname.
    /// </summary>
    void introsequence()
    {
        intro = false;
        AppendLogText(FindFirstObjectByType<cutsceneHandler>().GetComponent<Text>().text);
        question1a = true;
    }

    void dollname()
    {
        // Echoes the typed name with a question mark, then the next cutscene line from SetNext1.
        AppendLogText(logInput.GetComponent<Text>().text + "? " + FindFirstObjectByType<cutsceneHandler>().SetNext1());
        ClearInput();
        question1b = false;
        // Makes the following submission go to missname.
        question2a = true;

    }

    void missname()
    {
        AppendLogText(logInput.GetComponent<Text>().text + "? " + FindFirstObjectByType<cutsceneHandler>().SetNext2());
        ClearInput();
        question2b = false;
        // Self is an Object on the same GameObject as the Doll; once the naming is done, the Doll
        // starts out bound.
        Self.GetComponent<Doll>().ChangeDollState(Doll.DollState.bound);
    }

    /// <summary>
    /// Prints the pliers cutscene and sends Genevieve out of the room.
    /// </summary>
    public void plierincident()
    {
        AppendLogText(FindFirstObjectByType<cutsceneHandler>().Cutscene02_pliers());
        FindFirstObjectByType<Genevieve>().LeaveRoom();

    }

    void ClearInput()
    {
        logInput.GetComponent<Text>().text = "";
    }

    /// <summary>
    /// Resets the typing state so the next AppendLogText types from the first character; logOutput
    /// keeps its old text until then.
    /// </summary>
    public void ClearLog()
    {
        fullText = "";
        currText = "";
    }

    /// <summary>
    /// Echoes the input to the log and clears the field without reading it as a command.
    /// </summary>
    public void OnTextEnterSimple()
    {
        AppendLogText(logInput.GetComponent<Text>().text);
        logInput.GetComponent<Text>().text = "";
    }

    public void ThinkAboutInput()
    {
        bool consideringRoom = false;
        string wherewego = logInput.GetComponent<Text>().text.ToLower();

        // Commands run only when no typing is in progress and no intro question is pending;
        // otherwise only the question steps at the end of this method run.
        if (!textActive && !intro && !question1a && !question1b && !question2a && !question2b)
        {
            AppendLogText(" > " + wherewego);
            Object targetObject = null;
            // Captured before the parse calls, because they clear both flags; without it, the
            // answer to a prompt would also run as a new command.
            bool answering = causeEffectThrow || causeEffectUse;

            if (causeEffectThrow) //we have to think about throwing this object
            {
                ParseCauseEffectThrow(causeHeld);
            }
            if (causeEffectUse) //we have to think about using this object
            {
                ParseCauseEffectUse(causeHeld);
            }

            if (wherewego.Contains("look room"))
            {
                consideringRoom = true;

                string theRoom = "There is a ";

                foreach (Object thing in Room.GetComponentsInChildren<Object>())
                {
                    // The last child gets "and a" and a period; earlier children other than "self"
                    // get a trailing comma. Example with Lamp, self, Box: "There is a Lamp, and a
                    // Box."
                    if (Array.IndexOf(Room.GetComponentsInChildren<Object>(), thing) == Room.GetComponentsInChildren<Object>().Length - 1)
                    {
                        theRoom = (theRoom + "and a " + thing.name);
                        theRoom += ".";
                    }
                    else if (thing.name != "self")
                    {
                        theRoom += thing.name;
                        theRoom += ", ";
                    }
                }
                AppendLogText(theRoom);
            }

            // Picks the first room object whose name is in the input and falls back to Self unless
            // this was "look room" or it names an outside object. An answer to a pending prompt
            // skips this.
            if (!answering)
            {
                foreach (Object thing in Room.GetComponentsInChildren<Object>())
                {
                    if (wherewego.Contains(thing.myName.ToLower()))
                    {
                        UnityEngine.Debug.Log($" Act on {thing.name}");
                        targetObject = thing;
                        break;
                    }

                    // When the outside has no objects, this loop has nothing to run, so nothing
                    // falls back to Self.
                    foreach (Object outsidething in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                    {
                        if (wherewego.Contains(outsidething.myName.ToLower()))
                        {
                            targetObject = null;
                            break;
                        }
                        else
                        {
                            if (consideringRoom == false)
                            {
                                targetObject = Self;
                            }
                            UnityEngine.Debug.Log($" Default to Self");
                        }
                    }
                }
            }

            // A prompt opened during this call is not handled again here, because the flags
            // checked on this line are set only inside the loop below.
            if (targetObject != null && !causeEffectThrow && !causeEffectUse)
            {
                print("target " + targetObject.name);
                foreach (string verb in targetObject.responseStrings)
                {
                    // A verb counts only when it appears in the input, it is enabled for the
                    // target, and the target sits under a Room. Several verbs in one input are
                    // each handled in turn.
                    if (wherewego.Contains(verb) && targetObject.responseArray[Array.IndexOf(targetObject.responseStrings, verb)] && targetObject.GetComponentInParent<Room>())
                    {
                        // Each break inside this switch ends only the switch, so the loop goes on
                        // to any other verb in the input.
                        switch (FindFirstObjectByType<Doll>().myState)
                        {
                            case Doll.DollState.normal:
                                // A throw opens the prompt only when the named target is the item
                                // the Doll holds, compared by name.
                                if (verb == "throw" && !causeEffectThrow && !causeEffectUse && FindAnyObjectByType<Doll>().heldObject != null)
                                {
                                    if (targetObject.myName == FindAnyObjectByType<Doll>().heldObject.myName)
                                    {
                                        AppendLogText($"Throw {targetObject.myName} at what?");
                                        causeEffectThrow = true;
                                        causeHeld = targetObject;
                                        break;
                                    }
                                    else
                                    {
                                        AppendLogText($"It isn't holding the {targetObject.myName}.");
                                        break;
                                    }
                                }
                                else if (verb == "throw" && FindAnyObjectByType<Doll>().heldObject == null)
                                {
                                    AppendLogText($"It isn't holding the {targetObject.myName}.");
                                    break;
                                }
                                else if (verb == "use" && !causeEffectThrow && !causeEffectUse && targetObject.ID != 16)
                                {
                                    AppendLogText($"Use {targetObject.myName} on what?");
                                    causeEffectUse = true;
                                    causeHeld = targetObject;
                                    break;
                                }
                                else if (verb == "use" && targetObject.ID == 16)
                                {
                                    // This case has no break, so the use reply and its paired
                                    // event still follow.
                                    FindFirstObjectByType<EventList>().DoEvent(33);
                                }
                                    // Reached for every other allowed verb in the normal state:
                                    // print the reply, then fire the verb's paired event if the
                                    // object has one.
                                    AppendLogText(targetObject.GetResponse(verb));
                                    if (targetObject.responseEvent[Array.IndexOf(targetObject.responseStrings, verb)] == true)
                                    {
                                        targetObject.pairEventResponse(Array.IndexOf(targetObject.responseStrings, verb));
                                    }

                                if (targetObject.attachedParentObject != null)
                                {
                                    AppendLogText(targetObject.myName + " are on top of the " + targetObject.attachedParentObject.myName + ".");
                                }

                                break;

                            case Doll.DollState.drugged:
                                // While drugged, "say" gets a fixed line and no event; any other
                                // verb gets its normal reply and event.
                                if (verb == "say")
                                {
                                    AppendLogText("Everything is hazy. Whatever Miss injected it with is affecting it deeply.");
                                    break;
                                }
                                else
                                {
                                    AppendLogText(targetObject.GetResponse(verb));
                                }
                                if (targetObject.responseEvent[Array.IndexOf(targetObject.responseStrings, verb)] == true)
                                {
                                    print("found event assigned to true response");
                                    targetObject.pairEventResponse(Array.IndexOf(targetObject.responseStrings, verb));
                                }
                                break;

                            case Doll.DollState.bound:
                                // While bound, only look and wait work, except that any verb on
                                // the Scissors picks them up and opens a use prompt.
                                if (verb != "look" && verb != "wait" && targetObject.myName != "Scissors")
                                {
                                    AppendLogText("It's unable to do that due to being bound.");
                                    break;
                                }
                                else if (targetObject.myName == "Scissors")
                                {
                                    AppendLogText("It takes the Scissors into its hand. Use Scissors on what?");
                                    causeEffectUse = true;
                                    causeHeld = targetObject;
                                    break;
                                }
                                AppendLogText(targetObject.GetResponse(verb));
                                if (targetObject.responseEvent[Array.IndexOf(targetObject.responseStrings, verb)] == true)
                                {
                                    print("found event assigned to true response");
                                    targetObject.pairEventResponse(Array.IndexOf(targetObject.responseStrings, verb));
                                }
                                break;

                            case Doll.DollState.psychosis:
                                // Objects not affected by gaslighting behave as normal. Gaslit
                                // replies fire no paired event.
                                if (!targetObject.affectedByGaslighting)
                                {
                                    AppendLogText(targetObject.GetResponse(verb));
                                    if (targetObject.responseEvent[Array.IndexOf(targetObject.responseStrings, verb)] == true)
                                    {
                                        print("found event assigned to true response");
                                        targetObject.pairEventResponse(Array.IndexOf(targetObject.responseStrings, verb));
                                    }
                                }
                                else
                                {
                                    // GetGaslitResponse throws when the key is missing; an empty
                                    // entry falls back to the normal reply.
                                    if (!string.IsNullOrEmpty(targetObject.GetGaslitResponse(verb)))
                                    {
                                        AppendLogText(targetObject.GetGaslitResponse(verb));
                                    }
                                    else
                                        AppendLogText(targetObject.GetResponse(verb));
                                }
                                break;

                            case Doll.DollState.bleeding:
                                // While bleeding, only use can start a prompt; wait prints
                                // nothing, and other verbs only describe the wound.
                                if (verb == "use" && !causeEffectThrow && !causeEffectUse && targetObject.ID != 16)
                                {
                                    AppendLogText($"Use {targetObject.myName} on what?");
                                    causeEffectUse = true;
                                    causeHeld = targetObject;
                                }
                                else if (verb != "wait")
                                {
                                    AppendLogText("It looks down at the blood gushing from its wound. It needs to do something.");
                                }
                                break;
                        }
                    }
                }
            }

            // Time moves forward once for each command that gets past the gate, even if nothing
            // matched.
            FindFirstObjectByType<ConceptOfTime>().NextStep();
        }

        //start intro sequence
        if (!intro && question1a)
        {
            question1a = false;
            question1b = true;
        }

        if (question2a)
        {
            question2a = false;
            question2b = true;
        }

        if (question1b)
        {
            dollname();
        } 
        if (question2b)
        {
            missname();
        }
    }

        /// <summary>
        /// Answers a throw prompt. Each room object named in the reply is a possible target. The
        /// "itself" message shows when the reply also names the held item. Otherwise the Doll puts
        /// the item down and the target's event may fire. The prompt closes even if nothing was
        /// named.
        /// </summary>
        public void ParseCauseEffectThrow(Object cObject)
    {
        string finalText = logInput.GetComponent<Text>().text.ToLower();

        foreach (Object thing in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
        {
            if (finalText.Contains(thing.myName.ToLower()))
            {
                if (finalText.Contains(thing.myName.ToLower()) == finalText.Contains(cObject.myName.ToLower()))
                {
                    AppendLogText("Doll foolishly tries to throw an object at itself.");
                }
                else
                {
                    if (thing.myName != "self")
                    {
                        AppendLogText($"It throws the {cObject.myName} at the {thing.myName}.");
                    }
                    else
                    {
                        AppendLogText($"It somehow? Throws? The {cObject.myName} at itself. It can hear Miss in its head: ''Idiot.'' ");
                    }
                    FindAnyObjectByType<Doll>().DollPutdown(cObject);
                    // && binds tighter than ||: the event fires when the target has effectEvent
                    // and either the thrown item is its effectKey, or weight counts and is high
                    // enough. Example: weight 5 against effectWeight 3 with effectBasedOnWeight
                    // set fires it.
                    if (thing.effectEvent && cObject == thing.effectKey ||
                        (thing.effectEvent) && (thing.effectBasedOnWeight) && (cObject.weight >= thing.effectWeight))
                    {
                        FindFirstObjectByType<EventList>().DoEvent(thing.effectEventNum);
                    }
                    
                }
            }
        }
        causeEffectThrow = false;
        causeHeld = null;
    }

    /// <summary>
    /// Answers a use prompt in the same way as ParseCauseEffectThrow, but the item is not put down.
    /// </summary>
    public void ParseCauseEffectUse(Object cObject)
    {
        string finalText = logInput.GetComponent<Text>().text.ToLower();

        foreach (Object thing in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
        {
            if (finalText.Contains(thing.myName.ToLower()))
            {
                if (finalText.Contains(thing.myName.ToLower()) == finalText.Contains(cObject.myName.ToLower()))
                {
                    AppendLogText("Doll foolishly tries to use an object on itself.");
                }
                else
                {
                    if (thing.myName != "self")
                    {
                        AppendLogText($"It uses the {cObject.myName} on the {thing.myName}.");
                    }
                    else
                    {
                        AppendLogText($"It tries to use the {cObject.myName} on itself.");
                        if (cObject.effectKey == null)
                        {
                            // An item without an effectKey fires the event stored in its "use"
                            // slot.
                            FindFirstObjectByType<EventList>().DoEvent(cObject.eventList[8]); // basic "use item on self" events
                        }
                    }
                    // Only the matching effectKey fires the target's event here; weight plays no
                    // part in use.
                    if (thing.effectEvent && thing.effectKey == cObject)
                    {
                        FindFirstObjectByType<EventList>().DoEvent(thing.effectEventNum);
                    }
                }
            }
        }
        causeEffectUse = false;
        causeHeld = null;
    }

    /// <summary>
    /// Empty strings are dropped, so they add no blank lines. Each append starts another ResumeText
    /// from the number of characters already shown, so earlier text is not typed again.
    /// </summary>
    public void AppendLogText(string newstring) // concatenates text onto the log. will call the coroutine for each appended string
    {
        if (newstring != "")
        {
            if (fullText == "")
            {
                fullText = newstring;
            }
            else
            {
                fullText = $"{fullText}\n{newstring}";
            }
            StartCoroutine(ResumeText(currText.Length));
        }
    }

    IEnumerator ResumeText(int oldLength)
    {
        // The bound includes fullText.Length so the last pass shows the whole text and clears
        // textActive. Example: with "Hi" from 0, it shows "", "H", "Hi", and textActive is false
        // only on the third pass.
        for (int i = oldLength; i < fullText.Length + 1; i++)
        {
            currText = fullText.Substring(0, i);
            logOutput.GetComponent<Text>().text = currText;

            if (i < fullText.Length)
            {
                textActive = true;
            }
            else
            {
                speed = 0.05f;
                textActive = false;
            }

            yield return new WaitForSeconds(speed);
        }
    }

    /// <summary>
    /// Types the whole log again from the first character, unlike ResumeText.
    /// </summary>
    IEnumerator ShowText() // coroutine to display text while in main log.
    {
        for (int i = 0; i < fullText.Length + 1; i++)
        {
            currText = fullText.Substring(0, i);
            logOutput.GetComponent<Text>().text = currText;

            if (i < fullText.Length)
            {
                textActive = true;
            }
            else
            {
                speed = 0.05f;
                textActive = false;
            }

            yield return new WaitForSeconds(speed);
        }
    }
}
