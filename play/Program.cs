/*
 * Drives the game from text lines: Main fixes the culture, registers the scene builders, asks for
 * scene 0 and runs one frame so the menu exists, then hands each line of standard input to
 * Command. Command turns play, move, key and mouse into menu clicks and input state, and wait runs
 * frames at 50 a second, printing the one-line summary from Screen after every 50th frame.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: loads the menu, then plays the game on the commands read from standard input.
public static class Program
{
    const int FramesPerSecond = 50;

    public static void Main()
    {
        // Makes float.TryParse and the number formats use a dot as decimal separator whatever the
        // machine's locale, so "wait 1.5" parses and output reads alike everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only records the index; the menu is built at the end of this frame, so the
        // first command can already find the Menu object.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.Error.WriteLine("Unknown command: " + line);
            }
        }
    }

    static bool Command(string[] words)
    {
        float x = 0;
        float y = 0;
        // The parses run only for exactly three words, so x and y stay 0 otherwise; "move 1 -1"
        // gives x 1 and y -1.
        bool numbers = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
        // An empty or blank line splits into no words, matches no case and is reported as unknown.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "play":
                var menu = GameObject.Find("Menu");
                if (menu == null)
                {
                    Console.Error.WriteLine("play: not on the menu");
                    return true;
                }
                // The click's frame, at whose end the game loads, and the game's first frame, in which it starts.
                menu.GetComponent<Menu_Script>().PlayGame();
                Engine.Frame();
                Engine.Frame();
                return true;
            case "move" when numbers:
                Input.SetAxisRaw("Horizontal", x);
                Input.SetAxisRaw("Vertical", y);
                return true;
            case "key" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && (words[2] == "1" || words[2] == "0"):
                Input.SetKey(key, words[2] == "1");
                return true;
            case "mouse" when numbers:
                Input.mousePosition = new Vector3(x, y, 0);
                return true;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Seconds are rounded to frames: "wait 1.5" runs 75 frames and prints once, after
                // frame 50, while "wait 2" runs 100 and prints twice; zero or negative seconds run
                // none.
                for (int frame = 1; frame <= Math.Round(seconds * FramesPerSecond); frame++)
                {
                    Engine.Frame();
                    if (frame % FramesPerSecond == 0)
                    {
                        Console.WriteLine(Screen());
                    }
                }
                return true;
        }
        return false;
    }

    static string Screen()
    {
        if (GameObject.Find("Menu") != null)
        {
            return "Menu: play starts a game";
        }
        // With no Menu object the game scene is taken as loaded, and each part of the line is read
        // from its named object.
        var clock = GameObject.Find("Clock").GetComponent<UI_Text>();
        var position = GameObject.Find("Player").transform.position;
        return string.Join(" | ",
            clock.Time.text,
            clock.Wave.text,
            "Health " + GameObject.Find("HealthBar").GetComponent<Slider>().value.ToString("0.#"),
            "Items " + GameObject.Find("ItemList").GetComponent<TextMeshProUGUI>().text.Replace("<br>", " ").Trim(),
            GameObject.Find("Jetpack").GetComponent<TextMeshProUGUI>().text,
            $"Player ({position.x:0.0}, {position.y:0.0})",
            "Enemies " + GameObject.Find("Spawner").GetComponent<EnemySpawner>().numEnemies);
    }
}
