using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Saves and restores a slot through PlayerPrefs, with each key suffixed by the slot number.
/// </summary>
public class SaverLoader : MonoBehaviour
{
    /// <summary>
    /// Cached in Start, so the scene must have one of each before saving or loading.
    /// </summary>
    Genevieve miss;
    Text logText;
    ConceptOfTime timekeep;
    Doll player;

    private int numToys;

    // Start is called before the first frame update
    void Start()
    {
        miss = FindFirstObjectByType<Genevieve>();
        logText = FindFirstObjectByType<logoutput>().GetComponent<Text>();
        timekeep = FindFirstObjectByType<ConceptOfTime>();
        player = FindFirstObjectByType<Doll>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The held item is always written, -1 when nothing is held.
    /// </summary>
    public void SaveToSlot(int saveslot)
    {
        // Save Time Data
        string i = saveslot.ToString();
        Debug.Log("save to slot " + i);
        PlayerPrefs.SetInt("current_time_" + i, timekeep.TimeStep);

        // Save Log Data
        PlayerPrefs.SetString("save_" + i + "_log", logText.text);

        // Save Miss Data
        PlayerPrefs.SetInt("miss_stat1_" + i, miss.bemusedAmused);
        PlayerPrefs.SetInt("miss_stat2_" + i, miss.subduedAroused);
        PlayerPrefs.SetInt("miss_stat3_" + i, miss.concernedSadistic);
        PlayerPrefs.SetInt("miss_search_" + i, miss.nextSearch);
        PlayerPrefs.SetInt("miss_find_" + i, miss.nextFind);
        PlayerPrefs.SetInt("miss_looking_" + i, miss.looking ? 1 : 0);

        // Save Doll Data
        // This key has no underscore before the slot number, unlike the other keys.
        PlayerPrefs.SetInt("doll_holding" + i, player.heldObject != null ? player.heldObject.ID : -1);

        // Save Item Locations
        PickUpToys(saveslot);
    }

    /// <summary>
    /// Placement keys carry the slot number, so each slot keeps its own object map.
    /// </summary>
    public void PickUpToys(int currsave) //to pick up toys for saving
    {
        numToys = 0; //if this isn't here it will store incorrect numbers, major important!

        // obj in insideRoom gets saved as "false" while obj in outside gets saved as "true"

        foreach (Object obj in FindFirstObjectByType<Room>().GetComponentsInChildren<Object>())
        {
            // 0 means inside the room.
            PlayerPrefs.SetInt("object" + obj.ID.ToString() + "_" + currsave.ToString(), 0);
            numToys++;
        }
        foreach (Object obj in FindFirstObjectByType<outside>().GetComponentsInChildren<Object>())
        {
            PlayerPrefs.SetInt("object" + obj.ID.ToString() + "_" + currsave.ToString(), 1);
            numToys++;
        }

        //store the number of toys by the save slot
        PlayerPrefs.SetInt("objcount_" + currsave.ToString(), numToys);
    }

    public void LoadFromSlot(int saveslot)
    {
        string i = saveslot.ToString();
        print("load from slot " + i);

        // Load Time Data
        timekeep.TimeStep = PlayerPrefs.GetInt("current_time_" + i);

        // Load Log Data
        logText.text = PlayerPrefs.GetString("save_" + i + "_log");
        // The log types on from its own text, so it starts again from the slot's.
        FindFirstObjectByType<Text_Display>().ClearLog();
        FindFirstObjectByType<Text_Display>().AppendLogText(logText.text);

        // Load Miss Data
        miss.bemusedAmused = PlayerPrefs.GetInt("miss_stat1_" + i);
        miss.subduedAroused = PlayerPrefs.GetInt("miss_stat2_" + i);
        miss.concernedSadistic = PlayerPrefs.GetInt("miss_stat3_" + i);
        miss.nextSearch = PlayerPrefs.GetInt("miss_search_" + i);
        miss.nextFind = PlayerPrefs.GetInt("miss_find_" + i);
        miss.looking = System.Convert.ToBoolean(PlayerPrefs.GetInt("miss_looking_" + i));

        // Put Doll Back to Normal State and skip intro
        player.myState = Doll.DollState.normal;
        if (FindFirstObjectByType<Text_Display>().intro == true)
            FindFirstObjectByType<Text_Display>().intro = false;
        if (FindFirstObjectByType<Text_Display>().question1a == true)
            FindFirstObjectByType<Text_Display>().question1a = false;
        if (FindFirstObjectByType<Text_Display>().question1b == true)
            FindFirstObjectByType<Text_Display>().question1b = false;
        if (FindFirstObjectByType<Text_Display>().question2a == true)
            FindFirstObjectByType<Text_Display>().question2a = false;
        if (FindFirstObjectByType<Text_Display>().question2b == true)
            FindFirstObjectByType<Text_Display>().question2b = false;

        // Load Placement of Item Toys and item holding
        PlaceToys(saveslot);
    }

    /// <summary>
    /// Places objects back in the room or outside from the stored flags and restores what the Doll
    /// holds.
    /// </summary>
    public void PlaceToys(int currload) //if placement is 0, send to room, if placement is 1, send to outside
    {
        List<Object> objs = new List<Object> { };
        foreach (Object obj in FindObjectsByType<Object>(FindObjectsSortMode.None))
        {
            objs.Add(obj);
        }
        // IDs run from 0 up to the count minus one.
        player.heldObject = null;
        for (int i = 0; i < PlayerPrefs.GetInt("objcount_" + currload.ToString()); i++)
        {
            foreach (Object obj in objs)
            {
                if (obj.ID == i)
                {
                    if (PlayerPrefs.GetInt("object" + i.ToString() + "_" + currload.ToString()) == 0)
                    {
                        obj.EnterRoom();
                    }
                    else
                    {
                        obj.LeaveRoom();
                    }
                }
                if (obj.ID == PlayerPrefs.GetInt("doll_holding" + currload.ToString()))
                {
                    player.heldObject = obj;
                }
            }
        }
    }
}
