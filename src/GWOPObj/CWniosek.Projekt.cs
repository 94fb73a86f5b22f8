/*
 * Holds the project data of a payment application and the position lists of its attachments 2.1b,
 * 2.7 and 2.8, and maps them to XML elements. Each list is reached through a lazily created List
 * property, and XmlSerializer reads and writes it through an array property instead. A parallel
 * _kopia list with Create…Copy and Recover…FromCopy methods lets a list be snapshotted and
 * restored. Attachment 2.8 rows are loaded from an embedded XML resource and filtered by the
 * priority and action parsed from PROJEKT_DZIALANIE, whose setter recomputes the filtered rows and
 * the user-added rows. Validation methods append CError entries to lists supplied by the caller.
 */
#region Using

using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Xml;
using System.Data;

using GWPBaseObj;

using GWOPConversion;

using OMErrorHelper;

#endregion

namespace GWOPObj
{
	/// <summary>
	/// Klasa Wniosek o płatność
	/// </summary>
	[Serializable()]
	[XmlRoot(ElementName = "WNIOSEK",  IsNullable = false)]
    public partial class CWniosek : CWniosekBase
	{
        #region Zmienne składowe

        public const int ZAL2_6_LICZBA_ELEMENTOW = 194;

        const string LOWER_DATE = "2006-12-12 00:00:00.000";
        const string UPPER_DATE = "2015-12-31 00:00:00.000";

        const char SEPARATOR = ';';

        private bool m_bZal2_8_NieDotyczy;
        private List<CZal2_7Pozycja> m_list_zal2_7;
        /// <summary>
        /// Each _kopia list holds a snapshot made by a Create…Copy method and read back by
        /// Recover…FromCopy. Recovery reads it through the lazy Kopia property, so it never passes
        /// null even when no copy was made.
        /// </summary>
        private List<CZal2_7Pozycja> m_list_zal2_7_kopia;

        private bool _zal2_Dostepne_7;

        /// <summary>
        /// Backing value for PROJEKT_PODDZIALANIE_CHILD_COUNT; that property is XmlIgnore, so this
        /// value is not written to XML.
        /// </summary>
        private int m_nPoddzialanieChildCount;
        private List<CZal2_1bPozycja> m_list_zal2_1b = null;

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_1bPozycja> m_list_zal2_1b_kopia = null;

        private List<CZal2_6Pozycja> m_list_zal2_6;
        private List<CZal2_6Pozycja> m_list_zal2_6_kopia;

        private bool m_Zal2_6_Przypis2011;
        private bool m_Zal2_6_Przypis2010;
        private bool m_Zal2_6_PrzypisDo2012;
        private bool m_Zal2_6_PrzypisOd2012;

        private List<CZal2_1aPozycja> m_list_zal2_1a = null;


        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_1aPozycja> m_list_zal2_1a_kopia = null;
        private List<CUzyskanyPrzychodPozycja> m_listUzyskanyPrzychod = null;
        private List<CRozliczenieKwotyPozycja> m_listRozliczenieKwoty = null;
        private List<CZal2_5Pozycja> m_list_zal2_5 = null;

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_5Pozycja> m_list_zal2_5_kopia = null;
        private List<CPostepFinansowyPozycja> m_listPostepFinansowy = null;

        private List<CZal2_4Pozycja> m_list_zal2_4 = null;

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_4Pozycja> m_list_zal2_4_kopia = null;
        private List<CZrodlaFinansowaniaPozycja> m_listZrodlaFinansowania = null;
        private List<CZal2_3Pozycja> m_list_zal2_3 = null;

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_3Pozycja> m_list_zal2_3_kopia = null;
        private OMUtils.SignatureContainer m_SignatureContainer = null;

        private List<CZal2_2Pozycja> m_list_zal2_2 = null;

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        private List<CZal2_2Pozycja> m_list_zal2_2_kopia = null;
        private List<CKorektyFinansowePozycja> m_listKorektyFinansowe = null;
        private List<CInstytucjeZrodlaSfinansowania> m_listInstytucjeZrodlaFinansowania = null;

        private List<CZestawienieDokumentowPozycja> m_listZestawienieDokumentow;
        private List<CZestawienieDokumentowPozycja> _zestawienieDokumentowKopia = null;

        private List<CWskaznikPOKL> m_list_wskaznikPOKL = null;
        private bool m_bZalacznikiWydruk;
        private bool m_bZalacznikiBrakWydatkow;
        private bool m_bZalacznikiSzczegolowaCharakterystyka;
        private bool m_bZalacznikiWyciag;
        private bool m_bZalacznikiRapKas;

        private List<CHarmonogramPlatnosciPozycja> m_listHarmonogram = null;

        private List<CHarmonogramDoKSI> m_listHarmonogramDlaKSI = null;
        private List<CWskaznikPOKLPostepRzeczowy> m_list_wskaznikPOKLPostepRzeczowy = null;
        private List<CPostepRzeczowyPozycja> m_listPostepRzeczowy = null;

        #endregion

        // Załącznik 2.8
        [XmlIgnore]
        public List<CZal2_8Pozycja> Pozycje_Zal2_8
        {
            // Lazy creation means callers and the XML array getter never see null. Setting null is
            // allowed, but the next get replaces it with a fresh empty list.
            get
            {
                if (m_list_zal2_8 == null)
                    m_list_zal2_8 = new List<CZal2_8Pozycja>();
                return m_list_zal2_8;
            }
            set { m_list_zal2_8 = value; }
        }

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        [XmlIgnore]
        public List<CZal2_8Pozycja> Pozycje_Zal2_8_Kopia
        {
            get
            {
                if (m_list_zal2_8_kopia == null)
                    m_list_zal2_8_kopia = new List<CZal2_8Pozycja>();
                return m_list_zal2_8_kopia;
            }
            set { m_list_zal2_8_kopia = value; }
        }

        [XmlIgnore]
        public List<CZal2_8Pozycja> Pozycje_Zal2_8_TylkoWidoczne
        {
            // Filtered list built by Zalacznik2_8_UstawWidoczneWiersze from the items of
            // Pozycje_Zal2_8, so a row edited through either list is the same object. There is no
            // setter; the list is cleared and refilled in place.
            get { return m_Pozycje_Zal2_8_TylkoWidoczne; }
        }

        [XmlIgnore]
        public List<CZal2_8Pozycja> Pozycje_Zal2_8_Uzytkownika
        {
            // Rows added by the user, marked by priority 0 and action 0.
            // Zalacznik2_8_UstawWierszeUzytkownika refills this list, and Zal2_8_Uzytkownika_Dodaj
            // and Zal2_8_Uzytkownika_Usuń keep it in step with the main list.
            get { return m_Pozycje_Zal2_8_Uzytkownika; }
        }


        /// <summary>
        /// XmlSerializer works with this array. The getter copies the list into a new array, so
        /// changing the returned array does not change the list. The setter replaces the list
        /// contents, and a null array leaves the list as it is.
        /// </summary>
        [XmlElement("ZAL2_8")]
        public CZal2_8Pozycja[] Pozycje_Zal2_8_2XML
        {
            get
            {
                CZal2_8Pozycja[] arr = new CZal2_8Pozycja[Pozycje_Zal2_8.Count];
                Pozycje_Zal2_8.CopyTo(arr);
                return arr;
            }
            set
            {
                if (value == null)
                    return;

                CZal2_8Pozycja[] arr = value;
                Pozycje_Zal2_8.Clear();
                for (int i = 0; i < arr.Length; i++)
                {
                    Pozycje_Zal2_8.Add(arr[i]);
                }
            }
        }

        [XmlElement("ZAL2_DOSTEPNE_8")]
        public bool Zal2_8_NieDotyczy
        {
            get { return m_bZal2_8_NieDotyczy; }
            set { m_bZal2_8_NieDotyczy = value; }
        }

        [XmlElement("ZAL2_8_KOMENTARZ")]
        public string Zal2_8_Komentarz
        {
            get { return m_Zal2_8_Komentarz; }
            set { m_Zal2_8_Komentarz = value; }
        }

        //metoda ustawia widoczność wierszy dla załącznika 2.8
        //wyświetlone zostają zgodne z wybranym zapisem w projekcie
        public void Zalacznik2_8_UstawWidoczneWiersze()
        {
            // The filtered list is cleared first. When PROJEKT_DZIALANIE is empty, the list
            // therefore ends up empty while each row's Visible flag keeps its previous value.
            Pozycje_Zal2_8_TylkoWidoczne.Clear();

            int priorytet = 0;
            int dzialanie = 0;

            //pobranie danych priorytetu i działania
            if (!string.IsNullOrEmpty(PROJEKT_DZIALANIE))
            {
                // Trace for "7.2.1 Opis": the first dot at index 1 gives priority 7, and the next
                // dot at index 3 ends the action text "2", so the action is 2. For "6.1 Opis"
                // there is no second dot, so the space at index 3 ends the action text and the
                // action is 1.
                int endPriorytet = PROJEKT_DZIALANIE.IndexOf('.');
                string sPrior = null;
                if (endPriorytet != -1)
                {
                    sPrior = PROJEKT_DZIALANIE.Substring(0, endPriorytet);
                    // TryParse leaves 0 when it fails, so a non-numeric prefix gives priority 0
                    // and matches only rows stored with priority 0.
                    int.TryParse(sPrior, out priorytet);
                }
                //PROJEKT_DZIALANIE, zawiera definicję dwupoziomową
                //dopiero podanie tych dwóch elementów definiuje jednoznacznie, które pozycje do obsłużenia w załączniku 8
                int finishIndx = PROJEKT_DZIALANIE.IndexOf(".", endPriorytet + 1);
                //jak nie ma kropki rozdzielającej numer działania p.2 konstruktu to nie znajdzie
                //wszystkich wierszy dla numeru działania p.3
                //np. p.1.2.1.2.2 nie wyświetli widocznych wierszy

                if (finishIndx == -1)
                    finishIndx = PROJEKT_DZIALANIE.IndexOf(" ", endPriorytet + 1);

                // When neither a dot nor a space follows, the action stays 0. Without any first
                // dot, endPriorytet is -1, so the search starts at 0, the action is read from the
                // start of the string and the priority stays 0.
                if (finishIndx != -1)
                {
                    string sDz = PROJEKT_DZIALANIE.Substring(endPriorytet + 1, finishIndx - endPriorytet - 1);
                    int.TryParse(sDz, out dzialanie);
                }

                // Every row gets a Visible flag here, so user rows (0/0) are hidden unless the
                // project itself parses to 0/0. For that reason the PROJEKT_DZIALANIE setter calls
                // Zalacznik2_8_UstawWierszeUzytkownika afterwards to show them again.
                foreach (CZal2_8Pozycja p in Pozycje_Zal2_8)
                {
                    if (p.Priorytet == priorytet && p.Dzialanie == dzialanie)
                    {
                        p.Visible = true;
                        Pozycje_Zal2_8_TylkoWidoczne.Add(p);
                    }
                    else
                    {
                        p.Visible = false;
                    }
                }
            }
        }

        private void Zalacznik2_8_UstawWierszeUzytkownika()
        {
            // Rebuilds the user-row list from scratch and only ever sets Visible to true. Other
            // rows keep the flag Zalacznik2_8_UstawWidoczneWiersze gave them, so this must run
            // after that method.
            Pozycje_Zal2_8_Uzytkownika.Clear();

            foreach (CZal2_8Pozycja p in Pozycje_Zal2_8)
            {
                //PUW ma nadany priorytet 0 i działanie 0
                if (p.Priorytet == 0 && p.Dzialanie == 0)
                {
                    p.Visible = true;
                    Pozycje_Zal2_8_Uzytkownika.Add(p);
                }
            }
        }

                /// <summary>
                /// Załącznik 2.8 uzupełniony o pozycję dla wnioskodawcy
                /// </summary>
                public void InicjujZalacznik2_8()
                {
                    // All previous rows are dropped, user rows included. The filtered and user
                    // lists are not refreshed here and still hold the old row objects until the
                    // visibility methods run again.
                    Pozycje_Zal2_8.Clear();

                    // Zał 2.8 w sposób tabelaryczny
                    DataSet ds = new DataSet();

                    Assembly a = this.GetType().Assembly;
                    // The rows come from an XML resource embedded in this assembly under the given
                    // name. DataSet.ReadXml infers one table per repeated element, named after
                    // that element, with string columns.
                    using (Stream stream = a.GetManifestResourceStream("GWOPObj.Pozycje.Zal28.xml"))
                    {
                        XmlTextReader xtr = new XmlTextReader(stream);
                        if (xtr != null)
                        {
                            ds.ReadXml(xtr);
                            xtr.Close();
                        }
                    }

                    // If the resource has no Pozycja table, the list stays empty. Every column is
                    // read as text and parsed: a non-numeric Priorytet, Dzialanie or Lp makes
                    // int.Parse throw, and a missing Nazwa value fails the string cast.
                    DataTable t = ds.Tables["Pozycja"];
                    if (t != null)
                    {
                        foreach (DataRow dr in t.Rows)
                        {
                            int prior = int.Parse(dr["Priorytet"].ToString());
                            int dzialanie = int.Parse(dr["Dzialanie"].ToString());
                            int lp = int.Parse(dr["Lp"].ToString());
                            string grupaDocelowa = (string)dr["Nazwa"];
                            // Each row is created with this application as its parent and gets its
                            // Priorytet, Dzialanie, Lp and target group from the table. Its
                            // visibility is left to the visibility methods.
                            CZal2_8Pozycja p = new CZal2_8Pozycja(this);
                            p.Priorytet = prior;
                            p.Dzialanie = dzialanie;
                            p.Lp = lp;
                            p.GrupaDocelowa = grupaDocelowa;
                            Pozycje_Zal2_8.Add(p);
                        }
                    }
                }

        /// <summary>
        /// Metoda sprawdza czy dostępny jest załącznik 2.8
        /// </summary>
        public bool SprawdzCzyDostepnyZal28()
        {
            // True for exactly four priority/action pairs: 6/1, 7/2, 7/4 and 8/1. The action comes
            // from DZIALANIE, which needs a second dot, so an action string like "8.1 Opis" gives
            // 0 and the result is false.
            return ((PRIORYTET == 6) && (DZIALANIE == 1)) ||
                ((PRIORYTET == 7) && ((DZIALANIE == 4) || (DZIALANIE == 2))) ||
                ((PRIORYTET == 8) && (DZIALANIE == 1));
        }


        /// <summary>
        /// Załącznik 2.8 - sprawdzanie poprawności danych
        /// </summary>
        /// <param name="bledy">lista błędów</param>
        /// <param name="ostrzezenia">lista ostrzeżeń</param>
        /// <param name="typeZalacznik2Form"></param>
        private void SprawdzZalacznik2_8(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            // Only rows currently in the filtered list and the user list are checked, so rows
            // hidden by the last visibility pass are skipped and visibility must be current before
            // validation. Both passes report against the same label.
            foreach (CZal2_8Pozycja p in Pozycje_Zal2_8_TylkoWidoczne)
            {
                SprawdzPozycjeZalacznik2_8(p, "lblZal28Error", bledy, ostrzezenia, typeZalacznik2Form);
            }

            foreach (CZal2_8Pozycja p in Pozycje_Zal2_8_Uzytkownika)
            {
                SprawdzPozycjeZalacznik2_8(p, "lblZal28Error", bledy, ostrzezenia, typeZalacznik2Form);
            }
        }

        private void SprawdzPozycjeZalacznik2_8(CZal2_8Pozycja poz, string ctrlName, List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            string sectionName = "8: ";
            string frameName = "POSTĘP RZECZOWY: ";
            string str = null;
            string format = "Brak wartości dla kolumny nr {0}, w wierszu nr {1} - {2}";

            // Each missing value adds its own error instead of stopping at the first, so one row
            // can add up to five. Example: row Lp 3 missing column 4 gives "Brak wartości dla
            // kolumny nr 4, w wierszu nr 3 - " followed by its target group, and the full text is
            // prefixed with the frame and section names.
            if (string.IsNullOrEmpty(poz.WartoscDocelowaText))
            {
                str = string.Format(format, "2", poz.Lp, poz.GrupaDocelowa);
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }

            // Columns 4, 5, 7 and 8 are nullable values where null means not filled in; a stored 0
            // counts as present.
            if (!poz.Zakonczyly_K.HasValue)
            {
                str = string.Format(format, "4", poz.Lp, poz.GrupaDocelowa);
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }

            if (!poz.Zakonczyly_M.HasValue)
            {
                str = string.Format(format, "5", poz.Lp, poz.GrupaDocelowa);
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }

            if (!poz.Kontynuuja_K.HasValue)
            {
                str = string.Format(format, "7", poz.Lp, poz.GrupaDocelowa);
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }

            if (!poz.Kontynuuja_M.HasValue)
            {
                str = string.Format(format, "8", poz.Lp, poz.GrupaDocelowa);
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }
        }

        public CZal2_8Pozycja Zal2_8_Uzytkownika_Dodaj()
        {
            // A new user row is tagged priority 0 and action 0, which is how
            // Zalacznik2_8_UstawWierszeUzytkownika recognises it later. Lp continues the user
            // numbering: with two user rows, the new one gets 3.
            CZal2_8Pozycja cz = new CZal2_8Pozycja(this);
            cz.Priorytet = 0;
            cz.Dzialanie = 0;
            cz.Lp = Pozycje_Zal2_8_Uzytkownika.Count + 1;


            cz.Visible = true;
            // The row goes into both lists, so it is serialized with the main list and is shown
            // and validated at once, without a visibility pass.
            Pozycje_Zal2_8.Add(cz);
            Pozycje_Zal2_8_Uzytkownika.Add(cz);
            return cz;
        }

        public void Zal2_8_Uzytkownika_Usuń(CZal2_8Pozycja p)
        {
            // The row is removed from both lists, then the remaining user rows are renumbered from
            // 1. Deleting Lp 2 of 1, 2, 3 leaves 1, 2.
            Pozycje_Zal2_8.Remove(p);
            Pozycje_Zal2_8_Uzytkownika.Remove(p);
            Zal2_8_Uzytkownika_Przenumeruj();
        }

        private void Zal2_8_Uzytkownika_Przenumeruj()
        {
            int lp = 1;
            foreach (CZal2_8Pozycja p in Pozycje_Zal2_8_Uzytkownika)
            {
                p.Lp = lp;
                lp++;
            }
        }

        public void CreateZal28Copy()
        {
            // Snapshots the main 2.8 list into the copy field, which is passed by ref so the
            // helper can assign it.
            OBJHelper.CreateListCopy<CZal2_8Pozycja>(Pozycje_Zal2_8, ref m_list_zal2_8_kopia);
        }

        public void RecoverZal28FromCopy()
        {
            // Restores the main list from the snapshot, then rebuilds the filtered and user lists,
            // because they were filled from the list as it stood before the restore.
            OBJHelper.RecoverList<CZal2_8Pozycja>(Pozycje_Zal2_8_Kopia, ref m_list_zal2_8);
            Zalacznik2_8_UstawWidoczneWiersze();
            Zalacznik2_8_UstawWierszeUzytkownika();
        }

        // załącznik 2.7
        [XmlIgnore]
        public List<CZal2_7Pozycja> Pozycje_Zal2_7
        {
            get
            {
                if (m_list_zal2_7 == null)
                    m_list_zal2_7 = new List<CZal2_7Pozycja>();
                return m_list_zal2_7;
            }
            set { m_list_zal2_7 = value; }
        }

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        [XmlIgnore]
        public List<CZal2_7Pozycja> Pozycje_Zal2_7_Kopia
        {
            get
            {
                if (m_list_zal2_7_kopia == null)
                    m_list_zal2_7_kopia = new List<CZal2_7Pozycja>();
                return m_list_zal2_7_kopia;
            }
            set { m_list_zal2_7_kopia = value; }
        }

        [XmlElement("ZAL2_7")]
        public CZal2_7Pozycja[] Pozycje_Zal2_7_2XML
        {
            get
            {
                CZal2_7Pozycja[] arr = new CZal2_7Pozycja[Pozycje_Zal2_7.Count];
                Pozycje_Zal2_7.CopyTo(arr);
                return arr;
            }
            set
            {
                if (value == null)
                    return;

                CZal2_7Pozycja[] arr = value;
                Pozycje_Zal2_7.Clear();
                for (int i = 0; i < arr.Length; i++)
                {
                    // Each deserialized 2.7 row is linked back to this application through PARENT
                    // before it is added.
                    arr[i].PARENT = this;
                    Pozycje_Zal2_7.Add(arr[i]);
                }
            }
        }

        [XmlElement("ZAL2_DOSTEPNE_7")]
        public bool Zal2_Dostepne_7
        {
            get { return _zal2_Dostepne_7; }
            set { _zal2_Dostepne_7 = value; }
        }

        [XmlElement("ZAL2_7_KOMENTARZ")]
        public string Zal2_7_Komentarz
        {
            get { return m_Zal2_7_Komentarz; }
            set { m_Zal2_7_Komentarz = value; }
        }

        private void InicjujZalacznik2_7()
        {
            Pozycje_Zal2_7.Clear();
            // Creates one empty position; SprawdzZalacznik2_7 reads only the first position.
            Pozycje_Zal2_7.Add(new CZal2_7Pozycja());
        }

        /// <summary>
        /// Załącznik 2.7 - sprawdzanie poprawności danych
        /// </summary>
        /// <param name="bledy">lista błędów</param>
        /// <param name="ostrzezenia">lista ostrzeżeń</param>
        /// <param name="typeZalacznik2Form"></param>
        private void SprawdzZalacznik2_7(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            string ctrlName = "labelError7";
            string sectionName = "6: ";
            string frameName = "POSTĘP RZECZOWY: ";
            string str = null;

            // Only the first position is checked, and an empty list produces no error. An error is
            // added when none of Male, Mikro and Srednie is above zero: 0, 0, 0 fails while 0, 1,
            // 0 passes.
            CZal2_7Pozycja pozycja = (Pozycje_Zal2_7.Count > 0) ? Pozycje_Zal2_7[0] : null;
            if (pozycja != null && pozycja.Male <= 0 && pozycja.Mikro <= 0 && pozycja.Srednie <= 0)
            {
                str = "Wartość dla conajmniej jednego z pól małe/mikro/średnie musi być większa od zera.";
                bledy.Add(new CError(ctrlName, str, frameName + sectionName + str, typeZalacznik2Form));
            }
        }

        public void CreateZal27Copy()
        {
            OBJHelper.CreateListCopy<CZal2_7Pozycja>(Pozycje_Zal2_7, ref m_list_zal2_7_kopia);
        }

        public void RecoverZal27FromCopy()
        {
            OBJHelper.RecoverList<CZal2_7Pozycja>(Pozycje_Zal2_7_Kopia, ref m_list_zal2_7);
        }

        //strony od wniosku
        [XmlIgnore]
        public DateTime? PROJEKT_WNIOSEK_ZA_OD
        {
            get { return m_dtProjektWniosekOd; }
            set
            {
                m_dtProjektWniosekOd = value;
            }
        }
        [XmlElement("PROJEKT_WNIOSEK_ZA_OD")]
        public string PROJEKT_WNIOSEK_ZA_OD_2_XML
        {
            // XML form of the date, converted with CConvert; a missing date is written as an empty
            // string.
            get { return m_dtProjektWniosekOd.HasValue ? CConvert.DateToString(m_dtProjektWniosekOd.Value) : ""; }
            set { m_dtProjektWniosekOd = CConvert.StringToDate(value); }
        }

        [XmlIgnore]
        public DateTime? PROJEKT_WNIOSEK_ZA_DO
        {
            get { return m_dtProjektWniosekDo; }
            set
            {
                m_dtProjektWniosekDo = value;

                // PLATNOSC_KONCOWA records whether the period end equals the project end by
                // calendar day. Converting through ToShortDateString and back drops the time of
                // day, so 08:00 and 17:30 on the same day match. It is false when either date is
                // missing.
                if (m_dtProjektWniosekDo.HasValue && PROJEKT_REAL_DO.HasValue)
                    PLATNOSC_KONCOWA = (Convert.ToDateTime(m_dtProjektWniosekDo.Value.ToShortDateString()) == Convert.ToDateTime(PROJEKT_REAL_DO.Value.ToShortDateString()));
                else
                    PLATNOSC_KONCOWA = false;
            }
        }
        [XmlElement("PROJEKT_WNIOSEK_ZA_DO")]
        public string PROJEKT_WNIOSEK_ZA_DO_2_XML
        {
            get { return m_dtProjektWniosekDo.HasValue ? CConvert.DateToString(m_dtProjektWniosekDo.Value) : ""; }
            // This XML setter writes the field directly, so loading from XML does not recompute
            // PLATNOSC_KONCOWA; only the DateTime? property does.
            set { m_dtProjektWniosekDo = CConvert.StringToDate(value); }
        }

        // informacje dla wniosku projektowego

        // priorytet P1., P2., ....
        [XmlElement("PROJEKT_PRIORYTET")]
        public string PROJEKT_PRIORYTET
        {
            get { return m_strPrior; }
            set { m_strPrior = value; }
        }

        [XmlElement("PROJEKT_DZIALANIE")]
        public string PROJEKT_DZIALANIE
        {
            get { return m_strDzialanie; }
            set
            {
                // Setting the action string refreshes row visibility for 2.6 and then for 2.8;
                // this includes XML loading, since the element is bound to this property. The
                // user-row pass must come last because the 2.8 visibility pass hides user rows.
                m_strDzialanie = value;

                Zalacznik2_6_UstawWidocznoscWierszy(m_strDzialanie);
                Zalacznik2_8_UstawWidoczneWiersze();
                Zalacznik2_8_UstawWierszeUzytkownika();
            }
        }

        [XmlIgnore]
        public int DZIALANIE
        {
            get
            {
                // The action number is the text between the first and second dot, so "8.1.2" gives
                // 1. Unlike Zalacznik2_8_UstawWidoczneWiersze there is no space fallback, so "8.1
                // Opis" gives 0 here. Non-numeric text also gives 0.
                int nDzialanie = 0;
                if (!string.IsNullOrEmpty(PROJEKT_DZIALANIE))
                {
                    int endPriorytet = PROJEKT_DZIALANIE.IndexOf('.');
                    if (endPriorytet != -1)
                    {
                        int finishIndx = PROJEKT_DZIALANIE.IndexOf(".", endPriorytet + 1);
                        if (finishIndx != -1)
                        {
                            string sDz = PROJEKT_DZIALANIE.Substring(endPriorytet + 1, finishIndx - endPriorytet - 1);
                            int.TryParse(sDz, out nDzialanie);
                        }
                    }
                }
                return nDzialanie;
            }
        }

        [XmlIgnore]
        public int PRIORYTET
        {
            get
            {
                // The text before the first dot of PROJEKT_PRIORYTET is passed to
                // OMUtils.Utils.GetPriorytet to turn it into a number. Without a dot, or with an
                // empty priority, the result is 0.
                int nPriorytet = 0;
                if (!string.IsNullOrEmpty(PROJEKT_PRIORYTET))
                {
                    int endPriorytet = PROJEKT_PRIORYTET.IndexOf('.');
                    if (endPriorytet != -1)
                    {
                        string sPrior = PROJEKT_PRIORYTET.Substring(0, endPriorytet);
                        nPriorytet = OMUtils.Utils.GetPriorytet(sPrior);
                    }
                }
                return nPriorytet;
            }
        }

        [XmlIgnore]
        public string PRIORYTET_RZYMSKI
        {
            get
            {
                // Returns as text the same prefix that PRIORYTET converts; empty when there is no
                // dot or no priority.
                if (!string.IsNullOrEmpty(PROJEKT_PRIORYTET))
                {
                    int endPriorytet = PROJEKT_PRIORYTET.IndexOf('.');
                    if (endPriorytet != -1)
                    {
                        return PROJEKT_PRIORYTET.Substring(0, endPriorytet);
                    }

                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Poddziałąnie
        /// </summary>
        [XmlElement("PROJEKT_PODDZIALANIE")]
        public string PROJEKT_PODDZIALANIE
        {
            get { return m_strPoddzialanie; }
            set
            {
                m_strPoddzialanie = value;

                // The copy takes the first non-empty value. Later assignments leave it alone until
                // PROJEKT_PODDZIALANIE_COPY is cleared or set directly.
                if (string.IsNullOrEmpty(m_strPoddzialanieKopia))
                    m_strPoddzialanieKopia = value;
            }
        }

        /// <summary>
        /// Poddziałąnie zapisane na przyszłość przy wymianie poddziałąnia
        /// </summary>
        [XmlIgnore]
        public string PROJEKT_PODDZIALANIE_COPY
        {
            get { return m_strPoddzialanieKopia; }
            set { m_strPoddzialanieKopia = value; }
        }

        /// <summary>
        /// Wartosc wyliczana w biznesie przy zmianie poddzialania
        /// </summary>
        [XmlIgnore]
        public int PROJEKT_PODDZIALANIE_CHILD_COUNT
        {
            get { return m_nPoddzialanieChildCount; }
            set { m_nPoddzialanieChildCount = value; }
        }

        [XmlElement("PROJEKT_NAZWA")]
        public string PROJEKT_NAZWA
        {
            get { return m_strProjektNazwa; }
            set { m_strProjektNazwa = value; }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY")]
        public string PROJEKT_NUMER_UMOWY
        {
            get
            {
                // The getter builds the number from its five parts using FORMAT_NUMER_UMOWY. The
                // setter stores the whole string in another field that this getter does not read,
                // so deserializing this element does not change the parts.
                return String.Format(FORMAT_NUMER_UMOWY, this.m_strProjektNumerUmowy_IDWP,
                    this.m_strProjektNumerUmowy_REG,
                    this.m_strProjektNumerUmowy_NRK, this.m_strProjektNumerUmowy_ROK,
                    this.m_strProjektNumerUmowy_NR);
            }
            set { m_strProjektNumerUmowy = value; }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY_IDWP")]
        public string PROJEKT_NUMER_UMOWY_IDWP
        {
            get { return m_strProjektNumerUmowy_IDWP; }
            set { m_strProjektNumerUmowy_IDWP = value; }
        }

        [XmlIgnore]
        public string PROJEKT_NUMER_UMOWY_CALOSC
        {
            get
            {
                // Same composition as PROJEKT_NUMER_UMOWY, read through the part properties
                // instead of the fields.
                return String.Format(FORMAT_NUMER_UMOWY,
                    this.PROJEKT_NUMER_UMOWY_IDWP,
                    this.PROJEKT_NUMER_UMOWY_REG,
                    this.PROJEKT_NUMER_UMOWY_NRK,
                    this.PROJEKT_NUMER_UMOWY_ROK,
                    this.PROJEKT_NUMER_UMOWY_NR);
            }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY_REG")]
        public string PROJEKT_NUMER_UMOWY_REG
        {
            get { return m_strProjektNumerUmowy_REG; }
            set { m_strProjektNumerUmowy_REG = value; }
        }

        [XmlIgnore]
        public string PROJEKT_NUMER_UMOWY_REG_DLA_FORM
        {
            get
            {
                return this.PROJEKT_NUMER_UMOWY_REG;
            }
            set
            {
                // This form-facing setter writes the project part and the matching
                // INSTYTUCJE_NUMER_WNIOSKU part together, keeping both numbers aligned; the NRK
                // and ROK variants do the same. The getter returns only the project part.
                this.PROJEKT_NUMER_UMOWY_REG = value;
                this.INSTYTUCJE_NUMER_WNIOSKU_REG = value;
            }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY_NRK")]
        public string PROJEKT_NUMER_UMOWY_NRK
        {
            get { return m_strProjektNumerUmowy_NRK; }
            set { m_strProjektNumerUmowy_NRK = value; }
        }

        [XmlIgnore]
        public string PROJEKT_NUMER_UMOWY_NRK_DLA_FORM
        {
            get
            {
                return this.PROJEKT_NUMER_UMOWY_NRK;
            }
            set
            {
                this.PROJEKT_NUMER_UMOWY_NRK = value;
                this.INSTYTUCJE_NUMER_WNIOSKU_NRK = value;
            }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY_ROK")]
        public string PROJEKT_NUMER_UMOWY_ROK
        {
            get { return m_strProjektNumerUmowy_ROK; }
            set { m_strProjektNumerUmowy_ROK = value; }
        }

        [XmlIgnore]
        public string PROJEKT_NUMER_UMOWY_ROK_DLA_FORM
        {
            get
            {
                return this.PROJEKT_NUMER_UMOWY_ROK;
            }
            set
            {
                this.PROJEKT_NUMER_UMOWY_ROK = value;
                this.INSTYTUCJE_NUMER_WNIOSKU_ROK = value;
            }
        }

        [XmlElement("PROJEKT_NUMER_UMOWY_NR")]
        public string PROJEKT_NUMER_UMOWY_NR
        {
            get { return m_strProjektNumerUmowy_NR; }
            set { m_strProjektNumerUmowy_NR = value; }
        }

        [XmlIgnore]
        public DateTime? PROJEKT_REAL_OD
        {
            get { return m_dtProjektRealOd; }
            set
            {
                m_dtProjektRealOd = value;
            }
        }
        [XmlElement("PROJEKT_REAL_OD")]
        public string PROJEKT_REAL_OD_2_XML
        {
            get { return m_dtProjektRealOd.HasValue ? CConvert.DateToString(m_dtProjektRealOd.Value) : ""; }
            set { m_dtProjektRealOd = CConvert.StringToDate(value); }
        }

        [XmlIgnore]
        public DateTime? PROJEKT_REAL_DO
        {
            get { return m_dtProjektRealDo; }
            set
            {
                m_dtProjektRealDo = value;

                // Same rule as in PROJEKT_WNIOSEK_ZA_DO, evaluated from the other side, so
                // whichever date is set last decides PLATNOSC_KONCOWA.
                PLATNOSC_KONCOWA = (PROJEKT_WNIOSEK_ZA_DO.HasValue && m_dtProjektRealDo.HasValue)
                    ? (Convert.ToDateTime(PROJEKT_WNIOSEK_ZA_DO.Value.ToShortDateString())
                    == Convert.ToDateTime(m_dtProjektRealDo.Value.ToShortDateString()))
                    : false;
            }
        }
        [XmlElement("PROJEKT_REAL_DO")]
        public string PROJEKT_REAL_DO_2_XML
        {
            get { return m_dtProjektRealDo.HasValue ? CConvert.DateToString(m_dtProjektRealDo.Value) : ""; }
            // Writes the field directly, so loading from XML does not recompute PLATNOSC_KONCOWA.
            set { m_dtProjektRealDo = CConvert.StringToDate(value); }
        }

        [XmlIgnore]
        public decimal KWOTA_KWALI
        {
            get { return m_dKwotaKwal; }
            set
            {
                // Negative amounts throw and zero passes. KWOTA_KWALI_2_XML writes the field
                // directly, so values loaded from XML skip this check.
                if (value < 0)
                    throw new Exception("Wartość musi być dodatnia");
                m_dKwotaKwal = value;
            }
        }
        [XmlElement("KWOTA_KWALI")]
        public string KWOTA_KWALI_2_XML
        {
            get { return CConvert.DecimalToString(m_dKwotaKwal); }
            set { m_dKwotaKwal = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal KWOTA_WNIOSKOWANA
        {
            get { return m_dKwotaWnioskowana; }
            set
            {
                // Same rule as KWOTA_KWALI: zero passes, negative throws, and the XML form and
                // PROJEKT_PLATNOSC write the field without this check.
                if (value < 0)
                    throw new Exception("Wartość musi być dodatnia");
                m_dKwotaWnioskowana = value;
            }
        }
        [XmlElement("KWOTA_WNIOSKOWANA")]
        public string KWOTA_WNIOSKOWANA_2_XML
        {
            get { return CConvert.DecimalToString(m_dKwotaWnioskowana); }
            set { m_dKwotaWnioskowana = CConvert.StringToDecimal(value); }
        }


        [XmlIgnore]
        public string PROJEKT_PLATNOSC
        {
            get { return m_strProjektPlatnosc; }
            set
            {
                m_strProjektPlatnosc = value;

                // Choosing PLATNOSC_NIE_DOTYCZY sets the requested amount to zero. Any other value
                // copies the planned amount from the first schedule entry, and with an empty
                // schedule the amount stays unchanged.
                if (m_strProjektPlatnosc == PLATNOSC_NIE_DOTYCZY)
                    m_dKwotaWnioskowana = 0;
                else
                {
                    if (Harmonogram.Count > 0)
                    {
                        CHarmonogramPlatnosciPozycja hp = Harmonogram[0];
                        m_dKwotaWnioskowana = hp.PLANOWANA_KWOTA_WNIOSKOWANA;
                    }

                }
            }
        }
        [XmlElement("PROJEKT_PLATNOSC")]
        public string PROJEKT_PLATNOSC_2_XML
        {
            get { return m_strProjektPlatnosc; }
            // The XML setter stores only the value, so loading from XML does not change the
            // requested amount.
            set { m_strProjektPlatnosc = value; }
        }

        // załącznik 2.1 b
        [XmlIgnore]
        public List<CZal2_1bPozycja> Pozycje_Zal2_1b
        {
            get
            {
                // Lazily created like the other lists, so neither the XML array getter nor callers
                // receive null.
                if (m_list_zal2_1b == null)
                    m_list_zal2_1b = new List<CZal2_1bPozycja>();
                return m_list_zal2_1b;
            }
            set { m_list_zal2_1b = value; }
        }

        // lista dla potrzeb trybu szybki wniosek - usunięta zostanie w przypadku cofnięcia do edycji
        [XmlIgnore]
        public List<CZal2_1bPozycja> Pozycje_Zal2_1b_Kopia
        {
            get
            {
                if (m_list_zal2_1b_kopia == null)
                    m_list_zal2_1b_kopia = new List<CZal2_1bPozycja>();
                return m_list_zal2_1b_kopia;
            }
            set { m_list_zal2_1b_kopia = value; }
        }

        /// <summary>
        /// Same array mapping as for 2.8, except each deserialized row also gets this application
        /// as PARENT before it is added.
        /// </summary>
        [XmlElement("ZAL2_1B")]
        public CZal2_1bPozycja[] Pozycje_Zal2_1b_2XML
        {
            get
            {
                CZal2_1bPozycja[] arr = new CZal2_1bPozycja[Pozycje_Zal2_1b.Count];
                Pozycje_Zal2_1b.CopyTo(arr);
                return arr;
            }
            set
            {
                if (value == null)
                    return;

                CZal2_1bPozycja[] arr = value;
                Pozycje_Zal2_1b.Clear();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i].PARENT = this;
                    Pozycje_Zal2_1b.Add(arr[i]);
                }
            }
        }
    }
}
