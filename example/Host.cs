// Plays the game as the engine would: runs frames and turns each command into a tap, a key, a
// touch of the bike's collider or a wait, and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One simulated frame, in seconds. Wait steps by this amount, and Run advances exactly one
    /// frame after each command that acts on the game.
    /// </summary>
    public const float FrameLength = 0.02f;

    /// <summary>
    /// Must run before Run. It clears the engine and registers the scenes, so that index 0 is the
    /// menu. It then loads the menu and runs 0.1 s, about five frames, so the scene's start-up code
    /// has run before the first command.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(0);
        Wait(0.1f);
    }

    public static void Wait(float seconds)
    {
        // The 1e-4 slack keeps float drift from adding a frame. For Wait(0.1), t is close to 0.1
        // after five steps, and without the slack a sum just under 0.1 would run a sixth frame.
        // Zero or a negative value runs no frame, and the loop stops early once the engine has
        // quit.
        for (float t = 0; t < seconds - 1e-4f && !Engine.quit; t += FrameLength)
            Engine.Frame(FrameLength);
    }

    // Runs one command and gives back what it prints.
    public static string Run(string line)
    {
        // Splits at the first space only, so the argument may itself contain spaces. A blank line
        // gives an empty command word, which prints nothing.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            // Commands that act on the game break out of the switch, so one frame runs after them.
            // Show, wait, blank and unknown commands return at once without that extra frame.
            switch (words[0])
            {
                case "": return "";
                case "show": return Show();
                case "wait": Wait(Number(arg)); return "";
                case "click": Find(arg).SendMessage("OnClick"); break;
                case "slide":
                    // The value is the text after the last space, so the name before it may
                    // contain spaces. For example, "slide Volume 0.5" finds Volume and sets it to
                    // 0.5.
                    int space = arg.LastIndexOf(' ');
                    Find(arg.Substring(0, space)).GetComponent<UISlider>().value = Number(arg.Substring(space + 1));
                    break;
                case "key": Engine.Press(Key(arg)); break;
                case "hold": Engine.Hold(Key(arg)); break;
                case "release": Engine.Release(Key(arg)); break;
                case "hit": Touch(Find(arg), "OnTriggerEnter"); break;
                case "leave": Touch(Find(arg), "OnTriggerExit"); break;
                case "bump": Bump(Find(arg)); break;
                default: return "unknown command: " + words[0] + "\n";
            }
        }
        catch (ArgumentException e)
        {
            // The helpers report bad input (an unknown object, key or number, a missing bike or
            // collider) as ArgumentException. It becomes one output line, and no frame runs.
            return e.Message + "\n";
        }
        Engine.Frame(FrameLength);
        return "";
    }

    private static float Number(string text)
    {
        float value;
        // Invariant culture makes "0.5" parse the same under any locale. NumberStyles.Float also
        // accepts exponents.
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            throw new ArgumentException("not a number: " + text);
        return value;
    }

    private static KeyCode Key(string name)
    {
        KeyCode key;
        // Matches KeyCode names such as Space or Escape, case-sensitively.
        if (!Enum.TryParse(name, out key))
            throw new ArgumentException("unknown key: " + name);
        return key;
    }

    // The active object of that name nearest the bike, or a path Parent/Child.
    public static GameObject Find(string path)
    {
        // Names are matched from the object upward. The last name must be the object's own, and
        // each earlier name must be the next parent up, so "PausePanel/Resume" finds a Resume
        // whose parent is PausePanel. The path need not reach the root. When several objects
        // match, the one closest to the bike wins. With no bike, all distances are 0 and the
        // stable OrderBy keeps Engine.Objects order.
        string[] names = path.Split('/');
        GameObject found = Engine.Objects.Where(o => o.activeInHierarchy && Matches(o.transform, names, names.Length - 1))
            .OrderBy(o => MotorbikeSimu.self == null ? 0 : Vector3.Distance(o.transform.position, MotorbikeSimu.self.transform.position))
            .FirstOrDefault();
        if (found == null)
            throw new ArgumentException("nothing active is called " + path);
        return found;
    }

    private static bool Matches(Transform t, string[] names, int i)
    {
        // Steps from index i down to 0, going up one parent per step. Running out of parents first
        // fails the match.
        return t != null && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));
    }

    private static Collider Bike()
    {
        // Hit, leave and bump all need the bike, so they report an error while MotorbikeSimu.self
        // is null.
        if (MotorbikeSimu.self == null)
            throw new ArgumentException("there is no bike here");
        return MotorbikeSimu.self.GetComponent<Collider>();
    }

    // The bike's collider and the other's meet: both get the message with the other's collider.
    private static void Touch(GameObject other, string message)
    {
        // Both colliders must exist and be enabled. The other object is sent the bike's collider,
        // and the bike is sent the other's collider, as in a trigger pair. DontRequireReceiver
        // lets either side lack a handler.
        Collider bike = Bike(), collider = other.GetComponent<Collider>();
        if (collider == null || !collider.enabled || !bike.enabled)
            throw new ArgumentException(other.name + " has no collider on");
        other.SendMessage(message, bike, SendMessageOptions.DontRequireReceiver);
        bike.gameObject.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
    }

    private static void Bump(GameObject other)
    {
        Collider bike = Bike();
        Collision collision = new Collision();
        // The normal points from the other object toward the bike, and the contact point is the
        // other object's position. Both sides receive this same Collision.
        Vector3 normal = (bike.transform.position - other.transform.position).normalized;
        collision.contacts = new[] { new ContactPoint { point = other.transform.position, normal = normal } };
        other.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
        bike.gameObject.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
    }

    // What a player would see: the panels shown, the bike, the road, and the saved values.
    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        // Invariant culture keeps the printed numbers the same on every locale.
        text.AppendFormat(CultureInfo.InvariantCulture, "scene {0}, time scale {1}, volume {2:0.##}\n", Engine.loadedLevel, Time.timeScale, AudioListener.volume);
        Camera camera = Camera.main;
        if (camera != null)
        {
            Animation clips = camera.GetComponent<Animation>();
            text.Append("camera at " + camera.transform.position + (clips != null && clips.clip != null ? ", playing " + clips.clip : "") + "\n");
        }
        // Lists every active UIPanel, including nested ones. Describe skips nested panels, so each
        // panel's contents appear only on its own line.
        foreach (GameObject panel in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<UIPanel>() != null))
        {
            text.AppendFormat(CultureInfo.InvariantCulture, "panel {0} (alpha {1:0.##}):", panel.name, Math.Min(1, panel.GetComponent<UIPanel>().alpha));
            Describe(panel.transform, text);
            text.Append("\n");
        }
        MotorbikeSimu bike = MotorbikeSimu.self;
        if (bike != null)
        {
            Attribute a = bike.m_Attribute;
            text.AppendFormat(CultureInfo.InvariantCulture,
                "bike: {0}{1}, gravity {2}, at {3}; score {4:0} distance {5:0} coins {6} vital {7:0}/{8:0} energy {9:0}/{10:0} revivals {11}\n",
                bike.m_GameState, bike.m_IsAccelerate ? ", accelerating" : "", bike.useGravity ? "on" : "off", bike.transform.position,
                a.score, a.distance, a.coin, a.vital, a.maxVital, a.energy, a.maxEnergy, a.resurrectCount);
            if (TrackController.self != null)
                text.AppendFormat(CultureInfo.InvariantCulture, "track time {0:0.00}\n", TrackController.self.timeElapse);
            if (MapManager.self != null)
                text.Append("roads:" + string.Concat(UnityEngine.Object.FindObjectsOfType<StreetUtil>().Select(r => " " + r.transform.position))
                    + "; cars:" + string.Concat(UnityEngine.Object.FindObjectsOfType<ObstacleController>().Select(c => " " + c.transform.position)) + "\n");
        }
        // Names of every AudioSource playing now. The line is left out when none is playing.
        string sounds = string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.name));
        if (sounds != "")
            text.Append("sounds: " + sounds + "\n");
        Data d = Data.Self;
        text.AppendFormat(CultureInfo.InvariantCulture,
            "saved: coins {0}, best score {1}, best distance {2}, total distance {3}, cars destroyed {4}, volume {5:0.##}, mode {6}, level {7}, tutorial {8}",
            d.CurrentCoin, d.MaxScore, d.MaxDistance, d.TotalDistance, d.DestroyCar, d.Volumn, d.GameMode, d.CurrentChallenageLevel, d.IsTutorialComplete ? "done" : "not done");
        // Levels 0 to 2, the three challenge levels that Scenes builds.
        for (int i = 0; i < 3; i++)
            text.AppendFormat(CultureInfo.InvariantCulture, "; level {0} {1} star {2} best {3:0.00}", i, d.GetLevelUnlocked(i) ? "open" : "locked", d.GetLevelStar(i), d.GetLevelBestTime(i));
        text.Append("; character 1 " + (d.GetCharacterUnlocked(1) ? "unlocked" : "locked") + "\n");
        return text.ToString();
    }

    // Each active thing on a panel, but not those of a panel inside it.
    private static void Describe(Transform parent, StringBuilder text)
    {
        // activeSelf is enough here: recursion only enters active children of an active panel, so
        // each child listed is active in the hierarchy. A scale other than 1 is shown as xN. A
        // child's own contents follow in braces, which are left out when it has none.
        foreach (GameObject child in Engine.Objects.Where(o => o.transform.parent == parent && o.activeSelf && o.GetComponent<UIPanel>() == null))
        {
            UILabel label = child.GetComponent<UILabel>();
            UISprite sprite = child.GetComponent<UISprite>();
            UISlider slider = child.GetComponent<UISlider>();
            text.Append(" " + child.name);
            if (label != null) text.Append(" \"" + label.text + "\"");
            if (sprite != null) text.AppendFormat(CultureInfo.InvariantCulture, " [{0} {1:0.##}]", sprite.spriteName, sprite.fillAmount);
            if (slider != null) text.AppendFormat(CultureInfo.InvariantCulture, " ={0:0.##}", slider.value);
            if (child.transform.localScale.x != 1) text.AppendFormat(CultureInfo.InvariantCulture, " x{0:0.##}", child.transform.localScale.x);
            StringBuilder inside = new StringBuilder();
            Describe(child.transform, inside);
            if (inside.Length > 0) text.Append(" {" + inside + " }");
        }
    }
}
