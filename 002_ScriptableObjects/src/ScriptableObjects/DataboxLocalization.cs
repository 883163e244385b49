/*
 * Runs localization as a single persistent manager component. On the first scene load it keeps
 * itself across scenes, asks the assigned DataboxObject to load, and once the load callback
 * arrives it picks a start language and raises OnLocalizationReady; later scene loads only
 * re-raise that event. Language switches update LanguagesType.currentLanguage, call ChangeLanguage
 * on every UILocalizeObject Resources can find, and then raise OnLanguageChanged. Text lookups
 * read a LocalizationType entry, take the current language's term with the default language as
 * fallback, and pass it through LocalizationStringFormatter together with any parameter
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Databox.Localization.UI;
using Databox.Localization.Utils;

namespace Databox.Localization
{
    [AddComponentMenu("Databox Localization/Databox Localization Manager")]
    public class DataboxLocalization : MonoBehaviour
    {
        /// <summary>
        /// Cached singleton reference; Setup overwrites it with the component that handled the
        /// first scene load.
        /// </summary>
        static DataboxLocalization instance;

        /// <summary>
        /// Searches the scene only while the cache is null, so a caller before Setup gets whichever
        /// instance FindObjectOfType returns.
        /// </summary>
        public static DataboxLocalization Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<DataboxLocalization>();
                }
                return instance;
            }
        }

        public delegate void DataboxLocalizationEvents();
        public DataboxObject databoxObject = null;
        /// <summary>
        /// Raised after the database load completes and again on each later scene load, so
        /// listeners in newly loaded scenes can fetch their text.
        /// </summary>
        public DataboxLocalizationEvents OnLocalizationReady = null;
        /// <summary>
        /// Raised after SetLanguage or SetLanguageISOCode has changed the current language and
        /// refreshed the UILocalizeObject components.
        /// </summary>
        public DataboxLocalizationEvents OnLanguageChanged = null;

        /// <summary>
        /// Set to true by OnDatabaseLoaded and never reset.
        /// </summary>
        bool localizationReady = false;
        public bool LocalizationReady { get { return localizationReady; } }
        /// <summary>
        /// Set by Setup so the database is requested only on the first sceneLoaded callback.
        /// </summary>
        bool isLoaded = false;

        void OnEnable()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        void OnDisable()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        /// <summary>
        /// The first callback after subscription runs Setup; every later one skips loading and only
        /// re-raises OnLocalizationReady.
        /// </summary>
        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (isLoaded == false)
            {
                Setup();
            }
            else
            {
                if (OnLocalizationReady != null)
                {
                    OnLocalizationReady();
                }
            }
        }

        /// <summary>
        /// The handler is registered before LoadDatabase is called so it is already in place
        /// whenever the load reports completion. DontDestroyOnLoad keeps this object, and with it
        /// the cached instance and the event subscribers, alive across scene changes.
        /// </summary>
        void Setup()
        {
            isLoaded = true;
            instance = this;
            DontDestroyOnLoad(gameObject);
            if (databoxObject != null)
            {
                // Instance is this component here, because instance was assigned a few lines
                // above.
                databoxObject.OnDatabaseLoaded += Instance.OnDatabaseLoaded;
                databoxObject.LoadDatabase();
            }
        }

        //called when the Databox Object has loaded the data
        void OnDatabaseLoaded()
        {
            //set the state to ready
            localizationReady = true;

            LanguagesType languageTable = databoxObject.GetDataOfType<LanguagesType>();
            // With system language enabled, the current language is first set to the default so it
            // stays the default when no entry's code contains the operating system's two-letter
            // code; for a German system culture the code is "de", and a language whose
            // languageCode contains "de" is picked.
            if (languageTable.useSystemLangauge == true)
            {
                //set the language to the language of the operating system, else the default one
                languageTable.currentLanguage = languageTable.defaultLanguage;
                SetLanguageISOCode(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            }
            else
            {
                SetLanguageISOCode(languageTable.defaultLanguage.languageCode);
            }

            //notify all UI objects that they can load there text
            if (OnLocalizationReady != null)
            {
                OnLocalizationReady();
            }
        }

        public void SetLanguage(string _language)
        {
            LanguagesType languageTable = databoxObject.GetDataOfType<LanguagesType>();

            // Matches by substring: each key containing _language becomes current, and the loop
            // stops only on an exact match. With keys "English (UK)" then "English",
            // SetLanguage("English") first selects "English (UK)" and then stops at "English"; for
            // "Eng" with no exact key, the last containing key wins. If nothing matches, the
            // current language is left unchanged.
            for (int i = 0; i < languageTable.languages.Count; i++)
            {
                if (languageTable.languages[i].languageKey.Contains(_language))
                {
                    languageTable.currentLanguage = languageTable.languages[i];
                    if (languageTable.languages[i].languageKey == _language) break;
                }
            }

            // FindObjectsOfTypeAll also returns inactive components, so hidden UI is refreshed
            // before OnLanguageChanged listeners run.
            UILocalizeObject[] localizeObjects = Resources.FindObjectsOfTypeAll<UILocalizeObject>();
            for (int u = 0; u < localizeObjects.Length; u++)
            {
                localizeObjects[u].ChangeLanguage();
            }
            //notify all UI objects that they can load there text
            if (OnLanguageChanged != null)
            {
                OnLanguageChanged();
            }
        }

        /// <summary>
        /// Same selection rule as SetLanguage, but matched against languageCode; an exact code
        /// match ends the search.
        /// </summary>
        public void SetLanguageISOCode(string _code)
        {
            LanguagesType languageTable = databoxObject.GetDataOfType<LanguagesType>();

            for (int i = 0; i < languageTable.languages.Count; i++)
            {
                if (languageTable.languages[i].languageCode.Contains(_code))
                {
                    languageTable.currentLanguage = languageTable.languages[i];
                    if (languageTable.languages[i].languageCode == _code) break;
                }
            }

            UILocalizeObject[] localizeObjects = Resources.FindObjectsOfTypeAll<UILocalizeObject>();
            for (int u = 0; u < localizeObjects.Length; u++)
            {
                localizeObjects[u].ChangeLanguage();
            }

            //notify all UI objects that they can load there text
            if (OnLanguageChanged != null)
            {
                OnLanguageChanged();
            }
        }

        /// <summary>
        /// Returns an empty string with a warning when no current language has been chosen yet, for
        /// example before OnDatabaseLoaded.
        /// </summary>
        public string GetCurrentLanguageKey()
        {
            LanguagesType languageTable = databoxObject.GetDataOfType<LanguagesType>();
            if (languageTable.currentLanguage == null)
            {
                Debug.LogWarning("Databox Localization: No default language has been set");
                return "";
            }
            return languageTable.currentLanguage.languageKey;
        }

        /// <summary>
        /// Reads currentLanguage without a null check, so a language must already have been chosen.
        /// </summary>
        public string GetCurrentLanguageIso()
        {
            LanguagesType languageTable = databoxObject.GetDataOfType<LanguagesType>();
            return languageTable.currentLanguage.languageCode;
        }
        
        /// <summary>
        /// Returns a string from the locolization object
        /// </summary>
        /// /// <param name="_table">The name of the table where the value is stored. Should be the path to the object from the localisation directory. example: UI/MenuText</param>
        /// /// <param name="_entry">The name of the localisation entry</param>
        /// /// <param name="_params">Optional dynamic Text</param>
        public string GetText(string _table, string _entry, params Dictionary<string, object>[] _params)
        {
            if (databoxObject == null)
            {
                Debug.LogError("No Databox object assigned.");
                return "";
            }
            // This overload uses the entry name as the value name as well.
            return ReturnString(_table, _entry, _entry, _params);
        }

        /// <summary>
        /// Returns a string from the locolization object
        /// </summary>
        /// /// <param name="_table">The name of the table where the value is stored. Should be the path to the object from the localisation directory. example: UI/MenuText</param>
        /// /// <param name="_entry">The name of the localisation entry</param>
        /// /// <param name="_value">A specific value name to be used within the Databox table</param>
        /// /// <param name="_params">Optional dynamic Text</param>
        public string GetText(string _table, string _entry, string _value, params Dictionary<string, object>[] _params)
        {
            if (databoxObject == null)
            {
                Debug.LogError("No Databox object assigned.");
                return "";
            }
            return ReturnString(_table, _entry, _value, _params);
        }

        /// <summary>
        /// Shared by both GetText overloads. The current language's term is preferred; if that key
        /// is missing or its text is empty, the default language's text is used. A missing
        /// localisation logs a warning and returns an empty string.
        /// </summary>
        string ReturnString(string _table, string _entry, string _value, params Dictionary<string, object>[] _params)
        {
            LocalizationType localisation = databoxObject.GetData<LocalizationType>(_table, _entry, _value);
            LanguagesType langSettings = databoxObject.GetDataOfType<LanguagesType>();


            if (localisation == null)
            {
                Debug.LogWarning("Databox Localization: Localisation not found in table: " + _table + " entry: " + _entry + " value: " + _value);
                return "";
            }

            // With current "French" and default "English", a French term of "" falls through to
            // the English term at the check below; if neither key exists, the text stays empty.
            string text = "";
            if (localisation.terms.ContainsKey(langSettings.currentLanguage.languageKey))
            {
                text = localisation.terms[langSettings.currentLanguage.languageKey].text;
            }else if(localisation.terms.ContainsKey(langSettings.defaultLanguage.languageKey))
            {
                text = localisation.terms[langSettings.defaultLanguage.languageKey].text;
            }

            //fall back to the default language if there was no text found
            if (string.IsNullOrEmpty(text) && localisation.terms.ContainsKey(langSettings.defaultLanguage.languageKey))
            {
                text = localisation.terms[langSettings.defaultLanguage.languageKey].text;
            }
            
            LocalizationStringFormatter formatter = new LocalizationStringFormatter(text);
            // The parameter dictionaries are walked in order, and every key/value pair is handed
            // to the formatter, which builds the returned string.
            for (int i = 0; i < _params.Length; i++)
            {
                foreach (var key in _params[i].Keys)
                {
                    formatter.Add(key, _params[i][key]);
                }
            }

            return formatter.ToString();
        }
        
        /// <summary>
        /// Like GetText, the short form uses the entry name as the value name.
        /// </summary>
        public void GetAsset<T>(string _table, string _entry, Action<T> OnLoadingComplete)
        {
            GetAsset(_table, _entry, _entry, OnLoadingComplete);
        }
        
        public void GetAsset<T>(string _table, string _entry, string _value, Action<T> OnLoadingComplete)
        {
            LocalizationType localisation = databoxObject.GetData<LocalizationType>(_table, _entry, _value);
            // Only asset entries load anything. A text-type entry matches neither case, so
            // OnLoadingComplete is not invoked. Loading is delegated to ResourceLoader, with this
            // component passed along as the MonoBehaviour host.
            switch (localisation.type)
            {
                case LocalizationType.Type.streamingAsset:
                    // Streaming assets are limited to Texture2D, AudioClip and AssetBundle; any
                    // other T logs an error and returns without calling back.
                    if (typeof(T) != typeof(Texture2D) && typeof(T) != typeof (AudioClip) && typeof(T) != typeof (AssetBundle))
                    {
                        Debug.LogError("Databox Localization: Unsupported type for streaming asset. " +
                            "Only use Texture2D, AudioClip or AssetBundles. Use Addressables for any other type.");
                        return;
                    }
                    ResourceLoader.GetStreamingAsset<T>(localisation, OnLoadingComplete, databoxObject, this);
                    break;
                case LocalizationType.Type.addressable:                    
                    ResourceLoader.GetAddressableAsset<T>(localisation, OnLoadingComplete, databoxObject, this);
                    break;
            }
        }
        
        /// <summary>
        /// Returns the stored List object itself, so callers that modify it change the database's
        /// language list.
        /// </summary>
        public List<LanguagesType.Language> GetLanguages()
        {
            return databoxObject.GetDataOfType<LanguagesType>().languages;
        }
    }
}
