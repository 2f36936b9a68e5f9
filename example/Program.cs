// The host's part of Unity for these scripts: it loads scenes, runs the frames and feeds them typed
// keys and clicks, and after each command prints one status line from what the scripts set.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    const string usage = "Commands: hold KEY[+KEY] FRAMES, press KEY, wait FRAMES, click BUTTON, slot N left|right";

    public static void Main()
    {
        bool quit = false;
        SceneManager.sceneBuilder = name =>
        {
            Console.WriteLine("LoadScene: " + name);
            Scenes.Build(name);
        };
        Application.quitting += () =>
        {
            Console.WriteLine("Quit");
            quit = true;
        };
        SceneManager.LoadScene("Main Menu #1");
        Engine.Frame();
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim());
                Console.WriteLine(Status());
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
            {
                Console.WriteLine(usage);
            }
        }
    }

    /// <summary>
    /// Runs one typed command: keys held for a number of frames, a one-frame press, a wait, a click
    /// on a button by name, or a left or right click on an inventory slot.
    /// </summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ');
        switch (words[0])
        {
            case "hold":
            case "press":
                var keys = words[1].Split('+').Select(Enum.Parse<KeyCode>).ToList();
                int frames = words[0] == "press" ? 1 : int.Parse(words[2]);
                keys.ForEach(Input.Press);
                Wait(frames);
                keys.ForEach(Input.Release);
                break;
            case "wait":
                Wait(int.Parse(words[1]));
                break;
            case "click":
                var button = GameObject.Find(command.Substring("click ".Length)).GetComponent<Button>();
                Engine.Frame(button.onClick.Invoke);
                break;
            case "slot":
                var slot = Object.FindObjectsOfType<Inventory>()[0].slots[int.Parse(words[1])];
                var click = new PointerEventData { button = words[2] == "left" ? PointerEventData.InputButton.Left : PointerEventData.InputButton.Right };
                Engine.Frame(() => slot.GetComponent<IPointerClickHandler>().OnPointerClick(click));
                break;
            default:
                throw new ArgumentException(usage);
        }
    }

    static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    public static string Status()
    {
        string scene = SceneManager.GetActiveScene().name;
        var player = Object.FindObjectsOfType<Player>().FirstOrDefault();
        if (player == null)
        {
            return scene + " | buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.name));
        }
        Vector3 position = player.transform.position;
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        var health = player.GetComponent<PlayerHealth>();
        var stamina = player.GetComponent<PlayerStamina>();
        var inventory = player.GetComponent<Inventory>();
        var avatar = player.GetComponent<AvatarSelector>();
        var enemies = Object.FindObjectsOfType<Enemy>().Select(e => $"[health {e.GetComponent<EnemyHealth>().health} x={e.transform.position.x:0.00}]");
        var slots = inventory.slots.Select(s => s.transform.childCount > 0 ? s.transform.Cast<Transform>().First().name : "-");
        return $"{scene} | player x={position.x:0.00} y={position.y:0.00} velocity=({velocity.x:0.00}, {velocity.y:0.00})"
            + $" facing {(player.transform.localScale.x < 0 ? "right" : "left")}"
            + $" | hearts {health.heartCollection.Count(h => h.enabled && h.sprite == health.fullHeart)}"
            + $" | stamina {stamina.stamina:0.0} sections {stamina.staminaSections.Count(s => s.enabled)}"
            + $" | camera x={Object.FindObjectsOfType<CameraBehavior>()[0].transform.position.x:0.00}"
            + $" | enemies {string.Join(" ", enemies)} left {Object.FindObjectsOfType<EnemySpawner>()[0].numberToSpawn}"
            + $" | slots {string.Join(" ", slots)} {(inventory.slots[0].transform.localScale.x > 0 ? "shown" : "hidden")}"
            + $" | avatar {avatar.avatarCollection.First(a => a.activeSelf).name}"
            + $" {avatar.toneCollectionFemale.Concat(avatar.toneCollectionMale).First(t => t.activeInHierarchy).name}"
            + (Time.timeScale == 0 ? " | paused" : "");
    }
}
