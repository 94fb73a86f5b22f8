/*
 * Adds to the partial CWniosek class a validator for the Zal2_2 rows, a copy and restore pair for
 * those rows, and two child lists, KorektyFinansowe and InstytucjeZrodlaFinansowania.
 * SprawdzZalacznik2_2 reads the Zal2_2 rows through DajWiersz_Zal2_2_byStatus and the
 * Pozycje_Zal2_2 collection, and the tab-one rows through DajWiersz_Zal2_1a_byOkres or
 * DajWiersz_Zal2_1b_byOkres. It appends a CError to the caller's bledy list for every rule that
 * fails. Each child list is created on first read and reaches XML through an array property. Every
 * item added or loaded is given this CWniosek as PARENT.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Resources;
using GWPBaseObj;
using OMErrorHelper;


namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        #region Zalacznik 2.2

        /// <summary>
        /// Runs six groups of checks in order: column sums, sub-rows against their group's total
        /// row, Mp against Mr within each row, the summed status range against Ogolem, Ogolem
        /// against tab one, and empty cells. Failures are only appended to bledy and never stop the
        /// run, so one call can report many errors. The ostrzezenia list is not touched.
        /// </summary>
        private void SprawdzZalacznik2_2(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            // Every error in this method is raised against this label. Each CError carries the
            // short text and the same text prefixed with STR_PROGRAM and STR_MODUL.
            const string LABEL_NAME = "labelError2";
            const string STR_MODUL = "2: ";
            const string STR_PROGRAM = "POSTĘP RZECZOWY: ";
            string strError = null;
            const string STR_FORMAT = "Liczba osób '{0}' musi być równa sumie z wierszy '{1}', '{2}' i '{3}'. ";
            const string STR_BLAD_GREATER = "Liczba osób w wierszu '{0}' nie może być mniejsza od wiersza ";

            const string STR_SUMA_SEKCJI_KTORE_MUSI_BYC = "Suma osób w sekcji 'Zatrudnieni' nie może być większa niż w wierszu 'Ogółem'. Niezgodność w kolumnie '{0}/{1}'.";
            const string STR_WARTOSC_MUSI_BYC_WIEKSZA_OD = "Liczba osób dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w wierszu '{0}' w kolumnie '{1}'.";

            const string STR_ZAKLADKA_PIERWSZA = "Liczba osób nie może być różna od określonej w zakładce pierwszej. {0}";

            // The four anchor rows are fetched once by status and reused by several of the checks
            // below.
            CZal2_2Pozycja pozycja_bezrobotni = DajWiersz_Zal2_2_byStatus(CWniosek.Zal2_Status.Bezrobotni);
            CZal2_2Pozycja pozycja_nieaktywni = DajWiersz_Zal2_2_byStatus(CWniosek.Zal2_Status.Nieaktywni);
            CZal2_2Pozycja pozycja_zatrudnieni = DajWiersz_Zal2_2_byStatus(CWniosek.Zal2_Status.Zatrudnieni);
            CZal2_2Pozycja pozycja_ogolem = DajWiersz_Zal2_2_byStatus(CWniosek.Zal2_Status.Ogolem);

            // Builds the shared prefix for the six sum errors from the rows' display texts, so
            // each message names the four rows it compares.
            string strSuma = string.Format(STR_FORMAT, pozycja_ogolem.Status_Tekst,
                                                        pozycja_bezrobotni.Status_Tekst,
                                                        pozycja_nieaktywni.Status_Tekst,
                                                        pozycja_zatrudnieni.Status_Tekst);

            #region sprawdzenie sum - suma musi doodawac sie do siebie

            // For each of the Mr columns K, M and O, the three status rows must add up exactly to
            // the Ogolem row. For example, Mr.K values of 3, 2 and 5 need Ogolem Mr.K = 10; a
            // value of 11 adds the 'Mr/K' error.
            if ((pozycja_bezrobotni.Mr.K + pozycja_nieaktywni.Mr.K + pozycja_zatrudnieni.Mr.K) != pozycja_ogolem.Mr.K)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mr/K'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if ((pozycja_bezrobotni.Mr.M + pozycja_nieaktywni.Mr.M + pozycja_zatrudnieni.Mr.M) != pozycja_ogolem.Mr.M)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mr/M'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if ((pozycja_bezrobotni.Mr.O + pozycja_nieaktywni.Mr.O + pozycja_zatrudnieni.Mr.O) != pozycja_ogolem.Mr.O)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mr/Ogółem'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }


            // The same exact-sum rule for the three Mp columns. Each column that fails adds its
            // own error.
            if ((pozycja_bezrobotni.Mp.K + pozycja_nieaktywni.Mp.K + pozycja_zatrudnieni.Mp.K) != pozycja_ogolem.Mp.K)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mp/K'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if ((pozycja_bezrobotni.Mp.M + pozycja_nieaktywni.Mp.M + pozycja_zatrudnieni.Mp.M) != pozycja_ogolem.Mp.M)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mp/M'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if ((pozycja_bezrobotni.Mp.O + pozycja_nieaktywni.Mp.O + pozycja_zatrudnieni.Mp.O) != pozycja_ogolem.Mp.O)
            {
                strError = strSuma + "Niezgodność dla kolumny 'Mp/Ogółem'";
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            #endregion

            #region sprawdznanie sum czestkowych 
            // suma musi byc wieksza niz suma czastkowa
            #region zatrudnieni

            string strBlad = string.Format(STR_BLAD_GREATER, pozycja_zatrudnieni.Status_Tekst);

            // Visits every row in the Zatrudnieni group except the Zatrudnieni row itself. None of
            // its six cells may exceed the matching cell of the Zatrudnieni row.
            foreach (CZal2_2Pozycja pozycja in Pozycje_Zal2_2)
            {
                if (pozycja.Status_Grupa == Zal2_Status_Grupa.Zatrudnieni && pozycja.Status != Zal2_Status.Zatrudnieni)
                {
                    // An error is raised only when both cells are non-null and the total is
                    // smaller. With Zatrudnieni Mr.K = 10 and a sub-row Mr.K = 12, the 'Mr/K'
                    // error names that sub-row.
                    if ((pozycja_zatrudnieni.Mr.K < pozycja.Mr.K) &&
                        (pozycja_zatrudnieni.Mr.K != null && pozycja.Mr.K != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/K");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_zatrudnieni.Mr.M < pozycja.Mr.M) &&
                        (pozycja_zatrudnieni.Mr.M != null && pozycja.Mr.M != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/M");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_zatrudnieni.Mr.O < pozycja.Mr.O) &&
                        (pozycja_zatrudnieni.Mr.O != null && pozycja.Mr.O != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/Ogółem");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }

                    if ((pozycja_zatrudnieni.Mp.K < pozycja.Mp.K) &&
                        (pozycja_zatrudnieni.Mp.K != null && pozycja.Mp.K != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/K");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_zatrudnieni.Mp.M < pozycja.Mp.M) &&
                        (pozycja_zatrudnieni.Mp.M != null && pozycja.Mp.M != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/M");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_zatrudnieni.Mp.O < pozycja.Mp.O) &&
                        (pozycja_zatrudnieni.Mp.O != null && pozycja.Mp.O != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/Ogółem");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                }
            }
            #endregion

            #region Ogolem

            // strBlad is rebuilt so that messages from this loop name the Ogolem row instead of
            // Zatrudnieni.
            strBlad = string.Format(STR_BLAD_GREATER, pozycja_ogolem.Status_Tekst);

            // The same six-cell rule, applied to rows in the Ogolem group except the Ogolem row
            // itself. Each one is checked against the Ogolem row.
            foreach (CZal2_2Pozycja pozycja in Pozycje_Zal2_2)
            {
                if (pozycja.Status_Grupa == Zal2_Status_Grupa.Ogolem && pozycja.Status != Zal2_Status.Ogolem)
                {
                    if ((pozycja_ogolem.Mr.K < pozycja.Mr.K) &&
                        (pozycja_ogolem.Mr.K != null && pozycja.Mr.K != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/K");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_ogolem.Mr.M < pozycja.Mr.M) &&
                        (pozycja_ogolem.Mr.M != null && pozycja.Mr.M != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/M");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_ogolem.Mr.O < pozycja.Mr.O) &&
                        (pozycja_ogolem.Mr.O != null && pozycja.Mr.O != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mr/Ogółem");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }

                    if ((pozycja_ogolem.Mp.K < pozycja.Mp.K) &&
                        (pozycja_ogolem.Mp.K != null && pozycja.Mp.K != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/K");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_ogolem.Mp.M < pozycja.Mp.M) &&
                        (pozycja_ogolem.Mp.M != null && pozycja.Mp.M != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/M");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                    if ((pozycja_ogolem.Mp.O < pozycja.Mp.O) &&
                        (pozycja_ogolem.Mp.O != null && pozycja.Mp.O != null))
                    {
                        strError = string.Format("{0} '{1}'. Niezgodność dla kolumny '{2}'.", strBlad, pozycja.Status_Tekst, "Mp/Ogółem");
                        bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    }
                }
            }
            #endregion

            #endregion

            #region Porownanie Mr z Mp

            // Applies to every row: each Mp cell must not be smaller than the Mr cell in the same
            // column. For example, Mr.O = 5 with Mp.O = 3 adds an error naming the row and column
            // 'Ogółem'; a null on either side skips the check.
            foreach (CZal2_2Pozycja pozycja in Pozycje_Zal2_2)
            {
                if ((pozycja.Mp.K < pozycja.Mr.K) &&
                    (pozycja.Mp.K != null && pozycja.Mr.K != null))
                {
                    strError = string.Format(STR_WARTOSC_MUSI_BYC_WIEKSZA_OD, pozycja.Status_Tekst, "K");
                    bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                }
                if ((pozycja.Mp.M < pozycja.Mr.M) &&
                    (pozycja.Mp.M != null && pozycja.Mr.M != null))
                {
                    strError = string.Format(STR_WARTOSC_MUSI_BYC_WIEKSZA_OD, pozycja.Status_Tekst, "M");
                    bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                }
                if ((pozycja.Mp.O < pozycja.Mr.O) &&
                    (pozycja.Mp.O != null && pozycja.Mr.O != null))
                {
                    strError = string.Format(STR_WARTOSC_MUSI_BYC_WIEKSZA_OD, pozycja.Status_Tekst, "Ogółem");
                    bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                }
            }
            #endregion

            #region Suma określonych statusów musi byc mniejsza/ rowna kolumnie zatrudnieni i ogolem

            // Two accumulators, one per period, collect the totals of the status range below.
            KMO suma_Mr = new KMO(Zal2_Okres.Mr);
            KMO suma_Mp = new KMO(Zal2_Okres.Mp);
            // Steps through the enum numerically, so every status whose value lies between
            // Zatrudnieni_Rolnicy and Zatrudnieni_PodmiotNieprowadzacy_do50 is included.
            // Reordering or inserting enum members changes which rows are summed.
            for (CWniosek.Zal2_Status i = CWniosek.Zal2_Status.Zatrudnieni_Rolnicy; i <= CWniosek.Zal2_Status.Zatrudnieni_PodmiotNieprowadzacy_do50; i++)
            {
                CZal2_2Pozycja pozycja = DajWiersz_Zal2_2_byStatus(i);
                // Adds the row's whole KMO through the KMO + operator, combining K, M and O in one
                // step.
                suma_Mr += pozycja.Mr;
                suma_Mp += pozycja.Mp;
            }

            // The summed range is compared with the Ogolem row, not with Zatrudnieni. For example,
            // range Mr.K values of 2, 3 and 4 give 9, and an Ogolem Mr.K of 8 adds an error for
            // column 'Mr/K'.
            if (pozycja_ogolem.Mr.K < suma_Mr.K &&
                (pozycja_ogolem.Mr.K != null && suma_Mr.K != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mr", "K");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if (pozycja_ogolem.Mr.M < suma_Mr.M &&
                (pozycja_ogolem.Mr.M != null && suma_Mr.M != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mr", "M");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if (pozycja_ogolem.Mr.O < suma_Mr.O &&
                (pozycja_ogolem.Mr.O != null && suma_Mr.O != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mr", "Ogółem");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }

            if (pozycja_ogolem.Mp.K < suma_Mp.K &&
                (pozycja_ogolem.Mp.K != null && suma_Mp.K != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mp", "K");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if (pozycja_ogolem.Mp.M < suma_Mp.M &&
                (pozycja_ogolem.Mp.M != null && suma_Mp.M != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mp", "M");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            if (pozycja_ogolem.Mp.O < suma_Mp.O &&
                (pozycja_ogolem.Mp.O != null && suma_Mp.O != null))
            {
                strError = string.Format(STR_SUMA_SEKCJI_KTORE_MUSI_BYC, "Mp", "Ogółem");
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }

            #endregion

            #region sprawdzanie czy opis nie jest inny niz w zakladce pierwszej

            // The message is prepared before the Mr comparison. It is then reassigned for the Mp
            // comparison, so each error carries its own column.
            strError = string.Format(STR_ZAKLADKA_PIERWSZA, "Niezgodność dla kolumny 'Mr/Ogółem");
            CZal2_1aPozycja pozycjaZal2_1a_Mr = this.DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mr);
            CZal2_1bPozycja pozycjaZal2_1b_Mr = this.DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mr);
            KMO pozycja1zal2_Mr = null;
            // Tab 1A wins when both availability flags are true. Tab 1B's Rozpoczely is used only
            // when 1A is not available.
            if (Zal2_Dostepne_1A == true)
            {
                pozycja1zal2_Mr = pozycjaZal2_1a_Mr.Rozpoczely;
            }
            else if (Zal2_Dostepne_1B == true)
            {
                pozycja1zal2_Mr = pozycjaZal2_1b_Mr.Rozpoczely;
            }

            CZal2_1aPozycja pozycjaZal2_1a_Mp = this.DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mp);
            CZal2_1bPozycja pozycjaZal2_1b_Mp = this.DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mp);
            KMO pozycja1zal2_Mp = null;
            if (Zal2_Dostepne_1A == true)
            {
                pozycja1zal2_Mp = pozycjaZal2_1a_Mp.Rozpoczely;
            }
            else if (Zal2_Dostepne_1B == true)
            {
                pozycja1zal2_Mp = pozycjaZal2_1b_Mp.Rozpoczely;
            }


            //sprawdzanie Mr
            if ((pozycja1zal2_Mr.O != pozycja_ogolem.Mr_O))
            {
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            //sprawdzanie Mp
            strError = string.Format(STR_ZAKLADKA_PIERWSZA, "Niezgodność dla kolumny 'Mp/Ogółem");
            if ((pozycja1zal2_Mp.O != pozycja_ogolem.Mp_O))
            {
                bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
            }
            #endregion

            #region sprawdzanie czy nie brakuje danych

            // Flattens the KMO groups of every Zal2_2 row into one list, so a single pass can look
            // for empty cells.
            List<CWniosek.KMO> list_kmo = new List<CWniosek.KMO>();
            foreach (CZal2_2Pozycja cZal in Pozycje_Zal2_2)
            {
                foreach (CWniosek.KMO kmo in cZal.DajKMO())
                {
                    list_kmo.Add(kmo);
                }
            }

            // A KMO counts as filled only when K, M and O are all non-null.
            foreach (CWniosek.KMO kmo in list_kmo)
            {
                if ((kmo.K != null) && (kmo.M != null) && (kmo.O != null))
                {
                    continue;
                }
                else
                {
                    strError = "Nie wszystkie pola zostały wypełnione.";
                    bledy.Add(new CError(LABEL_NAME, strError, STR_PROGRAM + STR_MODUL + strError, typeZalacznik2Form));
                    // Stops at the first incomplete KMO, so at most one 'not all fields filled'
                    // error is added however many cells are empty.
                    break;
                }
            }
            #endregion
        }
        #endregion

        #region kopie zal2_2
        /// <summary>
        /// Snapshots the current Zal2_2 rows into m_list_zal2_2_kopia through
        /// OBJHelper.CreateListCopy, so they can be brought back later with RecoverZal22FromCopy.
        /// </summary>
        public void CreateZal22Copy()
        {
            OBJHelper.CreateListCopy(this.Pozycje_Zal2_2, ref m_list_zal2_2_kopia);
        }
        /// <summary>
        /// Restores m_list_zal2_2 from Pozycje_Zal2_2_Kopia through OBJHelper.RecoverList. The
        /// result depends on a copy having been made first with CreateZal22Copy.
        /// </summary>
        public void RecoverZal22FromCopy()
        {
            OBJHelper.RecoverList(this.Pozycje_Zal2_2_Kopia, ref m_list_zal2_2);
        }

        #endregion

        #region Korekty finansowe

        /// <summary>
        /// Hidden from XML; serialization goes through KorektyFinansowePozycje2XML. The getter
        /// creates an empty list on first read, even after the setter stores null, so callers
        /// always get a list.
        /// </summary>
        [XmlIgnore]
        public List<CKorektyFinansowePozycja> KorektyFinansowe
        {
            get
            {
                if (m_listKorektyFinansowe == null)
                {
                    m_listKorektyFinansowe = new List<CKorektyFinansowePozycja>();
                }
                return m_listKorektyFinansowe;
            }
            set
            {
                m_listKorektyFinansowe = value;
            }
        }

        /// <summary>
        /// The XML view of KorektyFinansowe under element KOREKTY_FINANSOWE.
        /// </summary>
        [XmlElement("KOREKTY_FINANSOWE")]
        public CKorektyFinansowePozycja[] KorektyFinansowePozycje2XML
        {
            get
            {
                // Returns a fresh array each time. Changing the array's length or slots leaves the
                // list unchanged, but the items are the same objects.
                CKorektyFinansowePozycja[] arr = new CKorektyFinansowePozycja[KorektyFinansowe.Count];
                KorektyFinansowe.CopyTo(arr);
                return arr;
            }
            set
            {
                // A null array leaves the existing list as it is. Otherwise the list is cleared
                // and refilled in array order.
                if (value == null)
                    return;
                KorektyFinansowe.Clear();
                foreach (CKorektyFinansowePozycja pozycja in value)
                {
                    // Loaded items get this CWniosek as PARENT, the same link the Add methods set.
                    pozycja.PARENT = this;
                    KorektyFinansowe.Add(pozycja);
                }
            }
        }

        /// <summary>
        /// Appends an empty correction row at the end of the list, already linked to this CWniosek
        /// through PARENT.
        /// </summary>
        public void DodajKorekteFinansowa()
        {
            CKorektyFinansowePozycja pozycja = new CKorektyFinansowePozycja();
            pozycja.PARENT = this;
            KorektyFinansowe.Add(pozycja);
        }

        /// <summary>
        /// Inserts a new empty row just before pos, which moves down one place. With [a, b, c] and
        /// pos = b, the result is [a, new, b, c].
        /// </summary>
        public void DodajKorekteFinansowa(CKorektyFinansowePozycja pos)
        {
            // If pos is not in the list, IndexOf returns -1 and Insert throws
            // ArgumentOutOfRangeException.
            int nLp = KorektyFinansowe.IndexOf(pos);
            CKorektyFinansowePozycja pozycja = new CKorektyFinansowePozycja();
            pozycja.PARENT = this;
            KorektyFinansowe.Insert(nLp, pozycja);
        }

        [XmlElement("KOREKTY_FINANSOWE_FLAGA")]
        public Boolean KOREKTY_FINANSOWE_FLAGA
        {
            get { return m_bKorektyFinansowe; }
            set { m_bKorektyFinansowe = value; }
        }

        /// <summary>
        /// Not stored or serialized; it is recomputed from the rows' WARTOSC values on every read.
        /// An empty list gives 0.
        /// </summary>
        [XmlIgnore]
        public Decimal KOREKTY_FINANSOWE_SUMA
        {
            get
            {
                Decimal suma = 0;
                foreach (CKorektyFinansowePozycja pozycja in KorektyFinansowe)
                {
                    suma += pozycja.WARTOSC;
                }
                return suma;
            }
        }

        #endregion

        #region Instytucje zrodla finansowania
        /// <summary>
        /// Hidden from XML, like KorektyFinansowe, and likewise created empty on first read, so the
        /// getter does not return null.
        /// </summary>
        [XmlIgnore]
        public List<CInstytucjeZrodlaSfinansowania> InstytucjeZrodlaFinansowania
        {
            get
            {
                if (m_listInstytucjeZrodlaFinansowania == null)
                {
                    m_listInstytucjeZrodlaFinansowania = new List<CInstytucjeZrodlaSfinansowania>();
                }
                return m_listInstytucjeZrodlaFinansowania;
            }
            set
            {
                m_listInstytucjeZrodlaFinansowania = value;
            }
        }


        /// <summary>
        /// The XML array view of InstytucjeZrodlaFinansowania. It follows the same rules as
        /// KorektyFinansowePozycje2XML: a fresh array on read, null ignored on write, and PARENT
        /// set on load.
        /// </summary>
        [XmlElement("INSTYTUCJE_ZRODLA_FINANSOWANIA")]
        public CInstytucjeZrodlaSfinansowania[] InstytucjeZrodlaFinansowaniaPozycje2XML
        {
            get
            {
                CInstytucjeZrodlaSfinansowania[] arr = new CInstytucjeZrodlaSfinansowania[InstytucjeZrodlaFinansowania.Count];
                InstytucjeZrodlaFinansowania.CopyTo(arr);
                return arr;
            }
            set
            {
                if (value == null)
                    return;
                InstytucjeZrodlaFinansowania.Clear();
                foreach (CInstytucjeZrodlaSfinansowania pozycja in value)
                {
                    pozycja.PARENT = this;
                    InstytucjeZrodlaFinansowania.Add(pozycja);
                }
            }
        }

        /// <summary>
        /// Appends a fixed set of ten rows: nine source rows, each with one FLAGA_ flag, its OPIS
        /// and LP constants and PARENT, then one summary row. The list is not cleared first, so a
        /// second call adds ten more rows.
        /// </summary>
        public void InicjujInstytucjeZrodlaFinansowania()
        {
            CInstytucjeZrodlaSfinansowania pozycja;

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_SW = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_SW;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_SW;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_KSP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_KSP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_KSP;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_BP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_BP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_BP;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_BJST = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_BJST;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_BJST;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_I = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_I;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_I;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_IFP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_IFP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_IFP;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_IPFRON = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_OIFRON;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_OIFRON;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_P = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_P;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_P;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_PP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_PP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_PP;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);

            // The summary row sets FLAGA_SUMA and OPIS_PODSUMOWANIE but gets no LP.
            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_SUMA = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_PODSUMOWANIE;
            pozycja.PARENT = this;
            InstytucjeZrodlaFinansowania.Add(pozycja);
        }

        /// <summary>
        /// Scans in list order and returns the first row whose FLAGA_KSP is set, or null if none
        /// has it, for example before InicjujInstytucjeZrodlaFinansowania has run.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszKST()
        {
            foreach (CInstytucjeZrodlaSfinansowania pozycja in InstytucjeZrodlaFinansowania)
            {
                if (pozycja.FLAGA_KSP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row with FLAGA_I set, or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszIKSP()
        {
            foreach (CInstytucjeZrodlaSfinansowania pozycja in InstytucjeZrodlaFinansowania)
            {
                if (pozycja.FLAGA_I)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row with FLAGA_P set, or null when the list has no such row.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszP()
        {
            foreach (CInstytucjeZrodlaSfinansowania pozycja in InstytucjeZrodlaFinansowania)
            {
                if (pozycja.FLAGA_P)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row with FLAGA_SW set. With the order used by
        /// InicjujInstytucjeZrodlaFinansowania, that is the first row added.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszSW()
        {
            foreach (CInstytucjeZrodlaSfinansowania pozycja in InstytucjeZrodlaFinansowania)
            {
                if (pozycja.FLAGA_SW)
                {
                    return pozycja;
                }
            }
            return null;
        }

        #endregion
    }
}
