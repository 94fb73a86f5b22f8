/*
 * Holds a single product name. The getter turns a null into an empty string, and neither the
 * private field nor the XmlIgnore property is written by XmlSerializer.
 */
#region Using Directives

using System;
using System.Xml.Serialization;

#endregion
namespace GWOPObj
{
    #region Towar
    [Serializable()]
    [XmlRoot(ElementName = "DATA_POZYCJA", IsNullable = false)]
    public class CTowarPozycja
    {
        [XmlIgnore]
        public String NAZWA_TOWARU
        {
            // The stored value can be null only if null is assigned through the setter; reads
            // always return a non-null string.
            get { if (nTowaru != null) { return nTowaru; } else return ""; }
            set { nTowaru = value; }
        }

        private String nTowaru = "";

        public CTowarPozycja()
        {
        }

    }
    #endregion
}
