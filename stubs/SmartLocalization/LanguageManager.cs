/*
 * Stand-in for the SmartLocalization asset's LanguageManager: one manager for the whole program,
 * made at first use with English loaded, that reads Languages/<code>.txt beside the program
 * (Key=Value lines) and tells its listeners when the language changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts;

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                    instance.Load("en");
                }
                return instance;
            }
        }

        public static bool HasInstance { get { return instance != null; } }

        public event ChangeLanguageEventHandler OnChangeLanguage;

        public void ChangeLanguage(string languageCode)
        {
            Load(languageCode);
            OnChangeLanguage?.Invoke(this);
        }

        /// <summary>
        /// The loaded language's value for the key, or null where its file lacks the key.
        /// </summary>
        public string GetTextValue(string key)
        {
            return texts.TryGetValue(key, out string value) ? value : null;
        }

        void Load(string languageCode)
        {
            texts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages", languageCode + ".txt"))
                .Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
        }
    }
}
