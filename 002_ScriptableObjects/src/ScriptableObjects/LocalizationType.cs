/*
 * Holds one localization entry: a term per language key, plus a Type saying whether the term is
 * text or a path to a streaming or addressable asset. Each time the editor draws the entry,
 * Refresh aligns the term keys with the LanguagesType list, adding blank terms for new languages
 * and removing terms whose language is gone. Editor-time helpers resolve the DataboxObject through
 * the DataboxLocalization singleton when none is set, then choose the current language's term with
 * the default language as fallback. CSV import rebuilds the terms from one row and takes the entry
 * type from the row's type markers.
 */
using Databox.Localization.UI;
using Databox.Localization.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Databox.Localization
{
    [System.Serializable, DataboxTypeAttribute(Name = "Localization")]
    public class LocalizationType : DataboxType
    {        
        public LocalizationType()
        {
        }

        Rect dropdownRect;
        float popupWidth;
        /// <summary>
        /// Keyed by LanguagesType.Language.languageKey.
        /// </summary>
        public Dictionary<string, LocalizationData> terms = new Dictionary<string, LocalizationData>();
        public enum Type { text, streamingAsset, addressable }
        public Type type;
        bool isDragging = false;
        /// <summary>
        /// Not serialized, so DrawEditor sets it again or FindDataboxObject resolves it on demand.
        /// </summary>
        [NonSerialized] public DataboxObject databoxObject;

        public override void DrawEditor(DataboxObject _databoxObject)
        {
            databoxObject = _databoxObject;
            // Runs before drawing so every configured language has a row to edit.
            Refresh();
            foreach (KeyValuePair<string, LocalizationData> term in terms)
            {
                using (new GUILayout.HorizontalScope("Box"))
                {
                    GUILayout.Label(term.Key);
                    // Text entries edit the text, while asset entries edit resourcePath.
                    if (type == Type.text)
                    {
                        term.Value.text = GUILayout.TextField(term.Value.text);
                    }
                    else
                    {
                        term.Value.resourcePath = GUILayout.TextField(term.Value.resourcePath);
                    }
                }
            }
        }

        void Refresh()
        {
            if (databoxObject == null)
            {
                databoxObject = FindDataboxObject();
            }
            // Without a database there is no language list to sync against, so the terms are left
            // untouched.
            if (databoxObject == null) { Debug.LogError("No Databox object is set as Localization table. Define a Databox object as localization table in the config menu"); return; }
            LanguagesType languages = databoxObject.GetDataOfType<LanguagesType>();

            for (int i = 0; i < languages.languages.Count; i++)
            {
                if (!terms.ContainsKey(languages.languages[i].languageKey))
                {
                    terms.Add(languages.languages[i].languageKey, new LocalizationData());
                }
            }
            // The keys are copied to a list first because removing from a Dictionary while
            // enumerating it throws. For example, with languages [English, French] and terms
            // {English, German}, French is added above and German is removed here.
            List<string> terms_temp = new List<string>(terms.Keys);
            for (int i = 0; i < terms_temp.Count; i++)
            {
                bool exist = false;
                for (int u = 0; u < languages.languages.Count; u++)
                {
                    if (terms_temp[i] == languages.languages[u].languageKey)
                    {
                        exist = true;
                    }
                }
                if (!exist)
                {
                    terms.Remove(terms_temp[i]);
                }
            }
        }

        /// <summary>
        /// Uses the same lookup order as DataboxLocalization.ReturnString but applies no parameter
        /// formatting: the current language first, then the default when the current key is absent
        /// or its text is empty.
        /// </summary>
        public string GetTextEditor()
        {
            if (databoxObject == null)
            {
                databoxObject = FindDataboxObject();
            }
            LanguagesType languages = databoxObject.GetDataOfType<LanguagesType>();
            string text = "";

            if (terms.ContainsKey(languages.currentLanguage.languageKey))
            {
                text = terms[languages.currentLanguage.languageKey].text;
            }
            else if (terms.ContainsKey(languages.defaultLanguage.languageKey))
            {
                text = terms[languages.defaultLanguage.languageKey].text;
            }

            if (string.IsNullOrEmpty(text) && terms.ContainsKey(languages.defaultLanguage.languageKey))
            {
                text = terms[languages.defaultLanguage.languageKey].text;
            }

            return text;
        }

        /// <summary>
        /// Streaming assets accept only Texture2D, AudioClip or AssetBundle. Text entries load
        /// nothing, and the callback is not called. _monoScript is handed to ResourceLoader as the
        /// host.
        /// </summary>
        public void GetAssetEditor<T>(Action<T> OnLoadingComplete, MonoBehaviour _monoScript)
        {
            if (databoxObject == null)
            {
                databoxObject = FindDataboxObject();
            }

            switch (type)
            {
                case LocalizationType.Type.streamingAsset:
                    if (typeof(T) != typeof(Texture2D) && typeof(T) != typeof(AudioClip) && typeof(T) != typeof(AssetBundle))
                    {
                        Debug.LogError("Databox Localization: Unsupported type for streaming asset. " +
                            "Only use Texture2D, AudioClip or AssetBundles. Use Addressables for any other type.");
                        return;
                    }
                    ResourceLoader.GetStreamingAsset<T>(this, OnLoadingComplete, databoxObject, _monoScript);
                    break;
                case LocalizationType.Type.addressable:
                    ResourceLoader.GetAddressableAsset(this, OnLoadingComplete, databoxObject, _monoScript);
                    break;
            }
        }

        /// <summary>
        /// Returns the current language's term, otherwise the default's; if the default key is
        /// missing too, the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public LocalizationData GetLocalizationData()
        {
            if (databoxObject == null)
            {
                databoxObject = FindDataboxObject();
            }

            LanguagesType languages = databoxObject.GetDataOfType<LanguagesType>();
            if (terms.ContainsKey(languages.currentLanguage.languageKey))
            {
                return terms[languages.currentLanguage.languageKey];
            }
            else
            {
                return terms[languages.defaultLanguage.languageKey];
            }
        }

        /// <summary>
        /// Depends on the DataboxLocalization singleton, which Instance looks up in the scene when
        /// it is not cached.
        /// </summary>
        private DataboxObject FindDataboxObject()
        {
            return DataboxLocalization.Instance.databoxObject;
        }

        /// <summary>
        /// Rebuilds the terms from one CSV row: fields[i] names the language key, values[i] holds
        /// the content and types[i] an optional type marker.
        /// </summary>
        public override void ConvertRow(DataboxCSVConverter.Entry _rowValue)
        {
            if (databoxObject == null)
            {
                databoxObject = FindDataboxObject();
            }
            terms = new Dictionary<string, LocalizationData>();
            for (int i = 0; i < _rowValue.values.Count; i++)
            {
                // type is a field and is not reset per row, so a column without a recognised
                // marker reuses the previous column's type, or for the first column the value left
                // over from earlier.
                if (_rowValue.types[i] == "LocalizationTypeText")
                {
                    type = Type.text;
                }
                if (_rowValue.types[i] == "LocalizationTypeStreamingAsset")
                {
                    type = Type.streamingAsset;
                }
                if (_rowValue.types[i] == "LocalizationTypeAddressable")
                {
                    type = Type.addressable;
                }
                switch (type)
                {
                    case Type.text:
                        // A repeated language key overwrites the earlier value instead of adding a
                        // second term.
                        if (!terms.ContainsKey(_rowValue.fields[i]))
                        {
                            terms.Add(_rowValue.fields[i], new LocalizationData(_rowValue.values[i]));
                        }
                        else
                        {
                            terms[_rowValue.fields[i]].text = _rowValue.values[i];
                        }
                        break;
                    case Type.streamingAsset:
                    case Type.addressable:
                        if (!terms.ContainsKey(_rowValue.fields[i]))
                        {
                            // Asset entries store the same value as both text and resourcePath.
                            terms.Add(_rowValue.fields[i], new LocalizationData(_rowValue.values[i], _rowValue.values[i]));
                        }
                        else
                        {
                            terms[_rowValue.fields[i]].text = _rowValue.values[i];
                            terms[_rowValue.fields[i]].resourcePath = _rowValue.values[i];
                        }
                        break;
                }
            }
        }
        
        [System.Serializable]
        public class LocalizationData
        {
            public string text;
            public Vector2 scrollPos;
            public string icon;
            public string fullPath;
            public string resourcePath;
            public string objType;

            /// <summary>
            /// Text starts as an empty string rather than null, so new terms read as blank and fall
            /// back to the default language.
            /// </summary>
            public LocalizationData()
            {
                text = "";
            }

            public LocalizationData(string _text)
            {
                this.text = _text;
            }

            public LocalizationData(string _text, string _resourcePath)
            {
                this.text = _text;
                this.resourcePath = _resourcePath;
            }
        }
    }
}
