/*
 * Whenever this GameObject is enabled, replaces its TextMeshPro text with the string
 * LanguageManager returns for LocalizationToken.
 */
using IxlaTra.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaTra.UI
{
    /// <summary>
    /// Localization selector controller.
    /// </summary>
    public class LocalizationSelector : MonoBehaviour
    {
        /// <summary>
        /// This is read only in OnEnable, so the shown text follows a changed token only after
        /// re-enabling.
        /// </summary>
        public string LocalizationToken;

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        private void OnEnable()
        {
            TextMeshProUGUI textFieldUGUI = gameObject.GetComponent<TextMeshProUGUI>();
            // Both text component kinds are checked separately; a GameObject with neither keeps
            // its existing text.
            if (textFieldUGUI != null)
                textFieldUGUI.text =  LanguageManager.Instance.GetString(LocalizationToken);
            TextMeshPro textFieldTextMesh = gameObject.GetComponent<TextMeshPro>();
            if (textFieldTextMesh != null)
                textFieldTextMesh.text = LanguageManager.Instance.GetString(LocalizationToken);
        }
    }
}
