/*
 * Models one row of a participant table keyed by a status enum. It holds two KMO counter objects,
 * Mr and Mp, whose K, M and O parts are exposed as separate nullable XML elements. The display
 * text and the status group are derived from Status on each read rather than stored. DajKMO hands
 * both counter objects to callers in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="ZAL2_2_POZYCJA", IsNullable=false)]
    public class CZal2_2Pozycja : CWniosekPozycjaBase
    {

        /// <summary>
        /// The default enum value is kept when the private constructor is used and no STATUS
        /// element is read.
        /// </summary>
        private CWniosek.Zal2_Status m_Status;

        /// <summary>
        /// Both counter objects are created up front, so the flattened K/M/O properties work
        /// without any setup; each is tagged with its period kind.
        /// </summary>
        private CWniosek.KMO m_Mr = new CWniosek.KMO(CWniosek.Zal2_Okres.Mr);

        private CWniosek.KMO m_Mp = new CWniosek.KMO(CWniosek.Zal2_Okres.Mp);

        // konstruktor do deserializacji
        private CZal2_2Pozycja() { }

        /// <summary>
        /// Status is assigned through the property, which does no derivation, so the text and group
        /// are computed lazily on read.
        /// </summary>
        public CZal2_2Pozycja(CWniosek.Zal2_Status status, CWniosek parent)
        {
            Status = status;
            PARENT = parent;
        }

        [XmlElement("STATUS")]
        public CWniosek.Zal2_Status Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        [XmlElement("STATUS_TEKST")]
        public string Status_Tekst
        {
            get
            {
                // Maps each status to its printed label. Any value not listed falls through to the
                // exception, which also makes serialization of such a row fail.
                switch (Status)
                {
                    case CWniosek.Zal2_Status.Bezrobotni: return "Bezrobotni";
                    case CWniosek.Zal2_Status.Bezrobotni_Dlugotrwale: return "w tym osoby długotrwale bezrobotne";
                    case CWniosek.Zal2_Status.Nieaktywni: return "Osoby nieaktywne zawodowo";
                    case CWniosek.Zal2_Status.Nieaktywni_UczaSie: return "w tym osoby uczące się lub kształcące się";
                    case CWniosek.Zal2_Status.Zatrudnieni: return "Zatrudnieni";
                    case CWniosek.Zal2_Status.Zatrudnieni_Rolnicy: return "w tym rolnicy";
                    case CWniosek.Zal2_Status.Zatrudnieni_Samozatrudnieni: return "w tym samozatrudnieni";
                    case CWniosek.Zal2_Status.Zatrudnieni_wMikroprzedsiebiorstwach: return "w tym zatrudnieni w mikroprzedsiębiorstwach";
                    case CWniosek.Zal2_Status.Zatrudnieni_wMalychPrzedsiebiorstwach: return "w tym zatrudnieni w małych przedsiębiorstwach";
                    case CWniosek.Zal2_Status.Zatrudnieni_wSrednichPrzedsiebiorstwach: return "w tym zatrudnieni w średnich przedsiębiorstwach";
                    case CWniosek.Zal2_Status.Zatrudnieni_wDuzychPrzedsiebiorstwach: return "w tym zatrudnieni w dużych przedsiębiorstwach";
                    case CWniosek.Zal2_Status.Zatrudnieni_wAdministrachiPublicznej: return "w tym zatrudnieni w administracji publicznej";
                    case CWniosek.Zal2_Status.Zatrudnieni_wOrganizacjachPozarzadowych: return "w tym zatrudnieni w organizacjach pozarządowych";
                    case CWniosek.Zal2_Status.Zatrudnieni_GorszePolozenie: return "w tym osoby w gorszym położeniu na rynku pracy";
                    case CWniosek.Zal2_Status.Zatrudnieni_PodmiotNieprowadzacy_do50: return "w tym zatrudnieni w podmiotach nieprowadzących działalności gospodarczej (do 50 pracowników)";
                    case CWniosek.Zal2_Status.Ogolem: return "Ogółem";
                    case CWniosek.Zal2_Status.Ogolem_Mniejszosci: return "w tym osoby należące do mniejszości narodowych i etnicznych";
                    case CWniosek.Zal2_Status.Ogolem_Migranci: return "w tym migranci";
                    case CWniosek.Zal2_Status.Ogolem_Niepelnosprawni: return "w tym osoby niepełnosprawne";
                    case CWniosek.Zal2_Status.Ogolem_zTerenowWiejskich: return "w tym osoby z terenów wiejskich";
                }
                throw new System.ArgumentOutOfRangeException("Status");
            }
            // The setter is empty, so a STATUS_TEKST value read from XML is discarded and the
            // label always follows Status.
            set
            {
            }
        }

        /// <summary>
        /// Grupa statusu: pierwszy człon nazwy (Bezrobotni, Nieaktywni, Zatrudnieni, Ogolem).
        /// </summary>
        [XmlIgnore]
        public CWniosek.Zal2_Status_Grupa Status_Grupa
        {
            get
            {
                // Takes the enum name up to its first underscore and parses that as a group name.
                // For example, Zatrudnieni_Rolnicy becomes "Zatrudnieni", and Ogolem, which has no
                // underscore, stays "Ogolem". Enum.Parse throws if the prefix is not a member of
                // Zal2_Status_Grupa.
                return (CWniosek.Zal2_Status_Grupa)Enum.Parse(typeof(CWniosek.Zal2_Status_Grupa), Status.ToString().Split('_')[0]);
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Mr
        {
            get { return m_Mr; }
            // Replacing the object redirects all three Mr_ properties to the new instance, and a
            // null here would make them throw.
            set { m_Mr = value; }
        }

        [XmlElement("MR_K")]
        public uint? Mr_K
        {
            get { return m_Mr.K; }
            // Writes into the existing Mr object, not a copy, so anyone holding Mr sees the
            // change.
            set { m_Mr.K = value; }
        }

        [XmlElement("MR_M")]
        public uint? Mr_M
        {
            get { return m_Mr.M; }
            set { m_Mr.M = value; }
        }

        [XmlElement("MR_O")]
        public uint? Mr_O
        {
            get { return m_Mr.O; }
            set { m_Mr.O = value; }
        }

        [XmlIgnore]
        public CWniosek.KMO Mp
        {
            get { return m_Mp; }
            set { m_Mp = value; }
        }

        [XmlElement("MP_K")]
        public uint? Mp_K
        {
            get { return m_Mp.K; }
            // Writes into the existing Mp object; the same sharing as for Mr applies.
            set { m_Mp.K = value; }
        }

        [XmlElement("MP_M")]
        public uint? Mp_M
        {
            get { return m_Mp.M; }
            set { m_Mp.M = value; }
        }

        [XmlElement("MP_O")]
        public uint? Mp_O
        {
            get { return m_Mp.O; }
            set { m_Mp.O = value; }
        }

        /// <summary>
        /// This is a lazy iterator that yields Mr and then Mp as they are at enumeration time, not
        /// as they were when the method was called.
        /// </summary>
        public IEnumerable<CWniosek.KMO> DajKMO()
        {
            yield return Mr;
            yield return Mp;
        }

    }
}
