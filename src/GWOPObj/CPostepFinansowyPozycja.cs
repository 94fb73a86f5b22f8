/*
 * Models one row of a financial-progress table that belongs to a parent application object
 * (PARENT), with flags marking the row's kind and three decimal amounts. When a typed amount
 * setter runs on a row not flagged as the total, it rejects negatives unless FLAGA_POMOC_PUBLICZNA
 * is set and then rebuilds the parent's total row by summing every task or indirect-cost row. The
 * period-amount setter also copies the total's period amount into the parent's KWOTA_KWALI.
 * Setting TRESC pushes the text to rows with the same OPIS in two other parent collections. XML
 * goes through parallel string properties that write the fields directly, so loading skips
 * validation and recalculation.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using GWOPConversion;
using System.Drawing;

#endregion
namespace GWOPObj
{
    #region Postep finansowy
    [Serializable()]
    [XmlRoot(ElementName = "POSTEP_FINANSOWY_POZYCJA", IsNullable = false)]
    public class CPostepFinansowyPozycja : CWniosekPozycjaBase
    {
        public CPostepFinansowyPozycja()
        {
        }

        #region PROPERTIES

        /// <summary>
        /// OPIS is the key that TRESC uses to find matching rows in the parent's other collections,
        /// so changing it breaks that link for later text edits.
        /// </summary>
        private String m_strOpisWiersza = "";
        [XmlElement("OPIS")]
        public String OPIS
        {
            get { return m_strOpisWiersza; }
            set { m_strOpisWiersza = value; }
        }

        private String m_strTrescWiersza = "";
        [XmlIgnore]
        public String TRESC
        {
            get { return m_strTrescWiersza; }
            set 
            { 
                // The local field is stored first, and then the same text is copied to every row
                // of PostepRzeczowy and ZestawienieDokumentow whose OPIS equals this row's OPIS.
                // PARENT must be set before this setter is used.
                m_strTrescWiersza = value; 
                foreach (CPostepRzeczowyPozycja pr in this.PARENT.PostepRzeczowy)
                {
                    // This is a plain string equality test, so duplicate descriptions all receive
                    // the text, and rows with an empty OPIS match each other.
                    if (pr.OPIS == this.OPIS)
                    {
                        pr.TRESC = value;
                    }
                }

                foreach (CZestawienieDokumentowPozycja zd in this.PARENT.ZestawienieDokumentow)
                {
                    if (zd.OPIS == this.OPIS)
                    {
                        zd.TRESC = value;
                    }
                }
            }
        }

        /// <summary>
        /// Deserialization writes only the local field here, so loaded text is not propagated to
        /// the matched rows.
        /// </summary>
        [XmlElement("TRESC")]
        public String TRESC_2_XML
        {
            get { return m_strTrescWiersza; }
            set { m_strTrescWiersza = value; }
        }
		#region Flagi
        private bool m_bFlagaZadanie = false;
        [XmlElement("FLAGA_ZADANIE")]
        public bool FLAGA_ZADANIE
        {
            get { return m_bFlagaZadanie; }
            set { m_bFlagaZadanie = value; }
        }

        private bool m_bFlagaWydatkiPersonelu = false;
        [XmlElement("FLAGA_WYDATKI_PERSONELU")]
        public bool FLAGA_WYDATKI_PERSONELU
        {
            get { return m_bFlagaWydatkiPersonelu; }
            set { m_bFlagaWydatkiPersonelu = value; }
        }

        private bool m_bFlagaWydatkiPosrednie = false;
        [XmlElement("FLAGA_WYDATKI_POSREDNIE")]
        public bool FLAGA_WYDATKI_POSREDNIE
        {
            get { return m_bFlagaWydatkiPosrednie; }
            set { m_bFlagaWydatkiPosrednie = value; }
        }

        /// <summary>
        /// Marks the total row; the amount setters below skip recalculation when this flag is set
        /// on the row being edited.
        /// </summary>
        private bool m_bFlagaWydatkiOgolem = false;
        [XmlElement("FLAGA_WYDATKI_OGOLEM")]
        public bool FLAGA_WYDATKI_OGOLEM
        {
            get { return m_bFlagaWydatkiOgolem; }
            set { m_bFlagaWydatkiOgolem = value; }
        }

        private bool m_bFlagaVAT = false;
        [XmlElement("FLAGA_VAT")]
        public bool FLAGA_VAT
        {
            get { return m_bFlagaVAT; }
            set { m_bFlagaVAT = value; }
        }

        private bool m_bFlagaCross = false;
        [XmlElement("FLAGA_CROSS")]
        public bool FLAGA_CROSS
        {
            get { return m_bFlagaCross; }
            set { m_bFlagaCross = value; }
        }

        private bool m_bFlagaWkladNiepieniezny = false;
        [XmlElement("FLAGA_WKLAD_NIEPIENIEZNY")]
        public bool FLAGA_WKLAD_NIEPIENIEZNY
        {
            get { return m_bFlagaWkladNiepieniezny; }
            set { m_bFlagaWkladNiepieniezny = value; }
        }

        private bool m_bFlagaStawkiJednostkowe = false;
        [XmlElement("FLAGA_STAWKI_JEDNOSTKOWE")]
        public bool FLAGA_STAWKI_JEDNOSTKOWE
        {
            get { return m_bFlagaStawkiJednostkowe; }
            set { m_bFlagaStawkiJednostkowe = value; }
        }

        private bool m_bFlagaKwotyRyczaltowe = false;
        [XmlElement("FLAGA_KWOTY_RYCZALTOWE")]
        public bool FLAGA_KWOTY_RYCZALTOWE
        {
            get { return m_bFlagaKwotyRyczaltowe; }
            set { m_bFlagaKwotyRyczaltowe = value; }		
		}
		#endregion
        private decimal m_dWydatkiWnioskowane = Convert.ToDecimal(0);
        [XmlIgnore]
        public decimal WYDATKI_WNIOSKOWANE
        {
            get { return m_dWydatkiWnioskowane; }
            set
            {
				// The check runs before assignment, so a rejected value leaves the field
				// unchanged; zero is always accepted. FLAGA_POMOC_PUBLICZNA must already be true
				// for a negative value to pass.
				if (value < 0 && !FLAGA_POMOC_PUBLICZNA) throw (new Exception("Wartość musi być dodatnia"));
                m_dWydatkiWnioskowane = value;
                // Edits to the total row itself do not trigger a rebuild, so values typed into it
                // stay until another row changes.
                if (!this.FLAGA_WYDATKI_OGOLEM)
                {
                    WyliczOgolem();
                }
            }
        }

		private void WyliczOgolem() {
			// Rebuilds the total row from scratch on every edit, so its previous contents are
			// discarded each time.
			CPostepFinansowyPozycja poz = this.PARENT.DajWierszPostepFinansowy_KosztyOgolem();
			// The total row's private fields are written directly, which bypasses its setters,
			// their negative-value check and any further recalculation.
			poz.m_dWydatkiKwalPoczatek = 0;
			poz.m_dWydatkiOkres = 0;
			poz.m_dWydatkiWnioskowane = 0;
			foreach (CPostepFinansowyPozycja pfp in this.PARENT.PostepFinansowy) {
				// Only task rows and indirect-cost rows are summed. For example, a task row with
				// 100 requested and an indirect row with 20 requested give a total of 120, while
				// rows flagged only as VAT or personnel are left out.
				if (pfp.FLAGA_ZADANIE || pfp.FLAGA_WYDATKI_POSREDNIE) {
					poz.m_dWydatkiKwalPoczatek += pfp.m_dWydatkiKwalPoczatek;
					poz.m_dWydatkiOkres += pfp.m_dWydatkiOkres;
					poz.m_dWydatkiWnioskowane += pfp.m_dWydatkiWnioskowane;
				}
			}
		}

		/// <summary>
		/// The XML string form converts through CConvert and assigns the field without the sign
		/// check or the total rebuild.
		/// </summary>
		[XmlElement("WYDATKI_WNIOSKOWANE")]
        public String WYDATKI_WNIOSKOWANE_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiWnioskowane); }
            set { m_dWydatkiWnioskowane = CConvert.StringToDecimal(value); }
        }

        private decimal m_dWydatkiOkres = Convert.ToDecimal(0);
        [XmlIgnore]
        public decimal WYDATKI_OKRES
        {
            get { return m_dWydatkiOkres; }
            set
            {
				if (value < 0 && !FLAGA_POMOC_PUBLICZNA) throw (new Exception("Wartość musi być dodatnia"));
				m_dWydatkiOkres = value;
                if (!this.FLAGA_WYDATKI_OGOLEM){
                    WyliczOgolem();
                }
				// This runs after WyliczOgolem so that it reads the freshly summed total. It runs
				// even when the edited row is the total row, copying that row's own value.
				PrzeniesDo29();
            }
        }

		private void PrzeniesDo29() {
			// Reads the parent's total row and copies its period amount into the parent's
			// KWOTA_KWALI.
			CPostepFinansowyPozycja poz = this.PARENT.DajWierszPostepFinansowy_KosztyOgolem();
			this.PARENT.KWOTA_KWALI = poz.WYDATKI_OKRES;
		}

        [XmlElement("WYDATKI_OKRES")]
        public String WYDATKI_OKRES_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiOkres); }
            set { m_dWydatkiOkres = CConvert.StringToDecimal(value); }
        }

        private decimal m_dWydatkiKwalPoczatek = Convert.ToDecimal(0);
        [XmlIgnore]
        public decimal WYDATKI_KWAL_POCZATEK
        {
            get { return m_dWydatkiKwalPoczatek; }
            set
            {
				if (value < 0 && !FLAGA_POMOC_PUBLICZNA) throw (new Exception("Wartość musi być dodatnia"));
				m_dWydatkiKwalPoczatek = value;
                if (!this.FLAGA_WYDATKI_OGOLEM)
                {
                    WyliczOgolem();
                }
            }
        }

        [XmlElement("WYDATKI_KWAL_POCZATEK")]
        public String WYDATKI_KWAL_POCZATEK_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiKwalPoczatek); }
            set { m_dWydatkiKwalPoczatek = CConvert.StringToDecimal(value); }
        }


        [XmlIgnore]
        public decimal PROCENT_REALIZACJI
        {
            get
			{
				// Gives the share of the requested amount already spent. For example, period 30
				// plus earlier 20 against 200 requested gives 50 / 200 * 100 = 25. A zero
				// requested amount returns 0 instead of dividing.
				if (WYDATKI_WNIOSKOWANE != 0) {
                    return (WYDATKI_OKRES + WYDATKI_KWAL_POCZATEK) / WYDATKI_WNIOSKOWANE * 100;
				}else{
					return 0;
				}
			}
        }

		/// <summary>
		/// The LP label is stored as given and not derived from the row's position.
		/// </summary>
		private String m_strLP = "";
		[XmlElement("LP")]
        public String LP_2_RAP
        {
			get { return m_strLP; }
			set { m_strLP = value; }
        }

		/// <summary>
		/// When true, the amount setters above accept negative values.
		/// </summary>
		private bool m_bFlagaPomocPubliczna = false;
        [XmlElement("FLAGA_POMOC_PUBLICZNA")]
		public bool FLAGA_POMOC_PUBLICZNA {
			get { return m_bFlagaPomocPubliczna; }
			set { m_bFlagaPomocPubliczna = value; }
		}

		public static Color KOLOR_ZADANIE = Color.FromArgb(229, 181, 25);
		public static Color KOLOR_ZADANIE_WYDATKI_PERSONELU = Color.FromArgb(255, 207, 51);
		public static Color KOLOR_POZOSTALE = Color.FromArgb(206, 156, 0);

        /// <summary>
        /// Paired description and LP label strings for the specially flagged rows; they are static
        /// and shared by all instances.
        /// </summary>
        public static String OPIS_WYDATKI_PERSONELU = "w tym wydatki personelu";
        public static String OPIS_WYDATKI_POSREDNIE = "wydatki pośrednie";
        public static String LP_WYDATKI_POSREDNIE = "2.";
        public static String OPIS_WYDATKI_OGOLEM = "wydatki ogółem";
        public static String LP_WYDATKI_OGOLEM = "3.";

        public static String OPIS_VAT = "w tym VAT";
        public static String LP_VAT = "3.1.";
        public static String OPIS_CROSS = "w tym cross-financing";
        public static String LP_CROSS = "3.2.";
        public static String OPIS_WKLAD_NIEPIENIEZNY = "w tym wkład niepieniężny";
        public static String LP_WKLAD_NIEPIENIEZNY = "3.3.";
        public static String OPIS_STAWKI_JEDNOSTKOWE = "w tym stawki jednostkowe";
        public static String LP_STAWKI_JEDNOSTKOWE = "3.5";
		public static String OPIS_KWOTY_RYCZALTOWE = "w tym kwoty ryczałtowe";
		public static String LP_KWOTY_RYCZALTOWE = "3.6";
		public static String OPIS_POMOC_PUBLICZNA = "w tym objęte pomocą publiczną";
		public static String LP_POMOC_PUBLICZNA = "3.4.";

        #endregion

    }
    #endregion
}
