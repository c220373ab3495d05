/*
 * Tracks the doll's condition, a gaslighting counter and the single Object it holds. Update turns
 * gaslighting above 4 into psychosis on every frame, so while the counter stays at 5 or more, any
 * other state set through ChangeDollState lasts only until the next frame. EventList events 18 and
 * 19 move the counter by one each.
 */
using UnityEngine;

public class Doll : MonoBehaviour
{

    [SerializeField] public DollState myState;
    [SerializeField] public int gaslighting = 0;

    [SerializeField] public Object heldObject;

    public enum DollState
    {
        normal,
        bound,
        bleeding,
        psychosis,
        drugged,
    }

    // Start is called before the first frame update
    void Start()
    {
        heldObject = null;
        gaslighting = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (gaslighting > 4)
        {
            ChangeDollState(DollState.psychosis);
        }
    }

    public void ChangeDollState(DollState state)
    {
        myState = state;
    }

    public void AddGaslighting(int amount)
    {
        gaslighting += amount;
    }
    /// <summary>
    /// Only objects with weight under 5 are taken. Taking a new one while already holding another
    /// logs a drop and replaces the reference; nothing else is done to the dropped object here.
    /// </summary>
    public void DollPickup(Object obj)
    {
        if (obj.weight < 5) // pickup limit on doll
        {
            print("picking up object");
            if(heldObject == null)
            {
                FindFirstObjectByType<Text_Display>().AppendLogText("It takes the " + obj.myName + " into its hand.");
                heldObject = obj;
            }
            else
            {
                FindFirstObjectByType<Text_Display>().AppendLogText("It drops the " + heldObject.myName + ".");
                heldObject = obj;
            }
        }
        else
        {
            FindFirstObjectByType<Text_Display>().AppendLogText("It can't lift the " + obj.myName + " without help.");
        }
    }
    /// <summary>
    /// Clears the hand only when the given object is the one held; for any other object it just
    /// prints.
    /// </summary>
    public void DollPutdown(Object obj)
    {
        if(heldObject == obj)
        {
        print("removing object from doll");
        
        heldObject = null;
        }
        else
        {print("object was not found on doll");}
    }
}
