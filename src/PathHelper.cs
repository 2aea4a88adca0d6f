using System.IO;
using UnityEngine;

namespace IxlaTra.Common
{
    public static class PathHelper
    {
        public static string SettingsFilePath => Path.Combine(Application.persistentDataPath, "settings.json");

        /// <summary>
        /// Folder the content updates are downloaded into.
        /// </summary>
        public static string ContentPath => Path.Combine(Application.persistentDataPath, "content");
    }
}
