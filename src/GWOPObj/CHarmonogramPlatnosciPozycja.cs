/*
 * Represents one row of a payment schedule: a date range, planned expenditure and a planned
 * requested amount, with SUMA derived as their sum. The typed amount setters reject negatives and
 * then call PARENT.PrzeliczSumeHarmonogramu so the parent can recompute the schedule total. The
 * first row's requested amount is also copied to the parent's KWOTA_WNIOSKOWANA. The *_2_XML
 * strings serialize the same fields without checks or parent calls, and the *_FORM strings give a
 * yyyy-MM-dd text form. FLAG_PODSUMOWANIE turns the row into a summary row whose dates are blanked
 * and cannot be set.
 */
using System;
using OMErrorHelper;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
    [Serializable()]
    [XmlRoot(ElementName = "HARMONOGRAM_PLATNOSCI_POZYCJA", IsNullable = false)]
    public class CHarmonogramPlatnosciPozycja : CWniosekPozycjaBase
    {
        private DateTime? m_dDataOD = null;
        private DateTime? m_dDataDO = null;
        private decimal m_dPlanowaneWydatki = Convert.ToDecimal(0);
        private decimal m_dPlanowanaKwotaWnioskowana = Convert.ToDecimal(0);

        public CHarmonogramPlatnosciPozycja()
        {
        }


        private bool m_FlagPodsumowanie = false;
        [XmlElement("FLAG_PODSUMOWANIE")]
        public bool FLAG_PODSUMOWANIE
        {
            get { return m_FlagPodsumowanie; }
            set { m_FlagPodsumowanie = value; }
        }


        [XmlIgnore()]
        public DateTime? DATA_OD
        {
            get
            {
                return m_dDataOD;

            }
            set
            {
                m_dDataOD = value;
            }
        }



        [XmlIgnore()]
        public string DATA_OD_FORM
        {
            // On the summary row the start column shows the label Suma while the end column is
            // empty. A missing date gives null here, not the empty string the XML form uses.
            get { if (this.FLAG_PODSUMOWANIE) return "Suma";  if (m_dDataOD == null) return null; else return (m_dDataOD.Value.ToString("yyyy-MM-dd")); }
            // Only null clears the date. Convert.ToDateTime parses with the current culture and
            // throws FormatException on an empty or unparsable string.
            set { if (this.FLAG_PODSUMOWANIE) return; m_dDataOD = value == null ? (DateTime?)null : Convert.ToDateTime(value); }
        }




        [XmlElement("DATA_OD")]
        public String DATA_OD_2_XML
        {
            get
            {
                if (this.FLAG_PODSUMOWANIE) return String.Empty;
                // A missing date becomes an empty string rather than null, so XmlSerializer still
                // writes an empty DATA_OD element.
                return m_dDataOD == null ? "" : CConvert.DateToString(m_dDataOD.Value); 
            }
            set
            {
                if(this.FLAG_PODSUMOWANIE) return;
                m_dDataOD = CConvert.StringToDate(value);
            }
        }





        [XmlIgnore()]
        public string DATA_DO_FORM
        {
            get { if (this.FLAG_PODSUMOWANIE) return string.Empty; if (m_dDataDO == null) return null; else return (m_dDataDO.Value.ToString("yyyy-MM-dd")); }
            set { if (this.FLAG_PODSUMOWANIE) return; m_dDataDO = value == null ? (DateTime?)null : Convert.ToDateTime(value); }
        }



        [XmlIgnore()]
        public DateTime? DATA_DO
        {
            get
            {
                return m_dDataDO;
            }
            set
            {
                m_dDataDO = value;
            }
        }


        [XmlElement("DATA_DO")]
        public String DATA_DO_2_XML
        {
            get 
            {
                if (this.FLAG_PODSUMOWANIE) return String.Empty;
                return m_dDataDO == null ? "" : CConvert.DateToString(m_dDataDO.Value); 
            }
            set
            {
                if (this.FLAG_PODSUMOWANIE) return;
                m_dDataDO = CConvert.StringToDate(value);
            }
        }






        [XmlIgnore()]
        public decimal PLANOWANE_WYDATKI
        {
            get
            {
                return m_dPlanowaneWydatki;

            }
            set
            {
                // Zero is accepted and only negatives throw, before the field changes. After
                // storing, a non-summary row needs PARENT set for the recalculation call.
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dPlanowaneWydatki = value;
                if(!this.FLAG_PODSUMOWANIE)
                    this.PARENT.PrzeliczSumeHarmonogramu();
            }
        }



        [XmlElement("PLANOWANE_WYDATKI")]
        public String PLANOWANE_WYDATKI_2_XML
        {
            get { return CConvert.DecimalToString(m_dPlanowaneWydatki); }
            // Writes the field directly, with no sign check and no parent recalculation, so
            // loading XML never touches PARENT.
            set { m_dPlanowaneWydatki = CConvert.StringToDecimal(value); }
        }




        [XmlIgnore()]
        public decimal PLANOWANA_KWOTA_WNIOSKOWANA
        {
            get
            {
                return m_dPlanowanaKwotaWnioskowana;
            }
            set
            {
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dPlanowanaKwotaWnioskowana = value;
                // Only the row at index 0 of PARENT.Harmonogram forwards its amount to
                // KWOTA_WNIOSKOWANA, and not when the payment type is PLATNOSC_NIE_DOTYCZY. This
                // check dereferences PARENT even on the summary row.
                if (this.PARENT.Harmonogram.IndexOf(this) == 0 && this.PARENT.PROJEKT_PLATNOSC != CWniosek.PLATNOSC_NIE_DOTYCZY)
                {
                    this.PARENT.KWOTA_WNIOSKOWANA = value;
                }
                if (!this.FLAG_PODSUMOWANIE)
                    this.PARENT.PrzeliczSumeHarmonogramu();
            }
        }








        [XmlElement("PLANOWANA_KWOTA_WNIOSKOWANA")]
        public String PLANOWANA_KWOTA_WNIOSKOWANA_2_XML
        {
            get { return CConvert.DecimalToString(m_dPlanowanaKwotaWnioskowana); }
            set { m_dPlanowanaKwotaWnioskowana = CConvert.StringToDecimal(value); }
        }



        [XmlIgnore()]
        public decimal SUMA
        {
            get
            {
                // Example: planned expenditure 1000 and requested amount 250 give 1250.
                return this.m_dPlanowanaKwotaWnioskowana + this.m_dPlanowaneWydatki;
            }
        }




        [XmlElement("SUMA")]
        public String SUMA_2_XML
        {
            get { return CConvert.DecimalToString(this.m_dPlanowanaKwotaWnioskowana + this.m_dPlanowaneWydatki); }
            set { } // wyliczana z planowanych kwot, zapisywana tylko do pliku
        }


    }
}
