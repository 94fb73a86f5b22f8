/*
 * A row of the "1a" table in attachment 2, describing one period (Okres) with three counters
 * (started, finished and interrupted). Each counter is a CWniosek.KMO holding the nullable K, M
 * and O values. The KMO objects are kept out of the XML. Their nine values are written as separate
 * flat elements through wrapper properties that read and write the live KMO object. Because of
 * this, setting ROZPOCZELY_K and then reading Rozpoczely.K gives the same value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="ZAL2_1A_POZYCJA", IsNullable=false)]
    public class CZal2_1aPozycja : CWniosekPozycjaBase
    {

        private CWniosek.Zal2_Okres m_Okres;

        /// <summary>
        /// The counter fields are created here rather than in a constructor, so the deserialization
        /// constructor also has objects ready for the flat XML setters to write into.
        /// </summary>
        private CWniosek.KMO m_Rozpoczely = new CWniosek.KMO();

        private CWniosek.KMO m_Zakonczyly = new CWniosek.KMO();

        private CWniosek.KMO m_Przerwaly = new CWniosek.KMO();

        // konstruktor do deserializacji
        private CZal2_1aPozycja() { }

        /// <summary>
        /// This is the constructor for rows built in code. A row made by the deserialization
        /// constructor leaves PARENT unset.
        /// </summary>
        public CZal2_1aPozycja(CWniosek.Zal2_Okres okres, CWniosek parent)
        {
            m_Okres = okres;
            PARENT = parent;
        }

        [XmlElement("OKRES")]
        public CWniosek.Zal2_Okres Okres
        {
            get { return m_Okres; }
            set { m_Okres = value; }
        }

        /// <summary>
        /// Replacing this object also redirects the three ROZPOCZELY_* XML properties, because they
        /// read whatever m_Rozpoczely holds at the time.
        /// </summary>
        [XmlIgnore]
        public CWniosek.KMO Rozpoczely
        {
            get { return m_Rozpoczely; }
            set { m_Rozpoczely = value; }
        }

        [XmlElement("ROZPOCZELY_K")]
        public uint? Rozpoczely_K
        {
            get { return m_Rozpoczely.K; }
            set { m_Rozpoczely.K = value; }
        }

        [XmlElement("ROZPOCZELY_M")]
        public uint? Rozpoczely_M
        {
            get { return m_Rozpoczely.M; }
            set { m_Rozpoczely.M = value; }
        }

        [XmlElement("ROZPOCZELY_O")]
        public uint? Rozpoczely_O
        {
            get { return m_Rozpoczely.O; }
            set { m_Rozpoczely.O = value; }
        }

        [XmlIgnore]
        public CWniosek.KMO Zakonczyly
        {
            get { return m_Zakonczyly; }
            set { m_Zakonczyly = value; }
        }

        [XmlElement("ZAKONCZYLY_K")]
        public uint? Zakonczyly_K
        {
            get { return m_Zakonczyly.K; }
            set { m_Zakonczyly.K = value; }
        }

        [XmlElement("ZAKONCZYLY_M")]
        public uint? Zakonczyly_M
        {
            get { return m_Zakonczyly.M; }
            set { m_Zakonczyly.M = value; }
        }

        [XmlElement("ZAKONCZYLY_O")]
        public uint? Zakonczyly_O
        {
            get { return m_Zakonczyly.O; }
            set { m_Zakonczyly.O = value; }
        }

        [XmlIgnore]
        public CWniosek.KMO Przerwaly
        {
            get { return m_Przerwaly; }
            set { m_Przerwaly = value; }
        }

        [XmlElement("PRZERWALY_K")]
        public uint? Przerwaly_K
        {
            get { return m_Przerwaly.K; }
            set { m_Przerwaly.K = value; }
        }

        [XmlElement("PRZERWALY_M")]
        public uint? Przerwaly_M
        {
            get { return m_Przerwaly.M; }
            set { m_Przerwaly.M = value; }
        }

        [XmlElement("PRZERWALY_O")]
        public uint? Przerwaly_O
        {
            get { return m_Przerwaly.O; }
            set { m_Przerwaly.O = value; }
        }

        /// <summary>
        /// Yields the live counter objects in a fixed order: started, finished, interrupted. The
        /// iterator is lazy, so it reads the properties only when it is enumerated, and changes
        /// made through the yielded objects change this row.
        /// </summary>
        public IEnumerable<CWniosek.KMO> DajKMO()
        {
            yield return Rozpoczely;
            yield return Zakonczyly;
            yield return Przerwaly;
        }

    }
}
