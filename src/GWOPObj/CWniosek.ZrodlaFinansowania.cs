/*
 * Validates attachment 2.4 rows against the "Rozpoczely" counts of attachment 1a or 1b and appends
 * a CError to bledy for each rule broken. It also keeps the funding-source rows in
 * ZrodlaFinansowania. InicjujZrodlaFinansowania creates those rows, the DajWiersz* methods find
 * them by flag, and the ZrodlaFinansowania_* accessors read their values. List properties create
 * their list on first read. The XML side works through array-typed properties: a get copies the
 * list out, and a set replaces the list's contents and points each row's PARENT back at this
 * request. The 2.4 list can be snapshotted and restored, and the 2.3 rows can be reset to three
 * fixed age groups.
 */
namespace GWOPObj
{
    using GWPBaseObj;
    using OMErrorHelper;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;

    public partial class CWniosek : CWniosekBase
    {
        // Methods
        private void SprawdzZalacznik2_4(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            // Every error raised here uses the same control name and the same "location +
            // attachment" prefix in its long text, so all 2.4 messages land on one label. The
            // ostrzezenia list is passed in but gets no entries here.
            string controlName = "labelError4";
            string zalacznikNazwa = "4: ";
            string lokalizacja = "POSTĘP RZECZOWY: ";
            string opisBledu = null;
            KMO kmoMrSuma = new KMO();
            KMO kmoMpSuma = new KMO();
            // Only rows whose Wyksztalcenie is not Ogolne go into the totals. Each total starts
            // from a fresh KMO and is built with the KMO + operator.
            foreach (CZal2_4Pozycja pozycja in this.Pozycje_Zal2_4)
            {
                if (pozycja.Wyksztalcenie != Zal2_Wyksztalcenie.Ogolne)
                {
                    kmoMrSuma = kmoMrSuma + pozycja.Mr;
                    kmoMpSuma = kmoMpSuma + pozycja.Mp;
                }
            }
            KMO rozpoczelyMr = null;
            KMO rozpoczelyMp = null;
            // Both the 1a and the 1b row for period Mr are fetched, but only one is used.
            // Zal2_Dostepne_1A is tested first, so 1a wins when both flags are true, and 1b is
            // read only when 1A is false and 1B is true.
            CZal2_1aPozycja zal2_1aPoz = this.DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mr);
            CZal2_1bPozycja zal2_1bPoz = this.DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mr);
            if (this.Zal2_Dostepne_1A)
            {
                rozpoczelyMr = zal2_1aPoz.Rozpoczely;
            }
            else if (this.Zal2_Dostepne_1B)
            {
                rozpoczelyMr = zal2_1bPoz.Rozpoczely;
            }
            // The same selection is repeated for period Mp, reusing the two row variables.
            zal2_1aPoz = this.DajWiersz_Zal2_1a_byOkres(Zal2_Okres.Mp);
            zal2_1bPoz = this.DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mp);
            if (this.Zal2_Dostepne_1A)
            {
                rozpoczelyMp = zal2_1aPoz.Rozpoczely;
            }
            else if (this.Zal2_Dostepne_1B)
            {
                rozpoczelyMp = zal2_1bPoz.Rozpoczely;
            }
            // Each column is checked on its own, so one row pair can yield up to six errors. K, M
            // and O are nullable (HasValue is used below), so != here is lifted: a null against a
            // number counts as a mismatch, while null against null does not.
            string message = "Liczba osób nie może być różna od określonej w zakładce pierwszej. ";
            if (kmoMrSuma.K != rozpoczelyMr.K)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mr/K'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            if (kmoMrSuma.M != rozpoczelyMr.M)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mr/M'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            if (kmoMrSuma.O != rozpoczelyMr.O)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mr/Ogółem'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            if (kmoMpSuma.K != rozpoczelyMp.K)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mp/K'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            if (kmoMpSuma.M != rozpoczelyMp.M)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mp/M'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            if (kmoMpSuma.O != rozpoczelyMp.O)
            {
                opisBledu = message + "Niezgodność dla kolumny 'Mp/Ogółem'";
                bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
            }
            // This check runs per row and covers every row, including Ogolne. A lifted < is false
            // when either side is null, so blank cells never fail here; the completeness loop
            // below catches them. For example, with Mr.K = 3 and Mp.K = 2, the check raises the
            // error for that row's Wyksztalcenie_Tekst and column "K".
            string message2 = "Liczba osób dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w wierszu '{0}' w kolumnie '{1}'.";
            foreach (CZal2_4Pozycja zal2_4 in this.Pozycje_Zal2_4)
            {
                KMO kmoMrZal24 = zal2_4.Mr;
                KMO kmoMpZal24 = zal2_4.Mp;
                string wyksztalcenie = zal2_4.Wyksztalcenie_Tekst;
                if (kmoMpZal24.K < kmoMrZal24.K)
                {
                    opisBledu = string.Format(message2, wyksztalcenie, "K");
                    bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
                }
                if (kmoMpZal24.M < kmoMrZal24.M)
                {
                    opisBledu = string.Format(message2, wyksztalcenie, "M");
                    bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
                }
                if (kmoMpZal24.O < kmoMrZal24.O)
                {
                    opisBledu = string.Format(message2, wyksztalcenie, "Ogółem");
                    bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
                }
            }
            // All KMO values from every row's DajKMO are gathered into one flat list before the
            // completeness check.
            List<KMO> lista = new List<KMO>();
            foreach (CZal2_4Pozycja pozZal4 in this.Pozycje_Zal2_4)
            {
                foreach (KMO kmo in pozZal4.DajKMO())
                {
                    lista.Add(kmo);
                }
            }
            // The break stops the scan at the first incomplete KMO, so however many cells are
            // blank, at most one "not all fields filled" error is added.
            foreach (KMO km in lista)
            {
                if (!km.K.HasValue || !km.M.HasValue || !km.O.HasValue)
                {
                    opisBledu = "Nie wszystkie pola zostały wypełnione.";
                    bledy.Add(new CError(controlName, opisBledu, lokalizacja + zalacznikNazwa + opisBledu, typeZalacznik2Form));
                    break;
                }
            }
        }

        /// <summary>
        /// Pairs with RecoverZal24FromCopy. OBJHelper.CreateListCopy fills m_list_zal2_4_kopia from
        /// the current 2.4 rows, and RecoverList later writes the list from Pozycje_Zal2_4_Kopia
        /// back into m_list_zal2_4.
        /// </summary>
        public void CreateZal24Copy()
        {
            OBJHelper.CreateListCopy<CZal2_4Pozycja>(this.Pozycje_Zal2_4, ref this.m_list_zal2_4_kopia);
        }

        public void RecoverZal24FromCopy()
        {
            OBJHelper.RecoverList<CZal2_4Pozycja>(this.Pozycje_Zal2_4_Kopia, ref this.m_list_zal2_4);
        }

        /// <summary>
        /// Each DajWiersz* lookup scans ZrodlaFinansowania in order and returns the first row with
        /// its flag set, or null when no row has it. If rows are duplicated, only the earliest one
        /// is ever found.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszBJS()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_BJST)
                {
                    return pozycja;
                }
            }
            return null;
        }

        public CZrodlaFinansowaniaPozycja DajWierszBP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_BP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        public CZrodlaFinansowaniaPozycja DajWierszFP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_IFP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_I, so it finds the same row as DajWierszIKSP.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszIKS()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_I)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_I, the same flag as DajWierszIKS.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszIKSP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_I)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_KSP, so it returns the same row as DajWierszKST.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszKSP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_KSP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_KSP, so it returns the row created as pozycjaKST in
        /// InicjujZrodlaFinansowania.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszKST()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_KSP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        public CZrodlaFinansowaniaPozycja DajWierszPFRON()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_IPFRON)
                {
                    return pozycja;
                }
            }
            return null;
        }

        public CZrodlaFinansowaniaPozycja DajWierszP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_P)
                {
                    return pozycja;
                }
            }
            return null;
        }

        public CZrodlaFinansowaniaPozycja DajWierszPP()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_PP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_PP, so it returns the same row as DajWierszPP and DajWierszPRYW.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszPRW()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_PP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_PP, the same flag as DajWierszPP and DajWierszPRW.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszPRYW()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_PP)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_SUMA, so it finds the same row as DajWierszZrodlaFinansowaniaOgolem.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszSUMA()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_SUMA)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests FLAGA_SUMA, the same flag as DajWierszSUMA. The OGOLEM accessors read through this
        /// method.
        /// </summary>
        public CZrodlaFinansowaniaPozycja DajWierszZrodlaFinansowaniaOgolem()
        {
            foreach (CZrodlaFinansowaniaPozycja pozycja in this.ZrodlaFinansowania)
            {
                if (pozycja.FLAGA_SUMA)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends nine rows in this order: KSP, BP, BJST, I, IFP, IPFRON, P, PP, SUMA. Each row
        /// gets exactly one flag, its OPIS and LP constants, and PARENT = this. The list is not
        /// cleared first, so a second call duplicates every row, and the lookups keep returning the
        /// first set. The summary row gets no LP and keeps the default.
        /// </summary>
        public void InicjujZrodlaFinansowania()
        {
            CZrodlaFinansowaniaPozycja pozycjaKST = new CZrodlaFinansowaniaPozycja();
            pozycjaKST.FLAGA_KSP = true;
            pozycjaKST.OPIS = CZrodlaFinansowaniaPozycja.OPIS_KSP;
            pozycjaKST.LP = CZrodlaFinansowaniaPozycja.LP_KSP;
            pozycjaKST.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaKST);
            CZrodlaFinansowaniaPozycja pozycjaBP = new CZrodlaFinansowaniaPozycja();
            pozycjaBP.FLAGA_BP = true;
            pozycjaBP.OPIS = CZrodlaFinansowaniaPozycja.OPIS_BP;
            pozycjaBP.LP = CZrodlaFinansowaniaPozycja.LP_BP;
            pozycjaBP.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaBP);
            CZrodlaFinansowaniaPozycja pozycjaBJS = new CZrodlaFinansowaniaPozycja();
            pozycjaBJS.FLAGA_BJST = true;
            pozycjaBJS.OPIS = CZrodlaFinansowaniaPozycja.OPIS_BJST;
            pozycjaBJS.LP = CZrodlaFinansowaniaPozycja.LP_BJST;
            pozycjaBJS.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaBJS);
            CZrodlaFinansowaniaPozycja pozycjaI = new CZrodlaFinansowaniaPozycja();
            pozycjaI.FLAGA_I = true;
            pozycjaI.OPIS = CZrodlaFinansowaniaPozycja.OPIS_I;
            pozycjaI.LP = CZrodlaFinansowaniaPozycja.LP_I;
            pozycjaI.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaI);
            CZrodlaFinansowaniaPozycja pozycjaIFP = new CZrodlaFinansowaniaPozycja();
            pozycjaIFP.FLAGA_IFP = true;
            pozycjaIFP.OPIS = CZrodlaFinansowaniaPozycja.OPIS_IFP;
            pozycjaIFP.LP = CZrodlaFinansowaniaPozycja.LP_IFP;
            pozycjaIFP.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaIFP);
            CZrodlaFinansowaniaPozycja pozycjaIFPFRON = new CZrodlaFinansowaniaPozycja();
            pozycjaIFPFRON.FLAGA_IPFRON = true;
            pozycjaIFPFRON.OPIS = CZrodlaFinansowaniaPozycja.OPIS_OIFRON;
            pozycjaIFPFRON.LP = CZrodlaFinansowaniaPozycja.LP_OIFRON;
            pozycjaIFPFRON.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaIFPFRON);
            CZrodlaFinansowaniaPozycja pozycjaP = new CZrodlaFinansowaniaPozycja();
            pozycjaP.FLAGA_P = true;
            pozycjaP.OPIS = CZrodlaFinansowaniaPozycja.OPIS_P;
            pozycjaP.LP = CZrodlaFinansowaniaPozycja.LP_P;
            pozycjaP.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaP);
            CZrodlaFinansowaniaPozycja pozycjaPP = new CZrodlaFinansowaniaPozycja();
            pozycjaPP.FLAGA_PP = true;
            pozycjaPP.OPIS = CZrodlaFinansowaniaPozycja.OPIS_PP;
            pozycjaPP.LP = CZrodlaFinansowaniaPozycja.LP_PP;
            pozycjaPP.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaPP);
            CZrodlaFinansowaniaPozycja pozycjaSuma = new CZrodlaFinansowaniaPozycja();
            pozycjaSuma.FLAGA_SUMA = true;
            pozycjaSuma.OPIS = CZrodlaFinansowaniaPozycja.OPIS_PODSUMOWANIE;
            pozycjaSuma.PARENT = this;
            this.ZrodlaFinansowania.Add(pozycjaSuma);
        }

        /// <summary>
        /// Each accessor calls its lookup and reads either WARTOSC_OKRES_ROZLICZENIOWY or
        /// WARTOSC_POCZATEK. When the lookup returns null because the flagged row is absent,
        /// reading the member throws NullReferenceException. The rows must therefore exist first,
        /// either from InicjujZrodlaFinansowania or from the XML setter.
        /// </summary>
        public decimal ZrodlaFinansowania_BJS_WydatkiKwalifikowane()
        {
            return this.DajWierszBJS().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_BJS_WydatkiPoczatek()
        {
            return this.DajWierszBJS().WARTOSC_POCZATEK;
        }

        public decimal ZrodlaFinansowania_BP_WydatkiKwalifikowane()
        {
            return this.DajWierszBP().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_BP_WydatkiPoczatek()
        {
            return this.DajWierszBP().WARTOSC_POCZATEK;
        }

        public decimal ZrodlaFinansowania_IKS_WydatkiKwalifikowane()
        {
            return this.DajWierszIKS().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_IKS_WydatkiPoczatek()
        {
            return this.DajWierszIKS().WARTOSC_POCZATEK;
        }

        /// <summary>
        /// KSP accessors read the FLAGA_KSP row, which is the one InicjujZrodlaFinansowania creates
        /// as pozycjaKST.
        /// </summary>
        public decimal ZrodlaFinansowania_KSP_WydatkiKwalifikowane()
        {
            return this.DajWierszKSP().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_KSP_WydatkiPoczatek()
        {
            return this.DajWierszKSP().WARTOSC_POCZATEK;
        }

        public decimal ZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane()
        {
            return this.DajWierszZrodlaFinansowaniaOgolem().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_OGOLEM_WydatkiPoczatek()
        {
            return this.DajWierszZrodlaFinansowaniaOgolem().WARTOSC_POCZATEK;
        }

        /// <summary>
        /// PRW accessors read the first FLAGA_PP row through DajWierszPRW.
        /// </summary>
        public decimal ZrodlaFinansowania_PRW_WydatkiKwalifikowane()
        {
            return this.DajWierszPRW().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal ZrodlaFinansowania_PRW_WydatkiPoczatek()
        {
            return this.DajWierszPRW().WARTOSC_POCZATEK;
        }

        public void SprawdzZrodlaFinansowania()
        {
        }

        /// <summary>
        /// Scans the m_list_zal2_3 field directly rather than the Pozycje_Zal2_3 property. It
        /// returns the first row whose Wiek matches, or null.
        /// </summary>
        public CZal2_3Pozycja DajWiersz_Zal2_3_byWiek(Zal2_Wiek wiek)
        {
            foreach (CZal2_3Pozycja pozycja in this.m_list_zal2_3)
            {
                if (pozycja.Wiek == wiek)
                {
                    return pozycja;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the list and rebuilds it with exactly three rows, one each for OsobyMlode,
        /// OsobyStarsze and PracownicyStarsi. Each row receives this request through its
        /// constructor. Any earlier 2.3 rows and their values are discarded.
        /// </summary>
        private void InicjujZalacznik2_3()
        {
            this.Pozycje_Zal2_3.Clear();
            this.Pozycje_Zal2_3.Add(new CZal2_3Pozycja(Zal2_Wiek.OsobyMlode, this));
            this.Pozycje_Zal2_3.Add(new CZal2_3Pozycja(Zal2_Wiek.OsobyStarsze, this));
            this.Pozycje_Zal2_3.Add(new CZal2_3Pozycja(Zal2_Wiek.PracownicyStarsi, this));
        }

        // Properties
        [XmlIgnore]
        public List<CZrodlaFinansowaniaPozycja> ZrodlaFinansowania
        {
            // The getter never returns null: a missing list is created empty on first read. The
            // setter may store null, and the next get then replaces it with a new empty list.
            get
            {
                if (this.m_listZrodlaFinansowania == null)
                {
                    this.m_listZrodlaFinansowania = new List<CZrodlaFinansowaniaPozycja>();
                }
                return this.m_listZrodlaFinansowania;
            }
            set
            {
                this.m_listZrodlaFinansowania = value;
            }
        }

        [XmlElement("ZRODLA_FINANSOWANIA")]
        public CZrodlaFinansowaniaPozycja[] ZrodlaFinansowaniaPozycje2XML
        {
            // Returns a new array holding the same row references. Adding to or removing from the
            // array leaves ZrodlaFinansowania unchanged, while edits to a row object are shared.
            get
            {
                CZrodlaFinansowaniaPozycja[] tab = new CZrodlaFinansowaniaPozycja[this.ZrodlaFinansowania.Count];
                this.ZrodlaFinansowania.CopyTo(tab);
                return tab;
            }
            // A null array leaves the current rows untouched. Otherwise the list is emptied and
            // refilled in array order, and each row's PARENT is reset to this request so rows
            // loaded from XML link back to their owner.
            set
            {
                if (value != null)
                {
                    this.ZrodlaFinansowania.Clear();
                    foreach (CZrodlaFinansowaniaPozycja pozycja in value)
                    {
                        pozycja.PARENT = this;
                        this.ZrodlaFinansowania.Add(pozycja);
                    }
                }
            }
        }

        [XmlIgnore]
        public List<CZal2_3Pozycja> Pozycje_Zal2_3
        {
            // Created lazily, like ZrodlaFinansowania, so callers such as InicjujZalacznik2_3 can
            // Clear and Add without a null check.
            get
            {
                if (this.m_list_zal2_3 == null)
                {
                    this.m_list_zal2_3 = new List<CZal2_3Pozycja>();
                }
                return this.m_list_zal2_3;
            }
            set
            {
                this.m_list_zal2_3 = value;
            }
        }

        [XmlIgnore]
        public List<CZal2_3Pozycja> Pozycje_Zal2_3_Kopia
        {
            // Holds a second 2.3 list, created empty on first read. It is marked XmlIgnore, so it
            // is never written to XML.
            get
            {
                if (this.m_list_zal2_3_kopia == null)
                {
                    this.m_list_zal2_3_kopia = new List<CZal2_3Pozycja>();
                }
                return this.m_list_zal2_3_kopia;
            }
            set
            {
                this.m_list_zal2_3_kopia = value;
            }
        }

        [XmlElement("ZAL2_3")]
        public CZal2_3Pozycja[] Pozycje_Zal2_3_2XML
        {
            // Same copy-out pattern as ZrodlaFinansowaniaPozycje2XML: a new array of the current
            // 2.3 row references, serialized as ZAL2_3 elements.
            get
            {
                CZal2_3Pozycja[] tab = new CZal2_3Pozycja[this.Pozycje_Zal2_3.Count];
                this.Pozycje_Zal2_3.CopyTo(tab);
                return tab;
            }
            // Null leaves the list as is. Otherwise the list is emptied, refilled in order, and
            // each row gets PARENT = this.
            set
            {
                if (value != null)
                {
                    this.Pozycje_Zal2_3.Clear();
                    foreach (CZal2_3Pozycja pozycja in value)
                    {
                        pozycja.PARENT = this;
                        this.Pozycje_Zal2_3.Add(pozycja);
                    }
                }
            }
        }

        [XmlElement("ZAL2_3_KOMENTARZ")]
        public string Zal2_3_Komentarz
        {
            // A plain backing-field property with no lazy default, so it stays null until set. It
            // is written to XML as ZAL2_3_KOMENTARZ.
            get
            {
                return this.m_Zal2_3_Komentarz;
            }
            set
            {
                this.m_Zal2_3_Komentarz = value;
            }
        }
    }
}
