/*
 * Models one row of an education-level table with two KMO counters, Mr and Mp. Setting
 * Wyksztalcenie derives the label and LP. Editing the K or M part of either counter on one of the
 * four detail rows rebuilds the parent's "Ogolne" total row by adding the four detail rows'
 * counters. The O parts do not trigger this rebuild.
 */
using System;
using System.Collections.Generic;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
	/// <summary>
	/// "ZAL2_4"
	/// </summary>
	[Serializable, XmlRoot(ElementName = "ZAL2_4_POZYCJA", IsNullable = false)]
	public class CZal2_4Pozycja : CWniosekPozycjaBase
	{

		/// <summary>
		/// Standardowy konstruktor wymagany przez .NET.
		/// Używany przez deserializer.
		/// </summary>
        private CZal2_4Pozycja()
        {
        }

        /// <summary>
        /// Tworzy nowy CZal2_4Pozycja określonego rodzaju.
        /// </summary>
        /// <param name="wyksztalcenie">Rodzaj pozycji.</param>
        public CZal2_4Pozycja(CWniosek.Zal2_Wyksztalcenie wyksztalcenie, CWniosek parent)
		{
			this.Wyksztalcenie = wyksztalcenie;
            this.PARENT = parent;
		}

		#region atrybuty

		int m_Lp;
		/// <summary>
		/// Pole XML "LP"
		/// </summary>
		[XmlElement("LP")]
		public int Lp
		{
			set { m_Lp = value; }
			get { return m_Lp; }
		}

		CWniosek.Zal2_Wyksztalcenie m_Wyksztalcenie;
		/// <summary>
		/// Pole XML "WYKSZTALCENIE"
		/// 	<example>"CWniosek.Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze" to "CWniosek.Zal2_Wyksztalcenie.Ogolne"</example>
		/// </summary>
		[XmlElement("WYKSZTALCENIE")]
		public CWniosek.Zal2_Wyksztalcenie Wyksztalcenie
		{
			// The order matters only in that both derived values read the new m_Wyksztalcenie. An
			// unlisted value makes the text lookup throw after the field has already changed.
			set { m_Wyksztalcenie = value; UstawWyksztalcenieTekst(); UstawLp(); }
			get { return m_Wyksztalcenie; }
		}

		string m_Wyksztalcenie_Tekst;
		/// <summary>
		/// Pole XML "WYKSZTALCENIE_TEKST"
		///  	<example>"podstawowe, gimnazjalne i niższe" to "ogółem"</example>
		/// </summary>
		[XmlElement("WYKSZTALCENIE_TEKST")]
		public string Wyksztalcenie_Tekst
		{
			// Deserialized text is dropped, which keeps the label consistent with Wyksztalcenie.
			set { /* ustawiane przez Wyksztalcenie */ }
			get { return m_Wyksztalcenie_Tekst; }
		}

		private string DajWyksztalcenieTekst()
		{
			switch (Wyksztalcenie)
			{
				case CWniosek.Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze:
					return "podstawowe, gimnazjalne i niższe";
				case CWniosek.Zal2_Wyksztalcenie.Ponadgimnazjalne:
					return "ponadgimnazjalne";
				case CWniosek.Zal2_Wyksztalcenie.Pomaturalne:
					return "pomaturalne";
				case CWniosek.Zal2_Wyksztalcenie.Wyzsze:
					return "wyższe";
				case CWniosek.Zal2_Wyksztalcenie.Ogolne:
					return "ogółem";

				default:
					// Any enum value other than the five listed throws NotImplementedException,
					// which also surfaces from the Wyksztalcenie setter.
					throw new NotImplementedException();
			}
		}

		private void UstawWyksztalcenieTekst()
		{
			m_Wyksztalcenie_Tekst = DajWyksztalcenieTekst();
		}

		private void UstawLp()
		{
			// LP is the enum's underlying integer, so reordering or renumbering Zal2_Wyksztalcenie
			// changes the printed row numbers.
			Lp = (int)Wyksztalcenie;
		}

		#region Miesieczny

		CWniosek.KMO m_Mr = new CWniosek.KMO(CWniosek.Zal2_Okres.Mr);
		[XmlIgnore]
		public CWniosek.KMO Mr
		{
			// Assigning a new object here does not recompute the total; the rebuild below uses
			// this setter on the total row for that reason.
			set { m_Mr = value; }
			get { return m_Mr; }
		}

		[XmlElement("MR_K")]
		public uint? Mr_K
		{
			// Each K or M edit recomputes the total row immediately, so during deserialization the
			// total is rebuilt once for each such element read on a row that already has a parent.
			set { m_Mr.K = value; WyliczOgolemPionowo(); }
			get { return m_Mr.K; }
		}

		[XmlElement("MR_M")]
		public uint? Mr_M
		{
			set { m_Mr.M = value; WyliczOgolemPionowo(); }
			get { return m_Mr.M; }
		}

		[XmlElement("MR_O")]
		public uint? Mr_O
		{
			// The O part is stored without triggering the total rebuild.
			set { m_Mr.O = value; }
			get { return m_Mr.O; }
		}

		#endregion Miesieczny
		#region Pierwotny

		CWniosek.KMO m_Mp = new CWniosek.KMO(CWniosek.Zal2_Okres.Mp);
		[XmlIgnore]
		public CWniosek.KMO Mp
		{
			set { m_Mp = value; }
			get { return m_Mp; }
		}

		[XmlElement("MP_K")]
		public uint? Mp_K
		{
			set { m_Mp.K = value; WyliczOgolemPionowo(); }
			get { return m_Mp.K; }
		}

		[XmlElement("MP_M")]
		public uint? Mp_M
		{
			set { m_Mp.M = value; WyliczOgolemPionowo(); }
			get { return m_Mp.M; }
		}

		[XmlElement("MP_O")]
		public uint? Mp_O
		{
			set { m_Mp.O = value; }
			get { return m_Mp.O; }
		}

		#endregion Pierwotny

		private void WyliczOgolemPionowo()
		{
			// Rows created by the deserialization constructor have no parent yet, so nothing is
			// summed.
			if (PARENT == null)
				return;

			// Only the four detail rows feed the total; an edit on the Ogolne row itself changes
			// nothing else, which prevents the total from re-summing into itself.
			if (this.Wyksztalcenie == CWniosek.Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze
				|| this.Wyksztalcenie == CWniosek.Zal2_Wyksztalcenie.Ponadgimnazjalne || this.Wyksztalcenie == CWniosek.Zal2_Wyksztalcenie.Pomaturalne
				|| this.Wyksztalcenie == CWniosek.Zal2_Wyksztalcenie.Wyzsze)
			{
				// Each row is looked up in the parent by its education value, so the parent must
				// hold one row for each of the five values.
				var podst = PARENT.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze);
				var gimn = PARENT.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Ponadgimnazjalne);
				var posw = PARENT.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Pomaturalne);
				var wyz = PARENT.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze);
				var ogolem = PARENT.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Ogolne);

				// The total's counters are replaced by new objects produced by the KMO + operator
				// rather than edited in place, so earlier references to ogolem.Mr keep the old
				// numbers.
				ogolem.Mr = podst.Mr + gimn.Mr + posw.Mr + wyz.Mr;
				ogolem.Mp = podst.Mp + gimn.Mp + posw.Mp + wyz.Mp;
			}
		}

		#endregion atrybuty
		/// <summary>
		/// This is a lazy iterator that yields Mr and then Mp at enumeration time.
		/// </summary>
		public IEnumerable<CWniosek.KMO> DajKMO()
		{
			yield return Mr;
			yield return Mp;
        }
    }
}
