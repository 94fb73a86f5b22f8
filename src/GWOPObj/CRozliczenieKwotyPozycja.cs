/*
 * Models one row of a settlement table with five funding columns and a total column, KWOTA_OGOLEM.
 * Six flags give each row its role in the calculations. Setting a column on a source row fetches
 * sibling rows through PARENT and rewrites that column of the percentage row and the
 * remaining-amount row. The total column is recomputed on every typed read, while the XML
 * properties move raw field values in and out without checks or recalculation.
 */
using System;
using OMErrorHelper;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
    [Serializable()]
    [XmlRoot(ElementName = "ROZLICZNEIE_KWOTY_POZYCJA", IsNullable = false)]
    public class CRozliczenieKwotyPozycja : CWniosekPozycjaBase
    {
        private String m_strOpisWiersza = "";
        private decimal m_dKwotaDofinansowania = Convert.ToDecimal(0);
        private decimal m_dKwotaBP = Convert.ToDecimal(0);
        private decimal m_dKwotaBJST = Convert.ToDecimal(0);
        private decimal m_dKwotaIKSP = Convert.ToDecimal(0);
        private decimal m_dKwotaWP = Convert.ToDecimal(0);
        /// <summary>
        /// Cache for the total column, refreshed by the KWOTA_OGOLEM getter and by
        /// AktualizujKolumneOgolem.
        /// </summary>
        private decimal m_dKwotaOgolem = Convert.ToDecimal(0);
        private string m_strLP = "";

        public static String OPIS_CWP = "Całkowita wartość projektu";
        public static String LP_CWP = "1.";

        public static String OPIS_SZ = "Środki przekazane dotychczas beneficjentowi w formie zaliczki";
        public static String LP_SZ = "2.";

        public static String OPIS_KR = "Kwota dotychczas rozliczonych środków";
        public static String LP_KR = "3.";

        public static String OPIS_KRB = "Kwota rozliczana niniejszym wnioskiem";
        public static String LP_KRB = "4.";

        public static String OPIS_PROCENT_R = "Procent rozliczenia";
        public static String LP_PROCENT_R = "5.";

        public static String OPIS_KWOTA_POZOSTALA = "Kwota pozostająca do rozliczenia w kolejnym wniosku";
        public static String LP_KWOTA_POZOSTALA = "6.";

        /// <summary>
        /// Role flags that the recalculation helpers and WyliczKolumneOGOLEM test. A row with
        /// several set follows the first matching branch.
        /// </summary>
        private bool m_bFlagaCalkowitaWartoscProjektu = false;
        private bool m_bFlagaSrodkiZaliczka = false;
        private bool m_bFlagaKwotaRozliczona = false;
        private bool m_bFlagaKwotaRozliczanaBiezaca = false;
        private bool m_bFlagaProcentR = false;
        private bool m_bFlagaKwotaPozostala = false;



        public CRozliczenieKwotyPozycja()
        {
        }




        [XmlElement("OPIS")]
        public String OPIS
        {
            get { return m_strOpisWiersza; }
            set { m_strOpisWiersza = value; }
        }




        [XmlElement("FLAGA_CWP")]
        public bool FLAGA_CWP
        {
            get { return m_bFlagaCalkowitaWartoscProjektu; }
            set { m_bFlagaCalkowitaWartoscProjektu = value; }
        }




        [XmlElement("FLAGA_SZ")]
        public bool FLAGA_SZ
        {
            get { return m_bFlagaSrodkiZaliczka; }
            set { m_bFlagaSrodkiZaliczka = value; }
        }




        [XmlElement("FLAGA_KR")]
        public bool FLAGA_KR
        {
            get { return m_bFlagaKwotaRozliczona; }
            set { m_bFlagaKwotaRozliczona = value; }
        }


        
        
        [XmlElement("FLAGA_KRB")]
        public bool FLAGA_KRB
        {
            get { return m_bFlagaKwotaRozliczanaBiezaca; }
            set { m_bFlagaKwotaRozliczanaBiezaca = value; }
        }




        [XmlElement("FLAGA_PROCENT_R")]
        public bool FLAGA_PROCENT_R
        {
            get { return m_bFlagaProcentR; }
            set { m_bFlagaProcentR = value; }
        }




        [XmlElement("FLAGA_KWOTA_POZOSTALA")]
        public bool FLAGA_KWOTA_POZOSTALA
        {
            get { return m_bFlagaKwotaPozostala; }
            set { m_bFlagaKwotaPozostala = value; }
        }


        [XmlIgnore()]
        public decimal KWOTA_DOFINANSOWANIA
        {
            get
            {
                return m_dKwotaDofinansowania;
            }
            set
            {
                // Only negatives throw. The field is stored before the helpers run because they
                // read the source rows back through PARENT, and this very row may be one of them.
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dKwotaDofinansowania = value;
                // Percentage then remaining, as in every column setter. Both helpers read only the
                // source rows, so their order does not change either result.
                WyliczWierszProcentRozliczenia_KwotaDofinansowania();
                WyliczWierszKwotaPozostala_KwotaDofinansowania();
            }
        }
        /// <summary>
        /// Remaining row, funding column: the advance row minus the sum of the this-application row
        /// and the settled-so-far row. Example: advance 10000, settled 3000, this application 2000
        /// gives 5000. Settled 3000 and this application 2000 against an advance of 4000 gives
        /// -1000, which is stored because the field is written directly, past the sign check.
        /// </summary>
        private void WyliczWierszKwotaPozostala_KwotaDofinansowania()
        {
            if (BierzeUdzialWWyliczeniuKwotyPozostalej())
            {
                CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
                CRozliczenieKwotyPozycja r_SrodkiZaliczka = this.PARENT.DajWierszZaliczka();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                r_KwotaPozostala.m_dKwotaDofinansowania = (r_SrodkiZaliczka.KWOTA_DOFINANSOWANIA - (r_KwotaRozliczanaBiezaca.KWOTA_DOFINANSOWANIA + r_KwotaRozliczona.KWOTA_DOFINANSOWANIA));
            }
        }
        private bool BierzeUdzialWWyliczeniuKwotyPozostalej()
        {
            // For the funding column the base is the advance row, so only setting the advance,
            // settled-so-far or this-application row recalculates. Setting the total-value row
            // does not.
            return this.FLAGA_SZ || this.FLAGA_KR || this.FLAGA_KRB;
        }
        /// <summary>
        /// Percentage row, funding column: settled so far plus this application, divided by the
        /// advance, times 100. When the advance is 0 it gives 0, which avoids a
        /// DivideByZeroException. Example: (3000 + 2000) / 10000 * 100 = 50.
        /// </summary>
        private void WyliczWierszProcentRozliczenia_KwotaDofinansowania()
        {
            if (BierzeUdzialWWyliczeniuProcentu())
            {
                CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
                CRozliczenieKwotyPozycja r_SrodkiZaliczka = this.PARENT.DajWierszZaliczka();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                if (r_SrodkiZaliczka.KWOTA_DOFINANSOWANIA != 0)
                    r_ProcentRozliczenia.m_dKwotaDofinansowania = ((r_KwotaRozliczona.KWOTA_DOFINANSOWANIA + r_KwotaRozliczanaBiezaca.KWOTA_DOFINANSOWANIA) / r_SrodkiZaliczka.KWOTA_DOFINANSOWANIA) * 100;
                else
                    r_ProcentRozliczenia.m_dKwotaDofinansowania = 0;
            }
        }
        private bool BierzeUdzialWWyliczeniuProcentu()
        {
            return this.FLAGA_SZ || this.FLAGA_KR || this.FLAGA_KRB;
        }




        [XmlElement("KWOTA_DOFINANSOWANIA")]
        public String KWOTA_DOFINANSOWANIA_2_XML
        {
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaDofinansowania); }
            // Stores the loaded value raw, with no sign check and no recalculation, so rows read
            // from XML keep their saved percentage and remaining values.
            set { m_dKwotaDofinansowania = GWOPConversion.CConvert.StringToDecimal(value); }
        }



        [XmlIgnore()]
        public decimal KWOTA_BP
        {
            get
            {
                return m_dKwotaBP;
            }
            set
            {
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dKwotaBP = value;
                WyliczWierszProcentRozliczenia_BudzetPanstwa();
                WyliczWierszKwotaPozostala_BudzetPanstwa();
            }
        }
        /// <summary>
        /// Same remaining rule as the funding column, but the base is the total-value row from
        /// DajWierszRozliczenieKwoty_CWP instead of the advance row. BJST, IKSP and WP repeat this
        /// pattern.
        /// </summary>
        private void WyliczWierszKwotaPozostala_BudzetPanstwa()
        {
            if (BierzeUdzialWWyliczeniuKwotyPozostalej_BP())
            {
                CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                r_KwotaPozostala.m_dKwotaBP = (r_RozliczenieKwoty_CWP.m_dKwotaBP - (r_KwotaRozliczanaBiezaca.m_dKwotaBP + r_KwotaRozliczona.m_dKwotaBP));
            }
        }
        /// <summary>
        /// For the four non-funding columns the total-value row replaces the advance row as a
        /// trigger, so setting the advance row leaves these columns untouched.
        /// </summary>
        private bool BierzeUdzialWWyliczeniuKwotyPozostalej_BP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }
        private void WyliczWierszProcentRozliczenia_BudzetPanstwa()
        {
            if (BierzeUdzialWWyliczeniuProcentu_BP())
            {
                CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                // Unlike the other columns, this writes the percentage through the public KWOTA_BP
                // setter. The value therefore passes the sign check, and the percentage row runs
                // its own BP helpers, which act only if that row also carries FLAGA_CWP, FLAGA_KR
                // or FLAGA_KRB.
                if (r_RozliczenieKwoty_CWP.KWOTA_BP != 0)
                    r_ProcentRozliczenia.KWOTA_BP = ((r_KwotaRozliczona.KWOTA_BP + r_KwotaRozliczanaBiezaca.KWOTA_BP) / r_RozliczenieKwoty_CWP.KWOTA_BP) * 100;
                else
                    r_ProcentRozliczenia.KWOTA_BP = 0;
            }
        }
        private bool BierzeUdzialWWyliczeniuProcentu_BP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }







        [XmlElement("KWOTA_BP")]
        public String KWOTA_BP_2_XML
        {
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaBP); }
            set { m_dKwotaBP = GWOPConversion.CConvert.StringToDecimal(value); }
        }


        [XmlIgnore()]
        public decimal KWOTA_BJST
        {
            get
            {
                return m_dKwotaBJST;
            }
            set
            {
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dKwotaBJST = value;
                WyliczWierszProcentRozliczenia_BJST();
                WyliczWierszKwotaPozostala_BJST();
            }
        }
        private void WyliczWierszKwotaPozostala_BJST()
        {
            if (BierzeUdzialWWyliczeniuKwotyPozostalej_BJST())
            {
                CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                r_KwotaPozostala.m_dKwotaBJST = (r_RozliczenieKwoty_CWP.m_dKwotaBJST - (r_KwotaRozliczanaBiezaca.m_dKwotaBJST + r_KwotaRozliczona.m_dKwotaBJST));
            }
        }
        private bool BierzeUdzialWWyliczeniuKwotyPozostalej_BJST()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }
        private void WyliczWierszProcentRozliczenia_BJST()
        {
            if (BierzeUdzialWWyliczeniuProcentu_BJST())
            {
                CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                // Example: total-value BJST 8000, settled 2000 and this application 2000 give
                // (2000 + 2000) / 8000 * 100 = 50. A zero base gives 0.
                if (r_RozliczenieKwoty_CWP.m_dKwotaBJST != 0)
                    r_ProcentRozliczenia.m_dKwotaBJST = ((r_KwotaRozliczona.m_dKwotaBJST + r_KwotaRozliczanaBiezaca.m_dKwotaBJST) / r_RozliczenieKwoty_CWP.m_dKwotaBJST) * 100;
                else
                    r_ProcentRozliczenia.m_dKwotaBJST = 0;
            }
        }
        private bool BierzeUdzialWWyliczeniuProcentu_BJST()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }



        [XmlElement("KWOTA_BJST")]
        public String KWOTA_BJST_2_XML
        {
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaBJST); }
            set { m_dKwotaBJST = GWOPConversion.CConvert.StringToDecimal(value); }
        }



        [XmlIgnore()]
        public decimal KWOTA_IKSP
        {
            get
            {
                return m_dKwotaIKSP;
            }
            set
            {
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dKwotaIKSP = value;
                WyliczWierszProcentRozliczenia_IKSP();
                WyliczWierszKwotaPozostala_IKSP();
            }
        }
        private void WyliczWierszKwotaPozostala_IKSP()
        {
            if (BierzeUdzialWWyliczeniuKwotyPozostalej_IKSP())
            {
                CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                r_KwotaPozostala.m_dKwotaIKSP = (r_RozliczenieKwoty_CWP.m_dKwotaIKSP - (r_KwotaRozliczanaBiezaca.m_dKwotaIKSP + r_KwotaRozliczona.m_dKwotaIKSP));
            }
        }
        private bool BierzeUdzialWWyliczeniuKwotyPozostalej_IKSP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }
        private void WyliczWierszProcentRozliczenia_IKSP()
        {
            if (BierzeUdzialWWyliczeniuProcentu_IKSP())
            {
                CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                // As for BJST: settled plus this application over the total-value row, times 100,
                // and 0 when that base is 0.
                if (r_RozliczenieKwoty_CWP.m_dKwotaIKSP != 0)
                    r_ProcentRozliczenia.m_dKwotaIKSP = ((r_KwotaRozliczona.m_dKwotaIKSP + r_KwotaRozliczanaBiezaca.m_dKwotaIKSP) / r_RozliczenieKwoty_CWP.m_dKwotaIKSP) * 100;
                else
                    r_ProcentRozliczenia.m_dKwotaIKSP = 0;
            }
        }
        private bool BierzeUdzialWWyliczeniuProcentu_IKSP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }







        [XmlElement("KWOTA_IKSP")]
        public String KWOTA_IKSP_2_XML
        {
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaIKSP); }
            set { m_dKwotaIKSP = GWOPConversion.CConvert.StringToDecimal(value); }
        }




        [XmlIgnore()]
        public decimal KWOTA_WP
        {
            get
            {
                return m_dKwotaWP;
            }
            set
            {
                if (value < 0) throw new Exception("Wartość musi być dodatnia");
                m_dKwotaWP = value;
                WyliczWierszProcentRozliczenia_WP();
                WyliczWierszKwotaPozostala_WP();
            }
        }
        private void WyliczWierszKwotaPozostala_WP()
        {
            if (BierzeUdzialWWyliczeniuKwotyPozostalej_WP())
            {
                CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                // Result can go negative when more has been settled than the total value; the
                // field write skips the sign check.
                r_KwotaPozostala.m_dKwotaWP = (r_RozliczenieKwoty_CWP.m_dKwotaWP - (r_KwotaRozliczanaBiezaca.m_dKwotaWP + r_KwotaRozliczona.m_dKwotaWP));
            }
        }
        private bool BierzeUdzialWWyliczeniuKwotyPozostalej_WP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }
        private void WyliczWierszProcentRozliczenia_WP()
        {
            if (BierzeUdzialWWyliczeniuProcentu_WP())
            {
                CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
                CRozliczenieKwotyPozycja r_RozliczenieKwoty_CWP = this.PARENT.DajWierszRozliczenieKwoty_CWP();
                CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
                CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
                if (r_RozliczenieKwoty_CWP.m_dKwotaWP != 0)
                    r_ProcentRozliczenia.m_dKwotaWP = ((r_KwotaRozliczona.m_dKwotaWP + r_KwotaRozliczanaBiezaca.m_dKwotaWP) / r_RozliczenieKwoty_CWP.m_dKwotaWP) * 100;
                else
                    r_ProcentRozliczenia.m_dKwotaWP = 0;
            }
        }
        private bool BierzeUdzialWWyliczeniuProcentu_WP()
        {
            return this.FLAGA_CWP || this.FLAGA_KR || this.FLAGA_KRB;
        }




        [XmlElement("KWOTA_WP")]
        public String KWOTA_WP_2_XML
        {
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaWP); }
            set { m_dKwotaWP = GWOPConversion.CConvert.StringToDecimal(value); }
        }


        [XmlIgnore()]
        public decimal KWOTA_OGOLEM
        {
            get
            {
                // Every typed read refreshes the cache first. The result therefore follows this
                // row's current columns and, for percentage and remaining rows, the sibling rows
                // read through PARENT.
                AktualizujKolumneOgolem();
                return m_dKwotaOgolem;
            }
        }
        [XmlElement("KWOTA_OGOLEM")]
        public String KWOTA_OGOLEM_2_XML
        {
            // Returns the cache without refreshing it, so the serialized total is whatever the
            // last refresh left. A loaded value lasts only until the next typed read.
            get { return GWOPConversion.CConvert.DecimalToString(m_dKwotaOgolem); }
            set { m_dKwotaOgolem = GWOPConversion.CConvert.StringToDecimal(value); }
        }
        /// <summary>
        /// Refreshes the cache that KWOTA_OGOLEM_2_XML writes out.
        /// </summary>
        public void AktualizujKolumneOgolem()
        {
            // Under advance payment the this-application row takes its total from WYDATKI_OKRES of
            // the financial-progress total-cost row rather than summing its own columns.
            if (this.FLAGA_KRB && this.PARENT.PROJEKT_PLATNOSC == CWniosek.PLATNOSC_ZALICZKOWA)
                this.m_dKwotaOgolem = this.PARENT.DajWierszPostepFinansowy_KosztyOgolem().WYDATKI_OKRES;
            else
            {
                this.m_dKwotaOgolem = WyliczKolumneOGOLEM();
            }
        }
        private decimal WyliczKolumneOGOLEM()
        {
            // Branches are tested in order. Value rows sum their five columns, e.g. 100 + 200 + 0
            // + 50 + 25 = 375. Next comes the percentage row. Any other row, including one with no
            // flag set, is treated as the remaining row.
            if (FLAGA_CWP || FLAGA_KR || FLAGA_KRB || FLAGA_SZ)
            {
                return this.KWOTA_DOFINANSOWANIA + this.KWOTA_BP + this.KWOTA_BJST + this.KWOTA_IKSP + this.KWOTA_WP;
            }
            if (FLAGA_PROCENT_R)
            {
                return WyliczKolumneOGOLEM_Procent();
            }
            return WyliczKolumneOGOLEM_Pozostalo();
        }
        /// <summary>
        /// Reading KWOTA_OGOLEM on each sibling recomputes that sibling first. The base is the
        /// total-value row from DajWierszRozliczenieKwoty_CWP, as for the four non-funding columns.
        /// Example: 20000 - (4000 + 6000) = 10000.
        /// </summary>
        private decimal WyliczKolumneOGOLEM_Pozostalo()
        {
            CRozliczenieKwotyPozycja r_KwotaPozostala = this.PARENT.DajWierszKwotaPozostala();
            CRozliczenieKwotyPozycja r_SrodkaZaliczka = this.PARENT.DajWierszRozliczenieKwoty_CWP();
            CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
            CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
            return (r_SrodkaZaliczka.KWOTA_OGOLEM - (r_KwotaRozliczanaBiezaca.KWOTA_OGOLEM + r_KwotaRozliczona.KWOTA_OGOLEM));
        }
        /// <summary>
        /// Percentage of the total: settled so far plus this application, over the total-value
        /// row's total, times 100, or 0 when that total is 0. Example: (6000 + 4000) / 20000 * 100
        /// = 50.
        /// </summary>
        private decimal WyliczKolumneOGOLEM_Procent()
        {
            CRozliczenieKwotyPozycja r_ProcentRozliczenia = this.PARENT.DajWierszProcentRozliczenia();
            CRozliczenieKwotyPozycja r_SrodkaZaliczka = this.PARENT.DajWierszRozliczenieKwoty_CWP();
            CRozliczenieKwotyPozycja r_KwotaRozliczona = this.PARENT.DajWierszRozliczono();
            CRozliczenieKwotyPozycja r_KwotaRozliczanaBiezaca = this.PARENT.DajWierszRozliczany();
            if (r_SrodkaZaliczka.KWOTA_OGOLEM != 0)
                return ((r_KwotaRozliczona.KWOTA_OGOLEM + r_KwotaRozliczanaBiezaca.KWOTA_OGOLEM) / r_SrodkaZaliczka.KWOTA_OGOLEM) * 100;
            else
                return 0;
        }






        /// <summary>
        /// Ordinal text for the row, serialized as-is and not used in any calculation here.
        /// </summary>
        [XmlElement("LP")]
        public String LP
        {
            get { return m_strLP; }
            set { m_strLP = value; }
        }

        /// <summary>
        /// Derived from the parent's payment type and written out only. The empty setter discards
        /// the value read from XML, and serializing reads PARENT through the getter.
        /// </summary>
        [XmlElement("FLAGA_PLATNOSC_ZALICZKOWA")]
        public bool FLAGA_PLATNOSC_ZALICZKOWA
        {
            get
            {
                return this.PARENT.PROJEKT_PLATNOSC == CWniosek.PLATNOSC_ZALICZKOWA;
            }
            set { }
        }
    }
}
