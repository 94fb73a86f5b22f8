/*
 * Represents one row of an indicator progress table and maps it to the
 * WSKAZNIK_POKL_POSTEPRZECZOWY XML element. A row is either a header carrying request data or an
 * indicator row with code, name, unit, achieved value and completion percentage. The IsHeader flag
 * decides which request fields callers see: WniosekId_To_Form and WniosekZaOkresDo return values
 * only on header rows, while the serialized properties always carry the stored values. Indicator
 * names are parsed by suffix, both to classify a row through Typ and to get the name without that
 * suffix.
 */
using GWOPConversion;
using System;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="WSKAZNIK_POKL_POSTEPRZECZOWY", IsNullable=false)]
    public class CWskaznikPOKLPostepRzeczowy
    {
        private int m_WniosekId;

        private string m_NumerWnioskuPart1;

        private string m_NumerWnioskuPart2;

        private DateTime? m_WniosekZaOkresDo = null;

        private bool m_WniosekOPlatnoscKoncowa;

        private bool m_IsHeader;

        private string m_Kod;

        private int? m_Lp;

        private string m_Nazwa;

        private string m_JednostkaMiary;

        private decimal? m_WartoscOsiagnieta;

        private decimal? m_ProcentRealizacji;

        [XmlElement("WNIOSEK_ID")]
        public int WniosekId
        {
            get
            {
                return m_WniosekId;
            }
            set
            {
                m_WniosekId = value;
            }
        }

        /// <summary>
        /// Yields the request id only on header rows and null on all other rows; WniosekId itself
        /// always returns the stored id.
        /// </summary>
        [XmlIgnore]
        public int? WniosekId_To_Form
        {
            get
            {
                if (IsHeader)
                {
                    return WniosekId;
                }
                else
                {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public string NumerWniosku
        {
            // String concatenation treats a null part as empty, so a row with neither part set
            // yields an empty string.
            get
            {
                return m_NumerWnioskuPart1 + m_NumerWnioskuPart2;
            }
        }

        [XmlElement("NUMER_WNIOSKU_PART1")]
        public string NumerWnioskuPart1
        {
            get
            {
                return m_NumerWnioskuPart1;
            }
            set
            {
                m_NumerWnioskuPart1 = value;
            }
        }

        [XmlElement("NUMER_WNIOSKU_PART2")]
        public string NumerWnioskuPart2
        {
            get
            {
                return m_NumerWnioskuPart2;
            }
            set
            {
                m_NumerWnioskuPart2 = value;
            }
        }

        [XmlIgnore]
        public DateTime? WniosekZaOkresDo
        {
            // Non-header rows report no date even when one is stored. WniosekZaOkresDo_2_XML reads
            // the field directly, so serialization keeps the date on every row.
            get
            {
                if (IsHeader)
                {
                    return m_WniosekZaOkresDo;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                m_WniosekZaOkresDo = value;
            }
        }

        [XmlElement("WNIOSEK_ZA_OKRES_DO")]
        public string WniosekZaOkresDo_2_XML
        {
            get
            {
                // With no date stored, the element is written empty instead of being omitted.
                if (m_WniosekZaOkresDo == null)
                {
                    return "";
                }

                return CConvert.DateToString((DateTime)m_WniosekZaOkresDo);
            }
            set
            {
                m_WniosekZaOkresDo = CConvert.StringToDate(value);
            }
        }

        [XmlElement("WNIOSEK_O_PLATNOSC_KONCOWA")]
        public bool WniosekOPlatnoscKoncowa
        {
            get
            {
                return m_WniosekOPlatnoscKoncowa;
            }
            set
            {
                m_WniosekOPlatnoscKoncowa = value;
            }
        }

        [XmlElement("IS_HEADER")]
        public bool IsHeader
        {
            get
            {
                return m_IsHeader;
            }
            set
            {
                m_IsHeader = value;
            }
        }

        [XmlElement("KOD")]
        public string Kod
        {
            get
            {
                return m_Kod;
            }
            set
            {
                m_Kod = value;
            }
        }

        [XmlElement("LP")]
        public int? Lp
        {
            get
            {
                return m_Lp;
            }
            set
            {
                m_Lp = value;
            }
        }

        [XmlElement("NAZWA")]
        public string Nazwa
        {
            get
            {
                return m_Nazwa;
            }
            set
            {
                m_Nazwa = value;
            }
        }

        [XmlElement("JEDNOSTKA_MIARY")]
        public string JednostkaMiary
        {
            get
            {
                return m_JednostkaMiary;
            }
            set
            {
                m_JednostkaMiary = value;
            }
        }

        [XmlElement("WARTOSC_OSIAGNIETA")]
        public decimal? WartoscOsiagnieta
        {
            get
            {
                return m_WartoscOsiagnieta;
            }
            set
            {
                m_WartoscOsiagnieta = value;
            }
        }

        [XmlElement("PROCENT_REALIZACJI")]
        public decimal? ProcentRealizacji
        {
            get
            {
                return m_ProcentRealizacji;
            }
            set
            {
                m_ProcentRealizacji = value;
            }
        }

        [XmlIgnore]
        public CWskaznikPOKLType Typ
        {
            get
            {
                // The suffix checks require Nazwa to be non-null, since EndsWith is called on it
                // directly. The "mężczyźni" suffix is tested first, then "kobiety"; any other
                // ending, including "ogółem", falls through to Ogolem.
                if (m_Nazwa.EndsWith("mężczyźni"))
                {
                    return CWskaznikPOKLType.Mezczyzni;
                }

                if (m_Nazwa.EndsWith("kobiety"))
                {
                    return CWskaznikPOKLType.Kobiety;
                }

                return CWskaznikPOKLType.Ogolem;
            }
        }

        [XmlIgnore]
        public string NazwaBezPrzyrostka
        {
            get
            {
                // Unlike Typ, this property handles a null or empty name and returns an empty
                // string for it.
                if (string.IsNullOrEmpty(m_Nazwa))
                {
                    return string.Empty;
                }

                // For a suffixed name, the text is cut one character before the last hyphen, so
                // the separator in front of it is dropped too. For "Liczba osób - kobiety" the
                // hyphen is at index 12, so Substring(0, 11) returns "Liczba osób". A suffixed
                // name with no hyphen makes LastIndexOf return -1, and Substring then throws.
                if (m_Nazwa.EndsWith("mężczyźni") || m_Nazwa.EndsWith("kobiety") || m_Nazwa.EndsWith("ogółem"))
                {
                    return m_Nazwa.Substring(0, m_Nazwa.LastIndexOf("-") - 1);
                }

                return m_Nazwa;
            }
        }
    }
}
