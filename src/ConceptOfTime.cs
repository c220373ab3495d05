/*
 * Keeps the game's turn counter and drives scripted events from it. EventList event 17 calls
 * NextStep, which advances TimeStep unless Genevieve.looking is set. It then fires event 2 if
 * witnessingBlood is true and finishes with CheckTime. CheckTime maps fixed steps to events,
 * starts the pliers scene once the count passes 6, and runs Miss's search schedule through
 * Genevieve.nextSearch and nextFind. Update recomputes witnessingBlood every frame from where
 * Genevieve sits and from the doll's state.
 */
using UnityEngine;

public class ConceptOfTime : MonoBehaviour
{

    public int TimeStep;

    /// <summary>
    /// Inspector toggle: when set, the next Update pushes gaslighting to 5, forces psychosis and
    /// clears the flag, so it acts once per tick of the box.
    /// </summary>
    [SerializeField] public bool testGaslight;

    [SerializeField] public bool pliersActive;
    [SerializeField] public bool pliersComplete;

    [SerializeField] public bool witnessingBlood;


    private EventList eList;
    // Start is called before the first frame update
    void Start()
    {
        eList = FindFirstObjectByType<EventList>();

        TimeStep = 0;

        pliersActive = false;
        pliersComplete = false;
    }

    // Update is called once per frame
    void Update()
    {
         if (testGaslight)
        {
            FindFirstObjectByType<Doll>().gaslighting = 5;
            FindFirstObjectByType<Text_Display>().AppendLogText("Test function makes the dolly gaslit!");
            FindFirstObjectByType<Doll>().ChangeDollState(Doll.DollState.psychosis);
            testGaslight = false;
        }

        // GetComponentInParent also checks Genevieve's own object, so this is true whenever she
        // sits under a Room while the doll is bleeding.
        if (FindFirstObjectByType<Genevieve>().GetComponentInParent<Room>() != null && FindFirstObjectByType<Doll>().myState == Doll.DollState.bleeding)
        {
            witnessingBlood = true;
        }
        else witnessingBlood = false;

    }

    public void NextStep()
    {
        if (!FindFirstObjectByType<Genevieve>().looking)
        {
            // While looking is set, TimeStep does not move, but CheckTime below still runs on
            // every call, so step-based checks see the same value again.
            TimeStep++;
        }
        if (witnessingBlood)
        {
            eList.DoEvent(2); //tell doll character that she is aroused at its blood
        }
        CheckTime();
    }

    private void CheckTime()
    {
        // Example: at step 5 event 8 brings Miss in, and at step 6 event 7 sends her out; any
        // other step skips the switch.
        switch (TimeStep)
        {
            case 0:
            print("session starting");
                break;
            case 5:
                eList.DoEvent(8);
                break;
            case 6:
                eList.DoEvent(7);
                break;
        }

        
        // Example: at step 7 with the doll not bound, setupscene02 sets pliersActive, and the next
        // check fires event 27 in this same call. Event 27 chains to event 28, which sets
        // pliersComplete, so neither check fires again.
        if (TimeStep > 6 && !pliersActive)
        {
            setupscene02();
        }
        if (pliersActive && !pliersComplete)
        {
            eList.DoEvent(27);
        }

        // Example: Miss enters at step 5 and draws nextSearch 8; at step 8, if she is inside a
        // Room, she starts looking and nextFind becomes 10.
        if (TimeStep == FindFirstObjectByType<Genevieve>().nextSearch && FindFirstObjectByType<Genevieve>().GetComponentInParent<Room>())
        {
            FindFirstObjectByType<Text_Display>().AppendLogText("Miss stares at it, checking for anything off.");
            FindFirstObjectByType<Genevieve>().looking = true;
            FindFirstObjectByType<Genevieve>().nextFind = FindFirstObjectByType<Genevieve>().nextSearch + 2;
        }
        // If she is outside at her search step, the search slides forward one step, so this check
        // repeats on each step until she is in a Room.
        if (TimeStep == FindFirstObjectByType<Genevieve>().nextSearch && !FindFirstObjectByType<Genevieve>().GetComponentInParent<Room>())
        {
            FindFirstObjectByType<Genevieve>().nextSearch++;

        }
        // Event 26 rebinds the doll only if Miss is still looking when this step is reached.
        if (TimeStep == FindFirstObjectByType<Genevieve>().nextFind)
        {
            eList.DoEvent(26);
        }
    } 

    private void setupscene02()
    {
        if (FindFirstObjectByType<Doll>().myState != Doll.DollState.bound && !pliersComplete)
        {
            pliersActive =true;
        }
    }
}
