/*
 * Runs the game from a text script. Main opens the prefs file, builds the scene, hooks the
 * RewardedVideos HUD events to console printing and runs one first frame. It then reads standard
 * input line by line and hands each line to Run. Run turns the first word into input, frame steps
 * or direct calls on the game's static entry points, and returns false for an unknown word or a
 * missing or bad argument, which Main reports. The loop ends on "quit" alone or at end of input,
 * and Player.Quit is called either way.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: opens PlayerPrefs.json beside the program, builds the scene, runs its first frame,
/// then plays the commands read from standard input, one a line, each what the engine, the player
/// or a screen outside this code would do.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame at 30 frames a second. The wait command turns seconds into frames at this rate, so
    /// "wait 0.5" runs 15 steps.
    /// </summary>
    const float frameTime = 1f / 30f;

    public static void Main()
    {
        PlayerPrefs.Open(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
        Scene scene = Scene.Build();

        // What the HUD is told.
        RewardedVideos.onShowHelperButton += (bool _show) => Console.WriteLine("HUD: helper button " + (_show ? "shown" : "hidden"));
        RewardedVideos.onShowDoctorButton += (bool _show) => Console.WriteLine("HUD: doctor button " + (_show ? "shown" : "hidden"));
        RewardedVideos.onHelperVideoShown += () => Console.WriteLine("HUD: onHelperVideoShown");
        RewardedVideos.onDoctorVideoShown += () => Console.WriteLine("HUD: onDoctorVideoShown");

        // Runs one frame before any command is read, so the scene has had a frame before the first
        // input.
        Player.Step(frameTime);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets repeated spaces stand for one. A blank line yields no words,
            // so the Length check below skips it without a message.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only a line that is "quit" alone ends the loop. "quit now" goes to Run, which has no
            // such case, and is reported as skipped.
            if (words.Length == 1 && words[0] == "quit")
            {
                break;
            }
            if (words.Length > 0 && !Run(scene, words))
            {
                Console.WriteLine("skipped, not a command or a bad number: " + line);
            }
        }
        Player.Quit();
    }

    static bool Run(Scene _scene, string[] _words)
    {
        // arg exists only on two-word lines, so the one-argument commands reject both "wait" alone
        // and "wait 1 2".
        string arg = _words.Length == 2 ? _words[1] : null;
        float x = 0;
        float y = 0;
        // A point needs exactly three words, both numbers. On a three-word line arg is null, so
        // the parse below does not overwrite x.
        bool point = _words.Length == 3 && Number(_words[1], out x) && Number(_words[2], out y);
        bool number = arg != null && Number(arg, out x);

        switch (_words[0])
        {
            case "down":
            case "move":
            case "up":
                if (!point)
                {
                    return false;
                }
                // down and move hold the button, and up releases it. Each is followed by exactly
                // one frame so the game sees the new mouse state.
                Input.SetMouse(new Vector2(x, y), _words[0] != "up");
                Player.Step(frameTime);
                return true;
            case "wait":
                if (!number)
                {
                    return false;
                }
                // Rounds seconds to whole frames: "wait 1" gives 30 steps and "wait 0.5" gives 15.
                // A negative or tiny value runs none but still counts as a valid command.
                for (int i = 0; i < Math.Round(x * 30); i++)
                {
                    Player.Step(frameTime);
                }
                return true;
            case "day":
                if (!number)
                {
                    return false;
                }
                // The cast truncates toward zero, so "day 2.9" sets day 2.
                Game.dayCycle.SetDay((int)x);
                return true;
            case "button":
                if (arg != "helper" && arg != "doctor")
                {
                    return false;
                }
                RewardedVideos.OnButtonClicked(arg == "helper" ? RewardedVideos.placementHelper : RewardedVideos.placementDoctor);
                return true;
            case "popup":
                PopupRetval retval;
                // Enum.TryParse also accepts numeric text and is case-sensitive. The IsDefined and
                // Number checks leave only the exact member names of PopupRetval.
                if (arg == null || !Enum.TryParse(arg, out retval) || !Enum.IsDefined(retval) || Number(arg, out x))
                {
                    return false;
                }
                UISystem.OnPopupButton(retval);
                return true;
            case "login":
                GameServiceController.OnLoginButton();
                return true;
            case "leaderboard":
                GameServiceController.ShowLeaderboard();
                return true;
            case "achievements":
                GameServiceController.ShowAchivementboard();
                return true;
            case "score":
                if (!number)
                {
                    return false;
                }
                // The cast truncates, so "score 12.7" reports 12. float holds whole numbers
                // exactly only up to 16777216, so larger scores can come out rounded.
                GameServiceController.ReportScore((long)x, _scene.leaderboard);
                return true;
            case "adopt":
                // Raises the adoption delegate with a yes answer, as the adoption screen would.
                AnimalAdoption.AdoptionInstantSuccess(PopupRetval.yes);
                return true;
            case "case":
                if (arg == null)
                {
                    return false;
                }
                // PrintCase prints its own message for an unknown illness, so the command still
                // counts as run.
                PrintCase(_scene, arg);
                return true;
            case "pause":
            case "resume":
                // "pause" passes true and "resume" passes false.
                Player.Pause(_words[0] == "pause");
                return true;
        }
        return false;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse on any machine locale. NumberStyles.Float allows a
    /// sign, a decimal point, an exponent and surrounding white space, but no thousands separators.
    /// </summary>
    static bool Number(string _text, out float _value)
    {
        return float.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out _value);
    }

    // What the clipboard shows for an illness.
    static void PrintCase(Scene _scene, string _name)
    {
        AnimalIllness illness;
        float ignored;
        // Same rule as popup: only exact member names are accepted, so "case 0" is rejected even
        // though 0 is Cold.
        if (!Enum.TryParse(_name, out illness) || !Enum.IsDefined(illness) || Number(_name, out ignored))
        {
            Console.WriteLine("no illness is called " + _name);
            return;
        }

        // When the lookup returns null, nothing is printed at all.
        InspectionCase data = _scene.illnesses.GetIllnessData(illness);
        if (data == null)
        {
            return;
        }
        // The first access loads the localization table. A key missing from it prints as the key
        // itself.
        LocalizationController loca = LocalizationController.Instance;
        Console.WriteLine("case " + illness + ": " + loca.GetLocalizedValue(data.locaIdDescription));
        Console.WriteLine("  1. " + loca.GetLocalizedValue(data.locaIdChoice1));
        Console.WriteLine("  2. " + loca.GetLocalizedValue(data.locaIdChoice2));
        Console.WriteLine("  3. " + loca.GetLocalizedValue(data.locaIdChoice3));
        Console.WriteLine("  correct answer: " + data.correctAnswer);
    }
}
