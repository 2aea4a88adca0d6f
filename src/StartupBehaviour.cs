using IxlaTra.Common;
using IxlaTra.Updater;
using UnityEngine;

namespace IxlaTra.UI
{
    /// <summary>
    /// The main scene's one behaviour: loads the settings, asks the server for updates and opens
    /// the first view.
    /// </summary>
    public class StartupBehaviour : MonoBehaviour
    {
        public string UpdateServerUrl;

        private void Start()
        {
            Singleton<SettingsManager>.Instance.Start();
            Singleton<UpdateManager>.Instance.CheckForUpdates(UpdateServerUrl);
            // Setup that is incomplete is finished in the settings view first.
            if (Singleton<SettingsManager>.Instance.IsInitialized == true)
                Singleton<UIManager>.Instance.SwitchToView(ViewName.UpdaterView);
            else
                Singleton<UIManager>.Instance.SwitchToView(ViewName.SettingsView);
        }
    }
}
