/*
 * Validates a grant application's project data, date ranges, beneficiary details, intermediary
 * amounts and POKL indicators, and maintains the application's POKL indicator list. Each check
 * appends CError entries to lists that the caller passes in: blocking problems go to one list and
 * warnings to another. Each entry carries a control name, a short text for that control, a
 * section-prefixed full text and the form type the control belongs to. SprawdzProjekt runs the
 * date checks first, and SprawdzBeneficjenta runs the email, NIP and phone format checks before
 * its own empty-field checks. The indicator list is created lazily, serialized to XML through an
 * array property, filled from dictionary DataTable rows, merged with existing entries and
 * renumbered by position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization; // serializacja
using OMUtils;
using OMErrorHelper;
using GWPBaseObj;

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {

        #region SPRAWDZANIE PROJEKTU
        /// <summary>
        /// Collects project-tab problems: errors go to lista and two soft conditions go to
        /// ostrzezenia. Each check runs regardless of earlier failures, so one call can report
        /// several problems at once.
        /// </summary>
        private void SprawdzProjekt(ref List<CError> lista, Type typeProjektForm, ref List<CError> ostrzezenia)
        {
            // Runs first, so date errors come before the field errors below in lista.
            SprawdzDataWniosekZa(ref lista, typeProjektForm);
            if (!SprawdzNumer(PROJEKT_NUMER_UMOWY))
                lista.Add(new CError("maskedTextBoxNUM_NR", "Błędny numer umowy ", "PROJEKT: Błędny numer umowy ", typeProjektForm));

            // The text checks compare against "" only, so a null value does not match and adds no
            // error.
            if (PROJEKT_PRIORYTET == "")
                lista.Add(new CError("comboBoxPrior", "Nie wybrano priorytetu", "PROJEKT: Nie wybrano priorytetu", typeProjektForm));
            if (PROJEKT_DZIALANIE == "")
                lista.Add(new CError("comboBoxDzialanie", "Nie wybrano działania", "PROJEKT: Nie wybrano działania", typeProjektForm));
            // A sub-action is required only when the chosen action has sub-actions (child count
            // above zero). Otherwise an empty value is accepted.
            if (PROJEKT_PODDZIALANIE == "" && PROJEKT_PODDZIALANIE_CHILD_COUNT > 0)
                lista.Add(new CError("comboBoxPoddzialanie", "Nie wybrano poddziałania", "PROJEKT: Nie wybrano poddziałania", typeProjektForm));
            if (PROJEKT_NAZWA == "")
                lista.Add(new CError("textBoxNazwaProjektu", "Brak nazwy projektu", "PROJEKT: Brak nazwy projektu", typeProjektForm));
            // PROJEKT_REAL_OD and PROJEKT_REAL_DO are nullable, so this lifted comparison is false
            // when either is missing. Missing dates are reported by SprawdzDataWniosekZa instead.
            if (PROJEKT_REAL_OD > PROJEKT_REAL_DO)
                lista.Add(new CError("dateTimePickerRDO", "Błędne daty realizacji projektu", "PROJEKT: Błędne daty realizacji projektu", typeProjektForm));
            if (PROJEKT_PLATNOSC == "")
                lista.Add(new CError("comboBox1", "Nie wybrano płatności", "PROJEKT: Nie wybrano płatności", typeProjektForm));
            // A zero qualified amount is only a warning, and it is skipped entirely when the
            // attachment is flagged as having no expenses.
            if (KWOTA_KWALI == 0 && !ZALACZNIK_BRAK_WYDATKOW)
                ostrzezenia.Add(new CError("numericUpDownKwota", "Zerowa kwota wydatków kwalifikowanych objętych wnioskiem", "PROJEKT: Zerowa kwota wydatków kwalifikowanych objętych wnioskiem", typeProjektForm));
            // For an advance payment, a zero requested amount is a warning rather than an error.
            if (PROJEKT_PLATNOSC == PLATNOSC_ZALICZKOWA && KWOTA_WNIOSKOWANA == 0)
                ostrzezenia.Add(new CError("numericUpDownKwotaWnioskowana", OPIS_BLEDU_BRAK_KWOTY_WNIOSKOWANEJ, "PROJEKT: " + OPIS_BLEDU_BRAK_KWOTY_WNIOSKOWANEJ, typeProjektForm));
        }
        #endregion

        #region SPRAWDZANIE DATACH PROJEKT-WNIOSEK_ZA_OKRES
        /// <summary>
        /// Checks the realisation period against fixed bounds, reports each missing date, and then
        /// cross-checks the "request for period" range against the realisation range. All
        /// comparisons here are lifted nullable comparisons, which are false when an operand is
        /// null, so a missing date produces only its "missing" error and never a range error.
        /// </summary>
        private void SprawdzDataWniosekZa(ref List<CError> lista, System.Type typeProjektForm)
        {
            CError errROD;
            // LOWER_DATE is parsed with the invariant culture on every call, so its format does
            // not depend on the machine's regional settings. DateTime.Parse throws if the string
            // cannot be parsed.
            if (PROJEKT_REAL_OD < DateTime.Parse(LOWER_DATE, CultureInfo.InvariantCulture))
            {
                errROD = new CError();
                errROD.ControlName = "dateTimePickerROD";
                errROD.ErrorDescriptionForCTRL = "Data rozpoczęcia realizacji projektu nie może być wcześniejsza niż 12 grudnia 2006 roku";
                errROD.ErrorDecription = "PROJEKT: " + errROD.ErrorDescriptionForCTRL;
                errROD.TypeForm = typeProjektForm;
                lista.Add(errROD);
            }

            CError errRDO;
            if (PROJEKT_REAL_DO > DateTime.Parse(UPPER_DATE, CultureInfo.InvariantCulture))
            {
                errRDO = new CError();
                errRDO.ControlName = "dateTimePickerRDO";
                errRDO.ErrorDescriptionForCTRL = "Data zakończenia realizacji projektu nie może być późniejsza niż 31 grudnia 2015 roku";
                errRDO.ErrorDecription = "PROJEKT: " + errRDO.ErrorDescriptionForCTRL;
                errRDO.TypeForm = typeProjektForm;
                lista.Add(errRDO);
            }

            // Each missing-date check stands alone, so a form with all four dates empty gets four
            // errors.
            if (!PROJEKT_WNIOSEK_ZA_OD.HasValue)
            {
                CError errOD = new CError();
                errOD.ControlName = "dateTimePickerWniosekOD";
                errOD.ErrorDescriptionForCTRL = "brak uzupełnionej daty";
                errOD.ErrorDecription = "PROJEKT: brak daty 'Wniosek za okres Od' w zakładce 'Wniosek za okres'";
                errOD.TypeForm = typeProjektForm;
                lista.Add(errOD);
            }
            if (!PROJEKT_WNIOSEK_ZA_DO.HasValue)
            {
                CError errDO = new CError();
                errDO.ControlName = "dateTimePickerProjektWniosekZaDO";
                errDO.ErrorDescriptionForCTRL = "brak uzupełnionej daty";
                errDO.ErrorDecription = "PROJEKT: brak daty 'Wniosek za okres do' w zakładce 'Wniosek za okres'";
                errDO.TypeForm = typeProjektForm;
                lista.Add(errDO);
            }
            if (!PROJEKT_REAL_OD.HasValue)
            {
                CError errOD = new CError();
                errOD.ControlName = "dateTimePickerROD";
                errOD.ErrorDescriptionForCTRL = "brak uzupełnionej daty";
                errOD.ErrorDecription = "PROJEKT: brak daty 'Okres realizacji projektu Od' w zakładce 'Projekt'";
                errOD.TypeForm = typeProjektForm;
                lista.Add(errOD);
            }
            if (!PROJEKT_REAL_DO.HasValue)
            {
                CError errDO = new CError();
                errDO.ControlName = "dateTimePickerRDO";
                errDO.ErrorDescriptionForCTRL = "brak uzupełnionej daty";
                errDO.ErrorDecription = "PROJEKT: brak daty 'Okres realizacji projektu do' w zakładce 'Projekt'";
                errDO.TypeForm = typeProjektForm;
                lista.Add(errDO);
            }
            // Both this check and the next one attach to the same "from" picker, so that control
            // can carry two messages.
            if (PROJEKT_WNIOSEK_ZA_OD > PROJEKT_WNIOSEK_ZA_DO)
            {
                CError err = new CError();
                err.ControlName = "dateTimePickerWniosekOD";
                err.ErrorDescriptionForCTRL = "data OD poźniejsza niż data DO";
                err.ErrorDecription = "PROJEKT: błędne daty w zakładce 'Wniosek za okres' ";
                err.TypeForm = typeProjektForm;
                lista.Add(err);
            }
            // The request period must lie inside the realisation period. For example, a
            // realisation period starting on the 10th and a request period starting on the 5th
            // trips this check.
            if (PROJEKT_WNIOSEK_ZA_OD < PROJEKT_REAL_OD)
            {
                CError err = new CError();
                err.ControlName = "dateTimePickerWniosekOD";
                err.ErrorDescriptionForCTRL = "data 'Wniosek za okres OD'  wcześniejsza niż data 'Okres realizacji projektu OD' ";
                err.ErrorDecription = "PROJEKT: błędne daty w zakładce 'Wniosek za okres' ";
                err.TypeForm = typeProjektForm;
                lista.Add(err);
            }
            if (PROJEKT_WNIOSEK_ZA_DO > PROJEKT_REAL_DO)
            {
                CError err = new CError();
                err.ControlName = "dateTimePickerProjektWniosekZaDO";
                err.ErrorDescriptionForCTRL = "data 'Wniosek za okres DO' poźniejsza niż data 'Okres realizacji projektu DO' ";
                err.ErrorDecription = "PROJEKT: błędne daty na zakładce 'Wniosek za okres' ";
                err.TypeForm = typeProjektForm;
                lista.Add(err);
            }
        }
        #endregion

        #region SPRAWDZANIE BENEFICJENTA
        /// <summary>
        /// Collects beneficiary-tab problems into lista. The format checks run first, then the
        /// empty-field checks, then the intermediary amounts. An empty email or phone is reported
        /// here as "missing", and it may also be reported by the format checks, depending on what
        /// Utils returns for an empty string.
        /// </summary>
        private void SprawdzBeneficjenta(ref List<CError> lista, Type typeBeneficjentForm, Type typeInstytucjeForm)
        {
            SprawdzEmail(ref lista, typeBeneficjentForm);
            // NIP and amount errors are tagged with the intermediary form type, not the
            // beneficiary one, so they point to controls on that form.
            SprawdzNip(ref lista, typeInstytucjeForm);
            SprawdzTelefon(ref lista, typeBeneficjentForm);

            if (BENEFICJENT_NAZWA == "")
                lista.Add(new CError("bENEFICJENT_NAZWATextBox", "Nie uzupełniono nazwy beneficjenta", "BENEFICJENT: Nie uzupełniono nazwy beneficjenta", typeBeneficjentForm));
            // All three address errors attach to the same label control, so it can carry up to
            // three messages.
            if (BENEFICJENT_SIEDZIBA_ULICA == "")
                lista.Add(new CError("label17", "Nie uzupełniono ulicy", "BENEFICJENT - ADRES: Nie uzupełniono ulicy", typeBeneficjentForm));
            if (BENEFICJENT_SIEDZIBA_MIEJSCOWOSC == "")
                lista.Add(new CError("label17", "Nie uzupełniono miejscowości", "BENEFICJENT - ADRES: Nie uzupełniono miejscowości", typeBeneficjentForm));
            if (BENEFICJENT_SIEDZIBA_KOD == "")
                lista.Add(new CError("label17", "Nie uzupełniono kodu", "BENEFICJENT - ADRES: Nie uzupełniono kodu", typeBeneficjentForm));
            // The four checks for the financial-progress contact share one label, and the four for
            // the material-progress contact share another. Only the prefixed full text says which
            // person is affected.
            if (BENEFICJENT_OSOBA_POSTEP_FINANSOWY_IMIE == "")
            {
                string s = "Brak imienia";
                lista.Add(new CError("label2", s, "BENEFICJENT - POSTĘP FINANSOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_FINANSOWY_NAZWISKO == "")
            {
                string s = "Brak nazwiska";
                lista.Add(new CError("label2", s, "BENEFICJENT - POSTĘP FINANSOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON == "")
            {
                string s = "Brak telefonu";
                lista.Add(new CError("label2", s, "BENEFICJENT - POSTĘP FINANSOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL == "")
            {
                string s = "Brak e-maila";
                lista.Add(new CError("label2", s, "BENEFICJENT - POSTĘP FINANSOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_RZECZOWY_IMIE == "")
            {
                string s = "Brak imienia";
                lista.Add(new CError("label8", s, "BENEFICJENT - POSTĘP RZECZOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_RZECZOWY_NAZWISKO == "")
            {
                string s = "Brak nazwiska";
                lista.Add(new CError("label8", s, "BENEFICJENT - POSTĘP RZECZOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON == "")
            {
                string s = "Brak telefonu";
                lista.Add(new CError("label8", s, "BENEFICJENT - POSTĘP RZECZOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL == "")
            {
                string s = "Brak e-maila";
                lista.Add(new CError("label8", s, "BENEFICJENT - POSTĘP RZECZOWY: " + s, typeBeneficjentForm));
            }
            if (BENEFICJENT_OSWIADCZENIE_MIEJSCOWOSC == "")
            {
                string s = "Nie uzupełniono Miejscowości";
                lista.Add(new CError("textBox7", s, "BENEFICJENT - OŚWIADCZENIE BENEFICJENTA: " + s, typeBeneficjentForm));
            }
            // Runs before the declaration-date check, which keeps the amount errors ahead of that
            // last entry in lista.
            SprawdzKwoty(ref lista, typeInstytucjeForm);

            if (!BENEFICJENT_OSWIADCZENIE_DATA.HasValue)
                lista.Add(new CError("dateTimePicker1", "brak uzupełnionej daty", "BENEFICJENT - OŚWIADCZENIE BENEFICJENTA: brak Daty oświadczenia ", typeBeneficjentForm));
        }

        #endregion

        #region Sprawdzanie kwot intytucji

        /// <summary>
        /// Sprawdza kwoty w Instytucji
        /// </summary>
        private void SprawdzKwoty(ref List<CError> lista, Type typeInstytucjeForm)
        {
            // Enforces 9b ≤ 9a, 10b ≤ 10a and 10c ≥ 10b independently. For example, 10a = 100, 10b
            // = 120 and 10c = 110 produces two errors: 10b exceeds 10a, and 10c is below 10b.
            if (INSTYTUCJE_9B > INSTYTUCJE_KWOTA_KWALI)
            {
                CError err = new CError();
                err.ControlName = "numericUpDown1";
                err.ErrorDescriptionForCTRL = "błędna kwota w pozycji 9b - musi być mniejsza lub równa od 9a ";
                err.ErrorDecription = "INSTYTUCJE POŚREDNICZĄCE: błędna kwota w pozycji 9b - musi być mniejsza lub równa od 9a ";
                err.TypeForm = typeInstytucjeForm;
                lista.Add(err);
            }
            if (INSTYTUCJE_10B > INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI)
            {
                CError err = new CError();
                err.ControlName = "numericUpDownUznane";
                err.ErrorDescriptionForCTRL = "błędna kwota w pozycji 10b - musi być mniejsza lub równa od 10a ";
                err.ErrorDecription = "INSTYTUCJE POŚREDNICZĄCE: błędna kwota w pozycji 10b - musi być mniejsza lub równa od 10a ";
                err.TypeForm = typeInstytucjeForm;
                lista.Add(err);
            }
            if (INSTYTUCJE_10C < INSTYTUCJE_10B)
            {
                CError err = new CError();
                err.ControlName = "numericUpDown3";
                err.ErrorDescriptionForCTRL = "błędna kwota w pozycji 10c - musi być wieksza lub równa od 10b ";
                err.ErrorDecription = "INSTYTUCJE POŚREDNICZĄCE: błędna kwota w pozycji 10c - musi być wieksza lub równa od 10b ";
                err.TypeForm = typeInstytucjeForm;
                lista.Add(err);
            }
        }
        #endregion

        #region SPRAWDZANIE NIP

        /// <summary>
        /// Skipped entirely when m_bWalidujNip is false, and an empty NIP is never checked.
        /// BENEFICJENT_NIP_PL decides both which rule Utils.CheckNip applies and which format text
        /// the error shows.
        /// </summary>
        private void SprawdzNip(ref List<CError> lista, Type typeInstytucjeForm)
        {
            if (!m_bWalidujNip)
                return;
            // The flag is passed through unchanged, so the same value selects the rule here and
            // the message below.
            if (BENEFICJENT_NIP != "" && !Utils.CheckNip(BENEFICJENT_NIP, BENEFICJENT_NIP_PL))
            {
                CError err = new CError();
                err.ControlName = "textBoxNIP";

                if (BENEFICJENT_NIP_PL)
                {
                    err.ErrorDescriptionForCTRL = "błędny NIP beneficjenta - niezgodny z formatem (XXXXXXXXXX)";
                    err.ErrorDecription = "INSTYTUCJE POŚREDNICZĄCE: Błędny NIP - niezgodny z formatem (XXXXXXXXXX)";
                }
                else
                {
                    err.ErrorDescriptionForCTRL = "błędny NIP beneficjenta - niezgodny z formatem (XXXXXXXXXXXXXXXXXXXXXXXXX)";
                    err.ErrorDecription = "INSTYTUCJE POŚREDNICZĄCE: Błędny NIP - niezgodny z formatem (XXXXXXXXXXXXXXXXXXXXXXXXX)";
                }
                err.TypeForm = typeInstytucjeForm;
                lista.Add(err);
            }
        }
        #endregion

        #region SPRAWDZANIE EMAILA
        /// <summary>
        /// Validates both contact emails with Utils.CheckEmail. Each failure adds its own error,
        /// tagged with the beneficiary form type.
        /// </summary>
        private void SprawdzEmail(ref List<CError> lista, Type typeBeneficjentForm)
        {
            if (!Utils.CheckEmail(BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL))
            {
                CError err = new CError();
                err.ControlName = "textBox1";
                err.ErrorDescriptionForCTRL = "błędny format adresu email";
                err.ErrorDecription = "BENEFICJENT: Błędny adres email osoby odpowiedzialnej za postęp rzeczowy";
                err.TypeForm = typeBeneficjentForm;
                lista.Add(err);
            }
            if (!Utils.CheckEmail(BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL))
            {
                CError err = new CError();
                err.ControlName = "bENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAILTextBox";
                err.ErrorDescriptionForCTRL = "błędny format adresu email";
                err.ErrorDecription = "BENEFICJENT: Błędny adres email osoby odpowiedzialnej za postęp finansowy";
                err.TypeForm = typeBeneficjentForm;
                lista.Add(err);
            }
        }
        #endregion

        #region SPRAWDZANIE TELEFONU
        /// <summary>
        /// Validates both contact phone numbers with Utils.CheckTelephone. Each failure adds a
        /// separate error with the same text, so the two can be told apart only by control name.
        /// </summary>
        private void SprawdzTelefon(ref List<CError> lista, Type typeBeneficjentForm)
        {
            if (!Utils.CheckTelephone(BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON))
                lista.Add(new CError("textBox3", "Błędny numer telefonu", "BENEFICJENT: Błędny numer telefonu", typeBeneficjentForm));
            if (!Utils.CheckTelephone(BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON))
                lista.Add(new CError("bENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFONTextBox", "Błędny numer telefonu", "BENEFICJENT: Błędny numer telefonu", typeBeneficjentForm));
        }
        #endregion

        #region DODAWANIE DODATKOWYCH OSTRZEZEN
        /// <summary>
        /// Adds the declaration-date reminder every time it is called, without checking the list.
        /// Calling it twice on the same list therefore adds the reminder twice.
        /// </summary>
        private static void AddAdditionalWarnings(Type typeBeneficjentForm, ref List<CError> ostrzezenia)
        {
            ostrzezenia.Add(new CError("dateTimePicker1", "Upewnij się, że została wprowadzona właściwa data oświadczenia beneficjenta.",
                "BENEFICJENT: Upewnij się, że została  wprowadzona właściwa data oświadczenia beneficjenta.", typeBeneficjentForm));
        }
        #endregion
        #region Wskaźniki_POKL

        /// <summary>
        /// Kept out of XML. The list is serialized through Wskazniki_POKL_XML instead.
        /// </summary>
        [XmlIgnore]
        public List<CWskaznikPOKL> Wskazniki_POKL
        {
            // A null value is accepted here, and the getter then replaces it with a new empty
            // list.
            set
            {
                m_list_wskaznikPOKL = value;
            }
            // The list is created on first read, so callers never get null from this property.
            get
            {
                if (m_list_wskaznikPOKL == null)
                    m_list_wskaznikPOKL = new List<CWskaznikPOKL>();
                return m_list_wskaznikPOKL;
            }
        }

        /// <summary>
        /// The serialized form of the indicator list. When reading, the serializer assigns the
        /// whole array through the setter.
        /// </summary>
        [XmlElement("WSKAZNIKI_POKL")]
        public CWskaznikPOKL[] Wskazniki_POKL_XML
        {
            set
            {
                // A null array leaves the current list untouched. Otherwise the existing list
                // object is cleared and refilled, so any other reference to that list sees the new
                // contents.
                if (value == null) return;
                Wskazniki_POKL.Clear();
                foreach (CWskaznikPOKL poz in value)
                    Wskazniki_POKL.Add(poz);
            }
            get
            {
                // Returns a new array each time, so changing the array does not change the list.
                // The elements are the same objects, though.
                CWskaznikPOKL[] array1 = new CWskaznikPOKL[this.Wskazniki_POKL.Count];
                Wskazniki_POKL.CopyTo(array1);
                return array1;
            }
        }
        /// <summary>
        /// Na podstawie wczytanej listy wskaźników ze słownika wzbogaca aktualną liczbę wskaźników o nowoczytane wartości.
        /// </summary>
        public void DodajWskaznikiPOKLLubZaktualizuj(List<CWskaznikPOKL> listToAdd)
        {
            // Each incoming indicator either updates a matching entry or is appended with the next
            // Lp. For example, with three entries present and two new ones, they get Lp 4 and 5. A
            // duplicate inside listToAdd matches the copy just appended, so it is not added twice.
            foreach (CWskaznikPOKL poz in listToAdd)
            {
                if (!CheckIfAlreadyExistsAndOverwrite(poz))
                {
                    // Sets Lp on the caller's object itself, since the object is added by
                    // reference.
                    poz.Lp = Wskazniki_POKL.Count + 1;
                    Wskazniki_POKL.Add(poz);
                }
            }
        }

        /// <summary>
        /// Sets each entry's Lp to its position plus one. IndexOf scans the list for every element,
        /// so the cost grows with the square of the list length.
        /// </summary>
        public void PrzenumerujWskaznikiPOKL()
        {
            foreach (CWskaznikPOKL poz in Wskazniki_POKL)
            {
                poz.Lp = Wskazniki_POKL.IndexOf(poz) + 1;
            }
        }

        /// <summary>
        /// Inserts a blank indicator at index, which must be between 0 and Count, or List.Insert
        /// throws. The Lp set below is temporary: renumbering then fixes all positions. For
        /// example, inserting at index 1 in a three-item list gives the new item Lp 2 and moves the
        /// later items to 3 and 4.
        /// </summary>
        public void WskaznikPOKL_Dodaj(int index)
        {
            CWskaznikPOKL zal = new CWskaznikPOKL();
            zal.Lp = Wskazniki_POKL.Count + 1;
            Wskazniki_POKL.Insert(index, zal);
            PrzenumerujWskaznikiPOKL();
        }

        /// <summary>
        /// An entry matches when priority, action and name are all equal, and only the first match
        /// is used. For a match, the base and target values are overwritten unless the name ends
        /// with the men or women suffix. The method returns true in both cases, so the caller does
        /// not append the incoming item.
        /// </summary>
        public bool CheckIfAlreadyExistsAndOverwrite(CWskaznikPOKL wsk)
        {

            foreach (CWskaznikPOKL wskWniosek in Wskazniki_POKL)
            {

                if (wskWniosek.Priorytet == wsk.Priorytet && wskWniosek.Dzialanie == wsk.Dzialanie && wskWniosek.Nazwa == wsk.Nazwa)
                {
                    if (!wskWniosek.Nazwa.EndsWith("mężczyźni") && !wskWniosek.Nazwa.EndsWith("kobiety"))
                    {
                        wskWniosek.WartoscBazowa = wsk.WartoscBazowa;
                        wskWniosek.WartoscDocelowa = wsk.WartoscDocelowa;
                    }
                    return true;

                }

            }
            return false;
        }

        /// <summary>
        /// Builds a DataTable filter from the priority, the action and the row's Lp, adding a
        /// row-number match when Wiersz is positive and "wiersz is null" otherwise. It then creates
        /// one indicator per matching dictionary row and appends it to wskList.
        /// </summary>
        public void GetWskaznikPOKLBasedOnName(System.Data.DataTable dt, CZal2_6Pozycja poz, int priorytet, int dzialanie, ref List<CWskaznikPOKL> wskList)
        {

            System.Data.DataRow[] rows = null;
            string s = string.Empty;
            s += string.Format("priorytet = '{0}' AND dzialanie = '{1}' AND lp = '{2}'", priorytet, dzialanie, poz.Lp);
            if (poz.Wiersz > 0)
                s += string.Format(" AND wiersz = '{0}'", poz.Wiersz);
            else
                s += string.Format(" AND wiersz is null");
            rows = dt.Select(s);

            foreach (System.Data.DataRow row in rows)
            {
                string name = row["name"].ToString();
                // Rows are skipped whenever WDW is empty, even if Mp_O holds a positive value.
                if (!String.IsNullOrEmpty(poz.WDW))
                {
                    decimal wdw = -1;
                    decimal mpO = -1;
                    // TryParse uses the current culture and leaves 0 on failure, overwriting the
                    // -1 start value. So unparseable text counts as zero in the test below.
                    decimal.TryParse(poz.WDW, out wdw);
                    decimal.TryParse(poz.Mp_O, out mpO);
                    // WDW = "5" with an empty Mp_O gives 5 and 0, so the indicator is added with
                    // target 5. WDW = "0" with Mp_O = "3" adds the indicator without a target.
                    if ((wdw > 0 || mpO > 0))
                    {
                        CWskaznikPOKL wsk = new CWskaznikPOKL();
                        wsk.JednostkaMiary = row["jednostka"].ToString();
                        wsk.Kod = row["kod"].ToString();
                        wsk.Nazwa = name;
                        // Indicators split by gender never get a target value from WDW.
                        if (!wsk.Nazwa.EndsWith("mężczyźni") && !wsk.Nazwa.EndsWith("kobiety")
                            && (wdw > 0))
                        {
                            wsk.WartoscDocelowa = wdw;
                        }
                        wskList.Add(wsk);
                    }
                }
            }


        }

        /// <summary>
        /// Returns the first dictionary row whose code equals kod, or null when none match. A null
        /// kod is searched as an empty string.
        /// </summary>
        public System.Data.DataRow GetWskaznikPOKLByKod(System.Data.DataTable slownik, string kod)
        {
            System.Data.DataRow[] rows = null;
            string s = string.Empty;
            // Single quotes are doubled for the filter syntax. For example, A'B becomes kod =
            // 'A''B'.
            s += string.Format("kod = '{0}'", (kod ?? string.Empty).Replace("'", "''"));
            rows = slownik.Select(s);
            if (rows.Length >= 1)
                return rows[0];
            else
                return null;
        }

        /// <summary>
        /// Same row lookup and inclusion test as GetWskaznikPOKLBasedOnName. The difference is that
        /// the achieved value comes from the attachment column that matches the name's suffix, not
        /// from WDW.
        /// </summary>
        public void GetWskaznikPOKLPostepRzeczowyBasedOnName(System.Data.DataTable dt, CZal2_6Pozycja poz, int priorytet, int dzialanie, ref List<CWskaznikPOKLPostepRzeczowy> wskList)
        {

            System.Data.DataRow[] rows = null;
            string s = string.Empty;
            s += string.Format("priorytet = '{0}' AND dzialanie = '{1}' AND lp = '{2}'", priorytet, dzialanie, poz.Lp);
            if (poz.Wiersz > 0)
                s += string.Format(" AND wiersz = '{0}'", poz.Wiersz);
            else
                s += string.Format(" AND wiersz is null");
            rows = dt.Select(s);

            foreach (System.Data.DataRow row in rows)
            {

                string name = row["name"].ToString();
                if (!String.IsNullOrEmpty(poz.WDW))
                {
                    decimal wdw = -1;
                    decimal mpO = -1;
                    decimal.TryParse(poz.WDW, out wdw);
                    decimal.TryParse(poz.Mp_O, out mpO);
                    if ((wdw > 0 || mpO > 0))
                    {
                        CWskaznikPOKLPostepRzeczowy wsk = new CWskaznikPOKLPostepRzeczowy();
                        wsk.JednostkaMiary = row["jednostka"].ToString();
                        wsk.Kod = row["kod"].ToString();
                        wsk.Nazwa = name;
                        // The women suffix is tested first, then the men suffix. Any other name
                        // takes the overall value Mp_O.
                        if (name.EndsWith("kobiety"))
                        {
                            wsk.WartoscOsiagnieta = GWOPConversion.CConvert.Parse<decimal>(poz.Mp_K);
                        }
                        else if (name.EndsWith("mężczyźni"))
                        {
                            wsk.WartoscOsiagnieta = GWOPConversion.CConvert.Parse<decimal>(poz.Mp_M);
                        }else
                        {
                            wsk.WartoscOsiagnieta = GWOPConversion.CConvert.Parse<decimal>(poz.Mp_O);
                        }
                        wskList.Add(wsk);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that, for each person-counted indicator per application, the overall achieved
        /// value equals the men plus women values. Each mismatch or missing part adds an error to
        /// bledy.
        /// </summary>
        public void SprawdzWskaznikiPOKLPostepRzeczowyWartoscOsiagineta(ref List<CError> bledy, ref List<CError> ostrzezenia, Type typeInstytucje)
        {


            string errorMessageToCheck = "Wartość osiągnięta wskaźnika '{0}' ogółem (Id wniosku {1}), nie równa się sumie wartości wskaźnika dla mężczyzn i kobiet";
            string tabName = "WSKAŹNIKI POKL POSTĘP RZECZOWY: ";
            string formularz = "INSTYTUCJE POŚREDNICZĄCE: ";
            string ctrlName = "lblWskzaznikPOKLPostepError";
            string message = null;
            if (Wskazniki_POKLPostepRzeczowy.Count > 0)
            {

                // Works on a copy, so removing processed entries does not change
                // Wskazniki_POKLPostepRzeczowy.
                List<CWskaznikPOKLPostepRzeczowy> newList = new List<CWskaznikPOKLPostepRzeczowy>();
                foreach (CWskaznikPOKLPostepRzeczowy wsk in Wskazniki_POKLPostepRzeczowy)
                {
                    newList.Add(wsk);
                }
                decimal? WartoscOsiagnietaOgolem = null;
                decimal? WartoscOsiagnietaMezczyzni = null;
                decimal? WartoscOsiagnietaKobiety = null;
                while (newList.Count > 0)
                {
                    // Only indicators measured in "osoby" are grouped and checked. Any other unit
                    // at the head of the list is simply dropped.
                    if (newList[0].JednostkaMiary == "osoby")
                    {
                        WartoscOsiagnietaOgolem = null;
                        WartoscOsiagnietaMezczyzni = null;
                        WartoscOsiagnietaKobiety = null;
                        string name = newList[0].NazwaBezPrzyrostka;
                        int wniosekId = newList[0].WniosekId;
                        // The group is every non-header entry with the same unsuffixed name and
                        // application id as the head entry.
                        List<CWskaznikPOKLPostepRzeczowy> wskList = newList.FindAll(pozycja => pozycja.NazwaBezPrzyrostka == name && pozycja.WniosekId == wniosekId && !pozycja.IsHeader);

                        if (wskList != null && wskList.Count > 0)
                        {
                            foreach (CWskaznikPOKLPostepRzeczowy wsk in wskList)
                            {
                                switch (wsk.Typ)
                                {
                                    case CWskaznikPOKLType.Ogolem:
                                        // A null achieved value counts as 0. If a group has two
                                        // entries of the same type, the later one wins.
                                        WartoscOsiagnietaOgolem = (wsk.WartoscOsiagnieta == null) ? 0 : wsk.WartoscOsiagnieta;
                                        break;
                                    case CWskaznikPOKLType.Mezczyzni:
                                        WartoscOsiagnietaMezczyzni = (wsk.WartoscOsiagnieta == null) ? 0 : wsk.WartoscOsiagnieta;
                                        break;
                                    case CWskaznikPOKLType.Kobiety:
                                        WartoscOsiagnietaKobiety = (wsk.WartoscOsiagnieta == null) ? 0 : wsk.WartoscOsiagnieta;
                                        break;
                                }

                                // Removing grouped entries from the working list stops them from
                                // being grouped again later.
                                newList.Remove(wsk);
                            }

                        }
                        // It is an error if any of the three parts is missing from the group, or
                        // if men + women ≠ overall. For example, 4 + 6 = 10 passes, but 4 + 5
                        // against 10 fails.
                        if (WartoscOsiagnietaKobiety == null
                            || WartoscOsiagnietaMezczyzni == null
                            || WartoscOsiagnietaOgolem == null
                            || (WartoscOsiagnietaKobiety != null
                            && WartoscOsiagnietaMezczyzni != null
                            && WartoscOsiagnietaOgolem != null
                            && (WartoscOsiagnietaMezczyzni.Value + WartoscOsiagnietaKobiety.Value) != WartoscOsiagnietaOgolem.Value))
                        {
                            message = string.Format(errorMessageToCheck, name, wniosekId.ToString());
                            bledy.Add(new CError(ctrlName, message, formularz + tabName + message, typeInstytucje));
                        }


                    }
                    else
                    {

                        newList.Remove(newList[0]);
                    }
                }
            }
        }


        /// <summary>
        /// Applies the per-row check to every indicator. All resulting errors share one label
        /// control and are told apart by the row number in the message.
        /// </summary>
        public void SprawdzWskaznikiPOKL(ref List<CError> bledy, ref List<CError> ostrzezenia, Type typeInstytucje)
        {

            string ctrlName = "lblWskzaznikPOKLError";
            if (Wskazniki_POKL.Count > 0)
            {
                foreach (CWskaznikPOKL poz in Wskazniki_POKL)
                {
                    SprawdzPozycjeWskaznikPOKL(poz, ctrlName, bledy, ostrzezenia, typeInstytucje);

                }
            }
        }
        /// <summary>
        /// Sprawdza poprawność pozycji wskaźnika POKL
        /// </summary>

        private void SprawdzPozycjeWskaznikPOKL(CWskaznikPOKL poz, string ctrlName, List<CError> bledy, List<CError> ostrzezenia, Type typeInstytucje)
        {

            // Because && binds tighter than ||, the check is skipped only when PRIORYTET is 6 or 7
            // and DZIALANIE is 1.
            if (PRIORYTET != 6 && PRIORYTET != 7 || DZIALANIE != 1)
            {
                // Applies only when both values are present. A target equal to the base fails too:
                // for example, base 10 and target 10 gives an error.
                if (poz.WartoscBazowa.HasValue && poz.WartoscDocelowa.HasValue && poz.WartoscDocelowa.Value <= poz.WartoscBazowa.Value)
                {
                    string message = string.Format("Wiersz {0}: Wartość bazowa nie może być wyższa lub równa Wartości docelowej.", poz.Lp);
                    bledy.Add(new CError(ctrlName, message, "INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL: " + message, typeInstytucje));
                    return;
                }

            }


        }



        #endregion

        /// <summary>
        /// Serialized as an element, and backed by m_bZalacznikiTabela.
        /// </summary>
        [XmlElement("ZALACZNIK_TABELA")]
        public bool ZALACZNIK_TABELA
        {
            get { return m_bZalacznikiTabela; }
            set { m_bZalacznikiTabela = value; }
        }


    }
}
