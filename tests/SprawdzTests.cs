/*
 * Tests the validation of the request object. Each test starts from the request built by
 * Wnioski.Wypelniony, which is expected to pass with no errors. It then applies one change and
 * compares the whole ordered list of error texts from Wnioski.Bledy. Because Assert.Equal checks
 * the full list, each case also shows that the change trips only its own check and no other. The
 * Pomylki source feeds the theory pairs of a mutation and its expected errors, and two small
 * helpers reach a task document and the K/M cells of one Zal2_2 row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GWOPObj;
using OMErrorHelper;
using Xunit;

namespace GWOPObj.Tests
{
    public class SprawdzTests
    {
        /// <summary>
        /// Comparing to a one-element array means any other check firing on the same request also
        /// fails this test.
        /// </summary>
        [Fact]
        public void PustaNazwaProjektuToJedynyBlad()
        {
            CWniosek w = Wnioski.Wypelniony();
            w.PROJEKT_NAZWA = "";
            Assert.Equal(new[] { "PROJEKT: Brak nazwy projektu" }, Wnioski.Bledy(w));
        }

        [Fact]
        public void NumerUmowyZCzesciIPriorytetRzymski()
        {
            CWniosek w = Wnioski.Wypelniony();
            // The number is joined from the five parts set in Wypelniony as IDWP-REG-NRK/ROK-NR:
            // "POKL.06.01.01" + "-12" + "-001" + "/10" + "-00".
            Assert.Equal("POKL.06.01.01-12-001/10-00", w.PROJEKT_NUMER_UMOWY);
            // PRIORYTET is expected as 6 for a priority text starting "VI.", and DZIALANIE as 1
            // for a measure text starting "6.1.".
            Assert.Equal(6, w.PRIORYTET);
            Assert.Equal(1, w.DZIALANIE);
            Assert.False(w.PLATNOSC_KONCOWA);
            // PLATNOSC_KONCOWA is false while the request period ends before the project end, and
            // true once both ends are equal.
            DateTime? wniosekZaDo = w.PROJEKT_WNIOSEK_ZA_DO;
            w.PROJEKT_WNIOSEK_ZA_DO = w.PROJEKT_REAL_DO;
            Assert.True(w.PLATNOSC_KONCOWA);
            // Restore the earlier end so the payment-type assertions below run on a non-final
            // request.
            w.PROJEKT_WNIOSEK_ZA_DO = wniosekZaDo;
            w.PROJEKT_PLATNOSC = CWniosek.PLATNOSC_NIE_DOTYCZY;
            // With no payment type the requested amount is 0. For an advance payment it is 400,
            // the same as PLANOWANA_KWOTA_WNIOSKOWANA of the single schedule row in Wypelniony.
            Assert.Equal(0m, w.KWOTA_WNIOSKOWANA);
            w.PROJEKT_PLATNOSC = CWniosek.PLATNOSC_ZALICZKOWA;
            Assert.Equal(400m, w.KWOTA_WNIOSKOWANA);
            // Clearing only the last part of the contract number is enough to invalidate it. The
            // expected text keeps its trailing space, so it must match exactly.
            w.PROJEKT_NUMER_UMOWY_NR = "";
            Assert.Equal(new[] { "PROJEKT: Błędny numer umowy " }, Wnioski.Bledy(w));
        }

        public static IEnumerable<object[]> Pomylki()
        {
            // przypadek only boxes a mutation and its expected error array into the object[] shape
            // that MemberData hands to the theory.
            Func<Action<CWniosek>, string[], object[]> przypadek = (zmiana, bledy) => new object[] { zmiana, bledy };
            // These two cases move the project start before, and the project end after, the limits
            // named in their messages.
            yield return przypadek(w => w.PROJEKT_REAL_OD = new DateTime(2006, 12, 1),
                new[] { "PROJEKT: Data rozpoczęcia realizacji projektu nie może być wcześniejsza niż 12 grudnia 2006 roku" });
            yield return przypadek(w => w.PROJEKT_REAL_DO = new DateTime(2016, 1, 31),
                new[] { "PROJEKT: Data zakończenia realizacji projektu nie może być późniejsza niż 31 grudnia 2015 roku" });
            // The request-period start is moved past its unchanged end from Wypelniony.
            yield return przypadek(w => w.PROJEKT_WNIOSEK_ZA_OD = new DateTime(2010, 7, 1),
                new[] { "PROJEKT: błędne daty w zakładce 'Wniosek za okres' " });
            // This value differs from the NIP accepted in Wypelniony only in its last digit, so
            // the check looks at more than length and digit count.
            yield return przypadek(w => w.BENEFICJENT_NIP = "5260250275",
                new[] { "INSTYTUCJE POŚREDNICZĄCE: Błędny NIP - niezgodny z formatem (XXXXXXXXXX)" });
            yield return przypadek(w => w.BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL = "jan.fundacja.pl",
                new[] { "BENEFICJENT: Błędny adres email osoby odpowiedzialnej za postęp rzeczowy" });
            yield return przypadek(w => w.BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON = "tel. 12",
                new[] { "BENEFICJENT: Błędny numer telefonu" });
            yield return przypadek(w => w.INSTYTUCJE_9B = 1,
                new[] { "INSTYTUCJE POŚREDNICZĄCE: błędna kwota w pozycji 9b - musi być mniejsza lub równa od 9a " });
            yield return przypadek(w => { w.INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI = 10; w.INSTYTUCJE_10B = 5; },
                new[] { "INSTYTUCJE POŚREDNICZĄCE: błędna kwota w pozycji 10c - musi być wieksza lub równa od 10b " });
            // Gross 90 falls below the unchanged net 100. With the eligible amount lowered to 80,
            // this gross/net error is the only one expected.
            yield return przypadek(w => { CZestawienieDokumentowPozycja d = Dokument(w); d.KWOTA_KWAL = 80; d.KWOTA_BRUTTO = 90; },
                new[] { "ZESTAWIENIE DOKUMENTÓW: Kwota brutto nie może być niższa od kwoty netto - wiersz 1" });
            // Index 1 is expected to be the personnel row of task 1. Its 2000 exceeds the 1000
            // requested for that task in Wypelniony.
            yield return przypadek(w => w.PostepFinansowy[1].WYDATKI_WNIOSKOWANE = 2000,
                new[] { "FINANSE: Wydatki wnioskowane w wierszu określającym wydatki personelu większe od wydatków wnioskowanych dla zadania - Zadanie 1" });
            // UZYSKANY_PRZYCHOD_FLAGA stays false from Wypelniony, so any income row conflicts
            // with it.
            yield return przypadek(w => w.DodajUzyskanyPrzychod(),
                new[] { "FINANSE: Odznaczono check box 'Uzyskany przychód' a na liście znajdują się elementy" });
            // The flag is turned on and one row is given only a detection date, so its request
            // number stays empty. That empty number is the single problem expected.
            yield return przypadek(w => { w.KOREKTY_FINANSOWE_FLAGA = true; w.DodajKorekteFinansowa(); w.KorektyFinansowe[0].DATA_WYKRYCIA = new DateTime(2010, 2, 1); },
                new[] { "KOREKTY FINANSOWE: Błędny numer wniosku - wiersz1" });
            // The row's start is moved past its DATA_DO from Wypelniony.
            yield return przypadek(w => w.Harmonogram[0].DATA_OD = new DateTime(2010, 10, 15),
                new[] { "HARMONOGRAM: Błędne daty w harmonogramie dla wiersza 1" });
            yield return przypadek(w => w.Harmonogram[0].DATA_OD = null,
                new[] { "HARMONOGRAM: Brak daty od w wierszu 1" });
            yield return przypadek(w => w.Harmonogram[0].DATA_DO_FORM = null,
                new[] { "HARMONOGRAM: Brak daty do w wierszu 1" });
            yield return przypadek(w => w.CZY_REALIZACJA_ZGODNA_Z_ZASADAMI_POLITYKI_WSPOLNOTY = false,
                new[] { "INFORMACJE: Brak działań naprawczych w przypadku niezgodności z zasadami polityk wspólnoty" });
            // Ogółem holds K 3 and M 2 in every column. The employed rows add K 3+2+2=7, above 3,
            // but M 2+0+0=2, not above 2. So only the K column of Mr and of Mp is reported.
            yield return przypadek(w =>
                {
                    Zal22(w, CWniosek.Zal2_Status.Bezrobotni, 0, 0);
                    Zal22(w, CWniosek.Zal2_Status.Zatrudnieni, 3, 2);
                    Zal22(w, CWniosek.Zal2_Status.Zatrudnieni_Rolnicy, 2, 0);
                    Zal22(w, CWniosek.Zal2_Status.Zatrudnieni_PodmiotNieprowadzacy_do50, 2, 0);
                },
                new[] { "POSTĘP RZECZOWY: 2: Suma osób w sekcji 'Zatrudnieni' nie może być większa niż w wierszu 'Ogółem'. Niezgodność w kolumnie 'Mr/K'.",
                        "POSTĘP RZECZOWY: 2: Suma osób w sekcji 'Zatrudnieni' nie może być większa niż w wierszu 'Ogółem'. Niezgodność w kolumnie 'Mp/K'." });
            // Wypelniony gives each enterprise row Mr 1 and Mp 2, so Mp 0 drops below Mr.
            yield return przypadek(w => w.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Male).Mp = 0,
                new[] { "POSTĘP RZECZOWY: 5: Liczba przedsiębiorstw dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w wierszu 'Małe przedsiębiorstwa'." });
            // A change to one cell of table 6 row (6,1,1,0) is expected to surface only through
            // the table 7 comparison quoted here.
            yield return przypadek(w => w.DajWiersz_Zal2_6_byWiersz(6, 1, 1, 0).Mr_K_Gui = "9",
                new[] { "POSTĘP RZECZOWY: 7: Wartość w polu Mr Ogółem (6) nie może być większa od wartości w polu Mp Ogółem (9).Niezgodność w wierszu 'Liczba osób, które zakończyły udział w projekcie'" });
            yield return przypadek(w => w.Zal2_Dostepne_7 = true,
                new[] { "POSTĘP RZECZOWY: 6: Wartość dla conajmniej jednego z pól małe/mikro/średnie musi być większa od zera." });
            yield return przypadek(w => w.Pozycje_Zal2_8_TylkoWidoczne[0].Kontynuuja_M = null,
                new[] { "POSTĘP RZECZOWY: 8: Brak wartości dla kolumny nr 8, w wierszu nr 1 - Osoby bezrobotne" });
        }

        /// <summary>
        /// Each case runs on a fresh request, so one mutation cannot leak into the next case.
        /// </summary>
        [Theory]
        [MemberData(nameof(Pomylki))]
        public void PomylkaWSekcjiDajeTylkoSwojBlad(Action<CWniosek> pomylka, string[] oczekiwane)
        {
            CWniosek w = Wnioski.Wypelniony();
            pomylka(w);
            Assert.Equal(oczekiwane, Wnioski.Bledy(w));
        }

        [Fact]
        public void Zalacznik2SprawdzanyTylkoGdyFlagaITypNaToPozwalaja()
        {
            CWniosek w = Wnioski.Wypelniony();
            w.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Male).Mp = 0;
            w.FLAGA_ZALACZNIK2 = false;
            Assert.Empty(Wnioski.Bledy(w));
            w.FLAGA_ZALACZNIK2 = true;
            w.Zal2_Typ = CWniosek.Zal2_Typy.ProjektyBadawczePromocyjnoInformacyjne;
            Assert.Empty(Wnioski.Bledy(w));
            w.Zal2_Typ = null;
            Assert.Equal(new[] { "POSTĘP RZECZOWY: Dane ogólne: Nie zaznaczono w zakładce Dane ogólne" }, Wnioski.Bledy(w));
        }

        [Fact]
        public void BrakWydatkowPrzyDokumentachToOstrzezenieZalacznikow()
        {
            CWniosek w = Wnioski.Wypelniony();
            w.ZALACZNIK_BRAK_WYDATKOW = true;
            List<CError> ostrzezenia;
            Assert.Empty(Wnioski.Sprawdz(w, out ostrzezenia));
            Assert.Contains(ostrzezenia, o => o.ErrorDecription == "ZAŁĄCZNIKI: W załączniku 1 wykazano wydatki, a w sekcji Załączniki wybrano brak wydatków");
            Assert.Equal(typeof(long), ostrzezenia.First(o => o.ErrorDecription.StartsWith("ZAŁĄCZNIKI")).TypeForm);
        }

        /// <summary>
        /// Returns the first document flagged as a task document. First throws
        /// InvalidOperationException if no row has the flag.
        /// </summary>
        private static CZestawienieDokumentowPozycja Dokument(CWniosek w)
        {
            return w.ZestawienieDokumentow.First(d => d.FLAGA_ZADANIE_DOKUMENT);
        }

        /// <summary>
        /// Writes the same K and M into every KMO cell returned by DajKMO for the row of that
        /// status. The values are uint, so they cannot go negative.
        /// </summary>
        private static void Zal22(CWniosek w, CWniosek.Zal2_Status status, uint k, uint m)
        {
            foreach (CWniosek.KMO kmo in w.DajWiersz_Zal2_2_byStatus(status).DajKMO())
            {
                kmo.K = k;
                kmo.M = m;
            }
        }
    }
}
