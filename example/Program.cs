// The start: loads "Menu", then reads the player's commands from standard input, one a line, and
// runs the stand-in engine's frames (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ExampleHost
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            SceneManager.LoadScene("Menu");
            Host.Step();
            Host.Step();
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                Console.WriteLine("> " + line);
                Command(line);
            }
        }

        /// <summary>The active object of that name, or, where any is true, the first of any state.</summary>
        static GameObject Named(string name, bool any)
        {
            return GameObject.Find(name) ?? (any ? Host.Objects.FirstOrDefault(o => o.name == name) : null);
        }

        public static void Command(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string rest = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "call":
                    Call(words.Skip(1).ToArray());
                    break;
                case "open":
                case "close":
                    GameObject target = Named(rest, true);
                    if (target == null)
                    {
                        Console.WriteLine("no object " + rest);
                        return;
                    }
                    target.SetActive(words[0] == "open");
                    Host.Step();
                    break;
                case "down":
                case "up":
                    GameObject pressed = Named(rest, false);
                    if (pressed == null)
                    {
                        Console.WriteLine("no active object " + rest);
                        return;
                    }
                    foreach (Component c in pressed.GetComponents<Component>())
                    {
                        if (words[0] == "down" && c is IPointerDownHandler downHandler)
                        {
                            downHandler.OnPointerDown(new PointerEventData());
                        }
                        if (words[0] == "up" && c is IPointerUpHandler upHandler)
                        {
                            upHandler.OnPointerUp(new PointerEventData());
                        }
                    }
                    Host.Step();
                    break;
                case "key":
                    if (!Enum.TryParse(rest, out KeyCode key))
                    {
                        Console.WriteLine("no key " + rest);
                        return;
                    }
                    Input.PressKey(key);
                    Host.Step();
                    break;
                case "axis":
                    if (words.Length != 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float axis))
                    {
                        Console.WriteLine("axis NAME VALUE");
                        return;
                    }
                    Input.SetAxis(words[1], axis);
                    Host.Step();
                    break;
                case "tilt":
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float tilt))
                    {
                        Console.WriteLine("tilt X");
                        return;
                    }
                    Input.acceleration = new Vector3(tilt, 0, 0);
                    Host.Step();
                    break;
                case "tap":
                    Input.Tap();
                    Host.Step();
                    break;
                case "wait":
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    {
                        Console.WriteLine("wait SECONDS");
                        return;
                    }
                    Host.Run(seconds);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// call OBJECT METHOD [ARG]: the object's name may hold spaces, so the longest name that
        /// exists wins. A button may call a script on a hidden panel, as a Unity button can.
        /// </summary>
        static void Call(string[] words)
        {
            for (int split = words.Length - 1; split >= 1; split--)
            {
                GameObject go = Named(string.Join(" ", words.Take(split)), true);
                if (go == null)
                {
                    continue;
                }
                string arg = string.Join(" ", words.Skip(split + 1));
                object value = null;
                if (arg.Length > 0)
                {
                    value = int.TryParse(arg, out int number) ? number : (object)arg;
                }
                go.SendMessage(words[split], value);
                Host.Step();
                return;
            }
            Console.WriteLine("no object for: call " + string.Join(" ", words));
        }

        static void Show()
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject root in Host.Objects.Where(o => o.transform.parent == null && o.activeSelf))
            {
                ShowTree(root, 1);
            }
            foreach (string drawn in Host.Drawn)
            {
                Console.WriteLine("  GUI: " + drawn.Replace("\n", " "));
            }
            Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
        }

        static void ShowTree(GameObject go, int depth)
        {
            string text = "";
            Text label = go.GetComponent<Text>();
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (label != null && label.enabled)
            {
                text = " \"" + label.text.Replace("\n", " ") + "\"";
            }
            if (mesh != null)
            {
                text = " \"" + mesh.text + "\"";
            }
            Console.WriteLine(new string(' ', depth * 2) + go.name + text);
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    ShowTree(child.gameObject, depth + 1);
                }
            }
        }
    }
}
