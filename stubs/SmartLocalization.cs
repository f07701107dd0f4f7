// A small working replacement for the SmartLocalization plug-in: language files of one
// key=value a line, read from Resources/Localization/Language.<code>.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        // Made on first use, with English loaded.
        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                    instance.ChangeLanguage("en");
                }
                return instance;
            }
        }

        // Keeps the language it has when there is no file for the code.
        public void ChangeLanguage(string code)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + code + ".txt");
            if (!File.Exists(path))
                return;
            texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public bool HasKey(string key)
        {
            return texts.ContainsKey(key);
        }

        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }

        // The key's value is the texture's resource path.
        public Texture GetTexture(string key)
        {
            return HasKey(key) ? Resources.Load<Texture>(texts[key]) : null;
        }
    }
}
