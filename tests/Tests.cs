/*
 * Runs the scripts in the stub scene under xUnit. Each test gives the persistent data path a new
 * temporary folder, writes or omits a settings file, registers the assets with a file URL to a
 * local server folder and loads the main scene. Tests then press buttons by calling view methods,
 * play frames until a dialog appears, and check active object names, texts, font sizes and manager
 * state. Parallel runs are disabled because the scene roots, singletons and data path are static
 * and shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using IxlaTra.Common;
using IxlaTra.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    /// <summary>
    /// Fontsize 2 is FontsizeSetting.Large, as SettingsAtStart asserts; the same JSON without
    /// ColorschemeID counts as incomplete.
    /// </summary>
    private const string CompleteSettings = "{\"Language\":\"de\",\"Fontsize\":2,\"ColorschemeID\":1}";
    /// <summary>
    /// The trailing slash keeps relative names such as manifest.txt resolving inside this folder
    /// rather than replacing its last segment.
    /// </summary>
    private static readonly string UpdateServer = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/update-server/");

    /// <summary>
    /// New data folder and settings, then the main scene loaded as after an applied update.
    /// </summary>
    private static void Start(string settings, string server = null)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        if (settings != null)
            File.WriteAllText(PathHelper.SettingsFilePath, settings);
        // GetFullPath resolves the ".." segments, and AbsoluteUri turns the folder into a file URL
        // that WebClient reads like a server.
        Program.RegisterAssets(new Uri(Path.GetFullPath(server ?? UpdateServer)).AbsoluteUri);
        Load();
    }

    /// <summary>
    /// Resets the managers, loads the main scene and starts it and its first view.
    /// </summary>
    private static void Load()
    {
        new UpdaterViewBehaviour().ApplyUpdates();
        // Two frames are needed: StartupBehaviour starts in the first and opens the view, whose
        // Start runs only in the second, because RunFrame lists behaviours before starting any.
        GameObject.RunFrame();
        GameObject.RunFrame();
    }

    /// <summary>
    /// Picks the first active object in scene order with a T component, and throws when there is
    /// none.
    /// </summary>
    private static T Find<T>() => GameObject.Scene().Select(gameObject => gameObject.GetComponent<T>()).First(found => found != null);

    private static string[] Screen() => GameObject.Scene().Select(gameObject => gameObject.name).ToArray();

    /// <summary>
    /// Plays frames until the dialog shows, then checks it is the only one.
    /// </summary>
    private static void WaitFor(string dialog)
    {
        // Waits at most 100 frames 50 ms apart, about five seconds, for the asynchronous server
        // reply or download.
        for (var frame = 0; frame < 100 && !Screen().Contains(dialog); frame++)
        {
            Thread.Sleep(50);
            GameObject.RunFrame();
        }
        // The dialog must be the only active object whose name ends in "Dialog".
        Assert.Equal(new[] { dialog }, Screen().Where(name => name.EndsWith("Dialog")));
    }

    [Fact]
    public void SettingsAtStart()
    {
        Start(CompleteSettings);
        Assert.True(Singleton<SettingsManager>.Instance.IsInitialized);
        Assert.Equal("de", LanguageManager.Instance.CurrentLanguageKey);
        Assert.Equal(FontsizeSetting.Large, FontsizeManager.Instance.CurrentFontsizeSetting);
        Assert.Equal(1, UIColorSchemeManager.Instance.ColorschemeID);
        // Dialogs are left out here because which one shows depends on when the server reply
        // arrives.
        Assert.Equal(new[] { "mainScene", "UpdaterView", "ProgressBar" }, Screen().Where(name => !name.EndsWith("Dialog")));

        // A missing file, an empty file and settings without ColorschemeID all leave setup
        // incomplete, so the settings view opens instead.
        foreach (var settings in new[] { null, "", "{\"Language\":\"de\",\"Fontsize\":2}" })
        {
            Start(settings);
            Assert.False(Singleton<SettingsManager>.Instance.IsInitialized);
            Assert.Equal(new[] { "mainScene", "SettingsView" }, Screen());
        }
    }

    [Fact]
    public void PersistSettingsIsReadAtNextStart()
    {
        Start(null);
        var settings = Singleton<SettingsManager>.Instance.Settings;
        settings.Language = "en";
        settings.Fontsize = FontsizeSetting.Small;
        settings.ColorschemeID = 2;
        Singleton<SettingsManager>.Instance.PersistSettings();

        // Reloading rebuilds the managers, so these values can only come from the file written by
        // PersistSettings.
        Load();
        Assert.True(Singleton<SettingsManager>.Instance.IsInitialized);
        Assert.Equal("en", LanguageManager.Instance.CurrentLanguageKey);
        Assert.Equal(FontsizeSetting.Small, FontsizeManager.Instance.CurrentFontsizeSetting);
        Assert.Equal(2, UIColorSchemeManager.Instance.ColorschemeID);
    }

    [Fact]
    public void UpdateThenApply()
    {
        Start(CompleteSettings);
        WaitFor("UpdateConfirmationDialog");
        // No languages file has been downloaded yet, so the text falls back to its token.
        Assert.Equal("UpdaterView", Find<TMP_Text>().text);
        Find<UpdaterViewBehaviour>().TriggerUpdate();
        WaitFor("UpdateCompletedDialog");
        Assert.Equal((1f, 1f), (Find<Slider>().value, Find<Slider>().maxValue));

        // After applying, the server's manifest equals the stored copy, so the check reports up to
        // date, and the downloaded texts appear in German at Large size 36.
        Find<UpdaterViewBehaviour>().ApplyUpdates();
        GameObject.RunFrame();
        GameObject.RunFrame();
        WaitFor("AlreadyUpToDateDialog");
        Assert.Equal(("Aktualisierung", 36f), (Find<TMP_Text>().text, Find<TMP_Text>().fontSize));
        Find<UpdaterViewBehaviour>().ExitView();
        Assert.Equal(new[] { "mainScene", "ARView" }, Screen());
        Assert.Equal("AR-Ansicht", Find<TMP_Text>().text);
    }

    [Fact]
    public void FailedUpdates()
    {
        // This folder does not exist, so the manifest download fails and the state is NoInternet;
        // triggering anyway fails because no manifest was read.
        Start(CompleteSettings, UpdateServer + "missing/");
        WaitFor("NoInternetDialog");
        Find<UpdaterViewBehaviour>().TriggerUpdate();
        WaitFor("UpdateFailedDialog");

        var server = Directory.CreateTempSubdirectory().FullName + "/";
        // The manifest downloads, but its one listed file does not, so the update ends as Failed.
        File.WriteAllText(server + "manifest.txt", "missing.json\n");
        Start(CompleteSettings, server);
        WaitFor("UpdateConfirmationDialog");
        Find<UpdaterViewBehaviour>().TriggerUpdate();
        WaitFor("UpdateFailedDialog");
    }

    [Fact]
    public void Navigation()
    {
        Start(CompleteSettings);
        Find<UpdaterViewBehaviour>().SwitchToSettingsView();
        Assert.Equal(new[] { "mainScene", "SettingsView" }, Screen());
        Find<SettingsViewBehaviour>().SwitchToUpdaterView();
        GameObject.RunFrame();
        // This is not the first updater view since startup, and the back button is among the
        // active objects after the view's Start has run.
        Assert.Contains("ButtonBack", Screen());
    }
}
