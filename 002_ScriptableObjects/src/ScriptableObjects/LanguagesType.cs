/*
 * Stores the language list, the current language and the default language for the localization
 * database, and draws their IMGUI editor. Each Language pairs a key, which LocalizationType terms
 * are indexed by, with a two-letter ISO code. The editor and CSV import share a lazily built map
 * from each .NET culture's English name to its two-letter code. CSV import rebuilds the list from
 * one row and derives the codes from that map. SetLanguage and SetLanguageISOCode pick the current
 * language by substring match and refresh every UILocalizeObject, but raise none of the manager's
 * events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Object = System.Object;
using Databox.Localization.UI;

namespace Databox.Localization
{
    [System.Serializable, DataboxTypeAttribute(Name = "Languages")]
    public class LanguagesType : DataboxType
    {
        public bool useSystemLangauge;
        public bool debugMode;
        public List<Language> languages = new List<Language>();

        /// <summary>
        /// Set by SetLanguage or SetLanguageISOCode; lookups read it before falling back to
        /// defaultLanguage.
        /// </summary>
        public Language currentLanguage;

        /// <summary>
        /// Maps English culture names to two-letter ISO codes and is built on demand;
        /// allSystemLanguagesName holds the same keys as a list for the editor.
        /// </summary>
        Dictionary<string, string> allSystemLanguages = new Dictionary<string, string>();
        List<string> allSystemLanguagesName = new List<string>();
        public Language defaultLanguage;

        public override void DrawEditor(DataboxObject _databoxObject)
        {
            // Rebuilds the cached culture data whenever either collection is null or empty.
            if (allSystemLanguages == null || allSystemLanguages.Keys.Count == 0 || allSystemLanguagesName == null || allSystemLanguagesName.Count == 0)
            {
                allSystemLanguages = GetAllAvailableLanguages();
                allSystemLanguagesName = new List<string>();
                foreach (string lang in allSystemLanguages.Keys)
                {
                    allSystemLanguagesName.Add(lang);
                }
            }

            // A placeholder with an empty key and code keeps the key comparisons below from
            // dereferencing a null default.
            if(defaultLanguage == null)
            {
                defaultLanguage = new Language("", "");
            }

            using (new GUILayout.VerticalScope("Box"))
            {
                GUILayout.Label("Language keys", "boldLabel");
                if (GUILayout.Button("Clear"))
                {
                    languages = new List<Language>();
                }
                for (int i = 0; i < languages.Count; i++)
                {
                    // GUI.color tints the row's box when the HorizontalScope opens and is reset to
                    // white inside it, so only the default language's box shows green while its
                    // fields stay uncoloured.
                    if (languages[i].languageKey == defaultLanguage.languageKey)
                    {
                        GUI.color = Color.green;
                    }
                    else
                    {
                        GUI.color = Color.white;
                    }
                    using (new GUILayout.HorizontalScope("Box"))
                    {
                        GUI.color = Color.white;
                        // The key is edited in place; LocalizationType.Refresh then adds a term
                        // under the new key and drops the one under the old key the next time an
                        // entry is drawn.
                        languages[i].languageKey = GUILayout.TextField(languages[i].languageKey);
                        GUILayout.Label(languages[i].languageCode, "TextField");
                        if (languages[i].languageKey != defaultLanguage.languageKey)
                        {
                            if (GUILayout.Button("Set as default", GUILayout.Width(150)))
                            {
                                // Setting the default also makes it the current language, which
                                // refreshes the UI components.
                                defaultLanguage = languages[i];
                                SetLanguage(defaultLanguage.languageKey);
                            }
                        }
                        else
                        {
                            GUILayout.Label("Default language", GUILayout.Width(150));
                        }
                        if (GUILayout.Button("Preview", GUILayout.Width(100)))
                        {
                            SetLanguage(languages[i].languageKey);
                        }
                        if (GUILayout.Button("x", GUILayout.Width(20)))
                        {
                            languages.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Editor-side language switch with the same rule as the manager: an exact key match stops
        /// the search, otherwise the last key containing _language wins. It raises no
        /// OnLanguageChanged event.
        /// </summary>
        public void SetLanguage(string _language)
        {
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].languageKey.Contains(_language))
                {
                    currentLanguage = languages[i];
                    if (languages[i].languageKey == _language) break;
                }
            }

            UILocalizeObject[] localizeObjects = Resources.FindObjectsOfTypeAll<UILocalizeObject>();
            for (int u = 0; u < localizeObjects.Length; u++)
            {
                localizeObjects[u].ChangeLanguage();
            }
        }

        /// <summary>
        /// Returns the resulting current language, which is the previous one when no code contains
        /// _code.
        /// </summary>
        public Language SetLanguageISOCode(string _code)
        {
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].languageCode.Contains(_code))
                {
                    currentLanguage = languages[i];
                    Debug.Log("new language" + languages[i].languageKey);
                    if (languages[i].languageCode == _code) break;
                }
            }

            UILocalizeObject[] localizeObjects = Resources.FindObjectsOfTypeAll<UILocalizeObject>();
            for (int u = 0; u < localizeObjects.Length; u++)
            {
                localizeObjects[u].ChangeLanguage();
            }
            return currentLanguage;
        }

        /// <summary>
        /// Enumerates all .NET cultures; when several share an English name, the duplicate check
        /// keeps only the first one enumerated.
        /// </summary>
        public Dictionary<string, string> GetAllAvailableLanguages()
        {
            Dictionary<string, string> languageDictionary = new Dictionary<string, string>();
            foreach (var ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                if (!languageDictionary.ContainsKey(ci.EnglishName))
                {
                    languageDictionary.Add(ci.EnglishName, ci.TwoLetterISOLanguageName);
                }
            }
            return languageDictionary;
        }

        [System.Serializable]
        public class Language
        {
            /// <summary>
            /// Used as the key of LocalizationType.terms; languageCode holds a two-letter ISO code.
            /// </summary>
            public string languageKey;
            public string languageCode;

            public Language(string _languageName, string _languageCode)
            {
                languageKey = _languageName;
                languageCode = _languageCode;
            }
        }

        /// <summary>
        /// Replaces the language list with one Language per value in the CSV row. Each code comes
        /// from the first English culture name, in the map's enumeration order, that contains the
        /// value case-insensitively. For example, "english" matches "English" and also longer names
        /// that contain it, whichever comes first. Values that match nothing get an empty code.
        /// </summary>
        public override void ConvertRow(DataboxCSVConverter.Entry _rowValue)
        {
            languages = new List<Language>();
            // Only the dictionary is rebuilt here; the name list is filled by DrawEditor.
            if (allSystemLanguages.Keys.Count == 0)
            {
                allSystemLanguages = GetAllAvailableLanguages();
            }
            for (int i = 0; i < _rowValue.values.Count; i++)
            {
                string languageCode = "";
                foreach (string key in allSystemLanguages.Keys)
                {
                    if (languageCode == "" && key.ToLower().Contains(_rowValue.values[i].ToLower()))
                    {
                        languageCode = allSystemLanguages[key];
                    }
                }
                languages.Add(new Language(_rowValue.values[i], languageCode));
            }
        }
    }
}
