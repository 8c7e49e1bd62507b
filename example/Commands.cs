// Plays the rest of Unity's part: runs frames as a phone would, and turns each command line into
// the input, the button press or the physics message that the engine would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Commands
    {
        /// <summary>
        /// Triggers the receiver is inside, oldest first. "enter" adds without checking for
        /// duplicates, so entering one object twice sends OnTriggerStay twice each frame until it
        /// is exited twice.
        /// </summary>
        static List<GameObject> inside = new List<GameObject>();

        public static void Run(string line)
        {
            // The line splits into at most two parts, so the argument keeps any inner spaces, as
            // in "enter Main Camera". A blank line trims to "" and falls to the empty case.
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                // Seconds become frames at 60 a second, rounded. For example, "wait 0.5" runs 30
                // frames and "wait 0.01" runs 1; zero or a negative number runs none.
                case "wait": for (int i = (int)Math.Round(Number(arg) * 60f); i > 0; i--) Frame(); break;
                case "tilt": Input.acceleration = new Vector3(Number(arg), 0f, 0f); break;
                case "click": Click(arg); break;
                // Enum.Parse is case-sensitive and throws ArgumentException for an unknown key
                // name, which Program prints before going on.
                case "press": Input.held.Add(Enum.Parse<KeyCode>(arg)); break;
                case "release": Input.held.Remove(Enum.Parse<KeyCode>(arg)); break;
                case "swipe": Swipe(arg); break;
                case "enter":
                    // The object is looked up before it is recorded, so a name with no active
                    // object adds nothing to inside.
                    GameObject entered = Find(arg);
                    inside.Add(entered);
                    Receiver().SendMessage("OnTriggerEnter", entered.GetComponent<Collider>());
                    break;
                case "exit":
                    // Exit matches by name and takes the most recent entry, so of two same-named
                    // triggers the later one is left first.
                    GameObject left = inside.LastOrDefault(go => go.name == arg);
                    if (left == null) throw new ArgumentException("The player is not inside " + arg);
                    inside.Remove(left);
                    Receiver().SendMessage("OnTriggerExit", left.GetComponent<Collider>());
                    break;
                case "hit": Receiver().SendMessage("OnCollisionEnter", new Collision(Find(arg))); break;
                case "seen": Find(arg).SendMessage("OnBecameVisible", null); break;
                case "pause":
                case "resume":
                    // "pause" sends true and "resume" sends false, to every active object.
                    foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy)) go.SendMessage("OnApplicationPause", words[0] == "pause");
                    break;
                case "show": Show(); break;
                case "": break;
                // Unknown commands are printed, not thrown, so they never reach Program's catch.
                default: Console.WriteLine("Unknown command: " + line); break;
            }
        }

        /// <summary>One frame: the physics' OnTriggerStay for each trigger the receiver is inside, then the engine's frame.</summary>
        public static void Frame()
        {
            // Entries that compare equal to null are dropped before the Stay messages. Inactive
            // triggers stay listed and get no Stay until they are active again.
            inside.RemoveAll(go => go == null);
            foreach (GameObject go in inside.ToArray())
                if (go.activeInHierarchy) Receiver().SendMessage("OnTriggerStay", go.GetComponent<Collider>());
            // The Stay messages come before the engine's Start and Update passes of the same
            // frame.
            Engine.Frame();
        }

        // The player in the run, the character focus at home.
        static GameObject Receiver()
        {
            // If an object with a playerController exists, the run scene's player wins. Otherwise
            // the first playerSelection is used, and First throws if there is none.
            GameObject player = Engine.Objects.FirstOrDefault(go => go.GetComponent<playerController>() != null);
            return player ?? Engine.Objects.First(go => go.GetComponent<playerSelection>() != null);
        }

        static GameObject Find(string name)
        {
            GameObject found = GameObject.Find(name);
            if (found == null) throw new ArgumentException("No active object named " + name);
            return found;
        }

        static float Number(string arg)
        {
            float number;
            if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) throw new ArgumentException("Not a number: " + arg);
            return number;
        }

        static void Click(string target)
        {
            // The class is everything before the last dot and the method everything after it. For
            // example, "Shop.Buy" gives class "Shop" and method "Buy". With no dot, dot is -1, the
            // class name becomes "" and no type matches.
            int dot = target.LastIndexOf('.');
            string className = target.Substring(0, Math.Max(dot, 0));
            // Only types in the game scripts' assembly are searched, by simple name.
            Type type = typeof(HomeSceneManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == className);
            // Of several loaded objects carrying the component, the last in Engine.Objects is
            // clicked.
            Component component = type == null ? null : Engine.Objects.Select(go => go.GetComponent(type)).LastOrDefault(c => c != null);
            if (component == null) throw new ArgumentException("No loaded component of class " + className);
            MethodInfo method = type.GetMethod(target.Substring(dot + 1), Type.EmptyTypes);
            if (method == null) throw new ArgumentException("No public method without arguments named " + target);
            // An exception inside the clicked method is printed, and the run goes on.
            try { method.Invoke(component, null); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        static void Swipe(string direction)
        {
            // An unknown direction gives dx = dy = 0, so it is a touch that does not move.
            float dx = direction == "left" ? -200f : direction == "right" ? 200f : 0f;
            float dy = direction == "down" ? -200f : direction == "up" ? 200f : 0f;
            // Five frames: Began, three Moved, then Ended. For "right", x goes 500, 550, 600, 650,
            // 700 with y fixed at 500.
            for (int i = 0; i <= 4; i++)
            {
                TouchPhase phase = i == 0 ? TouchPhase.Began : i == 4 ? TouchPhase.Ended : TouchPhase.Moved;
                Input.touches = new[] { new Touch { phase = phase, position = new Vector2(500f + dx * i / 4f, 500f + dy * i / 4f) } };
                Frame();
            }
            // Cleared afterwards so later frames see no touch.
            Input.touches = new Touch[0];
        }

        static void Show()
        {
            GameObject[] active = Engine.Objects.Where(go => go.activeInHierarchy).ToArray();
            Console.WriteLine("Objects: " + string.Join(", ", active.Select(go => go.name)));
            foreach (GameObject go in active)
                if (go.GetComponent<Text>() != null) Console.WriteLine(go.name + ": " + go.GetComponent<Text>().text);
            foreach (string key in PlayerPrefs.Keys.OrderBy(k => k))
                Console.WriteLine(key + " = " + (PlayerPrefs.GetString(key) != "" ? PlayerPrefs.GetString(key) : PlayerPrefs.GetInt(key).ToString()));
        }
    }
}
