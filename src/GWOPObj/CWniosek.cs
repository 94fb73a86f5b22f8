/*
 * Declares the application's general, beneficiary, institution and attachment-2 state, with
 * defaults, and adds the 2.3 validation plus small preparation methods. SprawdzZalacznik2_3
 * compares the age rows of table 2.3 with each other, with the started counts from table 1a or 1b,
 * and Mp against Mr, adding CError entries to the caller's list. PrzedZapisem recomputes document
 * numbering. SetPlatoscKoncowa and SetHarmonogramSummary fill values only when they are missing.
 * The Zal2_6 helpers remove or shift rows identified by priority, action and Lp.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using OMErrorHelper;
using OMUtils;

using GWPBaseObj;

#endregion

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        //
        // Ogólne
        //
        private int m_nWersja = WERSJA;

        /// <summary>
        /// Serialized as an XML attribute; new instances start at WERSJA.
        /// </summary>
        [XmlAttribute("WERSJA")]
        public int Wersja
        {
            get { return m_nWersja; }
            set { m_nWersja = value; }
        }

        /// <summary>
        /// Text fields start empty rather than null.
        /// </summary>
        private string m_strPrior = "";
        private string m_strDzialanie = "";
        private string m_strPoddzialanie = "";
        private string m_strPoddzialanieKopia = "";

        private string m_strProjektNazwa = "";
        private string m_strProjektNumerUmowy = "";

        private string m_strProjektNumerUmowy_IDWP = "";
        private string m_strProjektNumerUmowy_REG = "";
        private string m_strProjektNumerUmowy_NRK = "";
        private string m_strProjektNumerUmowy_ROK = "";
        private string m_strProjektNumerUmowy_NR = "";

        /// <summary>
        /// Dates are nullable, and null means no date has been entered.
        /// </summary>
        private DateTime? m_dtProjektWniosekOd = null;
        private DateTime? m_dtProjektWniosekDo = null;

        private DateTime? m_dtProjektRealOd = null;
        private DateTime? m_dtProjektRealDo = null;

        private decimal m_dKwotaKwal = System.Convert.ToDecimal(0);
        private decimal m_dKwotaWnioskowana = System.Convert.ToDecimal(0);


        /// <summary>
        /// New applications start with PLATNOSC_ZALICZKOWA as the payment type.
        /// </summary>
        private string m_strProjektPlatnosc = PLATNOSC_ZALICZKOWA;

        //
        // Metody
        //
        private void SprawdzZalacznik2_3(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            // Errors mark labelError3 and carry the prefix 'POSTĘP RZECZOWY: 3: '.
            string strControl = "labelError3";

            string strForm = "3: ";
            string strBlad = "POSTĘP RZECZOWY: ";

            string strBladMetoda = null;

            // The checks below read these three rows directly, so all of them must exist in table
            // 2.3.
            CZal2_3Pozycja wierszMlode = DajWiersz_Zal2_3_byWiek(Zal2_Wiek.OsobyMlode);
            CZal2_3Pozycja wierszStarsze = DajWiersz_Zal2_3_byWiek(Zal2_Wiek.OsobyStarsze);
            CZal2_3Pozycja wierszZatrudnieniStarsi = DajWiersz_Zal2_3_byWiek(Zal2_Wiek.PracownicyStarsi);


            

            string strTemp = string.Format("Liczba osób w wierszu '{0}' nie może być mniejsza niż w wierszu '{1}'. ", wierszStarsze.Wiek_Tekst, wierszZatrudnieniStarsi.Wiek_Tekst);

            // For each column (K, M, Ogółem) and for both Mr and Mp, the older-persons row may not
            // be below the employed-older row. A blank on either side skips that cell. Example:
            // Mr/K of 4 against 6 is an error.
            if (wierszStarsze.Mr.K < wierszZatrudnieniStarsi.Mr.K && wierszStarsze.Mr.K.HasValue && wierszZatrudnieniStarsi.Mr.K.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/K'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wierszStarsze.Mr.M < wierszZatrudnieniStarsi.Mr.M && wierszStarsze.Mr.M.HasValue && wierszZatrudnieniStarsi.Mr.M.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/M'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wierszStarsze.Mr.O < wierszZatrudnieniStarsi.Mr.O && wierszStarsze.Mr.O.HasValue && wierszZatrudnieniStarsi.Mr.O.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/Ogółem'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }

            if (wierszStarsze.Mp.K < wierszZatrudnieniStarsi.Mp.K && wierszStarsze.Mp.K.HasValue && wierszZatrudnieniStarsi.Mp.K.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/K'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wierszStarsze.Mp.M < wierszZatrudnieniStarsi.Mp.M && wierszStarsze.Mp.M.HasValue && wierszZatrudnieniStarsi.Mp.M.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/M'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wierszStarsze.Mp.O < wierszZatrudnieniStarsi.Mp.O && wierszStarsze.Mp.O.HasValue && wierszZatrudnieniStarsi.Mp.O.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/Ogółem'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }

            KMO rozpoczelyMr = null;
            KMO rozpoczelyMp = null;

            KMO wspierajacyMr = null;
            KMO wspierajacyMp = null;

            CZal2_1aPozycja pozycja1a = DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mr);
            CZal2_1bPozycja pozycja1b = DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mr);

            // The started counts come from table 1a when it is available, otherwise from 1b. The
            // comparisons below expect one of them to have been set.
            if (Zal2_Dostepne_1A)
                rozpoczelyMr = pozycja1a.Rozpoczely;
            else if (Zal2_Dostepne_1B)
                rozpoczelyMr = pozycja1b.Rozpoczely;

            pozycja1a = DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mp);
            pozycja1b = DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mp);

            if (Zal2_Dostepne_1A)
                rozpoczelyMp = pozycja1a.Rozpoczely;
            else if (Zal2_Dostepne_1B)
                rozpoczelyMp = pozycja1b.Rozpoczely;

            // Young plus older gives the supported total per column, using KMO's + operator.
            wspierajacyMr = wierszMlode.Mr + wierszStarsze.Mr;
            wspierajacyMp = wierszMlode.Mp + wierszStarsze.Mp;

            strTemp = string.Format("Liczba osób nie może być większa niż określona w zakładce pierwszej. ");
			
            // The supported total may not exceed the started count. Example: 12 against 10 in Mr/K
            // is an error, and equal counts pass.
            if (wspierajacyMr.K > rozpoczelyMr.K && wspierajacyMr.K.HasValue && rozpoczelyMr.K.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/K'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wspierajacyMr.M > rozpoczelyMr.M && wspierajacyMr.M.HasValue && rozpoczelyMr.M.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/M'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wspierajacyMr.O > rozpoczelyMr.O && wspierajacyMr.O.HasValue && rozpoczelyMr.O.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mr/Ogółem'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }

            if (wspierajacyMp.K > rozpoczelyMp.K && wspierajacyMp.K.HasValue && rozpoczelyMp.K.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/K'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wspierajacyMp.M > rozpoczelyMp.M && wspierajacyMp.M.HasValue && rozpoczelyMp.M.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/M'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            if (wspierajacyMp.O > rozpoczelyMp.O && wspierajacyMp.O.HasValue && rozpoczelyMp.O.HasValue) { strBladMetoda = strTemp + "Niezgodność dla kolumny 'Mp/Ogółem'"; bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }

            string strBladMp = "Liczba osób dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w wierszu '{0}' w kolumnie '{1}'.";
            // Each row is also checked on its own: Mp may not be below Mr in any column, with one
            // error per offending cell.
            foreach (CZal2_3Pozycja zalPoz in Pozycje_Zal2_3)
            {
                KMO mr = zalPoz.Mr;
                KMO mp = zalPoz.Mp;
                string strwiek = zalPoz.Wiek_Tekst;

                if (mp.K < mr.K && mp.K.HasValue && mr.K.HasValue) { strBladMetoda = string.Format(strBladMp, strwiek, "K"); bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
                if (mp.M < mr.M && mp.M.HasValue && mr.M.HasValue) { strBladMetoda = string.Format(strBladMp, strwiek, "M"); bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
                if (mp.O < mr.O && mp.O.HasValue && mr.O.HasValue) { strBladMetoda = string.Format(strBladMp, strwiek, "Ogółem"); bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form)); }
            }
			
			
			// Collects every KMO of every row, then reports a single completeness error at the
			// first one with an empty K, M or O.
			List<KMO> lista= new List<KMO> ();
			foreach (CZal2_3Pozycja zalPoz in Pozycje_Zal2_3)
            {
				
				foreach (KMO  l1 in zalPoz.DajKMO())
				{
					lista.Add(l1);
				}
			
            }
			
			foreach (KMO kmo in lista)
			{
				if (!kmo.K.HasValue || !kmo.M.HasValue || !kmo.O.HasValue)
				{
					strBladMetoda = "Nie wszystkie pola zostały wypełnione.";
					bledy.Add(new CError(strControl, strBladMetoda, strBlad + strForm + strBladMetoda, typeZalacznik2Form));
					break;
				}
			}			
        }

        //
        // Zal2_1b
        //
        private KMO m_Zal2_1b_Kontynuuja = new KMO();
        private string m_Zal2_1b_Komentarz = "";
        

        //
        //Zal2_6
        //
        private List<CZal2_6Pozycja> m_Pozycje_Zal2_6_TylkoWidoczne = new List<CZal2_6Pozycja>();

        private List<CZal2_6Pozycja> m_Pozycje_Zal2_6_Dodatkowe = new List<CZal2_6Pozycja>();
        
        private string m_Zal2_6_Komentarz = "";

        //
        // Zal2_8
        //
        private List<CZal2_8Pozycja> m_list_zal2_8 = new List<CZal2_8Pozycja>();
        private List<CZal2_8Pozycja> m_list_zal2_8_kopia = new List<CZal2_8Pozycja>();

        private List<CZal2_8Pozycja> m_Pozycje_Zal2_8_TylkoWidoczne = new List<CZal2_8Pozycja>();
        private List<CZal2_8Pozycja> m_Pozycje_Zal2_8_Uzytkownika = new List<CZal2_8Pozycja>();

        private string m_Zal2_8_Komentarz = "";
        private string m_Zal2_7_Komentarz = "";

        //
        // Zal2_2
        //
        private string m_Zal2_2_Komentarz = "";
        private KMO m_Zal2_1a_Kontynuuja = new KMO();
        private string m_Zal2_1a_Komentarz = "";

        /// <summary>
        /// The flags start as true, and the amounts start at zero.
        /// </summary>
        private bool m_bUzyskanyPrzychod = true;
        private decimal m_dKwotaOdsetki = System.Convert.ToDecimal(0);

        /// <summary>
        /// null means not yet decided; SetPlatoscKoncowa fills it only in that state.
        /// </summary>
        private bool? m_bPlatnoscKoncowa = null;

        //
        //Końcówka
        //
        private string m_strInstytucja = "";
        private DateTime? m_dtInstytucjeDataWplywu = null;
        private string m_strInstytucjePodpis = "";
        private string m_strInstytucjeNumerWniosku = "";
        private string m_strInstytucjeNumerWnioskuREG = "";
        private string m_strInstytucjeNumerWnioskuNRK = "";
        private string m_strInstytucjeNumerWnioskuROK = "";
        private string m_strInstytucjeNumerWnioskuNR = "";

        private decimal m_dInstytucjeKwotaWydatkowKwalifikowanych = System.Convert.ToDecimal(0);
        private decimal m_dInstytucjeKwotaWydatkowUznanychDoRefundacji = System.Convert.ToDecimal(0);
        private decimal m_dInstytucjePlatnoscZaliczkowa = System.Convert.ToDecimal(0);

        private decimal m_dInstytucjeKosztyPosrednieRyczalt = System.Convert.ToDecimal(0);

        private DateTime? m_dtInstytucjeDataZatwierdzenia = null;

        private decimal m_dInstytucjeKwota9b = System.Convert.ToDecimal(0);
        private decimal m_dInstytucjeKwota10b = System.Convert.ToDecimal(0);
        private decimal m_dInstytucjeKwota10c = System.Convert.ToDecimal(0);
        private string m_Zal2_5_Komentarz = "";
        private string m_Zal2_4_Komentarz = "";
        private string m_Zal2_3_Komentarz = "";

        //
        // Zakładka 1
        //

        private bool m_bKorektyFinansowe = true;
        private bool m_bZestawienieRzeczywisciePoniesioneWydatki = true;
        private bool m_bWalidujNip = true;

        private bool m_bZalacznikiTabela = true;

        private string m_strBeneficjentNazwa = "";

        private bool m_boolNIPPL = true;
        private string m_strBeneficjentNIP = "";

        private string m_strBeneficjentOsobaPostepFinansowy_IMIE = "";
        private string m_strBeneficjentOsobaPostepFinansowy_NAZWISKO = "";
        private String m_strBeneficjentOsobaPostepFinansowy_TELEFON = "";
        private string m_strBeneficjentOsobaPostepFinansowy_FAX = "";
        private string m_strBeneficjentOsobaPostepFinansowy_EMAIL = "";

        private string m_strBeneficjentOsobaPostepRzeczowy_IMIE = "";
        private string m_strBeneficjentOsobaPostepRzeczowy_NAZWISKO = "";
        private String m_strBeneficjentOsobaPostepRzeczowy_TELEFON = "";
        private string m_strBeneficjentOsobaPostepRzeczowy_FAX = "";
        private string m_strBeneficjentOsobaPostepRzeczowy_EMAIL = "";

        /// <summary>
        /// Default statement text; each new instance starts with it.
        /// </summary>
        private string m_strBeneficjentOświadczenieFormula = "Ja, niżej podpisany, niniejszym oświadczam, że informacje zawarte we wniosku są zgodne z prawdą, a wydatki wykazane we wniosku są zgodne z zatwierdzonym budżetem projektu, zostały zapłacone oraz nie są współfinansowane z innych wspólnotowych instrumentów finansowych. Jestem świadomy odpowiedzialności karnej wynikającej z art. 271 kodeksu karnego, dotyczącej poświadczania nieprawdy co do okoliczności mającej znaczenie prawne.";

        private string m_strBeneficjentOświadczenieMiejscowosc = "";
        private DateTime? m_dtBeneficjentOświadczenieData = null;

        private string m_strBeneficjentSiedzibaUlica = "";
        private string m_strBeneficjentSiedzibaNrDomu = "";
        private string m_strBeneficjentSiedzibaNrLokalu = "";
        private string m_strBeneficjentSiedzibaMiejscowosc = "";
        private string m_strBeneficjentSiedzibaKod = "";

        private bool m_bHarmonogram = true;
        private bool m_bZalacznik2 = true;
        private Zal2_Typy? m_Zal2_Typ = null;

        private string m_strPlanowanyPrzebiegRealizacji = "";
        private string m_strTrudnosci = "";
        private bool m_bCzyZgodnyZZasadami = true;
        private string m_strOpisDzialanNaprawczych = "";

       [XmlIgnore]
       public SignatureContainer SignatureContainer {
            get
            {
                // A null field yields a new empty container on every read and does not store it,
                // so changes to that instance last only if it is assigned back through the setter.
                if (m_SignatureContainer == null)
                    return new SignatureContainer();
                return m_SignatureContainer;
            }
            set { m_SignatureContainer = value; } 
        }

        /// <summary>
        /// Czy sprawdzać tabele załącznika 2.
        /// </summary>
        [XmlElement("FLAGA_ZALACZNIK2")]
        public bool FLAGA_ZALACZNIK2
        {
            get { return m_bZalacznik2; }
            set { m_bZalacznik2 = value; }
        }
        
        public void PrzedZapisem()
        {
            // Recomputes the document-list numbering just before saving.
            ZestawienieDokumentow_WyliczLP();
        }

        public void CreateZal23Copy()
        {
            // Same copy/recover pattern as for table 2.5, here for table 2.3.
            OBJHelper.CreateListCopy<CZal2_3Pozycja>(Pozycje_Zal2_3, ref m_list_zal2_3_kopia);
        }

        public void RecoverZal23FromCopy()
        {
            OBJHelper.RecoverList<CZal2_3Pozycja>(Pozycje_Zal2_3_Kopia, ref m_list_zal2_3);
        }

        public void SetPlatoscKoncowa()
        {
            // Skips the call entirely once m_bPlatnoscKoncowa holds a value, so an explicit choice
            // is kept.
            if (!m_bPlatnoscKoncowa.HasValue)
            {
                if (this.PROJEKT_WNIOSEK_ZA_DO.HasValue && this.PROJEKT_REAL_DO.HasValue) {
                    // Converting through ToShortDateString drops the time of day, so two values on
                    // the same day but at different hours count as equal. The payment is final
                    // when the request period ends on the project's end day, and a missing date
                    // makes it false.
                    this.PLATNOSC_KONCOWA = (Convert.ToDateTime(this.PROJEKT_WNIOSEK_ZA_DO.Value.ToShortDateString()) == Convert.ToDateTime(this.PROJEKT_REAL_DO.Value.ToShortDateString())); 
                }else
                {
                    this.PLATNOSC_KONCOWA = false;  
                }
            }
        }

        public void UstawWersje()
        {
            // Stamps the base class with the application version constant.
            base.APP_WERSJA = WERSJA_APLIKACJI;
        }
        public void SetHarmonogramSummary()
        {
            // Adds a summary row only to a non-empty schedule that lacks one, then recomputes its
            // sum. A null or empty schedule is left alone.
            bool bFound = false;
            if (Harmonogram != null)
            {
                foreach (CHarmonogramPlatnosciPozycja item in Harmonogram)
                {
                    if (item.FLAG_PODSUMOWANIE)
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound && Harmonogram.Count >= 1)
                {
                    InicjujPodsumowanieHarmonogram();
                    PrzeliczSumeHarmonogramu();
                }
            }
        }
        public void WyczyscNadmiarowePozycje()
        {
            // Removes the one row found by this fixed key when it is present; otherwise nothing
            // changes.
            CZal2_6Pozycja pozycja = DajWiersz_Zal2_6_byWiersz(7, 1, 3, 0, "terenów wiejskich");
            if (pozycja != null)
                Pozycje_Zal2_6.Remove(pozycja);
        }

        public void RemovePosition(int priorytet, int dzialanie, int lp, int wiersz)
        {
            // Looks the row up by priority, action, Lp and row number, and removes it only when it
            // is found.
            CZal2_6Pozycja pozycja = DajWiersz_Zal2_6_byWiersz(priorytet, dzialanie, lp, wiersz);
            if (pozycja != null)
                Pozycje_Zal2_6.Remove(pozycja);
        }

        public void Przenumeruj(int priorytet, int dzialanie, int startLp, int przesuniecie)
        {
            // Shifts Lp by przesuniecie for rows of the given priority and action with Lp from
            // startLp up. Example: startLp 4 with -1 turns 4 and 5 into 3 and 4, while +1 frees
            // number 4.
            foreach (CZal2_6Pozycja pozycja in Pozycje_Zal2_6)
            {
                if (pozycja.Priorytet == priorytet && pozycja.Dzialanie == dzialanie && pozycja.Lp >= startLp)
                    pozycja.Lp += przesuniecie;
            }
        }
    }
}
