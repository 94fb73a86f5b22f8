/*
 * Keeps the document statement of a CWniosek as one flat, ordered list in which row flags and
 * positions together give the structure. Each task has a header row, its document rows and a RAZEM
 * row, followed by a direct-costs total, a commissioned-tasks row, an indirect-costs header with
 * its documents, an indirect-costs total and a grand total. The insert helpers that work out a
 * position scan the flags, so they need that layout to exist first; InicjujZestawienieDokumentow
 * builds it. The list is written to and read from XML as an array, can be copied and restored, and
 * is numbered by ZestawienieDokumentow_WyliczLP. The file also reads amounts from flagged
 * funding-source rows and collects validation errors and warnings for the whole application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using OMErrorHelper;
using GWPBaseObj;

namespace GWOPObj
{
	public partial class CWniosek : CWniosekBase
	{
        #region INSTYTUCJE ZRODLA FINANSOWANIA
        #region WIERSZE

        /// <summary>
        /// Scans InstytucjeZrodlaFinansowania in order and returns the first row with FLAGA_PP set,
        /// or null when no row has it. The other DajWiersz lookups below work the same way, each
        /// with its own flag.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszPP()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_PP)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszSUMA()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_SUMA)
                    return w;
            }
            return null;
        }
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszKSP()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_KSP)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszBP()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_BP)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszBJS()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_BJST)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszIKS()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_I)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszPRW()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_PP)
                    return w;
            }
            return null;
        }
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszFP()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_IFP)
                    return w;
            }
            return null;
        }

        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszPFRON()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_IPFRON)
                    return w;
            }
            return null;
        }
        /// <summary>
        /// Matches on FLAGA_SUMA, the same flag as InstytucjeZrodlaFinansowania_DajWierszSUMA, so
        /// both return the same row.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania InstytucjeZrodlaFinansowania_DajWierszInstytucjeZrodlaFinansowaniaOgolem()
        {
            foreach (CInstytucjeZrodlaSfinansowania w in InstytucjeZrodlaFinansowania)
            {
                if (w.FLAGA_SUMA)
                    return w;
            }
            return null;
        }
        #region SUMY

        /// <summary>
        /// Uses the lookup result without a null check, so this throws NullReferenceException when
        /// no row has FLAGA_KSP. Every amount getter below depends in the same way on its flagged
        /// row being present.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_KSP_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszKSP().WARTOSC_KWALIF_AUTOR;
        }

        /// <summary>
        /// WydatkiOgolem getters return the row's WARTOSC_OKRES_ROZLICZENIOWY, while
        /// WydatkiKwalifikowane getters return WARTOSC_KWALIF_AUTOR.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_KSP_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszKSP().WARTOSC_OKRES_ROZLICZENIOWY;
        }
        public decimal InstytucjeZrodlaFinansowania_KSP_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszKSP().WARTOSC_POCZATEK;
        }

        public decimal InstytucjeZrodlaFinansowania_BP_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_KWALIF_AUTOR;
        }

        public decimal InstytucjeZrodlaFinansowania_BP_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal InstytucjeZrodlaFinansowania_BP_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_POCZATEK;
        }
        public decimal InstytucjeZrodlaFinansowania_BJS_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszBJS().WARTOSC_KWALIF_AUTOR;
        }

        public decimal InstytucjeZrodlaFinansowania_BJS_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszBJS().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal InstytucjeZrodlaFinansowania_BJS_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszBJS().WARTOSC_POCZATEK;
        }
        public decimal InstytucjeZrodlaFinansowania_IKS_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszIKS().WARTOSC_KWALIF_AUTOR;
        }

        public decimal InstytucjeZrodlaFinansowania_IKS_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszIKS().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal InstytucjeZrodlaFinansowania_IKS_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszIKS().WARTOSC_POCZATEK;
        }
        public decimal InstytucjeZrodlaFinansowania_PRW_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszPRW().WARTOSC_KWALIF_AUTOR;
        }

        public decimal InstytucjeZrodlaFinansowania_PRW_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszPRW().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal InstytucjeZrodlaFinansowania_PRW_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszPRW().WARTOSC_POCZATEK;
        }

        /// <summary>
        /// The OGOLEM getters read whichever row is found first with FLAGA_SUMA.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane()
        {
            return InstytucjeZrodlaFinansowania_DajWierszInstytucjeZrodlaFinansowaniaOgolem().WARTOSC_KWALIF_AUTOR;
        }

        public decimal InstytucjeZrodlaFinansowania_OGOLEM_WydatkiOgolem()
        {
            return InstytucjeZrodlaFinansowania_DajWierszInstytucjeZrodlaFinansowaniaOgolem().WARTOSC_OKRES_ROZLICZENIOWY;
        }

        public decimal InstytucjeZrodlaFinansowania_OGOLEM_WydatkiPoczatek()
        // suma od poczatku projektu
        {
            return InstytucjeZrodlaFinansowania_DajWierszInstytucjeZrodlaFinansowaniaOgolem().WARTOSC_POCZATEK;
        }

        #endregion
        #endregion
        #endregion
        #region ZESTAWIENIE DOKUMENTOW
        /// <summary>
        /// Created empty on first read, so the getter gives a list even after null was assigned. It
        /// is left out of XML, which goes through ZestawienieDokumentowPozycje2XML instead.
        /// </summary>
        [XmlIgnore]
        public List<CZestawienieDokumentowPozycja> ZestawienieDokumentow
        {
            get
            {
                if (m_listZestawienieDokumentow == null)
                {
                    m_listZestawienieDokumentow = new List<CZestawienieDokumentowPozycja>();
                }
                return m_listZestawienieDokumentow;
            }
            set
            {
                m_listZestawienieDokumentow = value;
            }
        }
        #region XML serialization
        /// <summary>
        /// The getter returns a new array copied from the list, so changing the array does not
        /// change the statement.
        /// </summary>
        [XmlElement("ZESTAWIENIE_DOKUMENTOW")]
        public CZestawienieDokumentowPozycja[] ZestawienieDokumentowPozycje2XML
        {
            get
            {
                CZestawienieDokumentowPozycja[] tmpArray = new CZestawienieDokumentowPozycja[ZestawienieDokumentow.Count];
                ZestawienieDokumentow.CopyTo(tmpArray);
                return tmpArray;
            }
            set
            {
                // A null array leaves the current rows as they are.
                if (value == null)
                    return;
                CZestawienieDokumentowPozycja[] tmpArray = value;
                // Existing rows are removed, and each incoming row gets PARENT set to this
                // application, so rows read from XML point back to their owner.
                ZestawienieDokumentow.Clear();
                foreach (CZestawienieDokumentowPozycja s in tmpArray)
                {
                    s.PARENT = this;
                    ZestawienieDokumentow.Add(s);
                }
            }
        }
        #endregion
        #region ZADANIA
        private void DodajZestawienieDokumentow(int numer_zadania)
        {
            DodajZestawienieDokumentow(numer_zadania, string.Empty);
        }

        /// <summary>
        /// Adds a task as a header row "Zadanie N" and a "RAZEM: " row placed right after it, both
        /// before the direct-costs total. For example, with [T1,R1,B,...] the count is 2, so T2
        /// goes to position 2 and R2 to position 3.
        /// </summary>
        private void DodajZestawienieDokumentow(int numer_zadania, string nazwaZadania)
        {
            CZestawienieDokumentowPozycja place_to_insert = null;
            // The count matches a list position only while every row before the direct-costs total
            // is a task, task-document or task-summary row.
            int index = DajIndeksOstatniegoZadaniaZestawienieDokumentow(ref place_to_insert);
            CZestawienieDokumentowPozycja zestawienie_wiersz_zadanie = new CZestawienieDokumentowPozycja();
            zestawienie_wiersz_zadanie.OPIS = "Zadanie " + numer_zadania.ToString();

            zestawienie_wiersz_zadanie.PARENT = this;
            zestawienie_wiersz_zadanie.FLAGA_ZADANIE = true;
            this.ZestawienieDokumentow.Insert(index, zestawienie_wiersz_zadanie);
            CZestawienieDokumentowPozycja zestawienie_wiersz_zadanie_podsumowanie = new CZestawienieDokumentowPozycja();
            zestawienie_wiersz_zadanie_podsumowanie.OPIS = "RAZEM: ";
            zestawienie_wiersz_zadanie_podsumowanie.PARENT = this;
            zestawienie_wiersz_zadanie_podsumowanie.FLAGA_ZADANIE_PODSUMOWANIE = true;
            this.ZestawienieDokumentow.Insert(index + 1, zestawienie_wiersz_zadanie_podsumowanie);
        }
        #endregion
        #region DOKUMENTY
        /// <summary>
        /// Passes -1 so that the position is worked out from item.
        /// </summary>
        public CZestawienieDokumentowPozycja DodajDokumentDoZestawienia(CZestawienieDokumentowPozycja item)
        {
            return DodajDokumentDoZestawienia(item, -1);
        }

        /// <summary>
        /// Inserts and returns a new empty task-document row; item only fixes the position. With no
        /// index, the row goes after item and after any task documents that already follow it. For
        /// example, in [T1,D1,D2,R1] with item T1 it lands at position 3, just before R1.
        /// </summary>
        public CZestawienieDokumentowPozycja DodajDokumentDoZestawienia(CZestawienieDokumentowPozycja item, int gdzie_wstawic)
        {
            bool bKoniec = false;
            int i = gdzie_wstawic;
            if (gdzie_wstawic < 0)
            {
                i = DajIndeksDoWstawieniaDokumentuDoZadania(item);
                bKoniec = true;
            }
            CZestawienieDokumentowPozycja zestawienie_pozycja = new CZestawienieDokumentowPozycja();
            zestawienie_pozycja.FLAGA_ZADANIE_DOKUMENT = true;
            zestawienie_pozycja.PARENT = this;
            // An explicit index means "insert after that position", so gdzie_wstawic 1 inserts at
            // 2.
            if (!bKoniec)
                i++;
            this.ZestawienieDokumentow.Insert(i, zestawienie_pozycja);
            return zestawienie_pozycja;
        }

        /// <summary>
        /// Moves forward from item past consecutive task-document rows and returns the first
        /// position that is not a document. The end of the list is not checked, so a row that is
        /// not a document, such as the task's RAZEM row, must come later.
        /// </summary>
        private int DajIndeksDoWstawieniaDokumentuDoZadania(CZestawienieDokumentowPozycja item)
        {
            int index = ZestawienieDokumentow.IndexOf(item);
            while (true)
            {
                CZestawienieDokumentowPozycja t = this.ZestawienieDokumentow[index + 1];
                if (t.FLAGA_ZADANIE_DOKUMENT == false)
                    return (index + 1);
                index++;
            }
        }
        /// <summary>
        /// Counts task, task-document and task-summary rows until the first direct-costs total and
        /// returns that count. podsumowanie receives that total row, or keeps the caller's value
        /// when no such row exists.
        /// </summary>
        public int DajIndeksOstatniegoZadaniaZestawienieDokumentow(ref CZestawienieDokumentowPozycja podsumowanie)
        {
            int index = 0;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH)
                {
                    podsumowanie = item;
                    break;
                }
                if (item.FLAGA_ZADANIE_DOKUMENT || item.FLAGA_ZADANIE || item.FLAGA_ZADANIE_PODSUMOWANIE)
                {
                    index++;
                }
            }
            return index;
        }
        /// <summary>
        /// Returns the "Koszty bezpośrednie razem:" row, creating it at the counted position (just
        /// after the last task row) when it is missing. indexBezposrednich receives that position
        /// either way.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZestawienieDokumentowPodsumowanieZadan(ref int indexBezposrednich)
        {
            CZestawienieDokumentowPozycja podsumowanieBezposrednich = null;
            int index = indexBezposrednich = DajIndeksOstatniegoZadaniaZestawienieDokumentow(ref podsumowanieBezposrednich);
            if (podsumowanieBezposrednich == null)
            {
                podsumowanieBezposrednich = new CZestawienieDokumentowPozycja();
                podsumowanieBezposrednich.FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH = true;
                podsumowanieBezposrednich.PARENT = this;
                podsumowanieBezposrednich.OPIS = "Koszty bezpośrednie razem:";
                ZestawienieDokumentow.Insert(index, podsumowanieBezposrednich);
            }

            return podsumowanieBezposrednich;
        }
        /// <summary>
        /// Wrapper that throws away the position.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZestawienieDokumentowPodsumowanieZadan()
        {
            int indexBezp = -1;
            return DajWierszZestawienieDokumentowPodsumowanieZadan(ref indexBezp);
        }
        /// <summary>
        /// Builds the fixed part of the statement once. Starting from an empty list, the steps give
        /// [H], then [H,PP], then [H,PP,K], then the direct total B at 0 for [B,H,PP,K], then the
        /// commissioned row Z at 1 for [B,Z,H,PP,K].
        /// </summary>
        public void InicjujZestawienieDokumentow()
        {
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                // Only the indirect-costs header is checked. If it is present, nothing else is
                // added, even when other structure rows are missing.
                if (item.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK)
                    return;
            }
            CZestawienieDokumentowPozycja wiersz_naglowek = new CZestawienieDokumentowPozycja();
            wiersz_naglowek.OPIS = CZestawienieDokumentowPozycja.OPIS_KOSZTY_POSREDNIE_NAGLOWEK;
            wiersz_naglowek.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK = true;
            wiersz_naglowek.PARENT = this;
            this.ZestawienieDokumentow.Add(wiersz_naglowek);

            DajWierszZestawienieDokumentowPodsumowaniePosrednich();
            DajWierszZestawienieDokumentowPodsumowanieWszystkich();
            int index = 0;
            // The direct-total position is passed on so that the commissioned-tasks row is
            // inserted right after it.
            DajWierszZestawienieDokumentowPodsumowanieZadan(ref index);
            DajWierszZadaniaZleconePodsumowanie(index);
        }

        /// <summary>
        /// Passes -1 so that the position is worked out from item.
        /// </summary>
        public CZestawienieDokumentowPozycja DodajDokumentDoKosztowPosrednich(CZestawienieDokumentowPozycja item)
        { return DodajDokumentDoKosztowPosrednich(item, -1); }

        /// <summary>
        /// Unlike the task variant, an explicit gdzie_wstawic is used as the insert position
        /// itself, with no +1.
        /// </summary>
        public CZestawienieDokumentowPozycja DodajDokumentDoKosztowPosrednich(CZestawienieDokumentowPozycja item, int gdzie_wstawic)
        {
            int i = gdzie_wstawic;
            if (gdzie_wstawic < 0)
                i = DajIndeksDoWstawieniaDokumentuDoPosrednich(item);

            CZestawienieDokumentowPozycja zestawienie_pozycja = new CZestawienieDokumentowPozycja();
            zestawienie_pozycja.FLAGA_KOSZTY_POSREDNIE_DOKUMENT = true;
            zestawienie_pozycja.PARENT = this;

            this.ZestawienieDokumentow.Insert(i, zestawienie_pozycja);
            return zestawienie_pozycja;
        }

        /// <summary>
        /// Returns the position after item and after any indirect-document rows that follow it,
        /// stopping at the end of the list. For example, in [H,P1,PP,K] with item H the scan passes
        /// P1 and returns 2, just before PP.
        /// </summary>
        private int DajIndeksDoWstawieniaDokumentuDoPosrednich(CZestawienieDokumentowPozycja item)
        {
            int index = ZestawienieDokumentow.IndexOf(item);
            index++;
            if (index == ZestawienieDokumentow.Count)
                return index;
            CZestawienieDokumentowPozycja t = this.ZestawienieDokumentow[index];
            while (true)
            {
                if (index == ZestawienieDokumentow.Count)
                    return index;

                t = this.ZestawienieDokumentow[index];
                if (t.FLAGA_KOSZTY_POSREDNIE_DOKUMENT == false)
                    return index;
                index++;
            }
        }
        #endregion
        #region PODSUMOWANIE ZESTAWIENIA

        /// <summary>
        /// When several rows have the flag, the last one found wins. A missing total is added at
        /// the end of the list.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZestawienieDokumentowPodsumowaniePosrednich()
        {
            CZestawienieDokumentowPozycja podsumowanie_posrednie = null;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE)
                {
                    podsumowanie_posrednie = item;
                }
            }
            if (podsumowanie_posrednie == null)
            {
                podsumowanie_posrednie = new CZestawienieDokumentowPozycja();
                podsumowanie_posrednie.FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE = true;
                podsumowanie_posrednie.OPIS = "Koszty pośrednie razem:";
                podsumowanie_posrednie.PARENT = this;
                ZestawienieDokumentow.Add(podsumowanie_posrednie);
            }

            return podsumowanie_posrednie;
        }

        /// <summary>
        /// A missing row is inserted at index_do_wstawienia + 1. An existing one is returned
        /// without being moved.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZadaniaZleconePodsumowanie(int index_do_wstawienia)
        {
            CZestawienieDokumentowPozycja zadania_zlecone = null;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                {
                    zadania_zlecone = item;
                }
            }
            if (zadania_zlecone == null)
            {
                zadania_zlecone = new CZestawienieDokumentowPozycja();
                zadania_zlecone.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE = true;
                zadania_zlecone.OPIS = "Zadania zlecone:";
                zadania_zlecone.PARENT = this;
                ZestawienieDokumentow.Insert(index_do_wstawienia + 1, zadania_zlecone);
            }

            return zadania_zlecone;
        }

        /// <summary>
        /// With -1 the new row is inserted at position 0.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZadaniaZleconePodsumowanie()
        {
            return DajWierszZadaniaZleconePodsumowanie(-1);
        }

        /// <summary>
        /// Finds or appends the "Koszty razem:" grand-total row; when several rows have the flag,
        /// the last one wins.
        /// </summary>
        internal CZestawienieDokumentowPozycja DajWierszZestawienieDokumentowPodsumowanieWszystkich()
        {
            CZestawienieDokumentowPozycja podsumowanie_posrednie = null;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_PODSUMOWANIE)
                {
                    podsumowanie_posrednie = item;
                }
            }
            if (podsumowanie_posrednie == null)
            {
                podsumowanie_posrednie = new CZestawienieDokumentowPozycja();
                podsumowanie_posrednie.FLAGA_PODSUMOWANIE = true;
                podsumowanie_posrednie.OPIS = "Koszty razem:";
                podsumowanie_posrednie.PARENT = this;
                ZestawienieDokumentow.Add(podsumowanie_posrednie);
            }

            return podsumowanie_posrednie;
        }
        public bool SprawdzCzyIsniejaPozycjeZestawieniaDokumentow()
        {
            return true;

        }
        #endregion

        #region WIERSZE, USUWANIE I KOPIA ZESTAWIENIA
        #region GET METHODS      
        /// <summary>
        /// A name equal to OPIS_KOSZTY_POSREDNIE_NAGLOWEK matches only the indirect-costs header.
        /// Any other name is compared with OPIS followed by TRESC in brackets, so OPIS "Zadanie 1"
        /// with TRESC "X" matches "Zadanie 1 (X)".
        /// </summary>
        public CZestawienieDokumentowPozycja DajWierszZadanieZestawienieDokumentow(string nazwa_zadania)
        {
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (nazwa_zadania == CZestawienieDokumentowPozycja.OPIS_KOSZTY_POSREDNIE_NAGLOWEK)
                {
                    if (item.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK)
                        return item;
                }
                else if ((item.OPIS + string.Format(" ({0})", item.TRESC)) == nazwa_zadania)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Needs an exact OPIS match on a task header row, such as "Zadanie 2".
        /// </summary>
        public CZestawienieDokumentowPozycja DajWierszZadanieZestawienieDokumentow_WedlugOpisu(string opis)
        {
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE && item.OPIS == opis)
                    return item;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Rows are collected first and removed in a second loop, because removing from a List
        /// while enumerating it with foreach throws InvalidOperationException. Only document rows
        /// are removed; the structure rows stay.
        /// </summary>
        public void UsunDokumentyZZestawienia()
        {
            ArrayList items = new ArrayList();
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || item.FLAGA_ZADANIE_DOKUMENT)
                    items.Add(item);
            }
            foreach (CZestawienieDokumentowPozycja item in items)
            {
                if (ZestawienieDokumentow != null)
                    UsunDokumentZZestawienia(item);
            }
        }

        /// <summary>
        /// Holds the snapshot made by UtworzKopieZestawieniaDokumentow. It is left out of XML.
        /// </summary>
        [XmlIgnore]
        public List<CZestawienieDokumentowPozycja> ZestawienieDokumentowKopia
        {
            get { return _zestawienieDokumentowKopia; }
            set { _zestawienieDokumentowKopia = value; }
        }

        /// <summary>
        /// Each call starts a new copy, so any earlier snapshot is dropped; an empty statement
        /// leaves the copy empty.
        /// </summary>
        public void UtworzKopieZestawieniaDokumentow()
        {
            ZestawienieDokumentowKopia = new List<CZestawienieDokumentowPozycja>();
            if (ZestawienieDokumentow != null && ZestawienieDokumentow.Count > 0)
            {
                OBJHelper.CreateListCopy<CZestawienieDokumentowPozycja>(ZestawienieDokumentow, ref _zestawienieDokumentowKopia);
            }
        }

        /// <summary>
        /// After the list is recovered from the copy, each row's RefreshData is called.
        /// </summary>
        public void PrzywrocZestawienieDokumentow()
        {
            if (ZestawienieDokumentowKopia != null && ZestawienieDokumentow != null)
            {
                OBJHelper.RecoverList<CZestawienieDokumentowPozycja>(ZestawienieDokumentowKopia, ref m_listZestawienieDokumentow);
                foreach (CZestawienieDokumentowPozycja pozycja in this.ZestawienieDokumentow)
                {
                    pozycja.RefreshData();
                }
            }
        }

        /// <summary>
        /// The amounts are zeroed on the row object itself before removal, so any code still
        /// holding that object sees zeros.
        /// </summary>
        public void UsunDokumentZZestawienia(CZestawienieDokumentowPozycja pozycja)
        {
            pozycja.KWOTA_BRUTTO = 0;
            pozycja.KWOTA_KWAL = 0;
            pozycja.KWOTA_VAT = 0;
            pozycja.KWOTA_NETTO = 0;
            ZestawienieDokumentow.Remove(pozycja);
        }
        #endregion

        /// <summary>
        /// Counts task and indirect documents but not header or total rows. SprawdzZalaczniki uses
        /// this count.
        /// </summary>
        public int ZestawienieDokumentow_Dokumenty_Policz()
        {
            int count = 0;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || item.FLAGA_ZADANIE_DOKUMENT)
                    count++;
            }
            return count;
        }

        private int ZestawienieDokumentow_Dokumenty_Policz_Posrednie()
        {
            int count = 0;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Written to XML as its own element, backed by
        /// m_bZestawienieRzeczywisciePoniesioneWydatki.
        /// </summary>
        [XmlElement("ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA")]
        public bool ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA
        {
            get { return m_bZestawienieRzeczywisciePoniesioneWydatki; }
            set { m_bZestawienieRzeczywisciePoniesioneWydatki = value; }
        }

        /// <summary>
        /// Removes a task found by its "OPIS (TRESC)" text, along with its documents and RAZEM row.
        /// For example, removing T1 from [T1,D1,R1,T2,D2,R2,B] collects T1, D1 and R1; T2 stops the
        /// scan. Documents are removed without zeroing their amounts.
        /// </summary>
        private void ZestawienieDokumentow_UsunZadanie(string opis, string nazwa)
        {
            CZestawienieDokumentowPozycja item_zadanie = DajWierszZadanieZestawienieDokumentow(opis);
            if (item_zadanie == null)
                return;
            int index_zadanie = ZestawienieDokumentow.IndexOf(item_zadanie);
            ArrayList listaUsuwanychDoZestawienia = new ArrayList();
            listaUsuwanychDoZestawienia.Add(item_zadanie);
            bool bFlag = true;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                // Rows at or before the task header are skipped. Collection stops at the next task
                // header or at the direct-costs total.
                if (bFlag && ZestawienieDokumentow.IndexOf(item) > index_zadanie)
                {
                    if (item.FLAGA_ZADANIE_DOKUMENT || item.FLAGA_ZADANIE_PODSUMOWANIE)
                        listaUsuwanychDoZestawienia.Add(item);
                    if (item.FLAGA_ZADANIE || item.FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH)
                        bFlag = false;
                }
            }
            foreach (CZestawienieDokumentowPozycja item2 in listaUsuwanychDoZestawienia)
            {
                ZestawienieDokumentow.Remove(item2);
            }
        }

        /// <summary>
        /// Same scan as ZestawienieDokumentow_UsunZadanie, but it finds the task by exact OPIS and
        /// zeroes each document through UsunDokumentZZestawienia. The Remove that follows finds
        /// nothing for those rows and returns false.
        /// </summary>
        private void ZestawienieDokumentow_UsunZadanie_WedlugOpisu(string opis)
        {
            CZestawienieDokumentowPozycja item_zadanie = DajWierszZadanieZestawienieDokumentow_WedlugOpisu(opis);
            if (item_zadanie == null)
                return;
            int index_zadanie = ZestawienieDokumentow.IndexOf(item_zadanie);
            ArrayList listaUsuwanychDoZestawienia = new ArrayList();
            bool bFlag = true;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (bFlag && ZestawienieDokumentow.IndexOf(item) > index_zadanie)
                {
                    if (item.FLAGA_ZADANIE_DOKUMENT || item.FLAGA_ZADANIE_PODSUMOWANIE)
                        listaUsuwanychDoZestawienia.Add(item);
                    if (item.FLAGA_ZADANIE || item.FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH)
                        bFlag = false;
                }
            }
            listaUsuwanychDoZestawienia.Add(item_zadanie);
            foreach (CZestawienieDokumentowPozycja item2 in listaUsuwanychDoZestawienia)
            {
                if (item2.FLAGA_ZADANIE_DOKUMENT)
                    UsunDokumentZZestawienia(item2);
                ZestawienieDokumentow.Remove(item2);
            }
        }

        /// <summary>
        /// Numbers only document rows, from 1 in list order, across tasks and indirect costs;
        /// header and total rows are skipped. For example, [T1,D1,R1,B,Z,H,P1,PP,K] gives D1 "1"
        /// and P1 "2".
        /// </summary>
        public void ZestawienieDokumentow_WyliczLP()
        {
            int a = 1;
            foreach (CZestawienieDokumentowPozycja item in ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE_DOKUMENT || item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT)
                {
                    item.LP_DLA_RAPORT = a.ToString();
                    item.LP_DOK = a.ToString();
                    a++;
                }
            }
        }
        #endregion

        #region OPIS DO KORYGOWANIA W WINIOSKU PLATNOSCI
        /// <summary>
        /// Follows ZALACZNIK_TABELA directly and is left out of XML.
        /// </summary>
        [XmlIgnore]
        public bool ENABLED_DLA_ZESTAWIENIA
        {
            get
            {
                if (ZALACZNIK_TABELA)
                    return true;
                return false;
            }
        }
        #endregion

        #region METODA SPRAWDZ
        /// <summary>
        /// Runs every section check in a fixed order. Blocking errors are collected in the returned
        /// list, and warnings in ostrzezenia. SprawdzZalaczniki receives ostrzezenia, so its
        /// findings are warnings, not errors. Each Type argument is passed into the CError entries
        /// of its section along with a control name.
        /// </summary>
        public static List<CError> Sprawdz(CWniosek cWniosek, Type typeBeneficjentForm, Type typeProjektForm,
            Type typeFinanse, Type typeHarmonogramForm, Type typeInformacjeForm, Type typeInstytucjeForm, Type typeZalacznikiForm,Type typeZalacznik2Form, ref List<CError> ostrzezenia)
        {
            List<CError> lista = new List<CError>();
            cWniosek.SprawdzProjekt(ref lista, typeProjektForm, ref ostrzezenia);
            cWniosek.SprawdzBeneficjenta(ref lista, typeBeneficjentForm, typeInstytucjeForm);
            cWniosek.SprawdzFinanse(ref lista, ref ostrzezenia, typeFinanse);
            cWniosek.SprawdzHarmonogram(ref lista, typeHarmonogramForm);
            cWniosek.SprawdzInformacje(ref lista, typeInformacjeForm);
            cWniosek.SprawdzZalaczniki(ref ostrzezenia, typeZalacznikiForm);
            cWniosek.SprawdzZalacznik2(lista, ostrzezenia, typeZalacznik2Form, cWniosek.FLAGA_ZALACZNIK2);
            AddAdditionalWarnings(typeBeneficjentForm, ref ostrzezenia);
            return lista;
        }

        /// <summary>
        /// Applies only when ZALACZNIK_BRAK_WYDATKOW is set. It then reports any document row in
        /// the statement and any WYDATKI_OKRES above zero in the total-costs row, and both messages
        /// point to radioButtonBrak.
        /// </summary>
        private void SprawdzZalaczniki(ref List<CError> lista, Type typeZalacznikiForm)
        {
            if (this.ZALACZNIK_BRAK_WYDATKOW)
            {
                if (this.ZestawienieDokumentow_Dokumenty_Policz() > 0)
                {
                    string opis = "W załączniku 1 wykazano wydatki, a w sekcji Załączniki wybrano brak wydatków";
                    lista.Add(new CError("radioButtonBrak", opis, "ZAŁĄCZNIKI: " + opis, typeZalacznikiForm));
                }
                if (DajWierszPostepFinansowy_KosztyOgolem().WYDATKI_OKRES > 0)
                {
                    string opis = "W tabeli 4 wykazano wydatki, a w sekcji Załączniki wybrano brak wydatków";
                    lista.Add(new CError("radioButtonBrak", opis, "ZAŁĄCZNIKI: " + opis, typeZalacznikiForm));
                }
            }
        }

        /// <summary>
        /// Non-compliance requires DZIALANIA_NAPRAWCZE, compliance forbids it, and
        /// PLANOWANY_PRZEBIEG_REALIZACJI must not be empty. Because the comparisons are only
        /// against "", a null value counts as filled in.
        /// </summary>
        private void SprawdzInformacje(ref List<CError> lista, Type typeInformacjeForm)
        {
            if (!this.CZY_REALIZACJA_ZGODNA_Z_ZASADAMI_POLITYKI_WSPOLNOTY && this.DZIALANIA_NAPRAWCZE == "")
                lista.Add(new CError("checkBox1", "Brak działań naprawczych w przypadku niezgodności z zasadami polityk wspólnoty", "INFORMACJE: Brak działań naprawczych w przypadku niezgodności z zasadami polityk wspólnoty", typeInformacjeForm));
            if (this.CZY_REALIZACJA_ZGODNA_Z_ZASADAMI_POLITYKI_WSPOLNOTY && this.DZIALANIA_NAPRAWCZE != "")
                lista.Add(new CError("checkBox1", "Wprowadzono działania naprawcze mimo zgodności z zasadami polityk wspólnoty", "INFORMACJE: Wprowadzono działania naprawcze mimo zgodności z zasadami polityk wspólnoty", typeInformacjeForm));
            if (PLANOWANY_PRZEBIEG_REALIZACJI == "")
                lista.Add(new CError("labelErr11", "Nie uzupełniono zakładki 11", "INFORMACJE: Nie uzupełniono zakładki 11", typeInformacjeForm));
        }
        #endregion
    }
}
