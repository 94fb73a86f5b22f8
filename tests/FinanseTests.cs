/*
 * Tests for how amounts move between the application's tables. They cover task rows in the
 * financial progress table, documents in the document list, financing sources, institutions, the
 * funding settlement, the schedule, financial corrections and income. Each test builds an
 * application with CWniosek.NowyWniosek or Wnioski.Wypelniony, then changes rows through the
 * CWniosek methods. It then checks the recalculated sums, the row numbering and the validation
 * warnings. In the filled application there is one document of 100 eligible (123.45 gross, 23.45
 * VAT) under "Zadanie 1", which explains the base values below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GWOPObj;
using OMErrorHelper;
using Xunit;

namespace GWOPObj.Tests
{
    public class FinanseTests
    {
        [Fact]
        public void PostepFinansowySumujeZadaniaIPrzenumerowujePoUsunieciu()
        {
            CWniosek w = CWniosek.NowyWniosek();
            CPostepFinansowyPozycja pierwsze = w.DodajZadanie();
            CPostepFinansowyPozycja drugie = w.DodajZadanie();
            pierwsze.WYDATKI_OKRES = 100;
            drugie.WYDATKI_OKRES = 50;
            // The two tasks add up to 100 + 50 = 150. This figure must appear both in the progress
            // total and in KWOTA_KWALI.
            Assert.Equal(150m, w.PostepFinansowy_WydatkiCalkowite_WydatkiBiezace());
            Assert.Equal(150m, w.KWOTA_KWALI);
            Assert.Equal("Wartość musi być dodatnia", Assert.Throws<Exception>(() => pierwsze.WYDATKI_OKRES = -1).Message);
            pierwsze.WYDATKI_WNIOSKOWANE = 1000;
            pierwsze.WYDATKI_KWAL_POCZATEK = 200;
            w.DajWierszPostepFinansowy_KosztyPosrednie().WYDATKI_OKRES = 10;

            // Removing the first task must drop its 1000 requested, its 200 from the start and its
            // 100 for the period. What remains in the total row is the second task's 50 plus the
            // 10 of indirect costs, which is 60.
            w.PostepFinansowy_UsunZadanie(pierwsze);
            CPostepFinansowyPozycja ogolem = w.DajWierszPostepFinansowy_KosztyOgolem();
            Assert.Equal(new[] { 0m, 60m, 0m }, new[] { ogolem.WYDATKI_WNIOSKOWANE, ogolem.WYDATKI_OKRES, ogolem.WYDATKI_KWAL_POCZATEK });
            Assert.Equal(60m, w.KWOTA_KWALI);
            // The remaining task is renumbered to "Zadanie 1" / "1.1.", and the same new name must
            // appear in the progress-in-kind table and in the document list.
            Assert.Equal("Zadanie 1", drugie.OPIS);
            Assert.Equal("1.1.", drugie.LP_2_RAP);
            Assert.Equal("Zadanie 1", w.PostepRzeczowy.Single().OPIS);
            Assert.Equal("Zadanie 1", w.ZestawienieDokumentow.Single(d => d.FLAGA_ZADANIE).OPIS);

            drugie.WYDATKI_KWAL_POCZATEK = 100;
            w.DajWierszPostepFinansowy_Niepieniezny().WYDATKI_KWAL_POCZATEK = 150;
            List<CError> ostrzezenia;
            Wnioski.Sprawdz(w, out ostrzezenia);
            // With 100 on the task and 150 on the non-cash row, checking must produce a FINANSE
            // warning about the "w tym VAT" row.
            Assert.Contains(ostrzezenia, o => o.ErrorDecription.StartsWith("FINANSE: Wartość w wierszu „w tym VAT”"));
        }

        [Fact]
        public void ZadanieZdefiniowaneMaNazweIZnikaZeWszystkichTabel()
        {
            CWniosek w = CWniosek.NowyWniosek();
            w.DodajZadanie();
            CPostepFinansowyPozycja zdefiniowane = w.DodajZadanieZdefiniowane("Zarządzanie projektem", 500);
            // The defined task's row must be at index 3 of PostepFinansowy, with 500 requested,
            // and its name must go into the progress-in-kind table.
            Assert.Equal(500m, w.PostepFinansowy[3].WYDATKI_WNIOSKOWANE);
            Assert.Equal("Zarządzanie projektem", w.PostepRzeczowy[1].TRESC);
            CZestawienieDokumentowPozycja dokument = w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 2"));
            dokument.KWOTA_KWAL = 70;
            // A document of 70 entered under "Zadanie 2" must appear as the defined task's period
            // spending.
            Assert.Equal(70m, zdefiniowane.WYDATKI_OKRES);

            // Removing the task must also remove its documents. No document is left, only one task
            // header remains, and the summary and KWOTA_KWALI go back to 0.
            w.PostepFinansowy_UsunZadanie(zdefiniowane);
            Assert.Single(w.PostepRzeczowy);
            Assert.Equal(0, w.ZestawienieDokumentow_Dokumenty_Policz());
            Assert.Equal(1, w.ZestawienieDokumentow.Count(d => d.FLAGA_ZADANIE));
            Assert.Equal(0m, w.ZestawienieDokumentow.Single(d => d.FLAGA_PODSUMOWANIE).KWOTA_KWAL);
            Assert.Equal(0m, w.KWOTA_KWALI);

            CPostepFinansowyPozycja pozycja = null, personel = null;
            CPostepRzeczowyPozycja rzeczowy = null;
            // The three ref arguments come back filled with new rows. The task is numbered "1.2."
            // and its personnel row "1.2.1.".
            w.DodajPozycjeZdefiniowana(ref pozycja, ref personel, ref rzeczowy, "Promocja");
            Assert.Equal(new[] { "Zadanie 2", "1.2.", "1.2.1.", "Zadanie 2" }, new[] { pozycja.OPIS, pozycja.LP_2_RAP, personel.LP_2_RAP, rzeczowy.OPIS });
            Assert.Equal("Promocja", rzeczowy.TRESC);
            w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 2")).KWOTA_KWAL = 70;
            Assert.Equal(70m, pozycja.WYDATKI_OKRES);
            Assert.Equal(70m, w.KWOTA_KWALI);
            w.PostepFinansowy_UsunZadanie(pozycja);
            Assert.Equal(0, w.ZestawienieDokumentow_Dokumenty_Policz());
            Assert.Equal(1, w.ZestawienieDokumentow.Count(d => d.FLAGA_ZADANIE));
        }

        [Fact]
        public void DokumentySumujaSieWZadaniuIPostepieFinansowym()
        {
            CWniosek w = Wnioski.Wypelniony();
            CZestawienieDokumentowPozycja drugi = w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 1"));
            drugi.KWOTA_KWAL = 30;
            drugi.DOKUMENT_DATA_WYSTAWIENIA = null;
            Assert.Equal("", drugi.DOKUMENT_DATA_WYSTAWIENIA_2_XML);
            // The new 30 plus the existing 100 give 130, both in the task's summary row and in the
            // first progress row.
            Assert.Equal(130m, Razem(w).KWOTA_KWAL);
            Assert.Equal(130m, w.PostepFinansowy[0].WYDATKI_OKRES);
            Assert.Equal(2, w.ZestawienieDokumentow_Dokumenty_Policz());
            w.ZestawienieDokumentow_WyliczLP();
            // The LP of a document is given only by ZestawienieDokumentow_WyliczLP. The new
            // document is second under its task.
            Assert.Equal("2", drugi.LP_DOK);

            w.UsunDokumentZZestawienia(drugi);
            Assert.Equal(100m, Razem(w).KWOTA_KWAL);
            Assert.Equal(100m, w.KWOTA_KWALI);

            w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 2")).KWOTA_KWAL = 20;
            w.DodajDokumentDoKosztowPosrednich(w.ZestawienieDokumentow.Single(d => d.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK)).KWOTA_KWAL = 15;
            // The total is 100 + 20 (under Zadanie 2) + 15 (indirect costs) = 135.
            Assert.Equal(135m, w.KWOTA_KWALI);
            int razemOstatniego = w.ZestawienieDokumentow.FindLastIndex(d => d.FLAGA_ZADANIE_PODSUMOWANIE);
            w.DodajDokumentDoZestawienia(w.ZestawienieDokumentow[razemOstatniego], razemOstatniego).KWOTA_KWAL = 5;
            // A document added at the position of the last task's summary row must leave
            // KWOTA_KWALI unchanged, at 135.
            Assert.Equal(135m, w.KWOTA_KWALI);
            // Clearing all documents must zero every summary row, every progress row, KWOTA_KWALI
            // and the BP financing source.
            w.UsunDokumentyZZestawienia();
            Assert.Equal(0, w.ZestawienieDokumentow_Dokumenty_Policz());
            Assert.All(w.ZestawienieDokumentow.Where(d => d.FLAGA_ZADANIE_PODSUMOWANIE || d.FLAGA_PODSUMOWANIE), d => Assert.Equal(0m, d.KWOTA_KWAL));
            Assert.All(w.PostepFinansowy, p => Assert.Equal(0m, p.WYDATKI_OKRES));
            Assert.Equal(0m, w.KWOTA_KWALI);
            Assert.Equal(0m, w.ZrodlaFinansowania_BP_WydatkiKwalifikowane());
        }

        [Fact]
        public void PodsumowaniaZKosztamiPosrednimiIZadaniamiZleconymi()
        {
            CWniosek w = Wnioski.Wypelniony();
            CZestawienieDokumentowPozycja zlecony = w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 1"));
            zlecony.KWOTA_KWAL = 30;
            zlecony.ZADANIA_ZLECONE_DLA_FORM = true;
            CZestawienieDokumentowPozycja posredni = w.DodajDokumentDoKosztowPosrednich(w.ZestawienieDokumentow.Single(d => d.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK));
            posredni.KWOTA_KWAL = 40;

            Assert.Equal(40m, w.ZestawienieDokumentow.Single(d => d.FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE).KWOTA_KWAL);
            Assert.Equal(30m, w.ZestawienieDokumentow.Single(d => d.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE).KWOTA_KWAL);
            // The total of 170 is the existing 100 plus the delegated 30 plus the indirect 40. The
            // delegated document is counted in its own summary row as well as in its task.
            Assert.Equal(170m, w.ZestawienieDokumentow.Single(d => d.FLAGA_PODSUMOWANIE).KWOTA_KWAL);
            Assert.Equal(40m, w.DajWierszPostepFinansowy_KosztyPosrednie().WYDATKI_OKRES);
            // The VAT row takes 23.45 from the filled application's document.
            Assert.Equal(23.45m, w.DajWierszPostepFinansowy_VAT().WYDATKI_OKRES);
            Assert.Equal(170m, w.KWOTA_KWALI);
        }

        [Fact]
        public void KopiaZestawieniaPrzywracaDokumentySumyIDatyZaplaty()
        {
            CWniosek w = Wnioski.Wypelniony();
            CZestawienieDokumentowPozycja dokument = w.ZestawienieDokumentow.Single(d => d.FLAGA_ZADANIE_DOKUMENT);
            CDataPozycja zakres = new CDataPozycja();
            zakres.DATA_OD = new DateTime(2010, 4, 1);
            zakres.DATA_DO = new DateTime(2010, 4, 20);
            dokument.DataZaplaty.Add(zakres);
            w.UtworzKopieZestawieniaDokumentow();
            // This document is added after the copy is made, so restoring must discard it together
            // with its 50.
            w.DodajDokumentDoZestawienia(dokument).KWOTA_KWAL = 50;
            Assert.Equal(150m, Razem(w).KWOTA_KWAL);

            w.PrzywrocZestawienieDokumentow();
            Assert.Equal(1, w.ZestawienieDokumentow_Dokumenty_Policz());
            Assert.Equal(100m, Razem(w).KWOTA_KWAL);
            // Restoring must also recalculate the progress table, bringing it back to 100 from
            // 150.
            Assert.Equal(100m, w.PostepFinansowy[0].WYDATKI_OKRES);

            w.DodajDokumentDoKosztowPosrednich(w.ZestawienieDokumentow.Single(d => d.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK)).KWOTA_KWAL = 35;
            w.UtworzKopieZestawieniaDokumentow();
            dokument = w.ZestawienieDokumentow.First(d => d.FLAGA_ZADANIE_DOKUMENT);
            dokument.KWOTA_KWAL = 60;
            w.PrzywrocZestawienieDokumentow();
            dokument = w.ZestawienieDokumentow.First(d => d.FLAGA_ZADANIE_DOKUMENT);
            // A change to an amount made after the copy is undone by restoring: 60 goes back to
            // 100.
            Assert.Equal(100m, dokument.KWOTA_KWAL);
            w.UtworzKopieZestawieniaDokumentow();
            w.UsunDokumentZZestawienia(dokument);
            w.PrzywrocZestawienieDokumentow();
            dokument = w.ZestawienieDokumentow.First(d => d.FLAGA_ZADANIE_DOKUMENT);
            // A document deleted after the copy returns with all four amounts. KWOTA_KWALI is 135,
            // because the indirect 35 was added before that copy.
            Assert.Equal(new decimal?[] { 123.45m, 100m, 100m, 23.45m }, new[] { dokument.KWOTA_BRUTTO, dokument.KWOTA_NETTO, dokument.KWOTA_KWAL, dokument.KWOTA_VAT });
            Assert.Equal(100m, Razem(w).KWOTA_KWAL);
            Assert.Equal(135m, w.KWOTA_KWALI);

            CWniosek wczytany = Wnioski.Wczytaj(Wnioski.Zapisz(w));
            List<CDataPozycja> daty = wczytany.ZestawienieDokumentow.Single(d => d.FLAGA_ZADANIE_DOKUMENT).DataZaplaty;
            // After saving and loading, the payment dates keep their order: the single date first,
            // then the range from 1 to 20 April.
            Assert.Equal(new DateTime(2010, 3, 15), daty[0].DATA);
            Assert.Equal(new DateTime(2010, 4, 1), daty[1].DATA_OD);
            Assert.Equal(new DateTime(2010, 4, 20), daty[1].DATA_DO);
            daty[0].DATA = null;
            Assert.Equal("", daty[0].DATA_2_XML);
            // The spreadsheet-style text "16.04.2010" is read as day.month.year and stored into
            // DATA.
            daty[1].DATA_2_XLS = "16.04.2010";
            Assert.Equal(new DateTime(2010, 4, 16), daty[1].DATA);
            Assert.Equal(100m, Razem(wczytany).KWOTA_KWAL);
        }

        [Fact]
        public void ZrodlaFinansowaniaZDokumentow()
        {
            CWniosek w = Wnioski.Wypelniony();
            // The existing document of 100 counts as BP, so it also forms the KSP and overall
            // totals.
            Assert.Equal(100m, w.ZrodlaFinansowania_BP_WydatkiKwalifikowane());
            Assert.Equal(100m, w.ZrodlaFinansowania_KSP_WydatkiKwalifikowane());
            Assert.Equal(100m, w.ZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane());

            Dokument(w, 10, "FP");
            Dokument(w, 5, "PRYW");
            Assert.Equal(10m, w.ZrodlaFinansowania_IKS_WydatkiKwalifikowane());
            Assert.Equal(110m, w.ZrodlaFinansowania_KSP_WydatkiKwalifikowane());
            Assert.Equal(5m, w.DajWierszP().WARTOSC_OKRES_ROZLICZENIOWY);
            // FP 10 goes to IKS (10) and to KSP (100 + 10 = 110). PRYW 5 goes to P (5). The
            // overall total is 110 + 5 = 115.
            Assert.Equal(115m, w.ZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane());
        }

        [Fact]
        public void InstytucjeSumyIKwotaKwalifikowanaAutora()
        {
            CWniosek w = CWniosek.NowyWniosek();
            w.InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_OKRES_ROZLICZENIOWY = 100;
            w.InstytucjeZrodlaFinansowania_DajWierszFP().WARTOSC_OKRES_ROZLICZENIOWY = 20;
            w.InstytucjeZrodlaFinansowania_DajWierszSW().WARTOSC_OKRES_ROZLICZENIOWY = 50;
            w.InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_KWALIF_AUTOR = 80;

            Assert.Equal(20m, w.InstytucjeZrodlaFinansowania_IKS_WydatkiOgolem());
            Assert.Equal(120m, w.InstytucjeZrodlaFinansowania_KSP_WydatkiOgolem());
            // IKS holds only FP (20), KSP is BP + FP = 120, and the overall total adds SW: 120 +
            // 50 = 170.
            Assert.Equal(170m, w.InstytucjeZrodlaFinansowania_OGOLEM_WydatkiOgolem());
            Assert.Equal(80m, w.INSTYTUCJE_KWOTA_KWALI);
            // 150 is more than the BP row's 100 for the period, so setting it must throw.
            Exception blad = Assert.Throws<Exception>(() => w.InstytucjeZrodlaFinansowania_DajWierszBP().WARTOSC_KWALIF_AUTOR = 150);
            Assert.StartsWith("Wartość musi być mniejsza lub równa", blad.Message);
        }

        [Fact]
        public void RozliczenieKwotyProcentIKwotaPozostala()
        {
            CWniosek w = Wnioski.Wypelniony();
            Wiersz(w, r => r.FLAGA_SZ).KWOTA_DOFINANSOWANIA = 1000;
            Wiersz(w, r => r.FLAGA_KR).KWOTA_DOFINANSOWANIA = 200;
            w.DajWierszRozliczenieKwoty_KwotaBiezacyWniosek().KWOTA_DOFINANSOWANIA = 300;
            w.DajWierszRozliczenieKwoty_CWP().KWOTA_BP = 400;
            Wiersz(w, r => r.FLAGA_KR).KWOTA_BP = 100;
            w.DajWierszRozliczenieKwoty_KwotaBiezacyWniosek().KWOTA_BP = 100;

            // The asserted figures fit (200 + 300) / 1000 × 100 = 50 and 1000 − 200 − 300 = 500.
            // For the BP column they fit (100 + 100) / 400 × 100 = 50 and 400 − 100 − 100 = 200.
            Assert.Equal(50m, Wiersz(w, r => r.FLAGA_PROCENT_R).KWOTA_DOFINANSOWANIA);
            Assert.Equal(500m, w.DajWierszKwotaPozostajaca().KWOTA_DOFINANSOWANIA);
            Assert.Equal(50m, Wiersz(w, r => r.FLAGA_PROCENT_R).KWOTA_BP);
            Assert.Equal(200m, w.DajWierszKwotaPozostajaca().KWOTA_BP);
            Assert.Equal(1000m, w.RozliczenieKwoty_Zaliczka_Ogolem());
            Assert.Equal(100m, w.DajWierszRozliczenieKwoty_KwotaBiezacyWniosek().KWOTA_OGOLEM);
            Assert.Throws<Exception>(() => w.DajWierszRozliczenieKwoty_KwotaBiezacyWniosek().KWOTA_WP = -1);

            // When payment is marked as not applicable, checking must warn about the settlement
            // table.
            w.PROJEKT_PLATNOSC = CWniosek.PLATNOSC_NIE_DOTYCZY;
            List<CError> ostrzezenia;
            Wnioski.Sprawdz(w, out ostrzezenia);
            Assert.Contains(ostrzezenia, o => o.ErrorDecription.StartsWith("ROZLICZENIE KWOTY DOFINANSOWANIA: Tabela Rozliczenie kwoty dofinansowania"));
        }

        [Fact]
        public void HarmonogramSumaIKwartalyKSIPrzezKoniecRoku()
        {
            CWniosek w = Wnioski.Wypelniony();
            w.DodajHarmonogramPozycja();
            w.Harmonogram[1].DATA_OD = new DateTime(2010, 10, 1);
            w.Harmonogram[1].DATA_DO = new DateTime(2010, 12, 31);
            w.Harmonogram[1].PLANOWANE_WYDATKI = 300;
            // The summary row is last and holds 500 from the filled schedule plus the new 300,
            // which is 800. KWOTA_WNIOSKOWANA stays 400 and does not follow the schedule.
            Assert.Equal(800m, w.Harmonogram.Last().PLANOWANE_WYDATKI);
            Assert.Equal(400m, w.KWOTA_WNIOSKOWANA);

            // Amounts are grouped by calendar quarter, and the list carries on past the year end
            // into 2011 with zero quarters.
            Assert.Equal(new[] { "2010/3: 500", "2010/4: 300", "2011/1: 0", "2011/2: 0" },
                w.HarmonogramDlaKSI.Select(h => string.Format("{0}/{1}: {2}", h.ROK, h.KWARTAL, h.WARTOSC)));

            w.Harmonogram.RemoveAt(2);
            // After the entry at index 2 is removed, SetHarmonogramSummary must leave a summary
            // row last, again with 800.
            w.SetHarmonogramSummary();
            Assert.True(w.Harmonogram.Last().FLAG_PODSUMOWANIE);
            Assert.Equal(800m, w.Harmonogram.Last().PLANOWANE_WYDATKI);
            // Writing back the form text that was read must keep the summary row shown as "Suma".
            w.Harmonogram.Last().DATA_OD_FORM = w.Harmonogram.Last().DATA_OD_FORM;
            Assert.Equal("Suma", w.Harmonogram.Last().DATA_OD_FORM);
        }

        [Fact]
        public void KorektyFinansoweNumeracjaISuma()
        {
            CWniosek w = CWniosek.NowyWniosek();
            w.DodajKorekteFinansowa();
            w.DodajKorekteFinansowa();
            w.KorektyFinansowe[0].WARTOSC = 10;
            w.KorektyFinansowe[1].WARTOSC = 20;
            CKorektyFinansowePozycja druga = w.KorektyFinansowe[1];
            w.DodajKorekteFinansowa(druga);
            // The row that was passed in is renumbered "3", so the new row goes in ahead of it.
            // The sum stays 10 + 20 = 30 because the new row is 0.
            Assert.Equal("3", druga.LP);
            Assert.Equal(30m, w.KOREKTY_FINANSOWE_SUMA);
            Assert.Throws<Exception>(() => druga.WARTOSC = -5);
        }

        [Fact]
        public void UzyskanyPrzychodNumeracjaSumaIOdsetki()
        {
            CWniosek w = CWniosek.NowyWniosek();
            w.DodajUzyskanyPrzychod();
            w.DodajUzyskanyPrzychod();
            w.UzyskanyPrzychod[0].WARTOSC = 10;
            w.UzyskanyPrzychod[1].WARTOSC = 5;
            CUzyskanyPrzychodPozycja pierwszy = w.UzyskanyPrzychod[0];
            w.DodajUzyskanyPrzychod(pierwszy);
            w.KWOTA_ODSETKI = 2.5m;
            // The row that was passed in moves to "2". The income sum 10 + 5 = 15 and the interest
            // of 2.5 must both survive saving and loading.
            Assert.Equal("2", pierwszy.LP);
            Assert.Equal(15m, w.UZYSKANY_PRZYCHOD_SUMA);
            Assert.Throws<Exception>(() => pierwszy.WARTOSC = -1);

            CWniosek wczytany = Wnioski.Wczytaj(Wnioski.Zapisz(w));
            Assert.Equal(15m, wczytany.UZYSKANY_PRZYCHOD_SUMA);
            Assert.Equal(2.5m, wczytany.KWOTA_ODSETKI);
        }

        private static CZestawienieDokumentowPozycja Razem(CWniosek w)
        {
            // Returns the first task's summary row, which is the task that the documents in these
            // tests are added to.
            return w.ZestawienieDokumentow.First(d => d.FLAGA_ZADANIE_PODSUMOWANIE);
        }

        private static CRozliczenieKwotyPozycja Wiersz(CWniosek w, Func<CRozliczenieKwotyPozycja, bool> rodzaj)
        {
            // Single throws unless exactly one settlement row matches the flag.
            return w.RozliczenieKwoty.Single(rodzaj);
        }

        /// <summary>
        /// Adds a document under "Zadanie 1", sets its eligible amount, then gives it a financing
        /// source code.
        /// </summary>
        private static void Dokument(CWniosek w, decimal kwota, string zrodlo)
        {
            CZestawienieDokumentowPozycja dokument = w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 1"));
            dokument.KWOTA_KWAL = kwota;
            dokument.ZRODLA_FINANSOWANIA_DLA_FORM = zrodlo;
        }
    }
}
