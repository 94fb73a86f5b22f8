using System;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
	/// <summary>
	/// "INSTYTUCJE"
	/// </summary>
	[Serializable, XmlRoot(ElementName = "INSTYTUCJE_ZRODLA_FINANSOWANIA_POZYCJA", IsNullable = false)]
	public class CInstytucjeZrodlaSfinansowania : CWniosekPozycjaBase
	{
		/// <summary>
		/// Pole atrybutu XML "NCRC".
		/// </summary>
		[XmlAttribute("NCRC")]
		public string NCRC = "N";
		#region atrybuty
		/// <summary>
		/// Row label, serialized as the OPIS element.
		/// </summary>
		string m_strOpisWiersza = "";
		/// <summary>
		/// Amount in the settlement-period column; the qualifying amount of the matching row is
		/// capped by it.
		/// </summary>
		decimal m_dWartoscOkresRozliczeniowy = Convert.ToDecimal(0);
		/// <summary>
		/// Qualifying amount; the SUMA row's copy becomes PARENT.INSTYTUCJE_KWOTA_KWALI.
		/// </summary>
		decimal m_dWartoscKwalifAutor = Convert.ToDecimal(0);
		/// <summary>
		/// Starting amount; it can never become negative when set through the typed property.
		/// </summary>
		decimal m_dWartoscPoczatek = Convert.ToDecimal(0);
		/// <summary>
		/// Row number text, exposed as LP.
		/// </summary>
		string m_strLP = "";
		#endregion

		#region konstruktory
		/// <summary>
		/// Public parameterless constructor, which XmlSerializer needs to create rows when reading
		/// XML; every field keeps its initializer default.
		/// </summary>
		public CInstytucjeZrodlaSfinansowania()
		{

		}
		#endregion
		#region stale static
		public static string OPIS_PODSUMOWANIE = "Suma";
		public static string OPIS_KSP = "Krajowe środki publiczne, w tym";
		public static string LP_KSP = "2.";
		public static string OPIS_BP = "- budżet państwa";
		public static string LP_BP = "2.1.";
		public static string OPIS_BJST = "- budżet jednostek samorządu terytorialnego";
		public static string LP_BJST = "2.2.";
		public static string OPIS_I = "- inne krajowe środki publiczne";
		public static string LP_I = "2.3.";
		public static string OPIS_IFP = "Fundusz pracy";
		public static string LP_IFP = "3.";
		public static string OPIS_OIFRON = "Państwowy Fundusz Rehabilitacji Osób Niepełnosprawnych";
		public static string LP_OIFRON = "4.";
		public static string OPIS_P = "Pozostałe źródła";
		public static string LP_P = "5.";
		public static string OPIS_PP = "- prywatne";
		public static string LP_PP = "5.1.";
		public static string OPIS_SW = "Środki wspólnotowe";
		public static string LP_SW = "1.";
		#endregion
		#region XML
		/// <summary>
		/// Pole XML "OPIS"
		/// Pozycja wiersza
		/// </summary>
		[XmlElement("OPIS")]
		public string OPIS
		{
			set { m_strOpisWiersza = value; }
			get { return m_strOpisWiersza; }
		}
		/// <summary>
		/// Pole XML "WARTOSC_OKRES_ROZLICZENIOWY"
		/// Pole walidowane.
		/// </summary>
		[XmlIgnore]
		public decimal WARTOSC_OKRES_ROZLICZENIOWY
		{
			set 
			{
				// Negative amounts are allowed only on BP, BJST, IFP and IPFRON rows, and zero
				// passes everywhere. Example: -50 on a BP row is stored, while -50 on a PP row
				// throws and leaves the field unchanged.
				if ((value < 0) && !(this.FLAGA_BP || this.FLAGA_BJST || this.FLAGA_IFP || this.FLAGA_IPFRON))
					throw new Exception("Wartość musi być dodatnia");
				m_dWartoscOkresRozliczeniowy = value;
				// Totals are recomputed in this order: KST, then IKSP (which reruns KST), then P,
				// and SUMA last because it reads the P and KST rows just written.
				WyliczKST();
				WyliczIKSP();
				WyliczP();
				WyliczSUMA();
			}
			get { return m_dWartoscOkresRozliczeniowy; }
		}
		/// <summary>
		/// Pole XML "WARTOSC_OKRES_ROZLICZENIOWY"
		/// </summary>
		[XmlElement("WARTOSC_OKRES_ROZLICZENIOWY")]
		public string WARTOSC_OKRES_ROZLICZENIOWY_2_XML
		{
			// Writes straight into the field with no sign check and no recalculation of totals, so
			// loading XML does not touch PARENT.
			set { m_dWartoscOkresRozliczeniowy = CConvert.StringToDecimal(value); }
			get { return CConvert.DecimalToString(m_dWartoscOkresRozliczeniowy); }
		}
		/// <summary>
		/// Pole XML "WARTOSC_KWALIF_AUTOR"
		/// Pole walidowane.
		/// </summary>
		[XmlIgnore]
		public decimal WARTOSC_KWALIF_AUTOR
		{
			set
			{
                // The cap is the settlement amount of the row PARENT returns for the first flag
                // matched in this chain, not this row's own amount. Example: if that BP row holds
                // 1000, setting 1000 passes and 1000.01 throws. Rows with none of these flags are
                // not checked, and there is no lower bound.
                if (FLAGA_BP)
                {
                    CInstytucjeZrodlaSfinansowania bp = PARENT.InstytucjeZrodlaFinansowania_DajWierszBP();
                    if (value > bp.m_dWartoscOkresRozliczeniowy)
                        throw new Exception("Wartość musi być mniejsza lub równa wartości z kolumny <Rozliczane we wniosku>, czyli: " + bp.m_dWartoscOkresRozliczeniowy.ToString());
                }

                else if (FLAGA_BJST)
                {
                    CInstytucjeZrodlaSfinansowania bjst = PARENT.InstytucjeZrodlaFinansowania_DajWierszBJS();
                    if (value > bjst.m_dWartoscOkresRozliczeniowy)
                        throw new Exception("Wartość musi być mniejsza lub równa wartości z kolumny <Rozliczane we wniosku>, czyli: " + bjst.m_dWartoscOkresRozliczeniowy.ToString());
                }
                else if (FLAGA_IFP)
                {
                    CInstytucjeZrodlaSfinansowania ifp = PARENT.InstytucjeZrodlaFinansowania_DajWierszFP();
                    if (value > ifp.m_dWartoscOkresRozliczeniowy)
                        throw new Exception("Wartość musi być mniejsza lub równa wartości z kolumny <Rozliczane we wniosku>, czyli: " + ifp.m_dWartoscOkresRozliczeniowy.ToString());

                }
                else if (FLAGA_IPFRON)
                {
                    CInstytucjeZrodlaSfinansowania ipfron = PARENT.InstytucjeZrodlaFinansowania_DajWierszPFRON();
                    if (value > ipfron.m_dWartoscOkresRozliczeniowy)
                        throw new Exception("Wartość musi być mniejsza lub równa wartości z kolumny <Rozliczane we wniosku>, czyli: " + ipfron.m_dWartoscOkresRozliczeniowy.ToString());
                }
                else if (FLAGA_PP)
                {
                    CInstytucjeZrodlaSfinansowania pp = PARENT.InstytucjeZrodlaFinansowania_DajWierszPP();
                    if (value > pp.m_dWartoscOkresRozliczeniowy)
                        throw new Exception("Wartość musi być mniejsza lub równa wartości z kolumny <Rozliczane we wniosku>, czyli: " + pp.m_dWartoscOkresRozliczeniowy.ToString());
                }
					
				// The value is stored only after the check, so a rejected value leaves the
				// previous amount; totals then refresh in the same order as in the settlement
				// setter.
				m_dWartoscKwalifAutor = value;
				WyliczKST();
				WyliczIKSP();
				WyliczP();
				WyliczSUMA();
			}
			get { return m_dWartoscKwalifAutor; }
		}
		/// <summary>
		/// Pole XML "WARTOSC_KWALIF_AUTOR"
		/// </summary>
		[XmlElement("WARTOSC_KWALIF_AUTOR")]
		public string WARTOSC_KWALIF_AUTOR_2_XML
		{
			// Like the other XML setters, this bypasses the cap and the recomputation.
			set { m_dWartoscKwalifAutor = CConvert.StringToDecimal(value); }
			get { return CConvert.DecimalToString(m_dWartoscKwalifAutor); }
		}
		/// <summary>
		/// Pole XML "WARTOSC_POCZATEK"
		/// Pole walidowane.
		/// </summary>
		[XmlIgnore]
		public decimal WARTOSC_POCZATEK
		{
			set 
			{
				// Unlike the settlement amount, no row type may hold a negative starting amount;
				// zero is accepted.
				if (value < 0)
					throw new Exception("Wartość musi być dodatnia");
				m_dWartoscPoczatek = value;
				WyliczKST();
				WyliczIKSP();
				WyliczP();
				WyliczSUMA();
			}
			get { return m_dWartoscPoczatek; }
		}
		/// <summary>
		/// Pole XML "WARTOSC_POCZATEK"
		/// </summary>
		[XmlElement("WARTOSC_POCZATEK")]
		public string WARTOSC_POCZATEK_2_XML
		{
			set { m_dWartoscPoczatek = CConvert.StringToDecimal(value); }
			get { return CConvert.DecimalToString(m_dWartoscPoczatek); }
		}

        /// <summary>
        /// Adds the P, KST and SW rows column by column into the SUMA row, overwriting its earlier
        /// values. Example: P 100, KST 300 and SW 600 give SUMA 1000 in that column.
        /// </summary>
        private void WyliczSUMA()
        {
            CInstytucjeZrodlaSfinansowania sw_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszSW(); //środki wspólnotowe
            CInstytucjeZrodlaSfinansowania p_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszP(); //wiersz P
            CInstytucjeZrodlaSfinansowania ksp_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszKST(); //wiersz KST
            CInstytucjeZrodlaSfinansowania suma_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszSUMA(); //wiersz SUMA
            suma_.m_dWartoscOkresRozliczeniowy = p_.m_dWartoscOkresRozliczeniowy + ksp_.m_dWartoscOkresRozliczeniowy + sw_.m_dWartoscOkresRozliczeniowy;
            suma_.m_dWartoscPoczatek = p_.m_dWartoscPoczatek + ksp_.m_dWartoscPoczatek + sw_.m_dWartoscPoczatek;
            suma_.m_dWartoscKwalifAutor = p_.m_dWartoscKwalifAutor + ksp_.m_dWartoscKwalifAutor + sw_.m_dWartoscKwalifAutor;

            // Publishes the qualifying-amount total on the parent object.
            PARENT.INSTYTUCJE_KWOTA_KWALI = suma_.m_dWartoscKwalifAutor;
        }
        /// <summary>
        /// Rebuilds the P row as the sum of the PP-flagged rows in PARENT's collection.
        /// </summary>
        private void WyliczP()
        {
            CInstytucjeZrodlaSfinansowania p_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszP();
            // Zeroed first so that repeated calls do not accumulate; with no PP rows, P stays 0.
            // Example: PP rows of 40 and 60 give 100.
            p_.m_dWartoscOkresRozliczeniowy = 0;
            p_.m_dWartoscPoczatek = 0;
            p_.m_dWartoscKwalifAutor = 0;

            foreach (CInstytucjeZrodlaSfinansowania elem in PARENT.InstytucjeZrodlaFinansowania)
            {
                if (elem.FLAGA_PP)
                {
                    p_.m_dWartoscOkresRozliczeniowy += elem.m_dWartoscOkresRozliczeniowy;
                    p_.m_dWartoscPoczatek += elem.m_dWartoscPoczatek;
                    p_.m_dWartoscKwalifAutor += elem.m_dWartoscKwalifAutor;
                }
            }
        }
        /// <summary>
        /// Rebuilds the IKSP row from the IFP and IPFRON rows, zeroing it first like the other
        /// passes.
        /// </summary>
        private void WyliczIKSP()
        {
            CInstytucjeZrodlaSfinansowania iksp_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszIKSP();
            iksp_.m_dWartoscOkresRozliczeniowy = 0;
            iksp_.m_dWartoscPoczatek = 0;
            iksp_.m_dWartoscKwalifAutor = 0;

            foreach (CInstytucjeZrodlaSfinansowania elem in PARENT.InstytucjeZrodlaFinansowania)
            {
                if (elem.FLAGA_IFP || elem.FLAGA_IPFRON)
                {
                    iksp_.m_dWartoscOkresRozliczeniowy += elem.m_dWartoscOkresRozliczeniowy;
                    iksp_.m_dWartoscPoczatek += elem.m_dWartoscPoczatek;
                    iksp_.m_dWartoscKwalifAutor += elem.m_dWartoscKwalifAutor;
                }
            }
            // Refreshes the KST row as well, so each call of this method leaves both rows current.
            WyliczKST();
        }
        /// <summary>
        /// Rebuilds the KST row as the sum of rows flagged BP, BJST or I. Example: BP 500, BJST 200
        /// and I 100 give 800.
        /// </summary>
        private void WyliczKST()
        {
            CInstytucjeZrodlaSfinansowania ksp_ = PARENT.InstytucjeZrodlaFinansowania_DajWierszKST();
            ksp_.m_dWartoscOkresRozliczeniowy = 0;
            ksp_.m_dWartoscPoczatek = 0;
            ksp_.m_dWartoscKwalifAutor = 0;

            foreach (CInstytucjeZrodlaSfinansowania elem in PARENT.InstytucjeZrodlaFinansowania)
            {
                // A row carrying several of these flags is counted once here, but it may also be
                // counted by the IKSP or P pass if it carries their flags.
                if (elem.FLAGA_BP || elem.FLAGA_BJST || elem.FLAGA_I)
                {
                    ksp_.m_dWartoscOkresRozliczeniowy += elem.m_dWartoscOkresRozliczeniowy;
                    ksp_.m_dWartoscPoczatek += elem.m_dWartoscPoczatek;
                    ksp_.m_dWartoscKwalifAutor += elem.m_dWartoscKwalifAutor;
                }
            }
        }
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm sumującym
        /// </summary>
        [XmlElement("FLAGA_SUMA")]
        public bool FLAGA_SUMA
        {
            // Flags are independent bools, and nothing enforces exactly one per row. No method
            // here reads FLAGA_SUMA, FLAGA_KSP, FLAGA_P or FLAGA_SW; the aggregate rows are
            // reached through PARENT instead.
            get{return this.m_bFlagaSUMA;}
            set{this.m_bFlagaSUMA = value;}
        }
        bool m_bFlagaSUMA = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm KSP
        /// </summary>
        [XmlElement("FLAGA_KSP")]
        public bool FLAGA_KSP
        {
            get{return this.m_bFlagaKSP;}
            set{this.m_bFlagaKSP = value;}
        }
        bool m_bFlagaKSP = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm BP
        /// </summary>
        [XmlElement("FLAGA_BP")]
        public bool FLAGA_BP
        {
            // Read by the negative-amount exception, the qualifying-amount cap and the KST sum.
            get{return this.m_bFlagaBP;}
            set{this.m_bFlagaBP = value;}
        }
        bool m_bFlagaBP = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm BJST
        /// </summary>
        [XmlElement("FLAGA_BJST")]
        public bool FLAGA_BJST
        {
            get{return this.m_bFlagaBJST;}
            set{this.m_bFlagaBJST = value;}
        }
        bool m_bFlagaBJST = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm I
        /// </summary>
        [XmlElement("FLAGA_I")]
        public bool FLAGA_I
        {
            get{return this.m_bFlagaI;}
            set{this.m_bFlagaI = value;}
        }
        bool m_bFlagaI = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm IFP
        /// </summary>
        [XmlElement("FLAGA_IFP")]
        public bool FLAGA_IFP
        {
            // Read by the negative-amount exception, the qualifying-amount cap and the IKSP sum.
            get{return this.m_bFlagaIFP;}
            set{this.m_bFlagaIFP = value;}
        }
        bool m_bFlagaIFP = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm IPFRON
        /// </summary>
        [XmlElement("FLAGA_IPFRON")]
        public bool FLAGA_IPFRON
        {
            get{return this.m_bFlagaIPFRON;}
            set{this.m_bFlagaIPFRON = value;}
        }
        bool m_bFlagaIPFRON = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm P
        /// </summary>
        [XmlElement("FLAGA_P")]
        public bool FLAGA_P
        {
            get{return this.m_bFlagaP;}
            set{this.m_bFlagaP = value;}
        }
        bool m_bFlagaP = false;
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm PP
        /// </summary>
        [XmlElement("FLAGA_PP")]
        public bool FLAGA_PP
        {
            // Read by the cap and the P sum; PP rows may not go negative in the settlement column.
            get{return this.m_bFlagaPP;}
            set{this.m_bFlagaPP = value;}
        }
        bool m_bFlagaPP = false;
        /// <summary>
        /// Pole informujące jaki wiersz jest w Strukturze Dokumentu Elektronicznego.
        /// </summary>
        [XmlElement("LP")]
        public string LP
        {
            // Free row-number text such as the LP_ constants; no code here checks it against the
            // flags.
            get{return this.m_strLP;}
            set{this.m_strLP = value;}
        }
        /// <summary>
        /// Pole informuje czy wiersz jest wierszm SW
        /// </summary>
        [XmlElement("FLAGA_SW")]
        public bool FLAGA_SW
        {
            // SW rows enter SUMA directly and have no aggregate pass of their own.
            get{return this.m_bFlagaSW;}
            set{this.m_bFlagaSW = value;}
        }
        bool m_bFlagaSW = false;
		#endregion
    }
}
