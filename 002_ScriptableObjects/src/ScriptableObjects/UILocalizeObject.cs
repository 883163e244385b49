using UnityEngine;
using UnityEngine.UI;

namespace Databox.Localization.UI
{
    public class UILocalizeObject : MonoBehaviour
    {
        public string tableName;
        public string entryName;

        //sets the text of this object to the current language's text
        public void ChangeLanguage()
        {
            GetComponent<Text>().text = DataboxLocalization.Instance.GetText(tableName, entryName);
        }
    }
}
