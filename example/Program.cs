// The engine's part for the game's scripts (Unity is not here): builds the scene, runs the
// frames, feeds the mouse and delivers the physics contacts, from commands read one a line.
// After each command it prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every command that advances time runs frames of this length. wait 1 runs Math.Round(1 /
    /// 0.02) = 50 frames, while wait 0.01 rounds 0.5 to even and runs none.
    /// </summary>
    const float FrameTime = 0.02f;
    static bool pressed;

    public static void Main()
    {
        GameScene.Start();
        // One frame runs before any command, so Start has been called on every active, enabled
        // behaviour, AdsManager's banner included, before the first snapshot is taken.
        Engine.Frame(FrameTime);
        string line;
        while (!Engine.quitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return;
        }
        // Active objects and their descriptions before the command. After it, - marks an object no
        // longer active or gone, + one newly active, and ~ one whose description changed.
        Dictionary<GameObject, string> before = Shown();
        try
        {
            switch (w[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(Number(w[1]) / FrameTime); i > 0; i--)
                    {
                        Engine.Frame(FrameTime);
                    }
                    break;
                case "down":
                case "move":
                case "up":
                    // down sets the button, up clears it and move keeps its state, so a move after
                    // up reports the button released.
                    pressed = w[0] == "down" || (pressed && w[0] == "move");
                    Engine.SetMouse(Number(w[1]), Number(w[2]), pressed);
                    Engine.Frame(FrameTime);
                    break;
                case "click":
                    // Finds the first active object with that name and sends it a message with an
                    // optional whole-number argument, as in click Uimanager playBtn.
                    GameObject button = Engine.Objects.FirstOrDefault(o => o.name == w[1] && o.activeInHierarchy);
                    if (!button)
                    {
                        Console.WriteLine("no active object " + w[1]);
                        return;
                    }
                    button.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : (object)null);
                    break;
                case "hit":
                    // hit player sends the newest enemy arrow in flight against the player's Body.
                    // Any other target takes the newest player arrow in flight.
                    Hit(w[1] == "player" ? Flying<BallLauncher>(b => b.inshow) : Flying<Arrow>(a => a.inshot), Target(w));
                    break;
                case "leave":
                    EnamyShoot enemy = Enemy(w[1]);
                    enemy.transform.Find("Hand").gameObject.SendMessage("OnTriggerExit2D", Body(enemy.AllBody));
                    break;
                case "show":
                    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && (w.Length < 2 || Under(o, w[1]))))
                    {
                        Console.WriteLine(Describe(o));
                    }
                    return;
                case "prefs":
                    if (!Engine.Prefs.Any())
                    {
                        Console.WriteLine("nothing saved");
                    }
                    foreach (KeyValuePair<string, int> pref in Engine.Prefs)
                    {
                        Console.WriteLine(pref.Key + " = " + pref.Value);
                    }
                    return;
                case "seed":
                    UnityEngine.Random.InitState(int.Parse(w[1]));
                    return;
                case "quit":
                    Application.Quit();
                    return;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
            return;
        }
        Dictionary<GameObject, string> after = Shown();
        foreach (KeyValuePair<GameObject, string> o in before.Where(o => !after.ContainsKey(o.Key)))
        {
            Console.WriteLine("- " + o.Key.name);
        }
        foreach (KeyValuePair<GameObject, string> o in after)
        {
            if (!before.TryGetValue(o.Key, out string was))
            {
                Console.WriteLine("+ " + o.Value);
            }
            else if (was != o.Value)
            {
                Console.WriteLine("~ " + o.Value);
            }
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static EnamyShoot Enemy(string index) => ManagerEnamy.instance.enamyOnSceen[int.Parse(index)].GetComponent<EnamyShoot>();

    static Collider2D Body(List<GameObject> parts) => parts.First(p => p.name == "Body").GetComponent<Collider2D>();

    /// <summary>
    /// LastOrDefault picks the newest match, because GameObject's constructor appends each new
    /// object to Engine's list, copies from Instantiate included.
    /// </summary>
    static GameObject Flying<T>(Func<T, bool> flying) where T : Component =>
        Engine.Objects.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<T>() && flying(o.GetComponent<T>()));

    static Collider2D Target(string[] w)
    {
        switch (w[1])
        {
            case "enemy": return Body(Enemy(w[2]).AllBody);
            case "player": return Body(Controil.instance.AllBody);
            case "item": return Manageritem.instance.itemKillAll.GetComponent<Collider2D>();
            // The scene floor is the only Ground without a parent; each enemy also has a child
            // with that name.
            case "ground": return Engine.Objects.First(o => o.name == "Ground" && !o.transform.parent).GetComponent<Collider2D>();
            default: throw new FormatException();
        }
    }

    static void Hit(GameObject arrow, Collider2D target)
    {
        if (!arrow || !target.gameObject.activeInHierarchy)
        {
            Console.WriteLine(arrow ? "nothing there to hit" : "no arrow in flight");
            return;
        }
        arrow.SendMessage("OnTriggerEnter2D", target);
    }

    static bool Under(GameObject o, string name) => o.name == name || (o.transform.parent && Under(o.transform.parent.gameObject, name));

    /// <summary>
    /// Keys use reference identity, since Object's Equals and GetHashCode fall back to the base
    /// ones.
    /// </summary>
    static Dictionary<GameObject, string> Shown() => Engine.Objects.Where(o => o.activeInHierarchy).ToDictionary(o => o, Describe);

    static string Describe(GameObject o)
    {
        string s = o.name + " at " + o.transform.position;
        // Folds the angle into the range 0 to 360: -90 gives (-90 + 360) % 360 = 270, and 450
        // gives 90.
        float turn = (o.transform.eulerAngles.z % 360 + 360) % 360;
        if (turn != 0)
        {
            s += " turned " + turn.ToString("0.#") + "°";
        }
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();
        Animator animator = o.GetComponent<Animator>();
        if (text)
        {
            s += " \"" + text.text + "\"";
        }
        if (image && image.sprite)
        {
            s += " image " + image.sprite.name;
        }
        if (sprite && sprite.sprite)
        {
            s += " sprite " + sprite.sprite.name;
        }
        if (body)
        {
            s += " velocity " + body.velocity + (body.isKinematic ? " still" : "");
        }
        if (animator && animator.enabled)
        {
            s += " animator" + (animator.GetBool("Jump") ? " Jump" : "") + (animator.GetBool("Sit") ? " Sit" : "");
        }
        return s;
    }
}
