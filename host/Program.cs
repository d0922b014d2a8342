// The engine's host part: starts the stand-in engine on LoginScene and takes typed commands in place of touches (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Printed once at start and returned for any command Run does not match, including a known
        /// name with the wrong word count.
        /// </summary>
        const string Usage = "commands: send <path> <method> [arg] | click <path> | press <path> true|false | drag <path> <dx> <dy> | type <path> <text>"
            + " | run <n> | show [path] | key Escape|Home | java <method> <answer> | quit   (a path: names joined by '/', \"quoted\" when it has spaces;"
            + " the first name may be any object's; name#2 is the second of that name)";

        /// <summary>
        /// Running total of frames advanced by run commands only, reported after each run with the
        /// loaded scene.
        /// </summary>
        static int frames;

        public static int Main(string[] args)
        {
            // The bound i + 1 < args.Length reads --platform only when a value follows it, and ++i
            // steps past that value, before PlatfomDefine.Instance() is first called here.
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--platform") Environment.SetEnvironmentVariable("GAME_PLATFORM", args[++i]);
            Console.WriteLine("platform " + PlatfomDefine.Instance().mPlatform + "; " + Usage);
            // --legacy-login may appear anywhere in args; scenes are registered before LoginScene
            // loads.
            Scenes.Register(args.Contains("--legacy-login"));
            EngineHost.LoadScene("LoginScene");
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                List<string> words = Words(line);
                // Blank lines and lines whose first word starts with '#' are skipped without echo,
                // so command scripts can hold notes.
                if (words.Count == 0 || words[0].StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                if (words[0] == "quit") break;
                // A failing command, such as an unknown path or a bad number, prints its message
                // after '!' and the loop goes on.
                try
                {
                    Console.WriteLine(Run(words));
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Commands are chosen by name plus word count: "send Panel/OK OnClick" is send/3, and one
        /// more word makes it send/4. type is checked after the switch because its text may be any
        /// number of words.
        /// </summary>
        static string Run(List<string> w)
        {
            // The words after the first two, joined by single spaces: "type Name  hello   world"
            // gives "hello world", with quotes already removed.
            string rest = string.Join(" ", w.Skip(2));
            switch (w[0] + "/" + w.Count)
            {
                case "run/2":
                    EngineHost.RunFrames(int.Parse(w[1]));
                    frames += int.Parse(w[1]);
                    return "= frame " + frames + ", scene " + Application.loadedLevelName;
                case "show/1":
                    return string.Join("\n", EngineHost.Roots.Select(r => Show(r.transform, "")));
                case "show/2":
                    return Show(Target(w[1]).transform, "");
                case "send/3":
                    Target(w[1]).SendMessage(w[2]);
                    return "= sent";
                case "send/4":
                    // When a script on the target has the method with one string parameter, the
                    // word is sent as typed, so "0" stays the string "0"; otherwise Arg makes it
                    // int 0.
                    Target(w[1]).SendMessage(w[2], Takes(Target(w[1]), w[2]) ? w[3] : Arg(w[3]));
                    return "= sent";
                case "click/2":
                    return UIEventListener.Get(Target(w[1])).Click() ? "= clicked" : "= not clickable (inactive or collider off)";
                case "press/3":
                    return UIEventListener.Get(Target(w[1])).Press(bool.Parse(w[2])) ? "= pressed" : "= not pressable (inactive or collider off)";
                case "drag/4":
                    Vector2 delta = new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture));
                    return UIEventListener.Get(Target(w[1])).Drag(delta) ? "= dragged" : "= not draggable (inactive or collider off)";
                case "key/2":
                    EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    return "= key down next frame";
                case "java/3":
                    EngineHost.AnswerJava(w[1], Arg(w[2]));
                    return "= the SDK answers " + w[1] + " with " + w[2];
            }
            // With only a path, rest is empty and the input's text is cleared.
            if (w[0] == "type" && w.Count >= 2)
            {
                Target(w[1]).GetComponent<UIInput>().text = rest;
                return "= typed";
            }
            return "! " + Usage;
        }

        /// <summary>
        /// Tries int, then float, then bool, else keeps the text: "3" gives int 3, "2.5" float 2.5,
        /// "true" bool. int goes first because "3" would also parse as a float.
        /// </summary>
        static object Arg(string s)
        {
            int i;
            float f;
            bool b;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
            if (bool.TryParse(s, out b)) return b;
            return s;
        }

        /// <summary>A receiver of the method taking a string gets the text as typed (an SDK's finish code "0").</summary>
        static bool Takes(GameObject go, string method)
        {
            return go.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null) != null);
        }

        static List<string> Words(string line)
        {
            List<string> words = new List<string>();
            // Splitting on '"' puts quoted text at odd indexes, kept whole, while the rest splits
            // on spaces and tabs: click "Main Panel/OK" gives two words, and an unclosed quote
            // makes the line's end one word.
            string[] quoted = line.Trim().Split('"');
            for (int i = 0; i < quoted.Length; i++)
                if (i % 2 == 1) words.Add(quoted[i]);
                else words.AddRange(quoted[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            return words;
        }

        /// <summary>Finds an existing object (inactive too; nothing is created).</summary>
        public static GameObject Target(string path)
        {
            IEnumerable<Transform> level = EngineHost.Roots.Select(r => r.transform);
            Transform found = null;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                // Only the first name falls back to a depth-first search under all roots when no
                // root has that name; later names must be direct children of the previous match.
                found = Pick(level, parts[i]) ?? (i == 0 ? Pick(level.SelectMany(All), parts[0]) : null);
                if (found == null) throw new ArgumentException("no object " + path);
                level = found.Cast<Transform>();
            }
            return found.gameObject;
        }

        static IEnumerable<Transform> All(Transform t)
        {
            return t.Cast<Transform>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static Transform Pick(IEnumerable<Transform> list, string part)
        {
            string[] nameAt = part.Split('#');
            // name#n picks the n-th match counting from 1, and no '#' means the first: "Button#2"
            // skips one Button, and a missing match gives null.
            int n = nameAt.Length > 1 ? int.Parse(nameAt[1]) : 1;
            return list.Where(t => t.name == nameAt[0]).Skip(n - 1).FirstOrDefault();
        }

        /// <summary>The subtree: names, inactive marks, game scripts and widget values.</summary>
        static string Show(Transform t, string indent)
        {
            GameObject go = t.gameObject;
            // The mark uses activeSelf, so a child of an inactive parent shows none unless it is
            // inactive itself.
            string line = indent + go.name + (go.activeSelf ? "" : " (inactive)");
            foreach (Component c in go.GetComponents<Component>())
            {
                // The else-if chain gives each component at most one tag, and scripts from outside
                // the engine's assembly show their type name.
                if (c is UILabel) line += " label=\"" + ((UILabel)c).text + "\"";
                else if (c is UISprite) line += " sprite=" + ((UISprite)c).spriteName;
                else if (c is UIInput) line += " input=\"" + ((UIInput)c).text + "\"";
                else if (c is UISlider) line += " slider=" + ((UISlider)c).sliderValue.ToString("0.##", CultureInfo.InvariantCulture);
                else if (c is tk2dTextMesh) line += " text=\"" + ((tk2dTextMesh)c).text + "\"";
                else if (c is AudioSource) line += ((AudioSource)c).mute ? " muted" : " audible";
                else if (c is MonoBehaviour && c.GetType().Assembly != typeof(GameObject).Assembly) line += " [" + c.GetType().Name + "]";
            }
            // Children follow their parent in child order, indented two more spaces per level.
            return string.Join("\n", new[] { line }.Concat(t.Cast<Transform>().Select(c => Show(c, indent + "  "))));
        }
    }
}
