/*
 * Holds one row of a progress table as three strings (label, content and status), each kept in a
 * private field and serialized as an XML element, alongside a shared colour constant
 * KOLOR_ZADANIE.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// "POSTEP_RZECZOWY"
    /// </summary>
    [Serializable, XmlRoot(ElementName = "POSTEP_RZECZOWY_POZYCJA", IsNullable = false)]
    public class CPostepRzeczowyPozycja : CWniosekPozycjaBase
    {
        #region atrybuty
        string m_strOpisWiersza = "";
        string m_strTrescWiersza = "";
        string m_strStanRealizacji = "";
        #endregion

        #region konstruktory
        /// <summary>
        /// Parameterless constructor that lets XmlSerializer create rows; the strings start empty,
        /// not null.
        /// </summary>
        public CPostepRzeczowyPozycja()
        {

        }
        #endregion
        /// <summary>
        /// Built from RGB 229, 181, 25 with full opacity and shared by all instances.
        /// </summary>
        public static Color KOLOR_ZADANIE = Color.FromArgb(229, 181, 25);
        #region XML
        /// <summary>
        /// Pole XML "OPIS"
        /// Pozycja wiersza
        /// </summary>
        [XmlElement("OPIS")]
        public string OPIS
        {
            set { m_strOpisWiersza = value; }
            get { return m_strOpisWiersza; }
        }
        /// <summary>
        /// Pole XML "TRESC"
        /// </summary>
        [XmlElement("TRESC")]
        public string TRESC
        {
            set { m_strTrescWiersza = value; }
            get { return m_strTrescWiersza; }
        }
        /// <summary>
        /// Pole XML "STAN"
        /// </summary>
        [XmlElement("STAN")]
        public string STAN
        {
            set { m_strStanRealizacji = value; }
            get { return m_strStanRealizacji; }
        }
        #endregion
    }
}
