// Plays the engine's part: builds the scene and views, presses the typed buttons, plays frames and
// prints the screen.
using System;
using System.Linq;
using System.Threading;
using IxlaTra.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Hosts the scripts in a console: each input line names a button to press, then the scene plays
/// about a second of frames and every active object is printed.
/// </summary>
public static class Program
{
    public static void RegisterAssets(string updateServerUrl)
    {
        // Each builder returns a new object on every call, so each scene load gets a fresh
        // StartupBehaviour carrying the captured server URL.
        Resources.Builders["mainScene"] = () =>
        {
            var mainScene = new GameObject("mainScene");
            mainScene.AddComponent<StartupBehaviour>().UpdateServerUrl = updateServerUrl;
            return mainScene;
        };
        // The "Views/" + name keys match the paths UIManager.SwitchToView loads; each lambda
        // captures its own loop value.
        foreach (var viewName in Enum.GetValues<ViewName>())
            Resources.Builders["Views/" + viewName] = () => BuildView(viewName);
    }

    private static GameObject BuildView(ViewName viewName)
    {
        var view = new GameObject(viewName.ToString());
        view.AddComponent<TextMeshProUGUI>();
        // The view's name doubles as its localization token, so it shows as plain "UpdaterView"
        // until a languages file supplies a text.
        view.AddComponent<LocalizationSelector>().LocalizationToken = viewName.ToString();
        view.AddComponent<FontsizeSelector>();
        if (viewName == ViewName.SettingsView)
            view.AddComponent<SettingsViewBehaviour>();
        if (viewName == ViewName.UpdaterView)
        {
            var updater = view.AddComponent<UpdaterViewBehaviour>();
            // Children are listed right after their view in GameObject.Scene, so the progress bar
            // prints below it.
            updater.ProgressBar = new GameObject("ProgressBar", view).AddComponent<Slider>();
            updater.ButtonBack = new GameObject("ButtonBack", view);
            // Every public field of UpdaterViewBehaviour whose name ends in "Dialog" gets an
            // inactive child of that name, hidden from the scene listing until something activates
            // it.
            foreach (var field in typeof(UpdaterViewBehaviour).GetFields().Where(field => field.Name.EndsWith("Dialog")))
            {
                var dialog = new GameObject(field.Name, view);
                dialog.SetActive(false);
                field.SetValue(updater, dialog);
            }
        }
        return view;
    }

    public static void Main(string[] args)
    {
        RegisterAssets(args.Length > 0 ? args[0] : "http://localhost:8000/");
        SceneManager.LoadScene("mainScene");
        // Starting with an empty string makes the first pass play frames and print without
        // pressing anything, and the loop ends when ReadLine returns null at end of input.
        for (var button = ""; button != null; button = Console.ReadLine())
        {
            if (button != "")
            {
                // A button is a public method of the view that takes nothing and returns nothing.
                var view = GameObject.Scene().Select(gameObject => gameObject.GetComponent<BaseViewBehaviour>()).FirstOrDefault(view => view != null);
                // Type.EmptyTypes matches only a public overload taking no arguments; when there
                // is no view or no such method, the null ReturnType fails the void check and "no
                // button" is printed.
                var method = view?.GetType().GetMethod(button, Type.EmptyTypes);
                if (method?.ReturnType == typeof(void))
                    method.Invoke(view, null);
                else
                    Console.WriteLine("no button " + button);
            }
            // Ten frames 100 ms apart give asynchronous downloads time to finish between prints.
            for (var frame = 0; frame < 10; frame++)
            {
                GameObject.RunFrame();
                Thread.Sleep(100);
            }
            foreach (var gameObject in GameObject.Scene())
            {
                var text = gameObject.GetComponent<TMP_Text>();
                var slider = gameObject.GetComponent<Slider>();
                Console.WriteLine(gameObject.name
                    + (text != null ? $": {text.text} ({text.fontSize})" : "")
                    + (slider != null ? $": {slider.value}/{slider.maxValue}" : ""));
            }
            Console.WriteLine(">");
        }
    }
}
