/*
 * Gives its subclasses a shared set of navigation actions. Each public method passes one fixed
 * ViewName to SwitchToView on Singleton<UIManager>.Instance, and the switching itself is done
 * there.
 */
using UnityEngine;
using IxlaTra.Common;

namespace IxlaTra.UI
{
    /// <summary>
    /// Because the class is abstract, only a subclass can be attached to a GameObject. The
    /// parameterless public void methods it passes down can be picked as UnityEvent targets in the
    /// Inspector, such as a button's OnClick.
    /// </summary>
    public abstract class BaseViewBehaviour : MonoBehaviour
    {
        #region Scene Controls

        /// <summary>
        /// Each method reads Singleton&lt;UIManager&gt;.Instance on every call and keeps no
        /// reference of its own.
        /// </summary>
        public void SwitchToARView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.ARView);
        }

        public void SwitchToTutorialView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.TutorialView);
        }

        public void SwitchToCreditsView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.CreditsView);
        }

        public void SwitchToSettingsView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.SettingsView);
        }

        public void SwitchToLanguageSelectView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.LanguageSelectView);
        }

        public void SwitchToColorSelectView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.ColorSelectView);
        }

        public void SwitchToFontsizeSelectView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.FontsizeSelectView);
        }

        public void SwitchToUpdaterView()
        {
            Singleton<UIManager>.Instance.SwitchToView(ViewName.UpdaterView);
        }

        #endregion
    }
}
