/*
 * Holds the scripting define symbol names for the localization package in a static array with one
 * entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Databox.Localization.UI;

namespace Databox.Localization
{
    public class DataboxLocalizationSetup : MonoBehaviour
    {
        public static readonly string[] defineSymbolsLocalization =  {
                "DATABOX_LOCALIZATION" 
        };
    }
}
