/*
 * Holds a color scheme ID, which is stored exactly as it is passed to SetUiColorScheme.
 */
namespace IxlaTra.Common
{
    public class UIColorSchemeManager : Singleton<UIColorSchemeManager>
    {
        public int ColorschemeID { get; private set; }

        public void SetUiColorScheme(int colorschemeID)
        {
            ColorschemeID = colorschemeID;
        }
    }
}
