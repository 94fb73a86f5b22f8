/*
 * Extends the partial payment-claim class with attachment 2, the progress report. Zal2_Typ decides
 * which sections of the attachment are available, and the Zal2_Dostepne flags derived from it
 * decide which section checks SprawdzZalacznik2 runs. EnsureZalacznik2Initialized either prepares
 * an empty claim or brings a loaded one up to date. The copy and recover pairs let every section
 * be backed up and restored together. SprawdzWskaznikiPOKLPostepRzeczowy matches the indicators of
 * the newest listed claim against the rows of table 6. Nested helper classes do bitwise tests and
 * conversions on the flag enums Type6 and TypeOfRow6.
 */
using System;
using System.Windows.Forms;
using OMDictionaries;
using OMErrorHelper;
using System.Xml.Serialization;
using System.Data;
using GWPBaseObj;
using System.Collections.Generic;

namespace GWOPObj
{
	/// <summary>
	/// ========================================================
	///                    OBIEKT BIZNESOWY
	///              Klasa wniosku o płatność.
	/// ========================================================
	/// Description: W klasie znajdują się zmienne odpowiadające 
	/// zawartości pliku XML wniosku.
	/// ========================================================
	/// </summary>
	public partial class CWniosek : CWniosekBase
	{
		#region WSKAŹNIKI POKL - POSTĘP RZECZOWY

		/// <summary>
		/// Only the newest header's indicators are checked. A mismatch goes to ostrzezenia as a
		/// warning. Only a header without a date goes to bledy as an error.
		/// </summary>
		public void SprawdzWskaznikiPOKLPostepRzeczowy(ref List<CError> bledy, ref List<CError> ostrzezenia, Type typeInstytucje, CSlownik wskaznikiPOKL)
		{
			string formatKomunikatu = "Wartość wskaźnika '{0}' nie równa się odpowidającej mu wartości wskaźnika z tabeli nr 7 postępu rzeczowego.";
			string slownik = "WSKAŹNIKI POKL: ";
			string formularz = "INSTYTUCJE POŚREDNICZĄCE: ";
			string error_control_text = "lblWskzaznikPOKLPostepError";
			string error_info = null;
			CWskaznikPOKLPostepRzeczowy ostatniWniosek = null;

			#region headery, wyszukiwanie najnowszej daty wniosku

			List<CWskaznikPOKLPostepRzeczowy> headers = Wskazniki_POKLPostepRzeczowy.FindAll(a => a.IsHeader);
			if (headers != null && headers.Count > 0)
			{
				foreach (CWskaznikPOKLPostepRzeczowy naglowek in headers)
				{
					// A header without a date is reported and can never become the newest claim.
					// So ostatniWniosek only ever holds headers with a date.
					if (naglowek.WniosekZaOkresDo == null)
					{
						bledy.Add(new CError(error_control_text,
																 "Brak daty w wierszu: " + naglowek.WniosekId,
																 formularz + slownik + "Brak daty w wierszu: " + naglowek.WniosekId,
																 typeInstytucje));
						continue;
					}
					// A header replaces the current pick only if its date is strictly later. With
					// two headers on the same date, the first one in list order is kept.
					if (ostatniWniosek != null && !(ostatniWniosek.WniosekZaOkresDo < naglowek.WniosekZaOkresDo))
						continue;
					ostatniWniosek = naglowek;
				}

				// All headers lacked a date, so there is nothing to compare against. The date
				// errors already added stay in bledy.
				if (ostatniWniosek == null)
					return;

				#endregion

				#region sprawdzanie wskaźników wniosku o największej dacie

				List<CWskaznikPOKLPostepRzeczowy> wskazniki = Wskazniki_POKLPostepRzeczowy.FindAll(a => a.WniosekId == ostatniWniosek.WniosekId && !a.IsHeader);

				if (wskazniki.Count > 0)
				{
					foreach (CWskaznikPOKLPostepRzeczowy wskaznik in wskazniki)
					{
						// Doubling the single quotes keeps a code containing an apostrophe valid
						// inside the DataTable.Select filter. For example, O'K becomes kod='O''K'.
						string query = String.Format("kod='{0}'", Convert.ToString((object)wskaznik.Kod).Replace("'", "''"));
						DataRow[] row = wskaznikiPOKL.DataTable.Select(query);
						// Dictionary entries without an lp value have no table 6 row and are
						// skipped silently. A missing wiersz column value is passed as 0.
						if (row != null && row.Length > 0 && row[0]["lp"] != DBNull.Value)
						{
							CZal2_6Pozycja wiersz = DajWiersz_Zal2_6_byWiersz(PRIORYTET, DZIALANIE, Convert.ToInt32(row[0]["lp"]), row[0]["wiersz"] == DBNull.Value ? 0 : Convert.ToInt32(row[0]["wiersz"]));
							if (wiersz != null)
							{
								// Each indicator is compared with the column matching its Typ:
								// Ogolem with O, Kobiety with K, Mezczyzni with M. The comparison
								// uses the Mp part of the row.
								if (wskaznik.Typ == CWskaznikPOKLType.Ogolem)
									if (wiersz.Row.MrMp.Mp.O.Number != wskaznik.WartoscOsiagnieta)
									{
										error_info = String.Format(formatKomunikatu, wskaznik.Nazwa);
										ostrzezenia.Add(new CError(error_control_text,
																								 error_info,
																								 formularz + slownik + error_info,
																								 typeInstytucje));
										continue;
									}
								if (wskaznik.Typ == CWskaznikPOKLType.Kobiety)
									if (wiersz.Row.MrMp.Mp.K.Number != wskaznik.WartoscOsiagnieta)
									{
										error_info = String.Format(formatKomunikatu, wskaznik.Nazwa);
										ostrzezenia.Add(new CError(error_control_text,
																								 error_info,
																								 formularz + slownik + error_info,
																								 typeInstytucje));
										continue;
									}
								if (wskaznik.Typ == CWskaznikPOKLType.Mezczyzni)
									if (wiersz.Row.MrMp.Mp.M.Number != wskaznik.WartoscOsiagnieta)
									{
										error_info = String.Format(formatKomunikatu, wskaznik.Nazwa);
										ostrzezenia.Add(new CError(error_control_text,
																								 error_info,
																								 formularz + slownik + error_info,
																								 typeInstytucje));
									}
							}
						}
					}
				}
			}
			#endregion
		}
		#endregion
		/// <summary>
		/// Nazwa właściwości ogólnego obiektu dla wniosku.
		/// </summary>
		[XmlElement("ZAL2_TYP")]
		public Zal2_Typy? Zal2_Typ
		{
			get { return m_Zal2_Typ; }
			set { m_Zal2_Typ = value; }
		}
		
		/// <summary>
		/// Derived from Zal2_Typ, so its value is written to XML. The empty setter throws away any
		/// value read back, so the stored type always wins. With no type chosen, all four
		/// availability flags are false.
		/// </summary>
		[XmlElement("ZAL2_DOSTEPNE_1A")]
		public bool Zal2_Dostepne_1A
		{
			get { return Zal2_Typ==Zal2_Typy.NieDotyczy; }
			set { }
		}
		
		[XmlElement("ZAL2_DOSTEPNE_1B")]
		public bool Zal2_Dostepne_1B
		{
			get { return Zal2_Typ==Zal2_Typy.WieloletnieProjektySystemowe; }
			set { }
		}

		[XmlElement("ZAL2_DOSTEPNE_2345")]
		public bool Zal2_Dostepne_2345
		{
			// Sections 2 to 5 share one flag and are checked together in SprawdzZalacznik2.
			get { return Zal2_Typ==Zal2_Typy.WieloletnieProjektySystemowe || Zal2_Typ==Zal2_Typy.NieDotyczy; }
			set { }
		}
		
		[XmlElement("ZAL2_DOSTEPNE_6")]
		public bool Zal2_Dostepne_6
		{
			// Section 6 is the only one available for ProjektyBadawczePromocyjnoInformacyjne. The
			// other two types include it as well.
			get { return Zal2_Typ==Zal2_Typy.ProjektyBadawczePromocyjnoInformacyjne || Zal2_Typ==Zal2_Typy.WieloletnieProjektySystemowe || Zal2_Typ==Zal2_Typy.NieDotyczy; }
			set { }
		}

		/// <summary>
		/// A null Zal2_Typ is treated as a fresh claim, and all sections are initialised from
		/// scratch. A claim that already has a type keeps its data. Its dictionaries are synced and
		/// missing table 6 rows are added before row visibility is recalculated. Missing rows in
		/// section 4 are filled in for both branches.
		/// </summary>
		internal void EnsureZalacznik2Initialized()
		{
			if (Zal2_Typ == null)
			{
				//pusty wniosek, nie inicjalizowany z WF
				InicjujZalacznik2();
				Zalacznik2_6_UstawWidocznoscWierszy(PROJEKT_DZIALANIE);
				Zalacznik2_8_UstawWidoczneWiersze();

				//wypelnienie wierszami wlasnymi
				Zalacznik2_8_UstawWierszeUzytkownika();
			}
			else
			{
				//poprawa wersji wniosku ze wzgledu na brakujace wpisy w combo, dodatkowe wiersze w zal6 i przeliczanie
				SynchronizujSlowniki();
				// Extra rows are added before visibility is set, so the visibility step also
				// covers the new rows.
				Zalacznik2_6_UstawDodatkoweWiersze();
				Zalacznik2_6_UstawWidocznoscWierszy(PROJEKT_DZIALANIE);
				Zalacznik2_8_UstawWidoczneWiersze();
				Zalacznik2_8_UstawWierszeUzytkownika();
			}
			//brakujace wiersze
			Zalacznik2_4_InicjalizujBrakujaceWiersze();
		}

		public void InicjujZalacznik2()
		{
			// Clearing the type first makes every Zal2_Dostepne flag false until a type is chosen
			// again.
			Zal2_Typ = null;
			
			InicjujZalacznik2_1a();
			InicjujZalacznik2_1b();
			InicjujZalacznik2_2();
			InicjujZalacznik2_3();
			InicjujZalacznik2_4();
			InicjujZalacznik2_5();
			InicjujZalacznik2_6();
			InicjujZalacznik2_7();
			InicjujZalacznik2_8();
		}

		private void sprawdzDaneOgolneZal2(List<CError> bledy, Type typeZalacznik2Form)
		{
			string controlName = "labelError1";
			string caption1 = "Dane ogólne: ";
			string caption2 = "POSTĘP RZECZOWY: ";
			string warningText = "Nie zaznaczono w zakładce Dane ogólne";
			// Having no type is reported as an error and not as a warning. This check runs whether
			// or not flagaZalaczniki is set.
			if (Zal2_Typ == null)
				bledy.Add(new CError(controlName, warningText, caption2 + caption1 + warningText, typeZalacznik2Form));
		}

		private void SprawdzZalacznik2(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form, bool flagaZalaczniki)
		{
			sprawdzDaneOgolneZal2(bledy, typeZalacznik2Form);
			// Without flagaZalaczniki only the missing-type check runs. For example, with
			// WieloletnieProjektySystemowe the checks for 1B, 2 to 5 and 6 run. With NieDotyczy,
			// 1A replaces 1B.
			if (flagaZalaczniki)
			{
				if (Zal2_Dostepne_1A)
					SprawdzZalacznik2_1a(bledy, ostrzezenia, typeZalacznik2Form);
				if (Zal2_Dostepne_1B)
					SprawdzZalacznik2_1b(bledy, ostrzezenia, typeZalacznik2Form);
				if (Zal2_Dostepne_2345)
				{
					SprawdzZalacznik2_2(bledy, ostrzezenia, typeZalacznik2Form);
					SprawdzZalacznik2_3(bledy, ostrzezenia, typeZalacznik2Form);
					SprawdzZalacznik2_4(bledy, ostrzezenia, typeZalacznik2Form);
					SprawdzZalacznik2_5(bledy, ostrzezenia, typeZalacznik2Form);
				}
				if (Zal2_Dostepne_6)
					SprawdzZalacznik2_6(bledy, ostrzezenia, typeZalacznik2Form);
				if (Zal2_Dostepne_7)
					SprawdzZalacznik2_7(bledy, ostrzezenia, typeZalacznik2Form);
				if (!Zal2_8_NieDotyczy)
					SprawdzZalacznik2_8(bledy, ostrzezenia, typeZalacznik2Form);
			}
		}

		#region oryginalne wartosci do backup

		/// <summary>
		/// Snapshots every section, 1a through 8, in the same order that
		/// RecoverAttachement2FromCopy restores them.
		/// </summary>
		public void CreateAttachement2Copy()
		{
			CreateZal21aCopy();
			CreateZal21bCopy();
			CreateZal22Copy();
			CreateZal23Copy();
			CreateZal24Copy();
			CreateZal25Copy();
			CreateZal26Copy();
			CreateZal27Copy();
			CreateZal28Copy();
		}

		public void RecoverAttachement2FromCopy()
		{
			RecoverZal21aFromCopy();
			RecoverZal21bFromCopy();
			RecoverZal22FromCopy();
			RecoverZal23FromCopy();
			RecoverZal24FromCopy();
			RecoverZal25FromCopy();
			RecoverZal26FromCopy();
			RecoverZal27FromCopy();
			RecoverZal28FromCopy();
		}

		#endregion

		#region zalacznik 2: 3.Postep rzeczowy

		/// <summary>
		/// Lista pozycji postępu rzeczowego.
		/// </summary>
		[XmlIgnoreAttribute]
		public List<CPostepRzeczowyPozycja> PostepRzeczowy
		{
			// Created on first read, so callers and the XML getter below never get null.
			get
			{
				if (m_listPostepRzeczowy == null)
					m_listPostepRzeczowy = new List<CPostepRzeczowyPozycja>();
				return m_listPostepRzeczowy;
			}
			set { m_listPostepRzeczowy = value; }
		}

		/// <summary>
		/// Metoda konwertująca listę do tablicy. Tablica jest serializowalna nie tak jak lista.
		/// </summary>
		[XmlElement("POSTEP_RZECZOWY")]
		public CPostepRzeczowyPozycja[] PostepRzeczowyPozycje2XML
		{
			// XmlSerializer writes this array in place of the XmlIgnore list. The getter hands out
			// a new array on every read, so changing its slots does not change the list.
			get
			{
				CPostepRzeczowyPozycja[] itemArr = new CPostepRzeczowyPozycja[PostepRzeczowy.Count];
				PostepRzeczowy.CopyTo(itemArr);
				return itemArr;
			}
			set
			{
				// A null array leaves the current list untouched. Otherwise the list is replaced,
				// and each item gets PARENT pointing back to this claim.
				if (value != null)
				{
					PostepRzeczowy.Clear();
					foreach (CPostepRzeczowyPozycja item in value)
					{
						item.PARENT = this;
						PostepRzeczowy.Add(item);
					}
				}
			}
		}

		private void PostepRzeczowy_UsunZadanie(String opis)
		{
			// If several items have the same OPIS, the index of the last match is the one removed.
			// On an empty list, RemoveAt throws ArgumentOutOfRangeException.
			int index = 0;
			foreach (CPostepRzeczowyPozycja itemPostepRzeczowy in PostepRzeczowy)
			{
				if (itemPostepRzeczowy.OPIS == opis)
					index = PostepRzeczowy.IndexOf(itemPostepRzeczowy);
			}
			PostepRzeczowy.RemoveAt(index);
		}
		#endregion

		#region parametry zalacznika 2 tabela 4.Ogolny opis zadania i postepu rzeczowego

		/// <summary>
		/// Właściwość przechowująca string zawarty w pkt. Planowany przebieg realizacji projektu.
		/// </summary>
		[XmlElement("PLANOWANY_PRZEBIEG_REALIZACJI")]
		public string PLANOWANY_PRZEBIEG_REALIZACJI
		{
			get { return m_strPlanowanyPrzebiegRealizacji; }
			set { m_strPlanowanyPrzebiegRealizacji = value; }
		}

		/// <summary>
		/// Właściwość przechowująca string zawarty w pkt. Trudnosci najwazniejsze w realizacji projektu.
		/// </summary>
		[XmlElement("TRUDNOSCI")]
		public string TRUDNOSCI
		{
			get { return m_strTrudnosci; }
			set { m_strTrudnosci = value; }
		}

		/// <summary>
		/// Czy projekt jest zgodny z zasadami polityki Wspólnoty.
		/// </summary>
		[XmlElement("CZY_REALIZACJA_ZGODNA_Z_ZASADAMI_POLITYKI_WSPOLNOTY")]
		public bool CZY_REALIZACJA_ZGODNA_Z_ZASADAMI_POLITYKI_WSPOLNOTY
		{
			get { return m_bCzyZgodnyZZasadami; }
			set { m_bCzyZgodnyZZasadami = value; }
		}

		/// <summary>
		/// Właściwość przechowująca string zawarty w pkt. Opis działań naprawczych.
		/// </summary>
		[XmlElement("DZIALANIA_NAPRAWCZE")]
		public string DZIALANIA_NAPRAWCZE
		{
			get { return m_strOpisDzialanNaprawczych; }
			set { m_strOpisDzialanNaprawczych = value; }
		}

		#endregion
		/// <summary>
		/// Takes five arguments. For example, a, b, c, d and e format as a-b-c/d-e.
		/// </summary>
		public static string FORMAT_NUMER_UMOWY = "{0}-{1}-{2}/{3}-{4}";
		public static string PLATNOSC_ZALICZKOWA = "zaliczkowa";
		public static string PLATNOSC_NIE_DOTYCZY = "nie dotyczy";

		public static int WERSJA = 1;

		public static string APP = "GWOP POKL";
		public static string WERSJA_APLIKACJI = "7.5.2";
		private static string OPIS_BLEDU_ZESTAWIENIE_DOKUMENTOW_BRAK_POSREDNICH = "Na zestawieniu dokumentów brakuje kosztów pośrednich mimo , że check box został zaznaczony";
		private static string OPIS_BLEDU_BRAK_KWOTY_WNIOSKOWANEJ = "Nie wprowadzono wnioskowanej kwoty mimo zaznaczenia płatności zaliczkowej";
		private static string OPIS_BLEDU_FLAGA_PRZYCHOD_BRAK_ELEMENTOW = "Check box 'uzyskany przychód' został zaznaczony, a lista jest pusta";
		private static string OPIS_BLEDU_FLAGA_KOREKTY_BRAK_ELEMENTOW = "Check box 'korekty finansowe' został zaznaczony, a lista jest pusta";
			
		#region 'Helpery - klasy pomocnicze'
		#region TypeOfRow6Helpers
		public sealed class Type6Helper
		{
			/// <summary>
			/// True when every bit of currType lies within allowedTypes. For example,
			/// Decimal|TextND passes against Decimal|Percent|TextND but fails against Decimal
			/// alone. A null type never passes.
			/// </summary>
			public static bool TypeIsAnyOf(Type6? currType, Type6 allowedTypes)
			{
				if (currType == null)
					return false;
				return (currType&allowedTypes) == currType;
			}

			public static bool ValueIsOfType(Value6 value, Type6 allowedTypes)
			{
				if (value == null)
					return false;
				return TypeIsAnyOf(value.Type, allowedTypes);
			}

			/// <summary>
			/// An empty values list gives true. Any null value gives false.
			/// </summary>
			public static bool AllValuesOfType(Type6 allowedTypes, params Value6[] values)
			{
				foreach (Value6 val in values)
				{
					if (!ValueIsOfType(val,allowedTypes))
						return false;
				}
				return true;
			}

			/// <summary>
			/// Intersects the two flag sets and returns the lowest-valued Type6 member fully
			/// contained in the result. Enum.GetValues returns members sorted by value. It gives
			/// null when the sets share no bits, and throws if the shared bits match no member.
			/// </summary>
			public static Type6? GetTypeFromTypes(Type6 currType, Type6 allowedTypes)
			{
				Type6 wynik = currType & allowedTypes;
				if (wynik == 0)
					return null;
				foreach (Type6 wart in Enum.GetValues(typeof(Type6)))
				{
					if ((wart & wynik) == wart)
						return wart;
				}
				throw new NotImplementedException();
			}

			/// <summary>
			/// Same scan as GetTypeFromTypes, without the intersection step. It gives null when no
			/// member fits.
			/// </summary>
			public static Type6? GetMinType(Type6 types)
			{
				foreach (Type6 wart in Enum.GetValues(typeof(Type6)))
				{
					if ((wart & types) == wart)
						return wart;
				}
				return null;
			}

			/// <summary>
			/// Compares the numeric enum values, so a combined flag value counts as larger than its
			/// parts. Null entries are skipped. The result is null only when every entry is null or
			/// none are passed.
			/// </summary>
			public static Type6? GetMaxType(params Type6?[] types)
			{
				Type6? wynik = null;
				foreach (Type6? temp in types)
				{
					if (wynik == null)
					{
						wynik = temp;
						continue;
					}
					if (temp == null)
						continue;
					if (temp > wynik)
						wynik = temp;
				}
				return wynik;
			}

			/// <summary>
			/// Ignored bits are removed from each entry before comparing. An entry left with
			/// nothing is skipped entirely. For example, ignoring TextND turns Decimal|TextND into
			/// Decimal.
			/// </summary>
			public static Type6? GetMaxTypeWithIgnored(Type6? ignoreTypes, params Type6?[] types)
			{
				Type6? wynik = null;
				foreach (Type6? temp in types)
				{
					Type6? temp_mod = temp;
					if (temp_mod != null && ignoreTypes != null)
					{
						temp_mod = temp_mod & (~ignoreTypes);
						if (temp_mod == null || temp_mod == 0)
							continue;
					}
					if (wynik == null)
					{
						wynik = temp_mod;
						continue;
					}
					if (temp_mod == null)
						continue;
					if (temp_mod > wynik)
						wynik = temp_mod;
				}
				return wynik;
			}

			/// <summary>
			/// Dla checkow, czy dany obiekt i zakres typów jest modułowy. Dzięki temu wiadomo czy użyć Switch czy nie.
			/// </summary>
			public static bool TypeIsMulti(Type6? type)
			{
				if (type == null)
					return false;
				bool firstSign = false;
				// Returns true as soon as a second contained member is found. For example,
				// Decimal|TextND gives true and Decimal alone gives false.
				foreach (Type6 wart in Enum.GetValues(typeof(Type6)))
				{
					if ((wart & type.Value) == wart)
					{
						if (firstSign == true)
							return true; //tylko wtedy gdy drugi element jest większy od 0 zwróć prawdę!
						firstSign = true;
					}
				}
				return false;
			}

			/// <summary>
			/// Uses exact equality and not bit containment. So Decimal|TextND does not count as
			/// Decimal here.
			/// </summary>
			public static bool AnyTypeIsOf(Type6 searchedType, params Type6?[] types)
			{
				foreach (Type6? t in types)
				{
					if (t != null && t == searchedType)
						return true;
				}
				return false;
			}

			public static string NamePl(Type6? type)
			{
				if (type == null)
					return String.Empty;
				// Only single members have a name. Combined flags and other values give an empty
				// string.
				switch (type)
				{
					case Type6.Integer:
						return "jednostkow";
					case (Type6.Percent):
						return "procentow";
					case (Type6.Decimal):
						return "liczbow";
					case (Type6.TextND):
						return "tekstow";
				}
				return String.Empty;
			}
		}
		

		public sealed class TypeOfRow6Helper 
		{
			public static bool TypeIsAnyOf(TypeOfRow6? currType, TypeOfRow6 allowedTypes)
			{
				if (currType == null)
					return false;
				return (currType & allowedTypes) == currType;
			}

			public static TypeOfRow6? GetMinType(TypeOfRow6 types)
			{
				foreach (TypeOfRow6 wart in Enum.GetValues(typeof(TypeOfRow6)))
				{
					if ((wart & types) == wart)
						return wart;
				}
				return null;
			}


			/// <summary>
			/// Dla checkow, czy dany obiekt i zakres typów jest modułowy. Dzięki temu wiadomo czy użyć Switch czy nie.
			/// </summary>
			public static bool TypeIsMulti(TypeOfRow6? type)
			{
				if (type == null)
					return false;
				bool firstSign = false;
				foreach (TypeOfRow6 wart in Enum.GetValues(typeof(TypeOfRow6)))
				{
					if ((wart & type.Value) == wart)
					{
						if (firstSign == true)
							return true; //tylko wtedy gdy drugi element jest większy od 0 zwróć prawdę!
						firstSign = true;
					}
				}
				return false;
			}

			/// <summary>
			/// Collects the members contained in both types and allowed, joined by OR. It returns
			/// null instead of zero when they share none.
			/// </summary>
			public static TypeOfRow6? GetIntersection(TypeOfRow6? types, TypeOfRow6 allowed)
			{
				if (types == null)
					return null;
				TypeOfRow6 @value = types.Value;
				TypeOfRow6 ret = 0;
				foreach (TypeOfRow6 wart in Enum.GetValues(typeof(TypeOfRow6)))
				{
					if ((wart & value) == wart && (wart & allowed) == wart)
						ret |= wart;
				}
				if (ret == 0)
					return null;
				
				return ret;
			}

			public static string NamePl(TypeOfRow6? type)
			{
				if (type == null)
					return String.Empty;
				// A combined TypeOfRow6 value matches no case and gives an empty string.
				switch (type)
				{
					case (TypeOfRow6.Integer):
						return "jednostkowy";
					case (TypeOfRow6.Decimal):
						return "liczbowy";
					case (TypeOfRow6.DecimalText):
						return "liczbowo-tekstowy";
					case (TypeOfRow6.Percent):
						return "procentowy";
					case (TypeOfRow6.PercentText):
						return "procentowo-tekstowy";
				}
				return String.Empty;
			}
		}
		public sealed partial class TypeOfRow6Converter
		{
			/// <summary>
			/// The two text row kinds map to their numeric Type6 plus TextND. A combined or unknown
			/// value throws NotImplementedException.
			/// </summary>
			public static Type6 GetType6(TypeOfRow6 tr)
			{
				switch (tr)
				{
					case TypeOfRow6.Integer:
						return Type6.Integer;
					case TypeOfRow6.Decimal:
						return Type6.Decimal;
					case TypeOfRow6.Percent:
						return Type6.Percent;
					case TypeOfRow6.DecimalText:
						return Type6.Decimal | Type6.TextND;
					case TypeOfRow6.PercentText:
						return Type6.Percent | Type6.TextND;
				}
				throw new NotImplementedException();
			}

			public static Type6? GetType6(TypeOfRow6? tr)
			{
				if (tr == null)
					return null;
				return GetType6(tr.Value);
			}

			/// <summary>
			/// TextND maps to both text row kinds, because on its own it cannot tell decimal from
			/// percent.
			/// </summary>
			public static TypeOfRow6 GetTypeOfRow6Narrow(Type6 tr)
			{
				switch (tr)
				{
					case Type6.Integer:
						return TypeOfRow6.Integer;
					case Type6.Decimal:
						return TypeOfRow6.Decimal;
					case Type6.Percent:
						return TypeOfRow6.Percent;
					case Type6.TextND:
						return TypeOfRow6.DecimalText | TypeOfRow6.PercentText;
				}
				throw new NotImplementedException();
			}

			/// <summary>
			/// Dla *DecimalText i *PercentText nie obejmuje wszystkich kombinacji - wyrównywanie do maksymalnego pokrycia.
			/// </summary>
			public static TypeOfRow6 GetTypeOfRow6Wide(Type6 tr)
			{
				switch (tr)
				{
					case Type6.Integer:
						return TypeOfRow6.Integer;
					case Type6.Decimal:
						return TypeOfRow6.Decimal | TypeOfRow6.DecimalText;
					case Type6.Percent:
						return TypeOfRow6.Percent | TypeOfRow6.PercentText;
					case Type6.TextND:
						return TypeOfRow6.DecimalText | TypeOfRow6.PercentText;
				}
				throw new NotImplementedException();
			}

			public static TypeOfRow6? GetTypeOfRow6Narrow(Type6? tr)
			{
				if (tr == null)
					return null;
				return GetTypeOfRow6Narrow(tr.Value);
			}

			public static TypeOfRow6? GetTypeOfRow6Wide(Type6? tr)
			{
				if (tr == null)
					return null;
				return GetTypeOfRow6Wide(tr.Value);
			}

			/// <summary>
			/// ORs the narrow row kind of every non-null type onto baseMode. For example, a null
			/// baseMode with Integer and Decimal gives Integer|Decimal. A combined value such as
			/// Decimal|TextND throws inside GetTypeOfRow6Narrow.
			/// </summary>
			public static TypeOfRow6? GetRowTypes(TypeOfRow6? baseMode, params Type6?[] types)
			{
				TypeOfRow6? current = baseMode; 
				TypeOfRow6 curr_iter = 0;
				foreach (Type6? type in types)
				{
					if (type != null)
					{
						curr_iter = GetTypeOfRow6Narrow(type.Value);
						if (current == null)
							current = curr_iter;
						else
							current = current | curr_iter;
					}
				}
				return current;
			}

			public static TypeOfRow6? GetRowTypesWithIgnored(Type6? ignoreTypes, params Type6?[] types)
			{
				return GetRowTypesWithIgnored(null, ignoreTypes, types);
			}
			/// <summary>
			/// Removing the ignored bits first lets combined values reach the narrow mapping as
			/// single members. Entries left with nothing are skipped. If nothing contributes, the
			/// result is baseMode.
			/// </summary>
			public static TypeOfRow6? GetRowTypesWithIgnored(TypeOfRow6? baseMode, Type6? ignoreTypes, params Type6?[] types)
			{
				TypeOfRow6? current = baseMode;
				TypeOfRow6 curr_iter = 0;
				Type6? type_mod;
				foreach (Type6? type in types)
				{
					type_mod = type;
					if (type_mod != null)
					{
						if (ignoreTypes != null)
						{
							type_mod = type_mod.Value & (~ignoreTypes);
							if (type_mod == null || type_mod == 0)
								continue;
						}
						curr_iter = GetTypeOfRow6Narrow(type_mod.Value);
						if (current == null)
							current = curr_iter;
						else
							current = current | curr_iter;
					}
				}
				return current;
			}

			/// <summary>
			/// True when mode is made up only of Decimal and Percent, the kinds that have a text
			/// variant.
			/// </summary>
			public static bool IsTextableType(TypeOfRow6? mode)
			{
				if (mode == null)
					return false;

				return TypeOfRow6Helper.TypeIsAnyOf(mode, TypeOfRow6.Decimal | TypeOfRow6.Percent);
			}

			/// <summary>
			/// True when mode is made up only of the text row kinds, DecimalText and PercentText.
			/// </summary>
			public static bool IsTextType(TypeOfRow6? mode)
			{
				if (mode == null)
					return false;

				return TypeOfRow6Helper.TypeIsAnyOf(mode, TypeOfRow6.DecimalText | TypeOfRow6.PercentText);
			}

			/// <summary>
			/// Unlike IsTextableType, one Decimal or Percent member in the flags is enough. For
			/// example, Integer|Decimal gives true and Integer alone gives false.
			/// </summary>
			public static bool ContainsTextableType(TypeOfRow6? mode)
			{
				if (mode == null)
					return false;

				TypeOfRow6 baseMode = (TypeOfRow6)mode;

				foreach (TypeOfRow6 currMode in Enum.GetValues(typeof(TypeOfRow6)))
				{
					if ((baseMode & currMode) == currMode && IsTextableType(currMode))
						return true;
				}
				return false;
			}
		}
		
		#endregion
		#endregion
	}
}
