using System.Collections.Generic;
using System.Xml;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Looks texts up by id, from a loca file read with XMLHelper.parsePELSALIALocaTexts.
    /// </summary>
    public class LocalizationSystem
    {
        private readonly Dictionary<string, string> _texts;

        public LocalizationSystem(XmlReader locaTexts)
        {
            _texts = XMLHelper.parsePELSALIALocaTexts(locaTexts);
        }

        /// <summary>
        /// An id with no text comes back as it is.
        /// </summary>
        public string Text(string id)
        {
            string text;
            return _texts.TryGetValue(id, out text) ? text : id;
        }
    }
}
