namespace IxlaTra.Common
{
    /// <summary>
    /// Plain base class of the managers: one shared instance, made on first use and kept across
    /// scene loads until it is reset.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance => instance ??= new T();

        /// <summary>
        /// Drops the shared instance, so the next Instance is a new one.
        /// </summary>
        public void ResetInstance()
        {
            instance = null;
        }
    }
}
