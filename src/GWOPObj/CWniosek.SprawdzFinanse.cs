/*
 * Validates the financial parts of a CWniosek: the payment schedule, the financial progress table,
 * the income and correction flags, the documents statement and the settlement table. Each problem
 * becomes a CError carrying a control name, a short message, a message with a section prefix and
 * the form type. The CError is appended to a caller-supplied list: lista or ostrzezenia.
 * SprawdzFinanse runs the finance checks in sequence and delegates to
 * SprawdzZestawienieDokumentów, SprawdzDokumenty, CzyFinansePuste and SprawdzNumer, while
 * SprawdzHarmonogram checks the schedule on its own. The methods read the object's state and only
 * append entries, never clearing a list, so findings from several calls accumulate in the same
 * lists.
 */
using System;
using OMErrorHelper;
using System.Collections.Generic;
using GWPBaseObj;

namespace GWOPObj
{
    /// <summary>
    /// Klasa reprezentuje wniosek o płatność.
    /// Jest serializowalna: może być przetwarzana do:
    ///                                - stanu binarnego
    ///                                - formatu xml
    ///                                - innego obiektu                                
    /// </summary>    
    public partial class CWniosek : CWniosekBase
    {

        #region SprawdzHarmonogram
        /// <summary>
        /// Walks Harmonogram in list order, skipping rows with FLAG_PODSUMOWANIE, and appends a
        /// CError to lista for each problem found. The only state carried between rows is the
        /// previous row's end date, so the overlap check passes only when rows are entered in
        /// chronological order. After the loop, three whole-list checks compare the flag and the
        /// requested amount with Harmonogram.Count, which also counts summary rows.
        /// </summary>
        private void SprawdzHarmonogram(ref List<CError> lista, Type typeHarmonogramForm)
        {
            // Seed for the previous end date: the first row is flagged as overlapping only if its
            // start falls on or before 1 January 1900.
            DateTime poprzedniaDataDo = new DateTime(1900, 1, 1);
            foreach (CHarmonogramPlatnosciPozycja pozycja in Harmonogram)
            {
                if (!pozycja.FLAG_PODSUMOWANIE)
                {
                    // One-based row number used in messages. IndexOf returns the first equal item,
                    // so an item appearing twice reports the same number both times.
                    int i = Harmonogram.IndexOf(pozycja) + 1;
                    // The order check runs only when both dates are present; missing dates are
                    // reported separately below. Example: start 10 March and end 5 March give
                    // "Błędne daty" for that row.
                    if (pozycja.DATA_OD != null && pozycja.DATA_DO != null)
                    {
                        if (pozycja.DATA_OD > pozycja.DATA_DO)
                        {
                            CError error = new CError();
                            error.ControlName = "label_harmonogtram_error";
                            error.ErrorDescriptionForCTRL = "Błędne daty w harmonogramie dla wiersza " + i.ToString();
                            error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                            error.TypeForm = typeHarmonogramForm;

                            lista.Add(error);
                        }
                    }

                    DateTime dataOd;
                    if (pozycja.DATA_OD != null)
                    {
                        dataOd = (DateTime)pozycja.DATA_OD;
                        // Time parts are dropped on both sides so the comparison is by calendar
                        // day. A row must start at least the day after the previous row ended:
                        // previous end 31 Jan 18:00 and start 31 Jan 09:00 both become 31 Jan, so
                        // <= holds and the row is reported, while a start of 1 Feb passes.
                        dataOd = new DateTime(dataOd.Year, dataOd.Month, dataOd.Day);
                        DateTime dataPoprzednia = new DateTime(poprzedniaDataDo.Year, poprzedniaDataDo.Month, poprzedniaDataDo.Day);
                        if (dataOd <= dataPoprzednia)
                        {
                            CError error = new CError();
                            error.ControlName = "label_harmonogtram_error";
                            error.ErrorDescriptionForCTRL = "Zakres dat w wierszu " + i.ToString() + " nachodzi na poprzedni wiersz";
                            error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                            error.TypeForm = typeHarmonogramForm;

                            lista.Add(error);
                        }
                    }
                    else
                    {
                        // A row without a start date gets this error instead of the overlap check.
                        CError error = new CError();
                        error.ControlName = "label_harmonogtram_error";
                        error.ErrorDescriptionForCTRL = "Brak daty od w wierszu " + i.ToString();
                        error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                        error.TypeForm = typeHarmonogramForm;

                        lista.Add(error);
                    }                    
                    
                    if (pozycja.DATA_DO != null)
                    {
                        // The previous end is updated before the period check, and only when the
                        // row has an end date. A row without an end leaves the earlier value in
                        // place, so the next row is compared with the last known end.
                        poprzedniaDataDo = (DateTime)pozycja.DATA_DO;
                        DateTime dataDo = (DateTime)pozycja.DATA_DO;
                        // With PROJEKT_WNIOSEK_ZA_OD not after PROJEKT_WNIOSEK_ZA_DO, the three
                        // alternatives together cover every end date on or before the period end.
                        // A row therefore passes only when its end falls after
                        // PROJEKT_WNIOSEK_ZA_DO. Example: period 1 Jan to 31 Mar; an end of 31 Mar
                        // is flagged and an end of 1 Apr passes. If either bound is null, no check
                        // is made.
                        if (PROJEKT_WNIOSEK_ZA_OD != null
                            && PROJEKT_WNIOSEK_ZA_DO != null
                            && (
                                 (dataDo.Date >= ((DateTime)PROJEKT_WNIOSEK_ZA_OD).Date
                                 && dataDo.Date <= ((DateTime)PROJEKT_WNIOSEK_ZA_DO).Date)
                                 ||
                                 (dataDo.Date >= ((DateTime)PROJEKT_WNIOSEK_ZA_OD).Date
                                 && dataDo.Date <= ((DateTime)PROJEKT_WNIOSEK_ZA_DO).Date)
                                 ||
                                 (dataDo.Date < PROJEKT_WNIOSEK_ZA_OD)
                               ))                            
                        {
                            CError error = new CError();
                            error.ControlName = "label_harmonogtram_error";
                            error.ErrorDescriptionForCTRL = "Daty muszą byc większe niz zakres dat aktualnie rozliczanego wniosku. " +
                                "Pozycja nr:   " + i;
                            error.ErrorDecription = "HARMONOGRAM - Wprowadzone daty muszą byc większe niz zakres dat aktualnie rozliczanego wniosku. " +
                                "Pozycja nr:   " + i;
                            error.TypeForm = typeHarmonogramForm;

                            lista.Add(error);
                        }
                    }
                    else
                    {
                        // A row without an end date is reported here and also skips the period
                        // check above.
                        CError error = new CError();
                        error.ControlName = "label_harmonogtram_error";
                        error.ErrorDescriptionForCTRL = "Brak daty do w wierszu " + i.ToString();
                        error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                        error.TypeForm = typeHarmonogramForm;

                        lista.Add(error);
                    }
                }
            }
            // The two flag checks are mutually exclusive and both point at checkBox1: a set flag
            // needs at least one row, and a cleared flag needs an empty list.
            if (HARMONOGRAM_FLAGA && Harmonogram.Count == 0)
            {
                string opis = "Zaznaczono flagę Harmonogram a nie został on uzupełniony";
                CError error = new CError();
                error.ControlName = "checkBox1";
                error.ErrorDescriptionForCTRL = opis;
                error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeHarmonogramForm;

                lista.Add(error);
            }
            if (!HARMONOGRAM_FLAGA && Harmonogram.Count != 0)
            {
                string opis = "Nie zaznaczono flagi Harmonogram a został on uzupełniony";
                CError error = new CError();
                error.ControlName = "checkBox1";
                error.ErrorDescriptionForCTRL = opis;
                error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeHarmonogramForm;

                lista.Add(error);
            }
            // Only a positive KWOTA_WNIOSKOWANA demands rows; zero or a negative amount skips this
            // check. A list holding only summary rows satisfies it, because Count includes them.
            if (KWOTA_WNIOSKOWANA > 0 && Harmonogram.Count == 0)
            {
                string opis = "Jesli uzupełniono pole 2.10 (Wnioskowana kwota) należy uzupełnić również harmonogram";
                CError error = new CError();
                error.ControlName = "label_harmonogtram_error";
                error.ErrorDescriptionForCTRL = opis;
                error.ErrorDecription = "HARMONOGRAM: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeHarmonogramForm;

                lista.Add(error);
            } 
        }
        #endregion 

        #region CzyFinansePuste
        /// <summary>
        /// Returns true when the six amounts of the row from DajWierszKwotaPozostajaca add up to
        /// exactly zero. Amounts of opposite sign cancel: KWOTA_BP of 100 and KWOTA_WP of -100 with
        /// the rest zero also give true.
        /// </summary>
        private bool CzyFinansePuste(ref List<CError> lista, ref List<CError> ostrzezenia, Type typeFinanse)
        {
            CRozliczenieKwotyPozycja wiersz = DajWierszKwotaPozostajaca();
            decimal suma =
            wiersz.KWOTA_DOFINANSOWANIA
            + wiersz.KWOTA_BP
            + wiersz.KWOTA_BJST
            + wiersz.KWOTA_IKSP
            + wiersz.KWOTA_WP
            + wiersz.KWOTA_OGOLEM;
            // Exact decimal comparison, so even 0.01 left anywhere in the sum counts as not empty.
            return new decimal(0) == suma;
        }
        #endregion 

        #region SprawdzFinanse
        /// <summary>
        /// Runs the finance checks in a fixed sequence. First come the progress-table sums, which
        /// produce warnings, then the flag-versus-list checks, the documents-statement flag and the
        /// correction rows, all of which produce errors in lista. The two document sub-checks
        /// follow, and last comes the settlement-table warning. Nothing returns early, so one call
        /// reports every finding at once.
        /// </summary>
        private void SprawdzFinanse(ref List<CError> lista, ref List<CError> ostrzezenia, Type typeFinanse)
        {
            // The five special rows of PostepFinansowy are fetched once and reused by all three
            // column comparisons below.
            CPostepFinansowyPozycja postepPozycjaKosztyOgolem = DajWierszPostepFinansowy_KosztyOgolem();
            CPostepFinansowyPozycja postepPozycjaVAT = DajWierszPostepFinansowy_VAT();
            CPostepFinansowyPozycja postepPozycjaCross = DajWierszPostepFinansowy_Cross();
            CPostepFinansowyPozycja postepPozycjaNiepieniezny = DajWierszPostepFinansowy_Niepieniezny();
            CPostepFinansowyPozycja postepPozycjaPomocPubliczna = DajWierszPostepFinansowy_PomocPubliczna();
            #region postep finansowy
            // In each of three columns, the Ogółem row must be at least the sum of the four "w
            // tym" rows, not just each of them alone. Example: Ogółem 1000 with VAT 200, cross
            // 300, niepieniężny 100 and pomoc publiczna 500 sums to 1100, so a warning goes to
            // ostrzezenia.
            if (postepPozycjaKosztyOgolem.WYDATKI_KWAL_POCZATEK
                < postepPozycjaVAT.WYDATKI_KWAL_POCZATEK
                + postepPozycjaCross.WYDATKI_KWAL_POCZATEK
                + postepPozycjaNiepieniezny.WYDATKI_KWAL_POCZATEK
                + postepPozycjaPomocPubliczna.WYDATKI_KWAL_POCZATEK)
            {
                CError error = new CError();
                error.ControlName = "label_postep_finansowy_blad";
                error.ErrorDescriptionForCTRL = "Wartość w wierszu „w tym VAT”, „w tym cross-financing”, „w tym wkład niepieniężny” , „w tym objęte pomocą publiczną”  nie może być większa od wartości z wiersza „Ogółem”";
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                ostrzezenia.Add(error);
            }
            // Same rule as above for the WYDATKI_OKRES column; each column that fails adds its own
            // warning with the same text.
            if (postepPozycjaKosztyOgolem.WYDATKI_OKRES
                < postepPozycjaVAT.WYDATKI_OKRES
                + postepPozycjaCross.WYDATKI_OKRES
                + postepPozycjaNiepieniezny.WYDATKI_OKRES
                + postepPozycjaPomocPubliczna.WYDATKI_OKRES)
            {
                CError error = new CError();
                error.ControlName = "label_postep_finansowy_blad";
                error.ErrorDescriptionForCTRL = "Wartość w wierszu „w tym VAT”, „w tym cross-financing”, „w tym wkład niepieniężny” , „w tym objęte pomocą publiczną” nie może być większa od wartości z wiersza „Ogółem”";
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                ostrzezenia.Add(error);
            }
            // Same rule for WYDATKI_WNIOSKOWANE, so up to three identical warnings can appear.
            if (postepPozycjaKosztyOgolem.WYDATKI_WNIOSKOWANE
                < postepPozycjaVAT.WYDATKI_WNIOSKOWANE
                + postepPozycjaCross.WYDATKI_WNIOSKOWANE
                + postepPozycjaNiepieniezny.WYDATKI_WNIOSKOWANE
                + postepPozycjaPomocPubliczna.WYDATKI_WNIOSKOWANE)
            {
                CError error = new CError();
                error.ControlName = "label_postep_finansowy_blad";
                error.ErrorDescriptionForCTRL = "Wartość w wierszu „w tym VAT”, „w tym cross-financing”, „w tym wkład niepieniężny” , „w tym objęte pomocą publiczną”  nie może być większa od wartości z wiersza „Ogółem”";
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                ostrzezenia.Add(error);
            }
            #endregion
            #region uzyskany-przychod
            // Flag-versus-content checks for UzyskanyPrzychod and KorektyFinansowe; for each pair
            // at most one of the two conditions can be true. These go to lista, unlike the
            // progress-table findings.
            if (!UZYSKANY_PRZYCHOD_FLAGA && UzyskanyPrzychod.Count > 0)
            {
                CError error = new CError();
                error.ControlName = "checkBoxUP";
                error.ErrorDescriptionForCTRL = "Odznaczono check box 'Uzyskany przychód' a na liście znajdują się elementy";
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                lista.Add(error);
            }
            if (UZYSKANY_PRZYCHOD_FLAGA && UzyskanyPrzychod.Count == 0)
            {
                CError error = new CError();
                error.ControlName = "checkBoxUP";
                error.ErrorDescriptionForCTRL = OPIS_BLEDU_FLAGA_PRZYCHOD_BRAK_ELEMENTOW;
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                lista.Add(error);
            }

            if (KOREKTY_FINANSOWE_FLAGA && KorektyFinansowe.Count == 0)
            {
                CError error = new CError();
                error.ControlName = "checkBoxKorekty";
                error.ErrorDescriptionForCTRL = OPIS_BLEDU_FLAGA_KOREKTY_BRAK_ELEMENTOW;
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                lista.Add(error);
            }
            if (!KOREKTY_FINANSOWE_FLAGA && KorektyFinansowe.Count != 0)
            {
                CError error = new CError();
                error.ControlName = "checkBoxKorekty";
                error.ErrorDescriptionForCTRL = "Odznaczono check box 'Korekty finansowe' a lista nie jest pusta";
                error.ErrorDecription = "FINANSE: " + error.ErrorDescriptionForCTRL;
                error.TypeForm = typeFinanse;

                lista.Add(error);
            }
            #endregion
            #region zestawienie dokumentow
            // ZestawienieDokumentow_Dokumenty_Policz_Posrednie is evaluated in both conditions.
            // Exactly one can fire: a cleared flag with indirect costs present, or a set flag with
            // none present.
            if (!ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA && ZestawienieDokumentow_Dokumenty_Policz_Posrednie() > 0)
            {
                lista.Add(new CError(
                    "checkBoxZestawienieRzeczywisteKoszty",
                    "Na zestawieniu dokumentów znajdują sie koszty pośrednie mimo braku flagi kosztów poniesionych w rzeczywistości",
                    "FINANSE: Na zestawieniu dokumentów znajdują sie koszty pośrednie mimo braku flagi kosztów poniesionych w rzeczywistości",
                    typeFinanse));
            }
            if (ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA && ZestawienieDokumentow_Dokumenty_Policz_Posrednie() == 0)
            {
                lista.Add(new CError(
                    "checkBoxZestawienieRzeczywisteKoszty",
                    OPIS_BLEDU_ZESTAWIENIE_DOKUMENTOW_BRAK_POSREDNICH,
                    "FINANSE: " + OPIS_BLEDU_ZESTAWIENIE_DOKUMENTOW_BRAK_POSREDNICH,
                    typeFinanse));
            }
            #endregion
            #region sprawdzanie korekty
            // Correction rows are inspected only while the flag is set. With the flag cleared, a
            // non-empty list has already been reported above and its rows are not checked.
            if (KOREKTY_FINANSOWE_FLAGA)
            {
                foreach (CKorektyFinansowePozycja kf in KorektyFinansowe)
                {
                    // SprawdzNumer reads the length first, so NR_WNIOSKU must not be null here.
                    // The row number is IndexOf + 1, one-based like the schedule messages.
                    if (!SprawdzNumer(kf.NR_WNIOSKU))
                    {
                        lista.Add(
                            new CError(
                                "label_korekty_error",
                                "Błędny numer wniosku na korekcie finansowej - wiersz" + (KorektyFinansowe.IndexOf(kf) + 1).ToString(),
                                "KOREKTY FINANSOWE: Błędny numer wniosku - wiersz" + (KorektyFinansowe.IndexOf(kf) + 1).ToString(),
                                typeFinanse));
                    }
                    // Only a missing detection date is checked; its value is not compared with any
                    // period.
                    if (kf.DATA_WYKRYCIA == null)
                    {
                        lista.Add(
                            new CError(
                                "label_korekty_error",
                                "Brak daty wykrycia na korekcie finansowej - wiersz " + (KorektyFinansowe.IndexOf(kf) + 1).ToString(),
                                "KOREKTY FINANSOWE: Brak daty wykrycia - wiersz" + (KorektyFinansowe.IndexOf(kf) + 1).ToString(),
                                typeFinanse));
                    }
                }
            }
            #endregion 

            #region sprawdzanie kwot dla wierszy w/w dok.
            // Both sub-checks append to the same lists passed in. SprawdzDokumenty receives only
            // lista, so its findings are always errors rather than warnings.
            SprawdzZestawienieDokumentów(ref lista, ref ostrzezenia, typeFinanse);
            #endregion

            #region sprawdzanie kwoty dok. - czy nie sa mniejsze od kwoty wydatkow.
            SprawdzDokumenty(ref lista, typeFinanse);
            #endregion

            #region rozliczenie dofinansowania
            // The && short-circuits, so CzyFinansePuste is computed only when PROJEKT_PLATNOSC
            // differs from PLATNOSC_ZALICZKOWA. A non-empty settlement table then yields a
            // warning, not an error.
            if (PROJEKT_PLATNOSC != PLATNOSC_ZALICZKOWA && !CzyFinansePuste(ref lista, ref ostrzezenia, typeFinanse))
            {
                string s = "Tabela Rozliczenie kwoty dofinansowania i wkładu własnego powinna być pusta, jeśli nie wybrano płatności zaliczkowej";
                ostrzezenia.Add(new CError("labelRozliczenieError", s, "ROZLICZENIE KWOTY DOFINANSOWANIA: " + s, typeFinanse));
            }
            #endregion

        }
        #endregion SprawdzFinanse

        #region SprawdzDokumenty
        /// <summary>
        /// Checks amounts on documents-statement rows marked as indirect cost or task documents,
        /// identifying them by LP_DLA_RAPORT. Rows with neither flag are not checked at all.
        /// </summary>
        private void SprawdzDokumenty(ref List<CError> lista, Type typeFinanse)
        {
            string nr;
            foreach (CZestawienieDokumentowPozycja zdp in ZestawienieDokumentow)
            {
                nr = zdp.LP_DLA_RAPORT;
                if (zdp.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || zdp.FLAGA_ZADANIE_DOKUMENT)
                {

                    // Two independent checks, so one row can yield both. Example: brutto 100,
                    // netto 120 and kwal 130 add two errors; with brutto 130 neither fires, since
                    // equality passes.
                    if (zdp.KWOTA_BRUTTO < zdp.KWOTA_NETTO)
                    {
                        lista.Add(
                            new CError("label_zestawienie_dokumentow_error",
                            "Kwota brutto nie może być niższa od kwoty netto - wiersz " + nr.ToString(),
                            "ZESTAWIENIE DOKUMENTÓW: Kwota brutto nie może być niższa od kwoty netto - wiersz " + nr.ToString(),
                            typeFinanse));
                    }
                    if (zdp.KWOTA_BRUTTO < zdp.KWOTA_KWAL)
                    {
                        lista.Add(
                            new CError("label_zestawienie_dokumentow_error",
                            "Kwota brutto nie może być niższa od kwoty wydatków kwalifikowalnych - wiersz " + nr.ToString(),
                            "ZESTAWIENIE DOKUMENTÓW: Kwota brutto nie może być niższa od kwoty wydatków kwalifikowalnych - wiersz " + nr.ToString(),
                            typeFinanse));
                    }
                }
            } 
        }
        #endregion SprawdzDokumenty

        #region SprawdzZestawienieDokumentów
        /// <summary>
        /// First compares each task row of PostepFinansowy with the row right after it. It then
        /// checks required document fields and dates on ZestawienieDokumentow rows, and finally the
        /// payment dates of every row. Missing required fields go to lista; date-range and
        /// payment-date findings go to ostrzezenia.
        /// </summary>
        private void SprawdzZestawienieDokumentów(ref List<CError> lista, ref List<CError> ostrzezenia, Type typeFinanse)
        {
            int nr;
            #region dochody objęte wkladem wlasnym + postep finansowy
            foreach (CPostepFinansowyPozycja pozycja in this.PostepFinansowy)
            {
                // nr is the task row's one-based number. Used as a zero-based index, it selects
                // the row right after the task row: a task at index 2 gives nr 3 and
                // PostepFinansowy[3]. The code expects another row to follow each task row.
                nr = this.PostepFinansowy.IndexOf(pozycja) + 1;
                if (pozycja.FLAGA_ZADANIE)
                {
                    CPostepFinansowyPozycja tmp_planPersonel = this.PostepFinansowy[nr];
                    // In each of three columns, the task row must be at least the following row;
                    // each failing column adds its own error, naming the task by OPIS.
                    if (pozycja.WYDATKI_WNIOSKOWANE < tmp_planPersonel.WYDATKI_WNIOSKOWANE)
                    {
                        lista.Add(
                            new CError("label_postep_finansowy_blad", "Wydatki wnioskowane w wierszu określającym wydatki personelu większe od wydatków wnioskowanych dla zadania - " + pozycja.OPIS,
                                       "FINANSE: Wydatki wnioskowane w wierszu określającym wydatki personelu większe od wydatków wnioskowanych dla zadania - " + pozycja.OPIS,
                                        typeFinanse));
                    }
                    if (pozycja.WYDATKI_OKRES < tmp_planPersonel.WYDATKI_OKRES)
                    {
                        lista.Add(
                            new CError("label_postep_finansowy_blad", "Wydatki poniesione w wierszu określającym wydatki personelu większe od wydatków poniesionych dla zadania - " + pozycja.OPIS,
                                       "FINANSE: Wydatki poniesione w wierszu określającym wydatki personelu większe od wydatków poniesionych dla zadania - " + pozycja.OPIS,
                                        typeFinanse));
                    }
                    if (pozycja.WYDATKI_KWAL_POCZATEK < tmp_planPersonel.WYDATKI_KWAL_POCZATEK)
                    {
                        lista.Add(
                            new CError("label_postep_finansowy_blad", "Wydatki kwalifikowane w wierszu określającym wydatki personelu większe od wydatków kwalifikowane dla zadania - " + pozycja.OPIS,
                                       "FINANSE: Wydatki poniesione w wierszu określającym wydatki personelu większe od wydatków kwalifikowane dla zadania - " + pozycja.OPIS,
                                        typeFinanse));
                    }
                }
            }
            #endregion
            #region zest. okumentow - dane dok.
            // Index loop over the statement. Document-level checks apply only to rows with an
            // LP_DOK, but the payment-date block further down runs for every row.
            for (int i = 0; i < this.ZestawienieDokumentow.Count; i++)
            {
                CZestawienieDokumentowPozycja zd = this.ZestawienieDokumentow[i];
                // Rows with a null or empty LP_DOK skip every document-data check, including the
                // required-field errors.
                if (zd.LP_DOK != null && zd.LP_DOK != "")
                {

                    #region dane dokumentu
                    // The four missing-field checks each go to lista independently, so a row
                    // missing everything gets four errors.
                    if (string.IsNullOrEmpty(zd.NAZWA_TOWARU))
                    {
                        lista.Add(
                            new CError(
                                "label_zestawienie_dokumentow_error",
                                "Brak nazwy towaru lub usługi w pozycji nr: " + zd.LP_DOK,
                                "ZESTAWIENIE DOKUMENTÓW: Brak nazwy towaru lub usługi w pozycji nr: " + zd.LP_DOK,
                                typeFinanse));
                    }
                    if (string.IsNullOrEmpty(zd.NUMER_DOKUMENTU))
                    {
                        lista.Add(
                            new CError(
                                "label_zestawienie_dokumentow_error",
                                "Brak numeru dokumentu w pozycji nr: " + zd.LP_DOK,
                                "ZESTAWIENIE DOKUMENTÓW: Brak numeru dokumentu w pozycji nr: " + zd.LP_DOK,
                                typeFinanse));
                    }
                    if (string.IsNullOrEmpty(zd.NUMER_INNY))
                    {
                        lista.Add(
                            new CError(
                                "label_zestawienie_dokumentow_error",
                                "Brak numeru księgowego lub ewidencyjnego w pozycji nr: " + zd.LP_DOK,
                                "ZESTAWIENIE DOKUMENTÓW: Brak numeru księgowego lub ewidencyjnego w pozycji nr: " + zd.LP_DOK,
                                typeFinanse));
                    }
                    if (zd.DOKUMENT_DATA_WYSTAWIENIA == null)
                    {
                        lista.Add(
                            new CError(
                                "label_zestawienie_dokumentow_error",
                                "Brak daty wystawienia w pozycji nr: " + zd.LP_DOK,
                                "ZESTAWIENIE DOKUMENTÓW: Brak daty wystawienia w pozycji nr: " + zd.LP_DOK,
                                typeFinanse));
                    }

                    // An empty DataZaplaty list only produces a warning.
                    if (zd.DataZaplaty.Count == 0)
                    {
                        ostrzezenia.Add(
                            new CError(
                                "label_zestawienie_dokumentow_error",
                                "Brak daty zapłaty w pozycji nr: " + zd.LP_DOK,
                                "ZESTAWIENIE DOKUMENTÓW: Brak daty zapłaty w pozycji nr: " + zd.LP_DOK,
                                typeFinanse));
                    }
                    #endregion

                    // LOWER_DATE and UPPER_DATE are parsed with DateTime.Parse on each comparison,
                    // using the current culture. Both comparisons are strict, so a date equal to a
                    // bound passes.
                    if ((zd.DOKUMENT_DATA_WYSTAWIENIA != null))
                    {
                        if (zd.DOKUMENT_DATA_WYSTAWIENIA < DateTime.Parse(LOWER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data wystawienia mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data wystawienia mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (zd.DOKUMENT_DATA_WYSTAWIENIA > DateTime.Parse(UPPER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data wystawienia większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data wystawienia większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                    }
                    // The lifted comparison is false when DOKUMENT_DATA_WYSTAWIENIA is null, so a
                    // missing issue date adds no warning here beyond the error already reported
                    // above.
                    if (PROJEKT_WNIOSEK_ZA_DO != null
                        && zd.DOKUMENT_DATA_WYSTAWIENIA > PROJEKT_WNIOSEK_ZA_DO)
                    {
                        ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data wystawienia większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data wystawienia większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                    }
                }


                // daty zapłaty

                if (zd.DataZaplaty.Count > 0)
                {
                    // Every entry's DATA, DATA_OD and DATA_DO is checked against both bounds and
                    // the period end, so one entry can add several warnings. Messages identify the
                    // row by LP_DOK, which may be empty for rows skipped above.
                    foreach (CDataPozycja pozycja in zd.DataZaplaty)
                    {
                        if (pozycja.DATA > DateTime.Parse(UPPER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (pozycja.DATA_OD > DateTime.Parse(UPPER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data od większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data od większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (pozycja.DATA_DO > DateTime.Parse(UPPER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data do większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data do większa od 31.12.2015 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (pozycja.DATA < DateTime.Parse(LOWER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data mniejsz od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (pozycja.DATA_OD < DateTime.Parse(LOWER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data od mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data od mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        if (pozycja.DATA_DO < DateTime.Parse(LOWER_DATE))
                        {
                            ostrzezenia.Add(new CError(
                                    "label_zestawienie_dokumentow_error",
                                    "Data do mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    "ZESTAWIENIE DOKUMENTÓW: Data do mniejsza od 12.12.2006 w pozycji nr: " + zd.LP_DOK,
                                    typeFinanse));
                        }
                        // The period-end checks run only when PROJEKT_WNIOSEK_ZA_DO is set; the
                        // bound checks above run regardless.
                        if (PROJEKT_WNIOSEK_ZA_DO != null)
                        {
                            if (pozycja.DATA > PROJEKT_WNIOSEK_ZA_DO)
                            {
                                ostrzezenia.Add(new CError(
                                        "label_zestawienie_dokumentow_error",
                                        "Data wystawienia większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                        "ZESTAWIENIE DOKUMENTÓW: Data wystawienia większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                        typeFinanse));
                            }
                            if (pozycja.DATA_OD > PROJEKT_WNIOSEK_ZA_DO)
                            {
                                ostrzezenia.Add(new CError(
                                        "label_zestawienie_dokumentow_error",
                                        "Data od większa od daty wniosek za okres do nr: " + zd.LP_DOK,
                                        "ZESTAWIENIE DOKUMENTÓW: Data do większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                        typeFinanse));
                            }
                            if (pozycja.DATA_DO > PROJEKT_WNIOSEK_ZA_DO)
                            {
                                ostrzezenia.Add(new CError(
                                        "label_zestawienie_dokumentow_error",
                                        "Data od większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                        "ZESTAWIENIE DOKUMENTÓW: Data od większa od daty wniosek za okres do w pozycji nr: " + zd.LP_DOK,
                                        typeFinanse));
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion SprawdzZestawienieDokumentów

        #region SprawdzNumer
        /// <summary>
        /// Sprawdza poprawnosc numeru wniosku.
        /// </summary>
        private static bool SprawdzNumer(string p)
        {
            // Accepts p only when it has exactly 26 characters and contains no underscore; the
            // characters themselves are not otherwise checked. p must be non-null, since Length is
            // read first.
            if (p.Length != 26) return false;
            if (p.Contains("_")) return false;
            return true;
        }
        #endregion SprawdzNumer
    }
}
