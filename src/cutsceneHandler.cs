/*
 * Supplies long narrative passages as strings for the on-screen log. Every method returns fixed
 * text that starts with CRLF breaks, uses doubled CRLF for blank lines, and wraps Miss's spoken
 * lines in Unity rich-text color tags, with two apostrophes standing in for quotation marks. Start
 * and Update are empty, so the component holds no state. Cutscene04_mirror is the one method with
 * a side effect: it raises EventList event 35 before returning. EventList uses Cutscene04_mirror
 * for event 20 and Cutscene09_freedom for event 33.
 */
using UnityEngine;

public class cutsceneHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Returns a fixed prompt. The leading CRLF separates it from whatever the log already shows,
    /// and it ends with a question for the next input.
    /// </summary>
    public string SetNext1()
{
    return "\r\nNo, that’s incorrect. A doll is given a name by its owner. This one has not been named, so we will just call it “Doll”.\r\n\r\nWhat is its Miss’s name?";
}

/// <summary>
/// Returns the opening passage. It ends on the clock line, which matches the text event 17 logs on
/// each tick.
/// </summary>
public string SetNext2()
{
    return "\r\nIs that what she lets it call her? Doubtful.\r\n\r\nA blindfold blocks its view. Rope binds its hands. Footsteps.\r\n<color=red>''I wish you had just listened to me. Vexing thing.''</color>\r\n\r\nThe footsteps get closer. A faint giggle, familiar, filling the air with dread. \r\nA sharp pain in its shoulder, searing, a blade popping into the joint.\r\nA scream escapes its throat but its mouth does not open. \r\n<color=red>''It feels like you don’t hear me when I talk. I’ll let you sit with that for a bit.''</color>\r\n\r\nThe blindfold is lifted, she looks into its eyes before walking out of the room.\r\n\r\nIt can hear the clock: 'Tick tick tick...'\r\n";
}

/// <summary>
/// Returns the pliers passage unchanged on every call; it reads or changes no game state.
/// </summary>
public string Cutscene02_pliers()
{
    return "\r\nMiss walks in, as Doll rushes back to its chair, and sits a tray covered with tools down on the table beside Doll. She looks at Doll with a blank expression, calculating.\r\n<color=red>''Whatever is going on between us, I don’t think I’ve ever had these issues with anyone else. I want to fix this, but you need to want that too.''</color>\r\n\r\nMiss grabs pliers off the tray and reaches behind its chair to grab its hand. She pauses, a flash of anger crosses her face. She noticed its hands weren’t restrained anymore.\r\n<color=red>''You little bitch.''</color>\r\n\r\nShe sighs, gripping its hand firmly, the pliers take their position around one of its fingers, at the first joint past the knuckle. There’s a silence that seems to last forever. Its heart is beating faster and faster, anticipating pain. Miss sits the pliers back down on the tray, still firmly gripping its hand. The anger returns to her face.\r\n<color=red>''Clench your jaw.''</color>\r\n\r\nIt panics, staring into Miss’s eyes with tears welling in its own. It knows what’s next. It clenches. Miss’s arm raises, her hand strikes its face. It’s sudden. It hurts. It stings- She slaps it again. A sob escapes it. Again.\r\n<color=red>''I’m getting tired of how whiny you are. If I tie you up, it’s for a reason. Sometimes I’ll make decisions you don’t agree with, but you will accept them.''</color>\r\n\r\nIt nods, averting its eyes. Miss grabs the pliers again and moves them back into position.\r\n<color=red>''Are you sorry?''</color>\r\n\r\nIt nods.\r\n<color=red>''You were sorry last time too.''</color>\r\n\r\nThe pliers clamp down on its finger and Miss pulls it the wrong way. A snap, pain. It starts to scream but Miss covers its mouth. Tears roll down its cheeks. Miss smiles and licks them up.\r\n<color=red>''Sorry doesn’t work if it happens again, does it, Doll?''</color>\r\n\r\nThe pliers take their position on the next finger. \r\n\r\nThe phone rings in the other room. Salvation. Miss exhales and puts the pliers back on the tray next to the other tools. She gives it a look: Stay. She leaves the room.\r\n\r\n";
}

/// <summary>
/// Builds the passage from string literals joined with +, so the result is the same text on every
/// call.
/// </summary>
public string Cutscene04_mirror()
{
    string txt = "\r\nMiss walks back in and sees its handiwork immediately.\r\n<color=red>''At this point I think you're just trying to piss me off.''</color>" +
        "\r\n\r\nMiss grabs a piece of glass off the floor and walks towards it, grabbing it by the wrist and pulling it off-balance. Faster than it can blink, Miss is on top of it.\r\n<color=red>''It's been a while since we did this, huh doll?''</color>\r\n" +
        "\r\nMiss lifts its skirt and drags the glass across its thigh. The pain is searing, its body tensing as the glass cuts its way into it. The initial pain gives way to a dull burn as blood begins pouring out. This wasn't like when she took blood for magic. She cut it deep; she wanted it to hurt. It wants to scream again, but it can't muster it.\r\n" +
        "<color=red>''I told you I'd cut you to ribbons one day. Do you remember? Do you remember how excited you were to be mine, back then? What happened to you? It's like you're someone else now.''</color>" +
        "\r\nIt sobs. Miss puts her weight on it for a few moments, slicing again and again. She knows just how deep to cut to avoid permanent scars, but she's cutting too deep. She looks down at it with a blank expression before suddenly moving back and squeezing one of the cuts to get more blood from it. It whimpers and begs her to stop, but she doesn't."+
        "\r\n\r\nThe lacerations prove too much for it, and its vision blurs. It passes out. \r\n\r\nWhen it wakes, Miss is gone, but it is still bleeding from several places. She must have continued after it lost consciousness. \r\n";
    // Runs before the string is handed back. A caller that logs the result, as event 20 does,
    // applies event 35 (Miss leaves, the doll starts bleeding) before the text appears. Each call
    // raises the event again, even if the text is never shown.
    FindFirstObjectByType<EventList>().DoEvent(35);
    return txt;
}

/// <summary>
/// Pure text. The ending it describes is not mirrored by any state change here, so after event 33
/// Miss, the doll and the timeline keep their prior values.
/// </summary>
public string Cutscene09_freedom() 
{
    return "\r\nIt begins to pull itself up onto the windowsill. Hesitantly, it looks over its shoulder. No one. Nothing." +
        "\r\nIt remembers what Miss told it-- 'If you decide to leave, I won't stop you...but I will find you'." +
        "\r\nIt looks out the window. It's a bit of a drop, but safer than in here. It turns to face the room, watching the door with fearful eyes as its legs dangle outside. 'Deep breaths', it thinks. 'This one can do it!'" +
        "\r\nIt closes its eyes as it drops, it doesn't want to watch. It falls." +
        "\r\nIt stops much sooner than it expected. Something is gripping its waist. Its eyes open slowly. Furious eyes look back." +
        "\r\n<color=red>''Disgusting. After everything I've done for you? I should have left you where I found you.''</color>" +
        "\r\nIt screams and writhes. It begs. It cries. Miss looks at it, expressionless. Her grip tightens, her breathing growing ragged. She's never been this angry." +
        "\r\n<color=red>''I think we should break up. Don't you?''</color>, she says, carrying it back into the tower." +
        "\r\nIt can't get free. It tries and it tries. It just can't. Every muscle in its body is firing, every thought in its head is of escape. Miss hurriedly carries it down the stairs into the basement. She kicks a trap door open." +
        "\r\n<color=red>''I have nothing more to say to you, and you're lucky I'm being as cordial as I am.''</color>" +
        "\r\nIt cries harder. It didn't mean to. It didn't want this. It just wanted to feel happy. It's just been so scared. It's not a good doll. It just wanted to feel free. It's felt so lonely. Don't its feelings matter? Remember how it started? Remember what we wanted? It still wants that. It's sorry. It will be good. It's sorry. It's sorry. It's sorry. It's sorry." +
        "\r\nMiss drops it into the trap door and then slams it shut. It's dark. It's cold. Did she leave it to die? Can it actually die? It wants to die. It hopes it can. It's so sorry.";
}
}
