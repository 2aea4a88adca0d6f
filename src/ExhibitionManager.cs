/*
 * Declares ExhibitionManager, which has no members beyond its singleton base.
 */
using IxlaTra.Common;

namespace IxlaTra.Exhibition
{
    public class ExhibitionManager : Singleton<ExhibitionManager>
    {
    }
}
