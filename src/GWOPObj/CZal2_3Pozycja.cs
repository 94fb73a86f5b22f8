/*
 * Models one row of an age-group table. Setting Wiek also fixes the row's display text and its LP
 * number. Like the status table, it keeps two KMO counter objects, Mr and Mp, whose K, M and O
 * parts are exposed as separate nullable XML elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="ZAL2_3_POZYCJA", IsNullable=false)]
    public class CZal2_3Pozycja : CWniosekPozycjaBase
    {

        private int m_Lp;

        private CWniosek.Zal2_Wiek m_Wiek;

        /// <summary>
        /// Filled only by the Wiek setter; it stays null on an instance built by the private
        /// constructor until Wiek is assigned.
        /// </summary>
        private string m_Wiek_Tekst;

        private CWniosek.KMO m_Mr = new CWniosek.KMO(CWniosek.Zal2_Okres.Mr);

        private CWniosek.KMO m_Mp = new CWniosek.KMO(CWniosek.Zal2_Okres.Mp);

        // konstruktor do deserializacji
        private CZal2_3Pozycja() { }

        public CZal2_3Pozycja(CWniosek.Zal2_Wiek wiek, CWniosek parent)
        {
            Wiek = wiek;
            PARENT = parent;
        }

        /// <summary>
        /// Because the Wiek setter overwrites Lp, an LP value read from XML is replaced when the
        /// WIEK element that follows it is deserialized.
        /// </summary>
        [XmlElement("LP")]
        public int Lp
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

        [XmlElement("WIEK")]
        public CWniosek.Zal2_Wiek Wiek
        {
            get
            {
                return m_Wiek;
            }
            set
            {
                // The field is assigned before the text lookup, so for an unlisted age value it
                // already holds the new value when the exception leaves the setter.
                m_Wiek = value;
                UstawWiekTekst();
                UstawLp();
            }
        }

        [XmlElement("WIEK_TEKST")]
        public string Wiek_Tekst
        {
            get
            {
                return m_Wiek_Tekst;
            }
            // The setter is empty, so WIEK_TEKST from XML is ignored and the text comes from Wiek.
            set
            {
            }
        }

        private string DajWiekTekst()
        {
            // Three age groups have labels; any other value throws ArgumentOutOfRangeException.
            switch (Wiek)
            {
                case CWniosek.Zal2_Wiek.OsobyMlode:
                    return "osoby młode (15-24 lata)";
                case CWniosek.Zal2_Wiek.OsobyStarsze:
                    return "osoby w wieku starszym (55-64 lata)";
                case CWniosek.Zal2_Wiek.PracownicyStarsi:
                    return "w tym pracownicy w wieku starszym (55-64 lata)";
            }

            throw new System.ArgumentOutOfRangeException("Wiek");
        }

        private void UstawWiekTekst()
        {
            m_Wiek_Tekst = DajWiekTekst();
        }

        private void UstawLp()
        {
            // Only OsobyMlode gets 1; both OsobyStarsze and PracownicyStarsi get 2, so LP alone
            // does not tell those two apart.
            Lp = (Wiek == CWniosek.Zal2_Wiek.OsobyMlode) ? 1 : 2;
        }

        [XmlIgnore]
        public CWniosek.KMO Mr
        {
            get
            {
                return m_Mr;
            }
            set
            {
                m_Mr = value;
            }
        }

        [XmlElement("MR_K")]
        public uint? Mr_K
        {
            get
            {
                return m_Mr.K;
            }
            set
            {
                // Writes into the shared Mr object; replacing Mr through its setter redirects this
                // property to the new instance.
                m_Mr.K = value;
            }
        }

        [XmlElement("MR_M")]
        public uint? Mr_M
        {
            get
            {
                return m_Mr.M;
            }
            set
            {
                m_Mr.M = value;
            }
        }

        [XmlElement("MR_O")]
        public uint? Mr_O
        {
            get
            {
                return m_Mr.O;
            }
            set
            {
                m_Mr.O = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Mp
        {
            get
            {
                return m_Mp;
            }
            set
            {
                m_Mp = value;
            }
        }

        [XmlElement("MP_K")]
        public uint? Mp_K
        {
            get
            {
                return m_Mp.K;
            }
            set
            {
                m_Mp.K = value;
            }
        }

        [XmlElement("MP_M")]
        public uint? Mp_M
        {
            get
            {
                return m_Mp.M;
            }
            set
            {
                m_Mp.M = value;
            }
        }

        [XmlElement("MP_O")]
        public uint? Mp_O
        {
            get
            {
                return m_Mp.O;
            }
            set
            {
                m_Mp.O = value;
            }
        }

        /// <summary>
        /// This is a lazy iterator that yields Mr and then Mp, read at enumeration time.
        /// </summary>
        public IEnumerable<CWniosek.KMO> DajKMO()
        {
            yield return Mr;
            yield return Mp;
        }

    }
}
