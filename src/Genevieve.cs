using UnityEngine;

/// <summary>
/// Handles the gameplay state and behavior of the character referred to as Miss in the game.
/// Manages mood variables, room transitions and search timing.
/// </summary>
public class Genevieve : MonoBehaviour
{
    /// <summary>
    /// Bemused vs. Amused axis.
    /// Negative values indicate Miss is displeased.
    /// </summary>
    public int bemusedAmused;

    /// <summary>
    /// Subdued vs. Aroused axis.
    /// </summary>
    public int subduedAroused;

    /// <summary>
    /// Concerned vs. Sadistic axis.
    /// Positive values indicate an elevated threat state toward the Doll.
    /// </summary>
    public int concernedSadistic;

    /// <summary>
    /// Flags whether Miss is actively watching the Doll.
    /// While set, time does not advance.
    /// </summary>
    public bool looking;

    /// <summary>
    /// Reference to the ConceptOfTime component, used to read the current time step.
    /// </summary>
    private ConceptOfTime timeline;

    /// <summary>
    /// The time step at which Miss will next initiate a search of the room.
    /// Randomized on room entry.
    /// </summary>
    public int nextSearch;

    /// <summary>
    /// The time step at which Miss will complete her current search.
    /// Calculated as nextSearch + 2 at search initiation.
    /// </summary>
    public int nextFind;

    /// <summary>
    /// Initializes the Genevieve component by locating the ConceptOfTime timeline reference.
    /// </summary>
    void Start()
    {
        // EnterRoom reads TimeStep through this reference.
        timeline = FindFirstObjectByType<ConceptOfTime>();
    }

    /// <summary>
    /// Called every frame. Currently contains no per-frame logic for Genevieve.
    /// </summary>
    void Update()
    {
        
    }

    /// <summary>
    /// Applies a stat change to Miss's internal axes by routing through the appropriate
    /// increment or decrement method.
    /// </summary>
    /// <param name="stat">
    /// Stat identifier: 0 = Bemused/Amused increment, 1 = Subdued/Aroused increment,
    /// 2 = Concerned/Sadistic increment, 3 = Bemused/Amused decrement,
    /// 4 = Subdued/Aroused decrement, 5 = Concerned/Sadistic decrement.
    /// </param>
    /// <param name="change">
    /// Not used; each increment and decrement method applies a fixed unit change of 1.
    /// </param>
    public void changeStatEvent(int stat, int change)
    {
        // Stat numbers outside 0 to 5 are ignored.
        switch(stat)
        {
            case 0:
            AmuseUp();
            break;
            case 1:
            ArousalUp();
            break;
            case 2:
            SadismUp();
            break;
            case 3:
            AmuseDown();
            break;
            case 4:
            ArousalDown();
            break;
            case 5:
            SadismDown();
            break;
        }
    }

    /// <summary>
    /// Increments Miss's amusement state by one and evaluates extreme-state thresholds.
    /// </summary>
    public void AmuseUp()
    {
        bemusedAmused++;
        CheckStat();
    }

    /// <summary>
    /// Increments Miss's arousal state by one and evaluates extreme-state thresholds.
    /// </summary>
    public void ArousalUp()
    {
        subduedAroused++;
        CheckStat();
    }

    /// <summary>
    /// Increments the sadism axis by one and evaluates extreme-state thresholds.
    /// </summary>
    public void SadismUp()
    {
        concernedSadistic++;
        CheckStat();
    }

    /// <summary>
    /// Decrements the amusement axis by one.
    /// </summary>
    public void AmuseDown()
    {
        bemusedAmused--;
        CheckStat();
    }

    /// <summary>
    /// Decrements the arousal axis by one.
    /// </summary>
    public void ArousalDown()
    {
        subduedAroused--;
        CheckStat();
    }

    /// <summary>
    /// Decrements the sadism axis by one.
    /// </summary>
    public void SadismDown()
    {
        concernedSadistic--;
        CheckStat();
    }

    /// <summary>
    /// Evaluates the current values of all three Miss axes against defined thresholds
    /// and emits narrative text when an extreme state is detected.
    /// Thresholds: amused axis below -4, arousal axis above +4, sadism axis above +4.
    /// </summary>
    public void CheckStat()
    {
        // No threshold state is stored, so once an axis passes its limit, every later mood change
        // emits the text again. All three messages can appear in one call.
        if(bemusedAmused < -4)
        {
            FindFirstObjectByType<Text_Display>().AppendLogText("Miss beats it until it crumples.");
        }
        if(subduedAroused > 4)
        {
            FindFirstObjectByType<Text_Display>().AppendLogText("Miss shoves her fingers down its throat and cackles. Without a word she grabs its writhing body. <color=red>''You've teased me enough, little thing. I want to hear you moan like a whore again.''</color> Its vision blurs as her fingers find their way to the back of its throat.");
        }
        if(concernedSadistic > 4)
        {
            FindFirstObjectByType<Text_Display>().AppendLogText("Miss fucking kills it.");
        }
    }

    /// <summary>
    /// Removes Miss from her current room by reparenting her GameObject to the outside
    /// scene root.
    /// </summary>
    public void LeaveRoom()
    {
        // Only the direct parent is checked. If Miss is already outside, this does nothing.
        if(this.transform.parent.GetComponent<Room>())
        {
            // Assigning transform.parent keeps the world position, so only the hierarchy changes.
            this.transform.parent = FindFirstObjectByType<outside>().transform;
        }
    }

    /// <summary>
    /// Places Miss into the room and updates the search counter.
    /// Sets nextSearch to the current time step plus a random value between 2 and 5.
    /// Reparents Miss under the Room root if she is currently outside.
    /// </summary>
    public void EnterRoom()
    {
        // Random.Range with int arguments excludes the upper bound, giving 2 to 5. For example,
        // entering at step 5 schedules a search at 7 to 10, and the find comes two steps after it.
        nextSearch = timeline.TimeStep + Random.Range(2,6);
        print(nextSearch);
        
        // The search step is redrawn even when Miss is already in the room, but she is reparented
        // only from outside.
        if(this.transform.parent.GetComponent<outside>())
        {
            this.transform.parent = FindFirstObjectByType<Room>().transform;
        }
    }
}
