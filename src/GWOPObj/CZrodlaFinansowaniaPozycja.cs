/*
 * One row of the financing-sources table. Each row has a description, an LP label, two amounts
 * (the settlement period and the total since the project start) and flags that say which summary
 * row it feeds. The numeric setters check the sign and then rebuild every summary row of the
 * parent application. They do this by scanning PARENT.ZrodlaFinansowania, so they need PARENT to
 * be set. The XML string properties write the fields directly, with no check and no recalculation.
 * A loaded file therefore keeps the stored sums as they are and does not need PARENT while it is
 * read.
 */
using System;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
	/// <summary>
	/// "ZRODLA_FINANSOWANIA" - źródła finansowania wydatków z zestawienia dokumentów
	/// </summary>
	[Serializable, XmlRoot(ElementName = "ZRODLA_FINANSOWANIA_POZYCJA", IsNullable = false)]
	public class CZrodlaFinansowaniaPozycja : CWniosekPozycjaBase
	{
		#region atrybuty
		string m_strOpisWiersza = "";
		decimal m_dWartoscOkresRozliczeniowy = Convert.ToDecimal(0);
		decimal m_dWartoscPoczatek = Convert.ToDecimal(0);
		string m_strLP = "";
		bool m_bFlagaSUMA = false;
		bool m_bFlagaKSP = false;
		bool m_bFlagaBP = false;
		bool m_bFlagaBJST = false;
		bool m_bFlagaI = false;
		bool m_bFlagaIFP = false;
		bool m_bFlagaIPFRON = false;
		bool m_bFlagaP = false;
		bool m_bFlagaPP = false;
		#endregion

		#region stale static
		/// <summary>
		/// The descriptions are taken from CInstytucjeZrodlaSfinansowania so that both tables show
		/// the same labels. The LP strings are the numbering shown beside each row.
		/// </summary>
		public static string OPIS_PODSUMOWANIE = CInstytucjeZrodlaSfinansowania.OPIS_PODSUMOWANIE;
		public static string OPIS_KSP = CInstytucjeZrodlaSfinansowania.OPIS_KSP;
		public static string LP_KSP = "1.";
		public static string OPIS_BP = CInstytucjeZrodlaSfinansowania.OPIS_BP;
		public static string LP_BP = "1.1.";
		public static string OPIS_BJST = CInstytucjeZrodlaSfinansowania.OPIS_BJST;
		public static string LP_BJST = "1.2.";
		public static string OPIS_I = CInstytucjeZrodlaSfinansowania.OPIS_I;
		public static string LP_I = "1.3.";
		public static string OPIS_IFP = CInstytucjeZrodlaSfinansowania.OPIS_IFP;
		public static string LP_IFP = "2.";
		public static string OPIS_OIFRON = CInstytucjeZrodlaSfinansowania.OPIS_OIFRON;
		public static string LP_OIFRON = "3.";
		public static string OPIS_P = CInstytucjeZrodlaSfinansowania.OPIS_P;
		public static string LP_P = "4.";
		public static string OPIS_PP = CInstytucjeZrodlaSfinansowania.OPIS_PP;
		public static string LP_PP = "4.1.";
		#endregion

		#region XML
		/// <summary>
		/// Pole XML "OPIS"
		/// </summary>
		[XmlElement("OPIS")]
		public string OPIS
		{
			set { m_strOpisWiersza = value; }
			get { return m_strOpisWiersza; }
		}

		/// <summary>
		/// Wartość w okresie rozliczeniowym (suma dokumentów o danym źródle finansowania).
		/// </summary>
		[XmlIgnore]
		public decimal WARTOSC_OKRES_ROZLICZENIOWY
		{
			set
			{
				// A negative amount is allowed only on rows flagged BP, BJST, IFP or IPFRON. On
				// any other row, for example a PP row or a summary row, -1 throws before the field
				// changes.
				if ((value < 0) && !(this.FLAGA_BP || this.FLAGA_BJST || this.FLAGA_IFP || this.FLAGA_IPFRON))
					throw new Exception("Wartość musi być dodatnia");
				m_dWartoscOkresRozliczeniowy = value;
				// Every write to either amount recalculates all four summary rows, not only the
				// ones that this row feeds.
				WyliczSumy();
			}
			get { return m_dWartoscOkresRozliczeniowy; }
		}

		[XmlElement("WARTOSC_OKRES_ROZLICZENIOWY")]
		public string WARTOSC_OKRES_ROZLICZENIOWY_2_XML
		{
			// The XML path bypasses both the sign check and WyliczSumy, so a negative value read
			// from a file is kept as it is.
			set { m_dWartoscOkresRozliczeniowy = CConvert.StringToDecimal(value); }
			get { return CConvert.DecimalToString(m_dWartoscOkresRozliczeniowy); }
		}

		/// <summary>
		/// Wartość od początku realizacji projektu.
		/// </summary>
		[XmlIgnore]
		public decimal WARTOSC_POCZATEK
		{
			set
			{
				// Unlike the period amount, this amount rejects any negative value, whatever the
				// flags are.
				if (value < 0)
					throw new Exception("Wartość musi być dodatnia");
				m_dWartoscPoczatek = value;
				WyliczSumy();
			}
			get { return m_dWartoscPoczatek; }
		}

		[XmlElement("WARTOSC_POCZATEK")]
		public string WARTOSC_POCZATEK_2_XML
		{
			set { m_dWartoscPoczatek = CConvert.StringToDecimal(value); }
			get { return CConvert.DecimalToString(m_dWartoscPoczatek); }
		}

		/// <summary>
		/// Podsumowania: I = IFP + IPFRON, KSP = BP + BJST + I, P = PP, SUMA = P + KSP.
		/// </summary>
		private void WyliczSumy()
		{
			Sumuj(PARENT.DajWierszIKS(), w => w.FLAGA_IFP || w.FLAGA_IPFRON);
			Sumuj(PARENT.DajWierszKSP(), w => w.FLAGA_BP || w.FLAGA_BJST || w.FLAGA_I);
			Sumuj(PARENT.DajWierszP(), w => w.FLAGA_PP);
			Sumuj(PARENT.DajWierszSUMA(), w => w.FLAGA_P || w.FLAGA_KSP);
		}

		private void Sumuj(CZrodlaFinansowaniaPozycja suma, Predicate<CZrodlaFinansowaniaPozycja> skladnik)
		{
			// The summary row is cleared and refilled from the fields, not through the properties.
			// This avoids the sign check and avoids calling WyliczSumy again from inside itself.
			// Both amounts are recomputed together, even when only one of them changed.
			suma.m_dWartoscOkresRozliczeniowy = 0;
			suma.m_dWartoscPoczatek = 0;
			foreach (CZrodlaFinansowaniaPozycja elem in PARENT.ZrodlaFinansowania)
			{
				if (skladnik(elem))
				{
					suma.m_dWartoscOkresRozliczeniowy += elem.m_dWartoscOkresRozliczeniowy;
					suma.m_dWartoscPoczatek += elem.m_dWartoscPoczatek;
				}
			}
		}

		[XmlElement("LP")]
		public string LP
		{
			get { return this.m_strLP; }
			set { this.m_strLP = value; }
		}

		[XmlElement("FLAGA_SUMA")]
		public bool FLAGA_SUMA
		{
			get { return this.m_bFlagaSUMA; }
			set { this.m_bFlagaSUMA = value; }
		}

		[XmlElement("FLAGA_KSP")]
		public bool FLAGA_KSP
		{
			get { return this.m_bFlagaKSP; }
			set { this.m_bFlagaKSP = value; }
		}

		[XmlElement("FLAGA_BP")]
		public bool FLAGA_BP
		{
			get { return this.m_bFlagaBP; }
			set { this.m_bFlagaBP = value; }
		}

		[XmlElement("FLAGA_BJST")]
		public bool FLAGA_BJST
		{
			get { return this.m_bFlagaBJST; }
			set { this.m_bFlagaBJST = value; }
		}

		[XmlElement("FLAGA_I")]
		public bool FLAGA_I
		{
			get { return this.m_bFlagaI; }
			set { this.m_bFlagaI = value; }
		}

		[XmlElement("FLAGA_IFP")]
		public bool FLAGA_IFP
		{
			get { return this.m_bFlagaIFP; }
			set { this.m_bFlagaIFP = value; }
		}

		[XmlElement("FLAGA_IPFRON")]
		public bool FLAGA_IPFRON
		{
			get { return this.m_bFlagaIPFRON; }
			set { this.m_bFlagaIPFRON = value; }
		}

		[XmlElement("FLAGA_P")]
		public bool FLAGA_P
		{
			get { return this.m_bFlagaP; }
			set { this.m_bFlagaP = value; }
		}

		[XmlElement("FLAGA_PP")]
		public bool FLAGA_PP
		{
			get { return this.m_bFlagaPP; }
			set { this.m_bFlagaPP = value; }
		}
		#endregion
	}
}
