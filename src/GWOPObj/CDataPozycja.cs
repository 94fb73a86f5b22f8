/*
 * Stores a date entry that is either a single date or a range, in three nullable fields. The typed
 * properties keep the two forms apart: setting DATA clears both range ends, setting either end
 * clears the single date, and each getter returns null while the other form is held. The XML
 * string properties move the raw fields through CConvert without clearing anything. DATA_2_XLS
 * packs the entry into one text cell and parses it back.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWOPObj
{
    [Serializable()]
    [XmlRoot(ElementName = "DATA_POZYCJA", IsNullable = false)]
    public class CDataPozycja
    {
        DateTime? m_dData = null;
        DateTime? m_dDataOD = null;
        DateTime? m_dDataDO = null;

        [XmlIgnore()]
        public DateTime? DATA
        {
            get
            {
                // Only the start date is checked, so a held start hides the single date even when
                // m_dData is also set, a state only the raw XML setters can create.
                if (this.m_dDataOD != null) return null;
                return m_dData;
            }
            set
            {
                m_dData = value;
                m_dDataOD = null;
                m_dDataDO = null;
            }
        }



        /// <summary>
        /// Read and written raw, so after loading XML both forms can be non-null together and the
        /// typed getters decide which one is visible.
        /// </summary>
        [XmlElement("DATA")]
        public String DATA_2_XML
        {
            get { return GWOPConversion.CConvert.NullableDateToString(m_dData); }
            set { m_dData = GWOPConversion.CConvert.StringToNullableDate(value); }
        }






        [XmlIgnore()]
        public DateTime? DATA_OD
        {
            get
            {
                if (this.m_dData != null) return null;
                return m_dDataOD;
            }
            set
            {
                m_dDataOD = value;
                // Only the single date is cleared, so the two range ends can be set in either
                // order without wiping each other.
                m_dData = null;
            }
        }


        [XmlElement("DATA_OD")]
        public String DATA_OD_2_XML
        {
            get { return GWOPConversion.CConvert.NullableDateToString(m_dDataOD); }
            set { m_dDataOD = GWOPConversion.CConvert.StringToNullableDate(value); }
        }






        [XmlIgnore()]
        public DateTime? DATA_DO
        {
            get
            {
                if (this.m_dData != null) return null;
                return m_dDataDO;
            }
            set
            {
                m_dDataDO = value;
                m_dData = null;
            }
        }





        [XmlElement("DATA_DO")]
        public String DATA_DO_2_XML
        {
            get { return GWOPConversion.CConvert.NullableDateToString(m_dDataDO); }
            set { m_dDataDO = GWOPConversion.CConvert.StringToNullableDate(value); }
        }





        [XmlIgnore()]
        public String DATA_2_XLS
        {
            get
            {
                if (this.m_dData != null)
                    return GWOPConversion.CConvert.NullableDateToString(m_dData);
                else
                    return GWOPConversion.CConvert.NullableDateToString(m_dDataOD) + "-" + GWOPConversion.CConvert.NullableDateToString(m_dDataDO);
            }
            set
            {
                // Text without a hyphen is one date and clears the range. Text with one is split
                // on every hyphen: the first piece gives the start, the second the end, and any
                // further pieces are ignored.
                if (value.Contains("-") == false)
                {
                    m_dData = GWOPConversion.CConvert.StringToNullableDate(value);
                    m_dDataOD = null;
                    m_dDataDO = null;
                }
                else
                {
                    char[] m_sOdcinacz = { '-' };
                    if (value != "")
                    {
                        Array arrData = value.Split(m_sOdcinacz);
                        if (arrData.Length > 0)
                        {
                            m_dData = null;
                            String m_sDataOD = arrData.GetValue(0).ToString();
                            m_dDataOD = GWOPConversion.CConvert.StringToNullableDate(m_sDataOD);
                        }
                        if (arrData.Length > 1)
                        {
                            String m_sDataDO = arrData.GetValue(1).ToString();
                            m_dDataDO = GWOPConversion.CConvert.StringToNullableDate(m_sDataDO);
                        }
                    }
                }
            }
        }
    }
}
