/*
 * Keeps one scene object's reactions to the ten player verbs: whether each verb is allowed, the
 * reply text, whether the verb fires an event, and which event code it fires. Start builds
 * parallel arrays in the fixed order cry, grab, struggle, stab, look, wait, throw, pull, use, say,
 * plus reply dictionaries keyed by those verb words. Text_Display finds a verb's slot with IndexOf
 * on responseStrings, uses that slot in the other arrays, prints GetResponse and calls
 * pairEventResponse. Whether the object is in the room or outside is decided only by its transform
 * parent, a Room or an outside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Object : MonoBehaviour
{
    /// <summary>
    /// SaverLoader keys saved placement and the held item by this number, and Text_Display gives ID
    /// 16 its own "use" handling.
    /// </summary>
    [SerializeField] public int ID;
    [SerializeField] public bool self;
    [SerializeField] public bool cry;
    [SerializeField] public bool grab;
    [SerializeField] public bool struggle;
    [SerializeField] public bool stab;
    [SerializeField] public bool look;
    [SerializeField] public bool wait;
    /// <summary>
    /// Flag for the "throw" verb.
    /// </summary>
    [SerializeField] public bool ithrow;
    [SerializeField] public bool pull;
    [SerializeField] public bool use;
    [SerializeField] public bool say;
    /// <summary>
    /// Per-verb event flags; when a verb's flag is set, Text_Display calls pairEventResponse with
    /// that verb's slot.
    /// </summary>
    [SerializeField] public bool cryEvent;
    [SerializeField] public bool grabEvent;
    [SerializeField] public bool struggleEvent;
    [SerializeField] public bool stabEvent;
    [SerializeField] public bool lookEvent;
    [SerializeField] public bool waitEvent;
    [SerializeField] public bool throwEvent;
    [SerializeField] public bool pullEvent;
    [SerializeField] public bool useEvent;
    [SerializeField] public bool sayEvent;

    public string myName;
    public string description;
    /// <summary>
    /// Must hold at least ten replies in verb order, or SetResponses throws during Start.
    /// </summary>
    [SerializeField] public string[] responseList;
    /// <summary>
    /// Overwritten in Start, so values set in the Inspector are lost.
    /// </summary>
    [SerializeField] public string[] responseStrings;
    /// <summary>
    /// Filled in Start from the bool fields above; changing those fields later does not change this
    /// array.
    /// </summary>
    public bool[] responseArray;
    /// <summary>
    /// Has eleven entries, with effectEvent last; verb lookups only reach slots 0 to 9.
    /// </summary>
    public bool[] responseEvent;
    /// <summary>
    /// Event code for each verb slot, read by pairEventResponse and by ParseCauseEffectUse at slot
    /// 8, the "use" slot.
    /// </summary>
    public int[] eventList;

    [SerializeField] private int cryPair;
    [SerializeField] private int grabPair;
    [SerializeField] private int strugglePair;
    [SerializeField] private int stabPair;
    [SerializeField] private int lookPair;
    [SerializeField] private int waitPair;
    [SerializeField] private int throwPair;
    [SerializeField] private int pullPair;
    [SerializeField] private int usePair;
    [SerializeField] private int sayPair;

    private EventList eList;

    /// <summary>
    /// While set, a normal-state action prints that this object is on top of the parent;
    /// DecoupleObject clears it.
    /// </summary>
    [SerializeField] public Object attachedParentObject;
    public bool currentDecouple;

    /// <summary>
    /// Reaction when another object is thrown at or used on this one; see ParseCauseEffectThrow and
    /// ParseCauseEffectUse.
    /// </summary>
    public bool effectEvent;
    public Object effectKey;
    public int effectEventNum;

    public bool affectedByGaslighting;
    [SerializeField] public string[] gaslightingResponses;

    public int weight;
    public int effectWeight;
    public bool effectBasedOnWeight;

    Dictionary<string, string> actionResponse;
    Dictionary<string, string> gaslitResponse;

    // Start is called before the first frame update
    void Start()
    {
        // The verb order here must match the order of the three arrays built below, because a
        // verb's IndexOf position is used to index all of them.
        eList = FindFirstObjectByType<EventList>();
        responseStrings = new string[] {"cry", "grab", "struggle", "stab", "look", "wait", "throw", "pull", "use", "say"};
        SetResponses();
        SetGaslitResponses();
        // Overrides any Inspector value; input is matched against this name in lower case.
        myName = this.gameObject.name;
        responseArray = new bool[] {cry, grab, struggle, stab, look, wait, ithrow, pull, use, say};
        responseEvent = new bool[] {cryEvent, grabEvent, struggleEvent, stabEvent, lookEvent, waitEvent, throwEvent, pullEvent, useEvent, sayEvent, effectEvent};
        eventList = new int[] {cryPair, grabPair, strugglePair, stabPair, lookPair, waitPair, throwPair, pullPair, usePair, sayPair};
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The keys are fixed, so Add cannot meet a duplicate, but responseList must have at least ten
    /// entries.
    /// </summary>
    private void SetResponses()
    {
        actionResponse = new Dictionary<string, string>();
        actionResponse.Add("cry", responseList[0]);
        actionResponse.Add("grab", responseList[1]);
        actionResponse.Add("struggle", responseList[2]);
        actionResponse.Add("stab", responseList[3]);
        actionResponse.Add("look", responseList[4]);
        actionResponse.Add("wait", responseList[5]);
        actionResponse.Add("throw", responseList[6]);
        actionResponse.Add("pull", responseList[7]);
        actionResponse.Add("use", responseList[8]);
        actionResponse.Add("say", responseList[9]);
    }

    /// <summary>
    /// Runs for every object, including those not affected by gaslighting, so gaslightingResponses
    /// always needs at least ten entries.
    /// </summary>
    private void SetGaslitResponses()
    {
        gaslitResponse = new Dictionary<string, string>();
        gaslitResponse.Add("cry", gaslightingResponses[0]);
        gaslitResponse.Add("grab", gaslightingResponses[1]);
        gaslitResponse.Add("struggle", gaslightingResponses[2]);
        gaslitResponse.Add("stab", gaslightingResponses[3]);
        gaslitResponse.Add("look", gaslightingResponses[4]);
        gaslitResponse.Add("wait", gaslightingResponses[5]);
        gaslitResponse.Add("throw", gaslightingResponses[6]);
        gaslitResponse.Add("pull", gaslightingResponses[7]);
        gaslitResponse.Add("use", gaslightingResponses[8]);
        gaslitResponse.Add("say", gaslightingResponses[9]);
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for any word other than the ten verbs.
    /// </summary>
    public string GetResponse(string key)
    {
        return actionResponse[key];
    }

    public string GetGaslitResponse(string key)
    {
        return gaslitResponse[key];
    }

    /// <summary>
    /// whichCase is a verb slot from 0 to 9. Codes 14, 15, 16, 22 and 23 first get local handling;
    /// 15 and 22 both call LeaveRoom. Every code, handled locally or not, is then passed to
    /// EventList.DoEvent.
    /// </summary>
    public void pairEventResponse(int whichCase)
    {

        if (eventList[whichCase] == 14)
        {
            DecoupleObject();
        }
        if (eventList[whichCase] == 15)
        {
            LeaveRoom();
        }
        if (eventList[whichCase] == 16)
        {
            EnterRoom();
        }
        if (eventList[whichCase] == 22)
        {
            LeaveRoom();
        }
        if (eventList[whichCase] == 23)
        {
            print("ok");
            // Hands this object to the Doll as the picked-up item.
            FindFirstObjectByType<Doll>().DollPickup(this);
        }
        eList.DoEvent(eventList[whichCase]);
    }

    /// <summary>
    /// Does nothing when the object is not attached.
    /// </summary>
    public void DecoupleObject()
    {
        if (attachedParentObject != null)
        {
            print("ok");
            attachedParentObject = null;
        }
    }

    /// <summary>
    /// Moves the object only when its direct parent has a Room component, so calling it on an
    /// object already outside does nothing.
    /// </summary>
    public void LeaveRoom()
    {
        if (this.transform.parent.GetComponent<Room>())
        {
            this.transform.parent = FindFirstObjectByType<outside>().transform;
        }
    }

    /// <summary>
    /// Mirrors LeaveRoom: moves the object only when its direct parent is the outside.
    /// </summary>
    public void EnterRoom()
    {
        if (this.transform.parent.GetComponent<outside>())
        {
            this.transform.parent = FindFirstObjectByType<Room>().transform;
        }
    }
}
