using System;
using System.Xml.Serialization;

namespace GWPBaseObj
{
    /// <summary>
    /// Klasa bazowa wniosku: wersja aplikacji, która zapisała wniosek.
    /// </summary>
    [Serializable]
    public class CWniosekBase
    {
        private string m_strAppWersja = "";

        [XmlElement("APP_WERSJA")]
        public string APP_WERSJA
        {
            get { return m_strAppWersja; }
            set { m_strAppWersja = value; }
        }
    }
}
