/*
 * Declares PoiDataManager, which has no members beyond its singleton base.
 */
using IxlaTra.Common;

namespace IxlaTra.PointOfInterest
{
    public class PoiDataManager : Singleton<PoiDataManager>
    {
    }
}
