/*
 * Applies a font size to the TextMeshPro text on this GameObject whenever it is enabled, asking
 * the shared FontsizeManager for the size of SizeClass.
 */
using IxlaTra.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaTra.UI
{
    /// <summary>
    /// Fontsize selector controller.
    /// </summary>
    public class FontsizeSelector : MonoBehaviour
    {
        /// <summary>
        /// This is read only in OnEnable, so a change while enabled takes effect at the next
        /// enable.
        /// </summary>
        public FontsizeClass SizeClass = FontsizeClass.Body;

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        private void OnEnable()
        {
            TextMeshProUGUI textFieldUGUI = gameObject.GetComponent<TextMeshProUGUI>();
            // Both text component kinds are checked separately; a GameObject with neither is left
            // unchanged.
            if (textFieldUGUI != null)
                textFieldUGUI.fontSize = FontsizeManager.Instance.GetFontsize(SizeClass);
            TextMeshPro textFieldTextMesh = gameObject.GetComponent<TextMeshPro>();
            if (textFieldTextMesh != null)
                textFieldTextMesh.fontSize = FontsizeManager.Instance.GetFontsize(SizeClass);
        }
    }
}
