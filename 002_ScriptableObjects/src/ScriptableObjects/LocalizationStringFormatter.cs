using System.Collections.Generic;

namespace Databox.Localization.Utils
{
    public class LocalizationStringFormatter
    {
        string text;
        Dictionary<string, object> values = new Dictionary<string, object>();

        public LocalizationStringFormatter(string _text)
        {
            text = _text;
        }

        public void Add(string _key, object _value)
        {
            values[_key] = _value;
        }

        //returns the text with each {key} replaced by its value
        public override string ToString()
        {
            string result = text;
            foreach (var key in values.Keys)
            {
                result = result.Replace("{" + key + "}", values[key].ToString());
            }
            return result;
        }
    }
}
