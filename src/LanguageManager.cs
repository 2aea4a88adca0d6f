using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace IxlaTra.Common
{
    /// <summary>
    /// Texts by language key and token, read from the downloaded content on first use.
    /// </summary>
    public class LanguageManager : Singleton<LanguageManager>
    {
        private Dictionary<string, Dictionary<string, string>> languages;

        public string CurrentLanguageKey { get; set; }

        /// <summary>
        /// The text for the token in the current language, or the token itself when there is none.
        /// </summary>
        public string GetString(string token)
        {
            if (languages == null)
            {
                var languagesFile = Path.Combine(PathHelper.ContentPath, "languages.json");
                languages = File.Exists(languagesFile)
                    ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(languagesFile))
                    : new Dictionary<string, Dictionary<string, string>>();
            }
            if (CurrentLanguageKey != null && languages.TryGetValue(CurrentLanguageKey, out var texts) && texts.TryGetValue(token, out var text))
                return text;
            return token;
        }
    }
}
