/*
 * Drives the updater screen by polling the update manager every frame for its progress and state,
 * and shows at most one dialog for the current state. Start sets the first layout, and when the
 * view opens during startup it disables aborting and hides the back button. The button handlers
 * either ask the update manager to update, leave for the AR view, or reset the managers and reload
 * the main scene so that downloaded updates take effect.
 */
using IxlaTra.Common;
using IxlaTra.Exhibition;
using IxlaTra.PointOfInterest;
using IxlaTra.Updater;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IxlaTra.UI
{
    public class UpdaterViewBehaviour : BaseViewBehaviour
    {
        public Slider ProgressBar;
        public GameObject UpdateProgressDialog;
        public GameObject UpdateConfirmationDialog;
        public GameObject UpdateCompletedDialog;
        public GameObject UpdateFailedDialog;
        public GameObject AlreadyUpToDateDialog;
        public GameObject NoInternetDialog;
        public GameObject ButtonBack;

        private bool allowAbort = true;
        /// <summary>
        /// Starting at UpdatesFound means a first polled state of UpdatesFound counts as unchanged,
        /// so Start's layout with the progress dialog stays in place. Any other state switches
        /// dialogs on the first frame.
        /// </summary>
        private UpdateState lastUpdateState = UpdateState.UpdatesFound;

        private void Start()
        {
            UpdateProgressDialog.SetActive(true);
            UpdateConfirmationDialog.SetActive(false);
            UpdateCompletedDialog.SetActive(false);
            UpdateFailedDialog.SetActive(false);
            ProgressBar.value = 0;
            ProgressBar.maxValue = 1;

            // The flag is cleared right after it is read, so only the view opened during startup
            // hides the back button.
            if (Singleton<UIManager>.Instance.StartingUp)
            {
                allowAbort = false;
                ButtonBack.SetActive(false);
            }
            Singleton<UIManager>.Instance.StartingUp = false;
        }

        private void Update()
        {
            // The max is set before the value because the slider clamps its value to its range.
            // With an old max of 1 and progress of 40 of 100, setting the value first would clamp
            // it to 1.
            ProgressBar.maxValue = (float)Singleton<UpdateManager>.Instance.MaxProgress;
            ProgressBar.value = (float)Singleton<UpdateManager>.Instance.CurrentProgress;

            var updateState = Singleton<UpdateManager>.Instance.UpdateState;
            // Dialogs are rebuilt only when the state changes, so on most frames only the slider
            // is touched.
            if (updateState == lastUpdateState)
            {
                return;
            }
            lastUpdateState = updateState;

            // Every dialog is hidden first so that only the one matching the new state ends up
            // visible. A state with no case below leaves all dialogs hidden.
            UpdateProgressDialog.SetActive(false);
            UpdateConfirmationDialog.SetActive(false);
            UpdateCompletedDialog.SetActive(false);
            UpdateFailedDialog.SetActive(false);
            NoInternetDialog.SetActive(false);
            AlreadyUpToDateDialog.SetActive(false);

            switch (updateState)
            {
                case UpdateState.ConfirmationPending:
                    UpdateConfirmationDialog.SetActive(true);
                    break;

                case UpdateState.UpdatesFound:
                case UpdateState.Downloading:
                    UpdateProgressDialog.SetActive(true);
                    break;

                case UpdateState.Completed:
                    UpdateCompletedDialog.SetActive(true);
                    break;

                case UpdateState.Failed:
                    UpdateFailedDialog.SetActive(true);
                    break;

                case UpdateState.NoInternet:
                    NoInternetDialog.SetActive(true);
                    break;

                case UpdateState.UpToDate:
                    AlreadyUpToDateDialog.SetActive(true);
                    break;
            }
        }

        public void TriggerUpdate()
        {
            Singleton<UpdateManager>.Instance.TriggerUpdate();
        }

        public void ExitView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.ARView);
        }

        public void ApplyUpdates()
        {
            // Each listed singleton is reset before mainScene is reloaded, so the reloaded scene
            // starts from fresh manager state.
            Singleton<LanguageManager>.Instance.ResetInstance();
            Singleton<InputManager>.Instance.ResetInstance();
            Singleton<UIManager>.Instance.ResetInstance();
            Singleton<UpdateManager>.Instance.ResetInstance();
            Singleton<SettingsManager>.Instance.ResetInstance();
            Singleton<PoiDataManager>.Instance.ResetInstance();
            Singleton<ExhibitionManager>.Instance.ResetInstance();
            Singleton<UIColorSchemeManager>.Instance.ResetInstance();
            Singleton<FontsizeManager>.Instance.ResetInstance();

            SceneManager.LoadScene("mainScene");
        }
    }
}
