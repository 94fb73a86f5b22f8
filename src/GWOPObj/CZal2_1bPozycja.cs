/*
 * Holds one period row of a count table as five CWniosek.KMO groups, each split into K, M and O
 * values, and flattens them into separate XML elements for ZAL2_1B_POZYCJA. Each group is exposed
 * whole for code and through per-component properties for the serializer. Setting a K or M
 * component of Powrocily_PoZakonczeniu, Powrocily_PoPrzerwaniu, Zakonczyly or Przerwaly
 * recalculates the matching Rozpoczely component. That sum takes Zakonczyly, Przerwaly and a value
 * from the parent request, while O components never trigger it. The recalculation needs PARENT,
 * which only the public constructor assigns here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="ZAL2_1B_POZYCJA", IsNullable=false)]
    public class CZal2_1bPozycja : CWniosekPozycjaBase
    {

        private CWniosek.Zal2_Okres m_Okres;

        /// <summary>
        /// Each group starts as an empty KMO, so the per-component properties can read and write
        /// through it at once, including during deserialization.
        /// </summary>
        private CWniosek.KMO m_Rozpoczely = new CWniosek.KMO();

        private CWniosek.KMO m_Powrocily_PoZakonczeniu = new CWniosek.KMO();

        private CWniosek.KMO m_Powrocily_PoPrzerwaniu = new CWniosek.KMO();

        private CWniosek.KMO m_Zakonczyly = new CWniosek.KMO();

        private CWniosek.KMO m_Przerwaly = new CWniosek.KMO();

        // konstruktor do deserializacji
        private CZal2_1bPozycja() { }

        /// <summary>
        /// Binds the row to its period and owning request. The parent is required later by the
        /// Rozpoczely recalculations, which read a value from it.
        /// </summary>
        public CZal2_1bPozycja(CWniosek.Zal2_Okres okres, CWniosek parent)
        {
            m_Okres = okres;
            PARENT = parent;
        }

        // przeliczanie zgodności dla "Rozpoczęły" od zmian w innych pozycjach
        public void WyliczMRozpoczelyK(bool Zal2_1b_Kontynuuja_K)
        {
            // jeżeli dotyczy problemu zgodności to wyliczamy sumę
            if (m_Okres == CWniosek.Zal2_Okres.Mp || Zal2_1b_Kontynuuja_K)
            {
                var parent = PARENT;
                // Without a parent, nothing is recalculated and Rozpoczely_K keeps its previous
                // value.
                if (parent != null)
                {
                    // Unset values count as 0, and the result replaces Rozpoczely_K; for example,
                    // Zakonczyly.K = 5, Przerwaly.K = 2 and parent Zal2_1b_Kontynuuja_K = 3 give
                    // 10. The boolean argument only widens the condition above, and the summed
                    // value is always read from the parent, not from the argument.
                    this.Rozpoczely_K = (uint)((m_Zakonczyly.K ?? 0) + (m_Przerwaly.K ?? 0) + (parent.Zal2_1b_Kontynuuja_K ?? 0));
                }
            }
        }

        /// <summary>
        /// Counterpart of WyliczMRozpoczelyK for the M component, called by the M setters of the
        /// four other groups.
        /// </summary>
        public void WyliczMRozpoczlyM(bool Zal2_1b_Kontynuuja_M)
        {
            // jeżeli dotyczy problemu zgodności to wyliczamy sumę
            if (m_Okres == CWniosek.Zal2_Okres.Mp || Zal2_1b_Kontynuuja_M)
            {
                var parent = PARENT;
                if (parent != null)
                {
                    // Same rule for M: unset values count as 0, so Zakonczyly.M = 4, Przerwaly.M =
                    // 1 and an unset parent value give 5.
                    this.Rozpoczely_M = (uint)((m_Zakonczyly.M ?? 0) + (m_Przerwaly.M ?? 0) + (parent.Zal2_1b_Kontynuuja_M ?? 0));
                }
            }
        }



        [XmlElement("OKRES")]
        public CWniosek.Zal2_Okres Okres
        {
            get
            {
                return m_Okres;
            }
            set
            {
                m_Okres = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Rozpoczely
        {
            get
            {
                return m_Rozpoczely;
            }
            set
            {
                // Replaces the whole group, so Rozpoczely_K, _M and _O then read and write the new
                // object.
                m_Rozpoczely = value;
            }
        }

        [XmlElement("ROZPOCZELY_K")]
        public uint? Rozpoczely_K
        {
            get
            {
                return m_Rozpoczely.K;
            }
            set
            {
                m_Rozpoczely.K = value;
            }
        }

        [XmlElement("ROZPOCZELY_M")]
        public uint? Rozpoczely_M
        {
            get
            {
                return m_Rozpoczely.M;
            }
            set
            {
                m_Rozpoczely.M = value;
            }
        }

        [XmlElement("ROZPOCZELY_O")]
        public uint? Rozpoczely_O
        {
            get
            {
                return m_Rozpoczely.O;
            }
            set
            {
                m_Rozpoczely.O = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Powrocily_PoZakonczeniu
        {
            get
            {
                return m_Powrocily_PoZakonczeniu;
            }
            set
            {
                m_Powrocily_PoZakonczeniu = value;
            }
        }

        [XmlElement("POWROCILY_PO_ZAKONCZENIU_K")]
        public uint? Powrocily_PoZakonczeniu_K
        {
            get
            {
                return m_Powrocily_PoZakonczeniu.K;
            }
            set
            {
                m_Powrocily_PoZakonczeniu.K = value;
                // Every setter passes false, so outside the Mp period a change here leaves
                // Rozpoczely_K untouched. The Powrocily values themselves are not part of the sum,
                // even though they trigger it.
                WyliczMRozpoczelyK(false);
            }
        }

        [XmlElement("POWROCILY_PO_ZAKONCZENIU_M")]
        public uint? Powrocily_PoZakonczeniu_M
        {
            get
            {
                return m_Powrocily_PoZakonczeniu.M;
            }
            set
            {
                m_Powrocily_PoZakonczeniu.M = value;
                WyliczMRozpoczlyM(false);
            }
        }

        [XmlElement("POWROCILY_PO_ZAKONCZENIU_O")]
        public uint? Powrocily_PoZakonczeniu_O
        {
            get
            {
                return m_Powrocily_PoZakonczeniu.O;
            }
            set
            {
                // O components are stored without any recalculation.
                m_Powrocily_PoZakonczeniu.O = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Powrocily_PoPrzerwaniu
        {
            get
            {
                return m_Powrocily_PoPrzerwaniu;
            }
            set
            {
                m_Powrocily_PoPrzerwaniu = value;
            }
        }

        [XmlElement("POWROCILY_PO_PRZERWANIU_K")]
        public uint? Powrocily_PoPrzerwaniu_K
        {
            get
            {
                return m_Powrocily_PoPrzerwaniu.K;
            }
            set
            {
                m_Powrocily_PoPrzerwaniu.K = value;
                WyliczMRozpoczelyK(false);
            }
        }

        [XmlElement("POWROCILY_PO_PRZERWANIU_M")]
        public uint? Powrocily_PoPrzerwaniu_M
        {
            get
            {
                return m_Powrocily_PoPrzerwaniu.M;
            }
            set
            {
                m_Powrocily_PoPrzerwaniu.M = value;
                WyliczMRozpoczlyM(false);
            }
        }

        [XmlElement("POWROCILY_PO_PRZERWANIU_O")]
        public uint? Powrocily_PoPrzerwaniu_O
        {
            get
            {
                return m_Powrocily_PoPrzerwaniu.O;
            }
            set
            {
                m_Powrocily_PoPrzerwaniu.O = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Zakonczyly
        {
            get
            {
                return m_Zakonczyly;
            }
            set
            {
                m_Zakonczyly = value;
            }
        }

        [XmlElement("ZAKONCZYLY_K")]
        public uint? Zakonczyly_K
        {
            get
            {
                return m_Zakonczyly.K;
            }
            set
            {
                m_Zakonczyly.K = value;
                // Zakonczyly.K is one of the summed terms. For Mp rows with a parent, this setter
                // overwrites any Rozpoczely_K that was assigned directly before it.
                WyliczMRozpoczelyK(false);
            }
        }

        [XmlElement("ZAKONCZYLY_M")]
        public uint? Zakonczyly_M
        {
            get
            {
                return m_Zakonczyly.M;
            }
            set
            {
                m_Zakonczyly.M = value;
                WyliczMRozpoczlyM(false);
            }
        }

        [XmlElement("ZAKONCZYLY_O")]
        public uint? Zakonczyly_O
        {
            get
            {
                return m_Zakonczyly.O;
            }
            set
            {
                m_Zakonczyly.O = value;
            }
        }

        [XmlIgnore]
        public CWniosek.KMO Przerwaly
        {
            get
            {
                return m_Przerwaly;
            }
            set
            {
                m_Przerwaly = value;
            }
        }

        [XmlElement("PRZERWALY_K")]
        public uint? Przerwaly_K
        {
            get
            {
                return m_Przerwaly.K;
            }
            set
            {
                m_Przerwaly.K = value;
                // Przerwaly.K is the other summed term, so whichever of the two is set last
                // produces the final sum for Mp rows with a parent.
                WyliczMRozpoczelyK(false);
            }
        }

        [XmlElement("PRZERWALY_M")]
        public uint? Przerwaly_M
        {
            get
            {
                return m_Przerwaly.M;
            }
            set
            {
                m_Przerwaly.M = value;
                WyliczMRozpoczlyM(false);
            }
        }

        [XmlElement("PRZERWALY_O")]
        public uint? Przerwaly_O
        {
            get
            {
                return m_Przerwaly.O;
            }
            set
            {
                m_Przerwaly.O = value;
            }
        }

        /// <summary>
        /// Yields the five groups in a fixed order, Rozpoczely first and Przerwaly last. As an
        /// iterator, it reads the current group objects when enumerated, not when called.
        /// </summary>
        public IEnumerable<CWniosek.KMO> DajKMO()
        {
            yield return Rozpoczely;
            yield return Powrocily_PoZakonczeniu;
            yield return Powrocily_PoPrzerwaniu;
            yield return Zakonczyly;
            yield return Przerwaly;
        }

    }
}
