/*
 * Tests the attachment 2 tables of the request: computed total rows, which table 6 and table 8
 * rows are visible for a priority and measure, user-added rows and their renumbering, and
 * copy/restore of the attachment. It also covers dictionary synchronisation for files saved by
 * older application versions, row insert/remove/renumber in table 6, the POKL indicator lists and
 * their checks, and Value6 text parsing. Most tests start from Wnioski.Wypelniony and use its
 * Zapisz/Wczytaj pair to show what survives a save and load. Tests whose expected strings use a
 * decimal comma call Wnioski.KulturaPolska first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GWOPObj;
using OMDictionaries;
using OMErrorHelper;
using Xunit;

namespace GWOPObj.Tests
{
    public class Zalacznik2Tests
    {
        [Fact]
        public void WierszeSumujaceTabelZalacznika2()
        {
            Wnioski.KulturaPolska();
            CWniosek w = CWniosek.NowyWniosek();
            w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze).Mr_K = 1;
            w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze).Mr_K = 2;
            w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze).Mr_M = 4;
            w.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Mikro).Mp = 1;
            w.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Duze).Mp = 2;
            w.Zal2_1b_Kontynuuja_K = 1;
            CZal2_1bPozycja mp1b = w.DajWiersz_Zal2_1b_byOkres(CWniosek.Zal2_Okres.Mp);
            mp1b.Zakonczyly_K = 2;
            mp1b.Przerwaly_K = 1;
            CZal2_7Pozycja zal27 = w.Pozycje_Zal2_7[0];
            zal27.Mikro = 1;
            zal27.Srednie = 3;
            w.PROJEKT_DZIALANIE = "6.1. Poprawa dostępu do zatrudnienia";
            CZal2_8Pozycja zal28 = w.Pozycje_Zal2_8_TylkoWidoczne[0];
            zal28.Zakonczyly_K = 4; zal28.Zakonczyly_M = 6;
            zal28.Kontynuuja_K = 2; zal28.Kontynuuja_M = 3;
            zal28.WartoscDocelowaText = "25";

            CZal2_4Pozycja ogolem24 = w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Ogolne);
            // Ogolne sums the other education rows: Mr_K = 1 + 2 = 3 and Mr_M = 4. Mr_O adds the
            // two: 3 + 4 = 7.
            Assert.Equal(new uint?[] { 3, 4, 7 }, new[] { ogolem24.Mr_K, ogolem24.Mr_M, ogolem24.Mr_O });
            // The enterprise total row adds micro 1 and large 2 into Mp 3.
            Assert.Equal(3u, w.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Ogolem).Mp);
            // Mp started is expected as 4, the sum of the values set above: continuing 1 +
            // finished 2 + broken off 1.
            Assert.Equal(4u, mp1b.Rozpoczely_K);
            // Micro 1 plus medium 3 gives the SME total 4.
            Assert.Equal(4m, zal27.Ogolem_MSP);
            // The O columns add K and M: finished 4 + 6 = 10 and continuing 2 + 3 = 5.
            Assert.Equal(new uint?[] { 10, 5 }, new[] { zal28.Zakonczyly_O, zal28.Kontynuuja_O });
            // The efficiency of 50 matches 5 continuing out of 10 finished. The completion degree
            // "200,00" matches that 50 measured against the target of 25.
            Assert.Equal(50m, zal28.Efektywnosc_O);
            Assert.Equal("200,00", zal28.StopienRealizacjiWskaznikaText);

            // A KMO marked TylkoO keeps its own O and adds the other operand's K and M: 5 + 1 + 2
            // = 8.
            CWniosek.KMO tylkoOgolem = new CWniosek.KMO { TylkoO = true, O = 5 };
            Assert.Equal(8u, (tylkoOgolem + new CWniosek.KMO { K = 1, M = 2 }).O);
        }

        [Fact]
        public void Widocznosc26ZaleznaOdDzialaniaIWierszeDodatkowe()
        {
            CWniosek w = Wnioski.Wypelniony();
            // Measure 6.1 shows five table 6 rows, each labelled "Działanie 6.1". Measure 7.2
            // shows four.
            Assert.Equal(5, w.Pozycje_Zal2_6_TylkoWidoczne.Count);
            Assert.All(w.Pozycje_Zal2_6_TylkoWidoczne, p => Assert.Equal("Działanie 6.1", p.DzialanieTekst));
            w.PROJEKT_DZIALANIE = "7.2. Przeciwdziałanie wykluczeniu";
            Assert.Equal(4, w.Pozycje_Zal2_6_TylkoWidoczne.Count);

            CZal2_6Pozycja pierwszy = w.Zal2_6_Dodatkowe_Dodaj();
            CZal2_6Pozycja drugi = w.Zal2_6_Dodatkowe_Dodaj();
            drugi.Nazwa = "Liczba wizyt\ndoradczych";
            // Added rows are numbered by position. After the first is removed, the second moves
            // from Lp 2 to Lp 1.
            Assert.Equal(2, drugi.Lp);
            w.Zal2_6_Dodatkowe_Usuń(pierwszy);
            Assert.Equal(1, drugi.Lp);

            CWniosek wczytany = Wnioski.Wczytaj(Wnioski.Zapisz(w));
            CZal2_6Pozycja dodatkowy = Assert.Single(wczytany.Pozycje_Zal2_6_Dodatkowe);
            // A name saved with a bare LF is expected back with CRLF. The loaded extra row is
            // visible, and the count for measure 7.2 survives the round trip.
            Assert.Equal("Liczba wizyt\r\ndoradczych", dodatkowy.Nazwa);
            Assert.True(dodatkowy.Visible);
            Assert.Equal(4, wczytany.Pozycje_Zal2_6_TylkoWidoczne.Count);
        }

        [Fact]
        public void Wiersze28WidoczneIUzytkownika()
        {
            CWniosek w = Wnioski.Wypelniony();
            // Under measure 6.1 table 8 is available with three visible rows, before any user rows
            // are added.
            Assert.True(w.SprawdzCzyDostepnyZal28());
            Assert.Equal(3, w.Pozycje_Zal2_8_TylkoWidoczne.Count);
            CZal2_8Pozycja pierwszy = w.Zal2_8_Uzytkownika_Dodaj();
            CZal2_8Pozycja drugi = w.Zal2_8_Uzytkownika_Dodaj();
            w.Zal2_8_Uzytkownika_Usuń(pierwszy);
            Assert.Equal(1, drugi.Lp);
            // The new user row is left blank, so the check reports its column 4 as missing. The
            // label after " - " is empty because no target group was set.
            Assert.Contains("POSTĘP RZECZOWY: 8: Brak wartości dla kolumny nr 4, w wierszu nr 1 - ", Wnioski.Bledy(w));

            CWniosek wczytany = Wnioski.Wczytaj(Wnioski.Zapisz(w));
            Assert.Single(wczytany.Pozycje_Zal2_8_Uzytkownika);
            // Availability follows priority and measure. It is expected off for 3.1 and 1.4 and on
            // for 8.1, which shows two rows.
            wczytany.PROJEKT_PRIORYTET = "III. Wysoka jakość systemu oświaty";
            wczytany.PROJEKT_DZIALANIE = "3.1. Modernizacja systemu zarządzania";
            Assert.False(wczytany.SprawdzCzyDostepnyZal28());
            Assert.Empty(wczytany.Pozycje_Zal2_8_TylkoWidoczne);
            wczytany.PROJEKT_PRIORYTET = "I. Zatrudnienie i integracja społeczna";
            wczytany.PROJEKT_DZIALANIE = "1.4. Wsparcie systemowe";
            Assert.False(wczytany.SprawdzCzyDostepnyZal28());
            wczytany.PROJEKT_PRIORYTET = "VIII. Regionalne kadry gospodarki";
            wczytany.PROJEKT_DZIALANIE = "8.1. Rozwój pracowników i przedsiębiorstw w regionie";
            Assert.True(wczytany.SprawdzCzyDostepnyZal28());
            Assert.Equal(2, wczytany.Pozycje_Zal2_8_TylkoWidoczne.Count);
        }

        [Fact]
        public void KopiaZalacznika2PrzywracaWartosci()
        {
            CWniosek w = Wnioski.Wypelniony();
            CZal2_6Pozycja dodatkowy = w.Zal2_6_Dodatkowe_Dodaj();
            dodatkowy.Nazwa = "Liczba wizyt";
            foreach (CWniosek.Value6 pole in dodatkowy.Row.GetFields(false))
                pole.Text = "4";
            CZal2_8Pozycja uzytkownika = w.Zal2_8_Uzytkownika_Dodaj();
            uzytkownika.GrupaDocelowa = "Rolnicy";
            uzytkownika.WartoscDocelowaText = "50";
            uzytkownika.Zakonczyly_K = uzytkownika.Zakonczyly_M = uzytkownika.Kontynuuja_K = uzytkownika.Kontynuuja_M = 1;
            // The copy is taken after the extra table 6 row and the table 8 user row are filled.
            // The edits below change only the live tables.
            w.CreateAttachement2Copy();
            w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze).Mr_K = 9;
            w.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0).Mr_K_Gui = "7";
            w.Pozycje_Zal2_8_TylkoWidoczne[0].Zakonczyly_K = 1;
            w.Pozycje_Zal2_8_TylkoWidoczne[0].Kontynuuja_K = null;

            w.RecoverAttachement2FromCopy();
            // Restore brings back the copied values, "4" and 4, over the later edits.
            Assert.Equal("4", w.Pozycje_Zal2_6_TylkoWidoczne[0].Mr_K_Gui);
            Assert.Equal(4u, w.Pozycje_Zal2_8_TylkoWidoczne[0].Zakonczyly_K);
            // Assert.Subset checks that every visible or user table 8 row after restore is one of
            // the objects in Pozycje_Zal2_8.
            Assert.Subset(new HashSet<CZal2_8Pozycja>(w.Pozycje_Zal2_8), new HashSet<CZal2_8Pozycja>(w.Pozycje_Zal2_8_Uzytkownika.Concat(w.Pozycje_Zal2_8_TylkoWidoczne)));
            // The restored request still validates cleanly, extra rows included.
            Assert.Empty(Wnioski.Bledy(w));
            w.Zal2_6_Dodatkowe_Usuń(w.Pozycje_Zal2_6_Dodatkowe.Single());
            Assert.DoesNotContain(w.Pozycje_Zal2_6, p => p.Dodatkowe);
            CZal2_4Pozycja wyzsze = w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze);
            Assert.Equal(3u, wyzsze.Mr_K);
            // Restored rows point back to this request as PARENT, not to a detached copy.
            Assert.Same(w, wyzsze.PARENT);
            Assert.Equal(3u, w.DajWiersz_Zal2_1a_byOkres(CWniosek.Zal2_Okres.Mr).Rozpoczely_K);
            CZal2_6Pozycja wiersz26 = w.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0);
            Assert.Equal("4", wiersz26.Mr_K_Gui);
            // With Mr_M still "4", setting Mr_K to "6" makes the computed Mr_O "10".
            wiersz26.Mr_K_Gui = "6";
            Assert.Equal("10", wiersz26.Mr_O_Gui);
            Assert.Equal(4u, w.Pozycje_Zal2_8[0].Zakonczyly_K);
        }

        [Fact]
        public void ZapisWersji740DostajeZmianySlownika750()
        {
            CWniosek w = Wnioski.Wypelniony();
            w.DajWiersz_Zal2_6_byWiersz(6, 3, 1, 0).Nazwa = "Liczba osób, które zakończyły udział w projekcie";
            w.DajWiersz_Zal2_6_byWiersz(8, 1, 8, 0).TylkoO = false;
            // Before saving, one table 6 name is changed and TylkoO is cleared on row (8,1,8,0).
            string xml = Wnioski.Zapisz(w);

            CWniosek biezacy = Wnioski.Wczytaj(xml);
            Assert.Equal("Liczba osób, które zakończyły udział w projekcie", biezacy.DajWiersz_Zal2_6_byWiersz(6, 3, 1, 0).Nazwa);

            // The Replace only works if the saved XML holds this exact version tag. Loading it as
            // 7.4.0 makes the dictionary overwrite the edited name with its starred form and reset
            // TylkoO, while entered values such as "4" stay.
            CWniosek stary = Wnioski.Wczytaj(xml.Replace("<APP_WERSJA>7.5.2</APP_WERSJA>", "<APP_WERSJA>7.4.0</APP_WERSJA>"));
            Assert.Equal("Liczba osób, które zakończyły udział w projekcie*", stary.DajWiersz_Zal2_6_byWiersz(6, 3, 1, 0).Nazwa);
            Assert.True(stary.DajWiersz_Zal2_6_byWiersz(8, 1, 8, 0).TylkoO);
            Assert.Equal("4", stary.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0).Mr_K_Gui);

            // A pre-5.3.1 layout is imitated by inserting two rows and setting an old version.
            // SynchronizujSlowniki then renames and shifts the rows, as the three checks below
            // expect.
            CWniosek sprzed531 = CWniosek.NowyWniosek();
            sprzed531.InsertPosition(sprzed531.DajWiersz_Zal2_6_byWiersz(8, 1, 2, 1), 8, 1, 5, 0, "Liczba szkoleń", false, false);
            sprzed531.InsertPosition(sprzed531.Pozycje_Zal2_6.Last(), 5, 1, 2, 0, "Liczba pracowników", false, false);
            sprzed531.APP_WERSJA = "5.3.0";
            sprzed531.SynchronizujSlowniki();
            Assert.StartsWith("Odsetek dysponentów III stopnia", sprzed531.DajWiersz_Zal2_6_byWiersz(5, 1, 4, 0).Nazwa);
            Assert.Equal("Liczba szkoleń", sprzed531.DajWiersz_Zal2_6_byWiersz(8, 1, 6, 0).Nazwa);
            Assert.StartsWith("Liczba osób zwolnionych", sprzed531.DajWiersz_Zal2_6_byWiersz(8, 1, 7, 0).Nazwa);
        }

        [Fact]
        public void WstawianieUsuwanieIPrzenumerowanieWierszy26()
        {
            CWniosek w = CWniosek.NowyWniosek();
            int liczba = w.Pozycje_Zal2_6.Count;
            CZal2_6Pozycja po = w.DajWiersz_Zal2_6_byWiersz(7, 2, 1, 0);
            CZal2_6Pozycja nowy = w.InsertPosition(po, 7, 2, 2, 0, "Nowy wskaźnik", true, true);
            // InsertPosition places the new row right after its anchor. With a null anchor it
            // returns null and adds nothing.
            Assert.Equal(w.Pozycje_Zal2_6.IndexOf(po) + 1, w.Pozycje_Zal2_6.IndexOf(nowy));
            Assert.Null(w.InsertPosition(null, 7, 2, 9, 0, "Brak miejsca", false, false));

            // Renumbering (7,2) from Lp 2 by +1 moves the new row to 3, leaves no row 2 and shifts
            // the old row 4 to 5.
            w.Przenumeruj(7, 2, 2, 1);
            Assert.Equal(3, nowy.Lp);
            Assert.Null(w.DajWiersz_Zal2_6_byWiersz(7, 2, 2, 0));
            Assert.NotNull(w.DajWiersz_Zal2_6_byWiersz(7, 2, 5, 0));
            // Removing the row now numbered 3 restores the original count.
            w.RemovePosition(7, 2, 3, 0);
            Assert.Equal(liczba, w.Pozycje_Zal2_6.Count);
            Assert.DoesNotContain(nowy, w.Pozycje_Zal2_6);
            CZal2_6Pozycja wiersz7 = w.InsertPosition(po, 8, 1, 7, -1, "Liczba osób", false, false);
            // Setting WartoscDoc false is expected to leave it true for row (8,1,7).
            wiersz7.WartoscDoc = false;
            Assert.True(wiersz7.WartoscDoc);
        }

        [Fact]
        public void WskaznikiPOKLDodawanieAktualizacjaISprawdzenie()
        {
            Wnioski.KulturaPolska();
            CWniosek w = Wnioski.Wypelniony();
            w.DodajWskaznikiPOKLLubZaktualizuj(new List<CWskaznikPOKL> { Wskaznik("Liczba osób - ogółem", 10, 5), Wskaznik("Liczba osób - kobiety", 4, 2) });
            // The second call updates rows matched by name instead of appending, so there are
            // still two rows. "ogółem" takes target 200, and "kobiety" is expected to keep 2.
            w.DodajWskaznikiPOKLLubZaktualizuj(new List<CWskaznikPOKL> { Wskaznik("Liczba osób - ogółem", 0, 200), Wskaznik("Liczba osób - kobiety", 0, 100) });
            Assert.Equal(new[] { 1, 2 }, w.Wskazniki_POKL.Select(p => p.Lp));
            Assert.Equal(new decimal?[] { 200, 2 }, w.Wskazniki_POKL.Select(p => p.WartoscDocelowa));
            // Adding a third row renumbers Lp as 1, 2, 3.
            w.WskaznikPOKL_Dodaj(0);
            Assert.Equal(new[] { 1, 2, 3 }, w.Wskazniki_POKL.Select(p => p.Lp));

            List<CError> bledy = new List<CError>(), ostrzezenia = new List<CError>();
            // Under measure 6.1 the indicators give no errors. Under 8.1 the check flags only row
            // 3, the added row, for its base versus target values.
            w.SprawdzWskaznikiPOKL(ref bledy, ref ostrzezenia, null);
            Assert.Empty(bledy);
            w.PROJEKT_PRIORYTET = "VIII. Regionalne kadry gospodarki";
            w.PROJEKT_DZIALANIE = "8.1. Rozwój pracowników";
            w.SprawdzWskaznikiPOKL(ref bledy, ref ostrzezenia, null);
            Assert.Equal(new[] { "INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL: Wiersz 3: Wartość bazowa nie może być wyższa lub równa Wartości docelowej." },
                bledy.Select(b => b.ErrorDecription));

            DataTable slownik = Slownik();
            // Lookup by code returns the dictionary row. A code containing a quote is expected to
            // give null rather than throw.
            Assert.Equal("osoby", w.GetWskaznikPOKLByKod(slownik, "K1")["jednostka"]);
            Assert.Null(w.GetWskaznikPOKLByKod(slownik, "x'y"));
            List<CWskaznikPOKL> zeSlownika = new List<CWskaznikPOKL>();
            // Both dictionary rows for 6.1 become indicators. "ogółem" takes 4 from table 6 row
            // (6,1,1,0), and "kobiety" has no target.
            w.GetWskaznikPOKLBasedOnName(slownik, w.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0), 6, 1, ref zeSlownika);
            Assert.Equal(new decimal?[] { 4, null }, zeSlownika.Select(p => p.WartoscDocelowa));
        }

        [Fact]
        public void WskaznikiPostepuRzeczowegoProcentZakresIZgodnosc()
        {
            Wnioski.KulturaPolska();
            CWniosek w = Wnioski.Wypelniony();
            w.DodajWskaznikiPOKLLubZaktualizuj(new List<CWskaznikPOKL> { Wskaznik("Liczba osób - ogółem", 0, 200) });
            List<CWskaznikPOKLPostepRzeczowy> zeSlownika = new List<CWskaznikPOKLPostepRzeczowy>();
            // Achieved values come from table 6 row (6,1,1,0), whose cells Wypelniony filled with
            // 4. Ogółem is 8 = 4 + 4 and kobiety is 4.
            w.GetWskaznikPOKLPostepRzeczowyBasedOnName(Slownik(), w.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0), 6, 1, ref zeSlownika);
            Assert.Equal(new decimal?[] { 8, 4 }, zeSlownika.Select(p => p.WartoscOsiagnieta));

            for (int wniosek = 1; wniosek <= 3; wniosek++)
            {
                // Each pass adds one request block and fills its indicators. Each block holds a
                // header and the two indicator rows, three rows in all.
                w.DodajWniosekPOKL_PostepRzeczowy();
                int koniec = w.Wskazniki_POKLPostepRzeczowy.Count - 1;
                w.DodajWskaznikiPOKLPostepRzeczowyLubZaktualizuj(zeSlownika, koniec, koniec, true, wniosek);
            }
            CWskaznikPOKLPostepRzeczowy ogolem = w.Wskazniki_POKLPostepRzeczowy[4];
            // Completion is achieved over target: 8 / 200 × 100 = 4, and after setting 50 it is 50
            // / 200 × 100 = 25.
            Assert.Equal(4m, ogolem.ProcentRealizacji);
            ogolem.WartoscOsiagnieta = 50;
            w.PrzeliczProcentRealizacjiDlaWskaznikowPOKLPostepRzeczowy();
            Assert.Equal(25m, ogolem.ProcentRealizacji);
            int poczatek = 4, wiersze = w.Wskazniki_POKLPostepRzeczowy.Count;
            // Given index 4, the range comes back as start 3 and end 6 (exclusive), the rows of
            // the second request block.
            w.DajZakresWnioskuPOKL(ref poczatek, ref wiersze);
            Assert.Equal(new[] { 3, 6 }, new[] { poczatek, wiersze });

            List<CError> bledy = new List<CError>(), ostrzezenia = new List<CError>();
            w.SprawdzWskaznikiPOKLPostepRzeczowyWartoscOsiagineta(ref bledy, ref ostrzezenia, null);
            // One error is expected for each of the three blocks, because their ogółem value does
            // not equal the sum for men and women.
            Assert.Equal(3, bledy.Count);
            Assert.Equal("INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL POSTĘP RZECZOWY: Wartość osiągnięta wskaźnika 'Liczba osób' ogółem (Id wniosku 1), nie równa się sumie wartości wskaźnika dla mężczyzn i kobiet", bledy[0].ErrorDecription);

            bledy.Clear();
            w.Wskazniki_POKLPostepRzeczowy[6].WniosekZaOkresDo = new DateTime(2010, 6, 30);
            w.Wskazniki_POKLPostepRzeczowy[0].WniosekZaOkresDo = null;
            w.SprawdzWskaznikiPOKLPostepRzeczowy(ref bledy, ref ostrzezenia, null, new CSlownik(Slownik()));
            Assert.Equal(new[] { "INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL: Brak daty w wierszu: 1", "INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL: Brak daty w wierszu: 2" }, bledy.Select(b => b.ErrorDecription));
            Assert.Empty(ostrzezenia);
            w.Wskazniki_POKLPostepRzeczowy[7].WartoscOsiagnieta = 9;
            // An achieved value changed to 9 is reported as a warning, not an error, because it no
            // longer matches table 7.
            w.SprawdzWskaznikiPOKLPostepRzeczowy(ref bledy, ref ostrzezenia, null, new CSlownik(Slownik()));
            Assert.Equal("INSTYTUCJE POŚREDNICZĄCE: WSKAŹNIKI POKL: Wartość wskaźnika 'Liczba osób - ogółem' nie równa się odpowidającej mu wartości wskaźnika z tabeli nr 7 postępu rzeczowego.",
                Assert.Single(ostrzezenia).ErrorDecription);

            poczatek = 0;
            wiersze = w.Wskazniki_POKLPostepRzeczowy.Count;
            w.DajZakresWnioskuPOKL(ref poczatek, ref wiersze);
            // Removing the block that holds row 0 leaves six rows. Renumbering then gives block
            // ids 1 and 2.
            w.Wskazniki_POKLPostepRzeczowy.RemoveRange(poczatek, wiersze - poczatek);
            w.PrzenumerujWnioskiOPlatnosc();
            Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, w.Wskazniki_POKLPostepRzeczowy.Select(p => p.WniosekId));
            w.Wskazniki_POKL[0].Nazwa = "Liczba szkoleń";
            // After the indicator is renamed to a name not in the dictionary, every non-header row
            // is expected to show 0 percent.
            w.PrzeliczProcentRealizacjiDlaWskaznikowPOKLPostepRzeczowy();
            Assert.All(w.Wskazniki_POKLPostepRzeczowy.Where(p => !p.IsHeader), p => Assert.Equal(0m, p.ProcentRealizacji));
        }

        [Fact]
        public void Wartosc6ParsowanieIOdmowy()
        {
            Wnioski.KulturaPolska();
            CWniosek.Value6 wartosc = new CWniosek.Value6();
            wartosc.Text = "5";
            // Plain "5" is both Integer and Decimal. "10%" is Percent with Number 10, and "Nie
            // dotyczy" is TextND with no Number.
            Assert.Equal(CWniosek.Type6.Integer | CWniosek.Type6.Decimal, wartosc.Type);
            wartosc.Text = "10%";
            Assert.Equal(CWniosek.Type6.Percent, wartosc.Type);
            Assert.Equal(10m, wartosc.Number);
            wartosc.Text = "Nie dotyczy";
            Assert.Equal(CWniosek.Type6.TextND, wartosc.Type);
            Assert.Null(wartosc.Number);
            wartosc.Text = "12,5";
            // Under pl-PL, "12,5" is stored normalised as "12,50".
            Assert.Equal("12,50", wartosc.Text);
            Assert.Equal(12.5m, wartosc.Number);

            // A negative percent and non-numeric text throw Row6Exception. The last good value
            // "12,50" and its Decimal type stay in place.
            Assert.Throws<CWniosek.Row6Exception>(() => wartosc.Text = "-5%");
            Assert.Throws<CWniosek.Row6Exception>(() => wartosc.Text = "abc");
            Assert.Throws<CWniosek.Row6Exception>(() => wartosc.Text = "abc%");
            Assert.Equal("12,50", wartosc.Text);
            Assert.Equal(CWniosek.Type6.Decimal, wartosc.Type);
        }

        [Fact]
        public void OkresSumujeKIMAWierszLiczySRW()
        {
            Wnioski.KulturaPolska();
            CWniosek w = CWniosek.NowyWniosek();
            w.PROJEKT_DZIALANIE = "6.1. Poprawa dostępu do zatrudnienia";
            CZal2_6Pozycja wiersz = w.DajWiersz_Zal2_6_byWiersz(6, 1, 2, 0);
            // Row (6,1,2,0) is an Integer row, so "1,5" is rejected below.
            Assert.Equal(CWniosek.TypeOfRow6.Integer, wiersz.Row.Mode);
            wiersz.Mr_K_Gui = "5";
            wiersz.Mr_M_Gui = "3";
            // The O cell adds K and M: 5 + 3 = 8.
            Assert.Equal("8", wiersz.Row.MrMp.Mr.O.Text);
            wiersz.WDW_Gui = "200";
            wiersz.Mp_K_Gui = "30";
            wiersz.Mp_M_Gui = "20";
            Assert.Equal("50", wiersz.Mp_O_Gui);
            // SRW is the Mp total over the target value: 50 / 200 × 100 = 25,00.
            Assert.Equal("25,00", wiersz.SRW_Gui);
            Assert.Throws<CWniosek.Row6Exception>(() => wiersz.Mr_K_Gui = "1,5");
            // A new request shows "Nie dotyczy" in row (6,1,3,0).
            Assert.Equal("Nie dotyczy", w.DajWiersz_Zal2_6_byWiersz(6, 1, 3, 0).Mr_K_Gui);
        }

        private static CWskaznikPOKL Wskaznik(string nazwa, decimal bazowa, decimal docelowa)
        {
            // Priority 6 and measure 1 match the rows of Slownik and the 6.1 measure of the filled
            // request.
            return new CWskaznikPOKL { Nazwa = nazwa, Priorytet = 6, Dzialanie = 1, WartoscBazowa = bazowa, WartoscDocelowa = docelowa };
        }

        /// <summary>Słownik wskaźników POKL tak, jak podaje go program wywołujący.</summary>
        private static DataTable Slownik()
        {
            // The int columns come first and the text columns after, in the order the Rows.Add
            // values below rely on.
            DataTable dt = new DataTable();
            foreach (string kolumna in new[] { "priorytet", "dzialanie", "lp", "wiersz" })
                dt.Columns.Add(kolumna, typeof(int));
            foreach (string kolumna in new[] { "name", "jednostka", "kod" })
                dt.Columns.Add(kolumna, typeof(string));
            // Both rows share priority 6, measure 1 and lp 1. Their wiersz is null, and only name,
            // unit and code differ.
            dt.Rows.Add(6, 1, 1, null, "Liczba osób - ogółem", "osoby", "K1");
            dt.Rows.Add(6, 1, 1, null, "Liczba osób - kobiety", "osoby", "K2");
            return dt;
        }
    }
}
