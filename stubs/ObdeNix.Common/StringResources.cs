// Stand-in for part of ObdeNix.Common, the maker's shared library, which this repository
// does not have: only the members that ObdeNix.LicenseKey.Activation calls.
using System;
using System.Collections.Generic;
using System.IO;
using ObdeNix.Common.Base;

namespace ObdeNix.Common.Internationalization
{
    public static class StringResources
    {
        private static Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static LANGUAGE_ENUM CurLang { get; private set; }

        // Nạp tệp Lang\{name}.{lang}.txt (UTF-8, mỗi dòng KEY=text) bên cạnh chương trình
        public static void SetLanguage(LANGUAGE_ENUM lang, string name)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang", $"{name}.{lang}.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                    texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            _texts = texts;
            CurLang = lang;
        }

        public static string Find(string key)
        {
            return _texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
