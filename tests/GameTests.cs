/*
 * Runs the game through the same Scenes commands the example reads from input and checks what the
 * scene then holds or prints. The constructor runs before each test: it moves to the folder
 * holding Assets, points the saved data at a fresh temporary folder, sets an English UI culture
 * and captures console output. Dispose restores the console and deletes that folder. Parallel runs
 * are disabled because the engine, PlayerPrefs, the culture and Console.Out are all process-wide
 * state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with fresh saved data, and clicks through the
/// example's commands.
/// </summary>
public class GameTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// The real console is kept so that Dispose can restore it after output has captured everything
    /// the game printed.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public GameTests()
    {
        // Climbs from the build folder to the first folder containing Assets and makes it the
        // current directory. Resources.Load, WWW and streamingAssetsPath all resolve paths
        // relative to it.
        var root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "Assets"))) root = Path.GetDirectoryName(root);
        Directory.SetCurrentDirectory(root);
        // A new empty folder for every test, so no PlayerPrefs file or copied database carries
        // over from another test.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // In the stub, en-US maps to SystemLanguage.Unknown, and the menu tests expect English
        // ("EN") for it.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Engine.BuildScene = Scenes.Build;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Application.persistentDataPath, true);
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines) Scenes.Run(line);
    }

    static GameObject[] Active(string name) => Engine.Objects().Where(o => o.activeInHierarchy && o.name == name).ToArray();

    /// <summary>
    /// Single throws unless exactly one active object has that name, so this also checks that the
    /// name is unique.
    /// </summary>
    static string Text(string name) => Active(name).Single().GetComponent<Text>().text;

    static string Flag() => Active("Flag").Single().GetComponent<Image>().sprite.name;

    /// <summary>
    /// Clicking NewGame replaces the Menu scene with GamePlay during the call.
    /// </summary>
    static void StartGamePlay()
    {
        Engine.Launch("Menu");
        Run("MenuController NewGame");
    }

    [Fact]
    public void FirstLaunchTakesTheSystemLanguageAndCopiesTheDatabase_LaterLaunchesKeepTheStoredLanguage()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Engine.Launch("Menu");
        Assert.Equal("FR", PlayerPrefs.GetString("Language"));
        Assert.Equal("Banque : $0", Text("Bank"));
        Assert.Equal(File.ReadAllBytes("Assets/StreamingAssets/DatabaseVI.db"),
            File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "DatabaseVI.db")));

        // The second launch reloads the prefs saved by the first, so the stored FR wins over the
        // new Vietnamese culture.
        CultureInfo.CurrentUICulture = new CultureInfo("vi-VN");
        Engine.Launch("Menu");
        Assert.Equal("Nouvelle Partie", Text("NewGame"));
        Assert.Equal("FR", Flag());
    }

    [Fact]
    public void MenuShowsTheChosenDictionary_VietnameseIncluded()
    {
        Engine.Launch("Menu");
        Assert.Equal(new[] { "New Game", "Language", "Quit", "Bank: $0", "EN" },
            new[] { Text("NewGame"), Text("Language"), Text("Exit"), Text("Bank"), Flag() });

        Run("MenuController ChooseLanguage VI");
        Assert.Equal(new[] { "Chơi Mới", "Ngôn Ngữ", "Thoát", "Ngân hàng: $0", "VI" },
            new[] { Text("NewGame"), Text("Language"), Text("Exit"), Text("Bank"), Flag() });
    }

    [Fact]
    public void LanguagePanelCellSwitchesTheMenuAndClosesThePanel()
    {
        Engine.Launch("Menu");
        // "wait 0.1" gives the panel three frames to run its scripts before the cells are read.
        Run("MenuController OpenLanguagePanel", "wait 0.1");
        Assert.Equal(new[] { "EN", "BR", "DE", "ES", "FR", "GR", "IT", "NL", "PL", "PR", "RO", "RU", "VI" },
            Active("Country").Select(o => o.GetComponent<Image>().sprite.name));

        // "DE" matches the cell through its flag's sprite name, not its object name.
        Run("DE ChooseLanguage");
        Assert.Equal("Neues Spiel", Text("NewGame"));
        Assert.Equal("DE", PlayerPrefs.GetString("Language"));
        Assert.Equal(new[] { "Ich glaube, es ist", "Ich bin ziemlich sicher, es ist", "Vielleicht" }, Language.answerThink);
        Assert.Empty(Active("LanguagePanel"));
    }

    [Fact]
    public void NewGameOpensGamePlay_ExitQuits()
    {
        StartGamePlay();
        Assert.Empty(Active("MenuController"));
        Assert.Single(Active("Calling"));

        Engine.Launch("Menu");
        Run("MenuController ExitGame");
        Assert.False(Engine.Running);
    }

    [Fact]
    public void TutorialShowsThreePopupsThenTheInterstitial_OnlyOnTheFirstLaunch()
    {
        Engine.Launch("Menu");
        Assert.Single(Active("Popup1"));
        Run("Popup NextPopup2");
        Assert.Single(Active("Popup2"));
        Run("Popup NextPopup3", "Popup ClosePopup");
        Assert.Empty(Active("PopupPanel"));
        Assert.Contains("Interstitial ad shown", output.ToString());

        Engine.Launch("Menu");
        Assert.Empty(Active("PopupPanel"));
    }

    [Fact]
    public void BannerLoadsWhenTheMenuStarts()
    {
        Engine.Launch("Menu");
        Assert.Contains("HandleOnAdLoaded", output.ToString());
    }

    [Fact]
    public void TappedNotificationOpensItsUrl()
    {
        Engine.Launch("Menu");
        Run("notification https://example.org/news");
        Assert.Contains("OpenURL https://example.org/news", output.ToString());
    }

    [Fact]
    public void PrizeLadderRowShowsNumberAndPrize_OffTheLadderLeavesZero()
    {
        StartGamePlay();
        // With only fifteen rows, number 16 falls off the ladder and its prize stays "0 $".
        Run("Question5 setNumber 5", "Question6 setNumber 16", "wait 0.1");
        Assert.Equal("5", Text("Number5"));
        Assert.Equal("5000 $", Text("Prize5"));
        Assert.Equal("0 $", Text("Prize6"));
    }

    [Fact]
    public void PhoneAFriendRingsTypesTheAnswerAndResumesTheCountdown()
    {
        StartGamePlay();
        Run("wait 0.1", "Calling SetAnswer 2", "Calling SetQuestion Which planet is red?", "wait 20");
        // Splitting on a phrase that occurs n times gives n + 1 pieces, so this counts exactly
        // three rings over 600 frames.
        Assert.Equal(3, output.ToString().Split("AudioSource plays phone").Length - 1);
        Assert.Equal("Which planet is red?", Text("CallQuestion"));
        Assert.Contains(Text("CallAnswer"), new[] { "I think it is B", "I'm pretty sure it's B", "Maybe B" });
        Assert.Single(Active("CallClose"));
        // The countdown is still disabled during the call, so it has not moved from 30.
        Assert.Equal("30", Text("Duration"));

        // Two seconds is 60 frames. If Close resumed the countdown, the text has dropped to 28.
        Run("Calling Close", "wait 2");
        Assert.Empty(Active("Calling"));
        Assert.NotEqual("30", Text("Duration"));
    }

    [Fact]
    public void AudiencePollRaisesEachColumnToItsPercentAndResumesTheCountdown()
    {
        StartGamePlay();
        // Six seconds of frames lets every slider tween finish, and a finished tween lands exactly
        // on its end value.
        Run("AnalyticsFitContent SetPercent 10 60 20 10", "wait 6");
        Assert.Equal(new[] { "A", "B", "C", "D" }, Active("Letter").Select(o => o.GetComponent<Text>().text));
        Assert.Equal(new[] { "10%", "60%", "20%", "10%" }, Active("Percent").Select(o => o.GetComponent<Text>().text));
        Assert.Equal(new[] { 10f, 60f, 20f, 10f }, Active("Bar").Select(o => o.GetComponent<Slider>().value));

        Run("AnalyticCanvas Close", "wait 2");
        Assert.Empty(Active("AnalyticCanvas"));
        Assert.NotEqual("30", Text("Duration"));
    }
}
