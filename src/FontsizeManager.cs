/*
 * Turns a font size class and the current small, medium or large setting into a point size.
 */
using System.Collections.Generic;

namespace IxlaTra.Common
{
    public enum FontsizeSetting { Small, Medium, Large }

    public enum FontsizeClass { Body }

    public class FontsizeManager : Singleton<FontsizeManager>
    {
        /// <summary>
        /// Sizes of each class, indexed by FontsizeSetting.
        /// </summary>
        private static readonly Dictionary<FontsizeClass, float[]> fontsizes = new Dictionary<FontsizeClass, float[]>
        {
            { FontsizeClass.Body, new float[] { 24, 30, 36 } },
        };

        public FontsizeSetting CurrentFontsizeSetting { get; set; } = FontsizeSetting.Medium;

        public float GetFontsize(FontsizeClass sizeClass)
        {
            // The setting is cast to an index into the class's array: the default Medium gives
            // index 1, so Body is 30, and Large gives 36.
            return fontsizes[sizeClass][(int)CurrentFontsizeSetting];
        }
    }
}
