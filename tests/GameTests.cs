/*
 * These tests drive the real scenes through Program.Type and Engine.Frame at fixed 0.02 s steps,
 * and capture console output in a StringWriter. They assert on the lines the stubs print and on
 * Text values found by object name. Engine, PlayerPrefs and the taps are static and outlive a
 * test, so each test loads a scene itself and the constructor resets the saved keys first. Helpers
 * chain as Begin, Play, Score and Lose, which follow the game's timings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The order matches lang ids 1 to 4 and the tilt words in Score, so a voice's index picks the
    /// tilt that scores it.
    /// </summary>
    static readonly string[] voices = { "sus", "jos", "dreapta", "stanga" };
    /// <summary>
    /// xUnit makes a new instance for each test, so each test reads only its own output.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    public GameTests()
    {
        Console.SetOut(screen);
        Program.Scenes();
        // PlayerPrefs.txt persists between tests. Count 1 is English, as the expected "Hello" and
        // "Play" labels show.
        PlayerPrefs.SetInt("islangset", 1);
        PlayerPrefs.SetInt("count", 1);
        PlayerPrefs.SetInt("scor", 0);
    }

    /// <summary>
    /// This runs about seconds / 0.02 frames, so 3.8 s is roughly 190 frames.
    /// </summary>
    static void Run(double seconds)
    {
        for (var t = 0.0; t < seconds; t += 0.02)
            Engine.Frame(0.02f);
    }

    /// <summary>
    /// This throws when no active object has that name, because Find gives null.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>Starts the game as the phone does and waits for the menu.</summary>
    static void Begin()
    {
        SceneManager.LoadScene("sign");
        // The sign scene moves to the menu after two seconds, as the first test checks at 1.9 s
        // and 2.1 s, so 2.1 s covers it.
        Run(2.1);
    }

    static void Tap(string word)
    {
        Program.Type(word);
        // Two frames are needed: the first loads any scene the tap asked for, and the second runs
        // Start on its scripts.
        Run(0.04);
    }

    /// <summary>From the menu: play, then wait out the countdown for the first direction.</summary>
    static void Play()
    {
        Tap("play");
        // This covers the countdown 3, 2, 1, Start and the first voiced direction.
        Run(3.8);
    }

    /// <summary>Holds the tilt that the last voice named until the score changes.</summary>
    void Score()
    {
        // The last "sound: X_" line is the newest voice. For example, "jos" is index 1, which
        // gives the tilt "down".
        var voice = Regex.Matches(screen.ToString(), @"sound: (sus|jos|dreapta|stanga)_").Last().Groups[1].Value;
        Program.Type(new[] { "up", "down", "right", "left" }[Array.IndexOf(voices, voice)]);
        var before = Text("score");
        // This waits at most 200 frames, which is 4 s, and then the assert fails if the score
        // never changed.
        for (var i = 0; i < 200 && Text("score") == before; i++)
            Engine.Frame(0.02f);
        Assert.NotEqual(before, Text("score"));
    }

    static void Lose()
    {
        // "flat" is none of the four tilts that Score uses.
        Program.Type("flat");
        Run(2.5);
    }

    [Fact]
    public void SignInLoadsTheMenuAfterTwoSecondsInTheSystemLanguage()
    {
        // With islangset at 0 the language comes from the culture. The EnglishName "Russian
        // (Russia)" gives Russian, which is count 3 and "Привет".
        PlayerPrefs.SetInt("islangset", 0);
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        SceneManager.LoadScene("sign");
        Run(1.9);
        // Before two seconds the menu is not built, so usern does not exist yet.
        Assert.Null(GameObject.Find("usern"));
        Run(0.2);
        Assert.Equal(Environment.UserName, Text("usern"));
        Assert.Equal(3, PlayerPrefs.GetInt("count"));
        Assert.Equal("Привет", Text("name0"));
    }

    [Fact]
    public void MenuWordsChangeScenes()
    {
        Begin();
        Tap("rules");
        Assert.NotNull(GameObject.Find("Reguli"));
        Tap("back");
        Assert.NotNull(GameObject.Find("name0"));
        Tap("play");
        Assert.NotNull(GameObject.Find("timebar"));
    }

    [Fact]
    public void SignOutEmptiesTheName()
    {
        Begin();
        Tap("signout");
        Assert.Equal("", Text("usern"));
    }

    [Fact]
    public void LangCyclesTheLanguagesAndRelabelsTheMenu()
    {
        Begin();
        foreach (var (count, hello, play, icon) in new[] { (2, "Salut", "Începe", "ro"), (3, "Привет", "Играть", "ru"), (1, "Hello", "Play", "en") })
        {
            Tap("lang");
            Assert.Equal(count, PlayerPrefs.GetInt("count"));
            Assert.Equal((hello, play, icon), (Text("name0"), Text("Start"), GameObject.Find("lang_icon").GetComponent<SpriteRenderer>().sprite.name));
        }
    }

    [Fact]
    public void ARoundCountsDownNamesADirectionAndScoresTheRightTilt()
    {
        Begin();
        Play();
        Assert.Contains("num: 3\n", screen.ToString());
        // The order is countdown, then Start, then an English voice, then the English direction
        // word.
        Assert.Matches(@"num: 2\n(.*\n)*num: 1\n(.*\n)*num: Start\nsound: \w+_en\nnum: (UP|Down|Right|Left)\n", screen.ToString());
        var first = Text("num");
        Score();
        Assert.Equal("1", Text("score"));
        Assert.NotEqual(first, Text("num"));
    }

    [Fact]
    public void AWrongTiltEndsTheRoundAndKeepsTheBest()
    {
        Begin();
        Play();
        Score();
        Lose();
        // A loss prints, in this order: vibrate, the end sound, the final score, then the ending
        // canvas.
        Assert.Contains("vibrate\nsound: end_sound\nendscore: 1\nending: shown\n", screen.ToString());
        Assert.Equal("HIGHSCORE: 1", Text("hs"));
        Tap("retry");
        Run(3.8);
        // The retried round scores nothing, so the best stays 1.
        Lose();
        Assert.Equal("0", Text("endscore"));
        Assert.Equal("HIGHSCORE: 1", Text("hs"));
    }

    [Fact]
    public void MoreThanTenPointsUnlockTheFirstAchievementAndPostTheBest()
    {
        Begin();
        Play();
        // Eleven points is more than ten.
        for (var i = 0; i < 11; i++)
            Score();
        Lose();
        Tap("main");
        Tap("achievements");
        Tap("leaderboard");
        Assert.Matches(@"achievements: .*ACHIEVEMENT_FIRST_10_ID", screen.ToString());
        // The stub prints each board as its name, the user name and the best score.
        Assert.Contains("leaderboard: LEADERBOARD_RECORDS_ID " + Environment.UserName + " 11", screen.ToString());
    }

    [Fact]
    public void RetryAndMainLeaveTheEndedRound()
    {
        Begin();
        Play();
        Lose();
        Tap("retry");
        Assert.Equal("3", Text("num"));
        Run(3.8);
        Lose();
        Tap("main");
        Assert.Equal("Hello", Text("name0"));
    }

    [Fact]
    public void EachIdNamesAndVoicesTheSameDirectionInEachLanguage()
    {
        // The scene is loaded directly, and one frame builds it, so the sources that sunet plays
        // exist.
        SceneManager.LoadScene("play");
        Run(0.02);
        var words = new[] { new[] { "UP", "Down", "Right", "Left" }, new[] { "Sus", "Jos", "Dreapta", "Stânga" }, new[] { "Вверх", "Вниз", "Вправо", "Влево" } };
        for (var count = 1; count <= 3; count++)
        {
            PlayerPrefs.SetInt("count", count);
            for (var id = 1; id <= 4; id++)
            {
                var lang = new limba.lang();
                Assert.Equal(words[count - 1][id - 1], lang.dir(id));
                lang.sunet(id);
                // EndsWith checks that the voice just played is the last line printed.
                Assert.EndsWith("sound: " + voices[id - 1] + "_" + new[] { "en", "ro", "ru" }[count - 1] + "\n", screen.ToString());
            }
        }
    }

    [Fact]
    public void AnAdShowsOnEveryThirdLossAcrossRounds()
    {
        Begin();
        Play();
        for (var loss = 1; loss <= 3; loss++)
        {
            Lose();
            // The ad appears only at the third loss, so the count carries across retries.
            Assert.Equal(loss == 3, screen.ToString().Contains("ad shown"));
            Tap("retry");
            Run(3.8);
        }
    }

    [Fact]
    public void EachSceneGetsItsOwnLabelGroup()
    {
        Begin();
        Tap("rules");
        // These labels are in English, since count is 1.
        Assert.Equal(("Rules", "Back"), (Text("Reguli"), Text("Inapoi")));
        Tap("back");
        Tap("play");
        Assert.Equal(("points", "Retry", "Main screen", "HIGHSCORE: "), (Text("puncte"), Text("Button"), Text("Main"), Text("hs")));
    }

    [Fact]
    public void APickedLanguageIsKeptOverARestart()
    {
        Begin();
        // One tap moves count from 1 to 2, which is Romanian. The second Begin reloads sign-in and
        // keeps it.
        Tap("lang");
        Begin();
        Assert.Equal("Salut", Text("name0"));
    }
}
