/*
 * Models one row of an obtained-income list owned by a parent application object. The typed value
 * setter rejects negative amounts, while the XML string property converts through CConvert and
 * writes the field directly without that check. LP is recomputed on every read from the row's
 * position in the parent's UzyskanyPrzychod list.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using GWOPConversion;
using System.Drawing;

#endregion
namespace GWOPObj
{
    #region Uzyskany przychod

    [Serializable()]
    [XmlRoot(ElementName = "UZYSKANY_PRZYCHOD_POZYCJA", IsNullable = false)]
    public class CUzyskanyPrzychodPozycja : CWniosekPozycjaBase
    {
        public CUzyskanyPrzychodPozycja()
        {
        }


        #region PROPERTIES

        private String m_strOpisWiersza = "";
        [XmlElement("OPIS")]
        public String OPIS
        {
            get { return m_strOpisWiersza; }
            set { m_strOpisWiersza = value; }
        }

        private decimal m_dWartosc = Convert.ToDecimal(0);
        [XmlIgnore]
        public decimal WARTOSC
        {
            get { return m_dWartosc; }
            set 
            {
                // Zero is accepted; a negative value throws before assignment, leaving the old
                // amount in place.
                if (value < 0) throw (new Exception("Wartość musi być dodatnia"));
                m_dWartosc = value; 
            }
        }

        [XmlElement("WARTOSC")]
        public String WARTOSC_2_XML
        {
            get { return CConvert.DecimalToString(m_dWartosc); }
            set { m_dWartosc = CConvert.StringToDecimal(value); }
        }


        [XmlIgnore]
        public String LP
        {
            get 
            {
                // A row without a parent has no number. Otherwise the 1-based number follows the
                // list order, so removing an earlier row renumbers the later ones.
                if (this.PARENT == null) return "";
                return (this.PARENT.UzyskanyPrzychod.IndexOf(this)+1).ToString(); 
            }
        }

        public static Color KOLOR = Color.FromArgb(229, 181, 25);


        #endregion


    }
    #endregion
}
