/*
 * Dispatches numbered game events: each id logs narrative text and changes state on Genevieve,
 * Doll, ConceptOfTime or the scene's Objects. ConceptOfTime raises ids 2, 7, 8, 26 and 27,
 * cutsceneHandler raises 35, and some cases call DoEvent again (27 to 28, 29 to 8, 36 to 1). Items
 * move between the first Room and the first outside object through their LeaveRoom and EnterRoom.
 * They are found by scanning children for a matching myName or ID and taking the first hit. Events
 * 29 to 33 first call MissCheck and do nothing more while an Object named Miss is in the Room.
 */
using UnityEngine;
public class EventList : MonoBehaviour
{


    /// <summary>
    /// These three are filled in Start, so a DoEvent call that comes before this object's Start
    /// would find miss and doll still null.
    /// </summary>
    private Text_Display tDisplay;
    private Genevieve miss;
    private Doll doll;
    // Start is called before the first frame update
    void Start()
    {
        tDisplay = FindFirstObjectByType<Text_Display>();
        miss = FindFirstObjectByType<Genevieve>();
        doll = FindFirstObjectByType<Doll>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Ids without a case, and the empty cases 23 and 24, change nothing.
    /// </summary>
    public void DoEvent(int selectedEvent)
    {
        switch (selectedEvent)
        {
            case 0:
                FindFirstObjectByType<Text_Display>().AppendLogText("Null Event!! This shouldn't happen!");
                break;
            case 1:
                // Cases 1 to 6 only act if Miss's parent carries a Room; when she is outside they
                // are silent and her axes stay as they are.
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss smiles, she seems amused.");
                    // Each Genevieve axis method changes the value by one and then runs CheckStat,
                    // which logs a message once a threshold is crossed.
                    miss.AmuseUp();
                }
                break;
            case 2: // got excited by blood
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss blinks at it slowly, her fingers twitch a little.");
                    miss.ArousalUp();
                }
                break;
            case 3:
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss smiles, but it doesn't reach her eyes.");
                    miss.SadismUp();
                }
                break;
            case 4: 
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss frowns."); 
                    miss.AmuseDown();
                }
                break;
            case 5: // calmed down from distractions
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss glances around, she seems less focused.");
                    miss.ArousalDown();
                }
                break;
            case 6:
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss gives a genuine smile.");
                    miss.SadismDown();
                }
                break;
            // The log line is written unconditionally, but LeaveRoom only moves her if her parent
            // has a Room, so the text can appear without a move.
            case 7:
                FindFirstObjectByType<Text_Display>().AppendLogText("Miss leaves the room.");
                miss.LeaveRoom();
                break;
            case 8:
                // Genevieve.EnterRoom also sets nextSearch to the current TimeStep plus 2 to 5,
                // restarting her search countdown on every entry.
                FindFirstObjectByType<Text_Display>().AppendLogText("Miss enters the room");
                miss.EnterRoom();
                break;
            // Cases 9 to 13 set the doll state directly. While gaslighting is above 4, Doll.Update
            // puts psychosis back on the next frame.
            case 9:
                FindFirstObjectByType<Text_Display>().AppendLogText("Doll is normal.");
                doll.ChangeDollState(Doll.DollState.normal);
                break;
            case 10:
                FindFirstObjectByType<Text_Display>().AppendLogText("It feels like reality is slipping away.");
                doll.ChangeDollState(Doll.DollState.psychosis);
                break;
            case 11:
                FindFirstObjectByType<Text_Display>().AppendLogText("Doll is bleeding profusely.");
                doll.ChangeDollState(Doll.DollState.bleeding);
                break;
            case 12:
                FindFirstObjectByType<Text_Display>().AppendLogText("Doll is bound.");
                doll.ChangeDollState(Doll.DollState.bound);
                break;
            case 13:
                FindFirstObjectByType<Text_Display>().AppendLogText("Doll feels funny.");
                doll.ChangeDollState(Doll.DollState.drugged);
                break;
            // Cases 14 to 16 only report; they move nothing.
            case 14:

                print("Objects decoupled.");
                break;
            case 15:
                FindFirstObjectByType<Text_Display>().AppendLogText("Object leaving room.");
                break;
            case 16:
                FindFirstObjectByType<Text_Display>().AppendLogText("Object entering room.");
                break;
            // NextStep may call back into DoEvent (events 2, 7, 8, 26 or 27) before this case
            // breaks, so those messages follow this line in the log.
            case 17:
                FindFirstObjectByType<Text_Display>().AppendLogText("tick tick tick...");

                FindFirstObjectByType<ConceptOfTime>().NextStep();
                break;
            // Five net uses of event 18 bring gaslighting to 5, at which point Doll.Update
            // switches to psychosis; event 19 undoes one step.
            case 18:
                FindFirstObjectByType<Text_Display>().AppendLogText("Reality seems to shift a little.");
                doll.AddGaslighting(1);
                break;
            case 19:
                FindFirstObjectByType<Text_Display>().AppendLogText("It feels like it regained some clarity.");
                    doll.AddGaslighting(-1);
                break;
            // Swaps the Mirror in the Room for the Glass waiting outside. Each loop breaks after
            // its first match, so only one object moves per name.
            case 20: // Mirror
                FindFirstObjectByType<Text_Display>().AppendLogText("The mirror shatters, a medley of glass trickles to the floor." +
                    " Each piece looks sharp. It gets the distinct feeling that it shouldn't have done that.");
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Mirror")
                    {
                        item.LeaveRoom();
                        break;
                    }
                }
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Glass")
                    {
                        item.EnterRoom();
                        break;
                    }
                }

                // The argument is built before AppendLogText runs, and Cutscene04_mirror calls
                // DoEvent(35) first, so Miss has left and the doll is bleeding before this text
                // reaches the log.
                FindFirstObjectByType<Text_Display>().AppendLogText(FindFirstObjectByType<cutsceneHandler>().Cutscene04_mirror());


                
                break;
            case 21:
            // Logs the raw values of all three Genevieve axes.
            FindFirstObjectByType<Text_Display>().AppendLogText($"Marigold knows what this means! Miss is this aroused: {miss.subduedAroused}. Miss is this sadistic: {miss.concernedSadistic}. Miss is this amused: {miss.bemusedAmused}. ");

            break;
            case 22:
            FindFirstObjectByType<Text_Display>().AppendLogText("Through deft usage of its mouth and fingers, it manages to cut the rope with the scissors, its hands are free now. Despite its dexterous usage of them, the scissors were cheap and don't seem to cut anything now.");
            // Frees the doll by setting its state to normal and removing the first Object named
            // Scissors from the Room.
            doll.ChangeDollState(Doll.DollState.normal);
            
            foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Scissors")
                    {
                        item.LeaveRoom();
                        break;
                    }
                }

            break;
            case 23:

            break;
            case 24:

            break;
            // Only does something while Miss is looking: clearing looking lets NextStep advance
            // TimeStep again, and she leaves the room.
            case 25:
                if (miss.looking)
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Doll scrambles to the chair, holding the rope to look bound. Miss glares at it, but stops observing so closely.");
                    miss.looking = false;
                    miss.LeaveRoom();
                }
                else
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Even if you're scared of this world. Even if you hate it. Even if it disgusts you. I want you to live.");
                }

                break;
            // Raised by ConceptOfTime when TimeStep reaches nextFind. If Miss is still looking,
            // she rebinds the doll and shifts three axes; each shift runs CheckStat, so up to
            // three threshold messages can follow.
            case 26:
                if (miss.looking)
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss moves across the room with startling speed, gripping it around the throat and forcing it back into the chair. She produces another strand of rope and binds it back to where it started. She snarls and leaves the room.");
                    doll.ChangeDollState(Doll.DollState.bound);
                    miss.SadismUp();
                    miss.AmuseDown();
                    miss.ArousalUp();
                    miss.LeaveRoom();
                }
                else
                {
                    miss.looking = false;
                }
                break;
            case 27:
                // Clearing looking before the scene lets time advance again, and the chained event
                // 28 places the tray items.
                miss.looking = false;
                FindFirstObjectByType<Text_Display>().plierincident();
                DoEvent(28);
                break;
            // Brings Tray, Tools and Bandages in from outside. Each item gets its own fresh scan
            // of outside's children.
            case 28:
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Tray")
                    {
                        item.EnterRoom();
                        break;
                    }
                }
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Tools")
                    {
                        item.EnterRoom();
                        break;
                    }
                }
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Bandages")
                    {
                        item.EnterRoom();
                        break;
                    }
                }
                
                // Setting this stops ConceptOfTime from firing event 27 again, and setupscene02
                // will no longer set pliersActive.
                FindFirstObjectByType<ConceptOfTime>().pliersComplete = true;

            break;
            case 29:
            // MissCheck already logs its warning, so a true result only needs to leave the case.
            if (MissCheck()) { break; }
                FindFirstObjectByType<Text_Display>().AppendLogText("This one uses the tools to disassemble the musicbox. A small turnkey is inside. It hears Miss approaching.");
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Musicbox")
                    {
                        item.LeaveRoom();
                        break;
                    }
                }
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Turnkey")
                    {
                        item.EnterRoom();
                        break;
                    }
                }

                // Miss is brought in right after the musicbox is opened, which also resets her
                // nextSearch from the current TimeStep.
                DoEvent(8);
                break;
            case 30:
            if (MissCheck()) { break; }
                FindFirstObjectByType<Text_Display>().AppendLogText("The turnkey slides into the lock. The bars come right off the window.");
                // Matched by ID only, whatever the object's name.
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.ID == 17)
                    {
                        item.LeaveRoom();
                        break;
                    }
                }
                // Two objects named Window are told apart by ID: the one with ID 10 leaves the
                // Room and the one with ID 16 comes in from outside.
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Window" && item.ID == 10)
                    {
                        item.LeaveRoom();
                        break;
                    }
                }

                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Window" && item.ID == 16)
                    {
                        item.EnterRoom();
                        break;
                    }
                }
                break;
            case 31:
            if (MissCheck()) { break; }
                FindFirstObjectByType<Text_Display>().AppendLogText("Something overtakes it. A feral urge, uncontained. This must be how Miss feels. This must be how a predator feels upon prey. It takes the glass and tears into the plushie. Ripping, shredding, fluff flying. A key is inside the plushie. It looks down at its handiwork; its hand bleeding a little from gripping the glass. It is momentarily disgusted with itself.");
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Plushie")
                    {
                        item.LeaveRoom();
                        break;
                    }
                }
                foreach (Object item in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Key")
                    {
                        item.EnterRoom();
                        break;
                    }
                }
                break;
            case 32:
            if (MissCheck()) { break; }
                // This uses return, not break, so DoEvent exits as soon as any Room child named
                // Bars exists, and the success text below is skipped.
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Bars")
                    {
                        FindFirstObjectByType<Text_Display>().AppendLogText("There are bars in the way, it should do something about those first.");
                        return;
                    }
                }

                FindFirstObjectByType<Text_Display>().AppendLogText("With the bars out of the way, it can reach the window's lock. It sounds like freedom when the tumbler turns over.");
                
                break;
            case 33:
            if (MissCheck()) { break; }
                foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
                {
                    if (item.myName == "Bars")
                    {
                        FindFirstObjectByType<Text_Display>().AppendLogText("There are bars in the way, it should do something about those first.");
                        return;
                    }
                }
                FindFirstObjectByType<Text_Display>().AppendLogText("It moves towards the window. It's time to leave.");
                // Cutscene09_freedom only returns text, so this event changes no game state beyond
                // the log.
                FindFirstObjectByType<Text_Display>().AppendLogText(FindFirstObjectByType<cutsceneHandler>().Cutscene09_freedom());
                break;
            case 34:
                // Bandages only help when the doll is bleeding; in any other state the event just
                // logs a message.
                if(doll.myState == Doll.DollState.bleeding)
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("It fumbles with the bandages and tries to staunch the bleeding. After a few moments, the wound is covered.");
                    doll.ChangeDollState(Doll.DollState.normal);
                }
                else
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Using bandages won't help it right now.");
                }
                
            break;
            case 35:
            // No text here, because the caller, Cutscene04_mirror, supplies it. Once Miss is back
            // in a Room, the bleeding state makes ConceptOfTime set witnessingBlood and raise
            // event 2 on each step.
            miss.LeaveRoom();
                doll.ChangeDollState(Doll.DollState.bleeding);
            break;
            case 36:
                if (miss.transform.parent.GetComponent<Room>())
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("Miss hears you singing and smiles. Her expression softens more than it has in a while and she makes a joke about monetizing its voice.");
                    // Event 1 checks presence again and raises amusement, so this line and event
                    // 1's own line both get logged.
                    DoEvent(1);
                }
                else
                {
                    FindFirstObjectByType<Text_Display>().AppendLogText("...but no one heard, thank goodness.");
                }
            break;
        }
    }

    /// <summary>
    /// Presence is judged by an Object child of the Room named Miss, not by Genevieve's parent as
    /// in cases 1 to 6. The loop does not stop at a match, so each such child adds one warning
    /// line.
    /// </summary>
    private bool MissCheck()
    {
        bool foundMiss = false;
        foreach (Object item in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
        {
            if (item.myName == "Miss")
            {
                FindFirstObjectByType<Text_Display>().AppendLogText("It can feel Miss looking at it. It should wait.");
                foundMiss = true;
            }
        }
        return foundMiss;
    }
}
