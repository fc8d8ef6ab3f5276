// Plays the engine's part: builds each scene, wires and starts its scripts, and turns commands into clicks, collisions and time.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Name of the level whose objects Build last created; Build compares it with
    /// Application.loadedLevelName to decide whether to build again.
    /// </summary>
    static string built;
    static EnvironmentSelection menu;
    static AnimationCheck car;
    static FinalGameOver end;

    public static void Main() => Run(System.Console.In);

    public static void Run(TextReader input)
    {
        // Cleared first because the loaded level name is static and outlives a run: if the last
        // run ended on "Main Menu", Build would match it and wire nothing.
        built = null;
        Application.LoadLevel("Main Menu");
        // The first pass uses an empty line, which matches no case, so Build still runs once for
        // the Main Menu before any input is read; the loop ends when ReadLine gives null.
        for (var line = ""; line != null; line = input.ReadLine())
        {
            // Splitting into at most two parts keeps the whole rest as the argument, so "pref
            // Level 3" gives command "pref" and argument "Level 3", which the pref case splits
            // again into key "Level" and value 3.
            var words = line.Split(' ', 2);
            var arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "pref": PlayerPrefs.SetInt(arg.Split(' ')[0], int.Parse(arg.Split(' ')[1])); break;
                case "load": Application.LoadLevel(arg); break;
                case "wait":
                    // "wait 3" moves the clock one second three times and builds after each step,
                    // so a level loaded by a coroutine partway through is wired before the next
                    // step sends Update.
                    for (int i = 0; i < int.Parse(arg); i++) { Time.Step(1); Build(); }
                    break;
                case "env": menu.loadscene(int.Parse(arg)); break;
                case "back": menu.back(); break;
                case "play": car.playanimation(); break;
                case "stop": car.stopanimation(); break;
                case "respawn": car.ResetCar1(); break;
                // Find sees only active objects and every Point starts hidden, so most names fall
                // through to a fresh hidden Point tagged with that name; "hit Wall", for example,
                // gives a Wall-tagged collider to OnTriggerEnter on the car's scripts.
                case "hit": car.gameObject.SendMessage("OnTriggerEnter", (GameObject.Find(arg) ?? Point(arg)).GetComponent<Collider>()); break;
                case "restart": end.Restart(); break;
                case "menu": end.mainMenu(); break;
                case "next": end.Next(); break;
                case "ratenow": end.rateusnow(); break;
                case "ratelater": end.rateuslater(); break;
            }
            Build();
        }
    }

    static void Build()
    {
        // Returns unless the level changed since the last build, so calling Build after every
        // command never creates a scene twice.
        if (built == Application.loadedLevelName) return;
        built = Application.loadedLevelName;
        if (built == "Main Menu")
            menu = Wire(new GameObject("EnvironmentSelection").AddComponent<EnvironmentSelection>(), "Enivronmentalselectionscript", "Enivronmentalselectionpanel");
        if (built == "Scene")
        {
            var body = new GameObject("car");
            Wire(body.AddComponent<CheckPointAndFinishPoint>());
            car = Wire(body.AddComponent<AnimationCheck>(), "playbutton", "stopbutton", "object1", "object2");
            car.ani = car.object1.AddComponent<Animator>();
            car.ani1 = car.object2.AddComponent<Animator>();
            car.objectRot = new GameObject("objectRot").transform;
            // The two reference rotations differ, so the stop test can tell which one each
            // animated object received.
            car.objectRot.rotation = new Quaternion { y = 1 };
            car.objectRot1 = new GameObject("objectRot1").transform;
            car.objectRot1.rotation = new Quaternion { x = 1 };
            car.target = new GameObject("target").transform;
            // Respawning the car puts it 20 units above this point, at (3, 22, 5).
            car.target.position = new Vector3(3, 2, 5);
            var hud = new GameObject("HudCameraScript").AddComponent<HudCameraScript>();
            hud.mytime = 30;
            // Fifteen levels, each with three hidden checkpoints and a hidden end point; the HUD's
            // Start shows the first checkpoint of the level named by the Level pref.
            hud.levels = Enumerable.Range(0, 15).Select(i => new HudCameraScript.Level
            {
                checkPoints = new[] { Point("CheckPoint").transform, Point("CheckPoint").transform, Point("CheckPoint").transform },
                EndPoint = Point("EndPoint").transform
            }).ToArray();
        }
        if (built == "Game Over")
        {
            end = Wire(new GameObject("FinalGameOver").AddComponent<FinalGameOver>(), "earningTxt", "totalEarningTxt", "timeTxt");
            end.gameObject.AddComponent<AudioSource>();
            end.earningTxt.AddComponent<Text>();
            end.timeTxt.AddComponent<Text>();
        }
        // A copy is iterated so objects created during Awake or Start cannot change the loop;
        // Awake reaches every object before any Start.
        var scene = GameObject.scene.ToList();
        scene.ForEach(g => g.SendMessage("Awake"));
        scene.ForEach(g => g.SendMessage("Start"));
    }

    // Each GameObject field gets an object named after it, hidden unless shown; each AudioClip field a clip.
    static T Wire<T>(T script, params string[] shown)
    {
        // Only public fields are set, because GetFields with no flags returns public ones.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name) { activeSelf = shown.Contains(field.Name) });
            else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        return script;
    }

    static GameObject Point(string tag)
    {
        // The tag is set to the same text as the name, so a trigger that checks tags sees the word
        // the command used.
        var point = new GameObject(tag) { tag = tag, activeSelf = false };
        point.AddComponent<Collider>();
        return point;
    }
}
