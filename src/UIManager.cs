using IxlaTra.Common;
using UnityEngine;

namespace IxlaTra.UI
{
    /// <summary>
    /// Owns the one view on screen and replaces it on every switch.
    /// </summary>
    public class UIManager : Singleton<UIManager>
    {
        private GameObject currentView;

        /// <summary>
        /// True until the first updater view has started.
        /// </summary>
        public bool StartingUp { get; set; } = true;

        public void SwitchToView(ViewName viewName)
        {
            // A new object on every opening, so the view's Start runs again.
            if (currentView != null)
                Object.Destroy(currentView);
            currentView = Object.Instantiate(Resources.Load<GameObject>("Views/" + viewName));
        }
    }
}
