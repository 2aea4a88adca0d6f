/*
 * Lists the views; each name also forms its asset path and localization token.
 */
namespace IxlaTra.UI
{
    public enum ViewName
    {
        ARView,
        TutorialView,
        CreditsView,
        SettingsView,
        LanguageSelectView,
        ColorSelectView,
        FontsizeSelectView,
        UpdaterView
    }
}
