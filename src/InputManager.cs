/*
 * Declares InputManager, which has no members beyond its singleton base.
 */
namespace IxlaTra.Common
{
    public class InputManager : Singleton<InputManager>
    {
    }
}
