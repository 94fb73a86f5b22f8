/*
 * Holds one financial-correction line of a request and maps it to and from the
 * KOREKTY_FINANSOWE_POZYCJA XML element. The amount and detection date are kept as typed fields
 * and exposed twice: once as a typed property marked XmlIgnore for code, and once as a string
 * property that the serializer reads and writes through CConvert. The position number LP is not
 * serialized. It is either set explicitly or derived from the item's place in the parent's
 * KorektyFinansowe collection, so it depends on PARENT from the base class.
 */
using GWOPConversion;
using System;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="KOREKTY_FINANSOWE_POZYCJA", IsNullable=false)]
    public class CKorektyFinansowePozycja : CWniosekPozycjaBase
    {

        /// <summary>
        /// Wartosc typu decimal
        /// </summary>
        private decimal m_dWartosc = Convert.ToDecimal(0);

        /// <summary>
        /// Nr dokumentu
        /// </summary>
        private string m_strNrDokumentu = "";

        private string m_strRodzajWydatku = "";

        private DateTime? m_dtDataWykrycia = null;

        private string m_strWyjasnienie = "";

        /// <summary>
        /// Initialized from the static DOMYSLNE_ZRODLO when each object is constructed, so changing
        /// that static later affects only objects created afterwards; existing items keep the value
        /// they were given.
        /// </summary>
        private string m_strZrodlo = DOMYSLNE_ZRODLO;

        private string m_strNumerWnioskuOPlatnosc = "";

        private string m_strLP;

        [XmlIgnore]
        public decimal WARTOSC
        {
            get
            {
                return (decimal)m_dWartosc;
            }
            set
            {
                // Zero is accepted and only negative amounts throw. Values loaded through
                // WARTOSC_2_XML go straight into the field and do not pass this check.
                if (value < 0)
                {
                    throw new Exception("Wartość musi być dodatnia");
                }
                m_dWartosc = value;
            }
        }

        [XmlElement("WARTOSC")]
        public string WARTOSC_2_XML
        {
            get
            {
                return CConvert.DecimalToString(this.m_dWartosc);
            }
            set
            {
                this.m_dWartosc = CConvert.StringToDecimal(value);
            }
        }

        [XmlElement("NR_DOKUMENT")]
        public string NR_DOKUMENT
        {
            get
            {
                return this.m_strNrDokumentu;
            }
            set
            {
                this.m_strNrDokumentu = value;
            }
        }

        [XmlElement("RODZAJ_WYDATKU")]
        public string RODZAJ_WYDATKU
        {
            get
            {
                return this.m_strRodzajWydatku;
            }
            set
            {
                this.m_strRodzajWydatku = value;
            }
        }

        [XmlIgnore]
        public DateTime? DATA_WYKRYCIA
        {
            get
            {
                return this.m_dtDataWykrycia;
            }
            set
            {
                this.m_dtDataWykrycia = value;
            }
        }

        [XmlElement("DATA_WYKRYCIA")]
        public string DATA_WYKRYCIA_2_XML
        {
            get
            {
                // A missing date is written as an empty element rather than being left out.
                if (this.m_dtDataWykrycia == null)
                {
                    return "";
                }
                return CConvert.DateToString((DateTime)this.m_dtDataWykrycia);
            }
            set
            {
                this.m_dtDataWykrycia = CConvert.StringToDate(value);
            }
        }

        [XmlElement("WYJASNIENIE")]
        public string WYJASNIENIE
        {
            get
            {
                return this.m_strWyjasnienie;
            }
            set
            {
                this.m_strWyjasnienie = value;
            }
        }

        [XmlElement("ZRODLO")]
        public string ZRODLO
        {
            get
            {
                return this.m_strZrodlo;
            }
            set
            {
                this.m_strZrodlo = value;
            }
        }

        [XmlElement("NR_WNIOSKU")]
        public string NR_WNIOSKU
        {
            get
            {
                return this.m_strNumerWnioskuOPlatnosc;
            }
            set
            {
                this.m_strNumerWnioskuOPlatnosc = value;
            }
        }

        [XmlIgnore]
        public string LP
        {
            get
            {
                // Items without a parent get an empty number, even when one was assigned
                // explicitly.
                if (PARENT == null)
                {
                    return "";
                }
                // An explicitly assigned, non-empty number takes precedence over the computed
                // position.
                if (this.m_strLP != "" && this.m_strLP != null)
                {
                    return this.m_strLP;
                }
                // Falls back to the 1-based position in the parent's list; for example, the third
                // entry (index 2) yields "3". The value is recomputed on every read, so removing
                // earlier entries renumbers later ones. If IndexOf returns -1, the result is "0".
                return (PARENT.KorektyFinansowe.IndexOf(this) + 1).ToString();
            }
            set
            {
                this.m_strLP = value;
            }
        }
        public static string DOMYSLNE_ZRODLO = "BP";
    }
}
