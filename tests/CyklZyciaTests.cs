/*
 * Round-trip tests for a whole application. A filled application is saved, loaded and saved again,
 * and the check is that the saved text does not change, that the main elements come in a fixed
 * order, and that the loaded values match. A second test loads a file that has no lists and checks
 * that the result can still be checked, edited and saved.
 */
using System;
using System.Linq;
using GWOPObj;
using Xunit;

namespace GWOPObj.Tests
{
    public class CyklZyciaTests
    {
        [Fact]
        public void ZapisOdczytIPonownyZapisDajaTenSamPlik()
        {
            // This runs before anything is saved, because the saved text is compared exactly.
            Wnioski.KulturaPolska();
            CWniosek w = Wnioski.Wypelniony();
            string pierwszy = Wnioski.Zapisz(w);
            CWniosek wczytany = Wnioski.Wczytaj(pierwszy);

            // The second save must be identical, character for character, to the first. Any value
            // changed while loading would break this.
            Assert.Equal(pierwszy, Wnioski.Zapisz(wczytany));
            Assert.Contains("<WNIOSEK ", pierwszy);
            Assert.Contains("<SUMA>900", pierwszy);
            string[] kolejnosc = { "<FLAGA_ZALACZNIK2>", "<ZAL2_TYP>", "<ZRODLA_FINANSOWANIA>", "<ZALACZNIK_TABELA>", "<ZAL2_5>", "<ZAL2_8>",
                "<KOREKTY_FINANSOWE_FLAGA>", "<ZALACZNIK_WYDRUK>", "<ZAL2_6>", "<ROZLICZENIE_KWOTY>", "<ZESTAWIENIE_DOKUMENTOW>" };
            int[] miejsca = kolejnosc.Select(e => pierwszy.IndexOf(e, StringComparison.Ordinal)).ToArray();
            Assert.DoesNotContain(-1, miejsca);
            // The positions found must already be in ascending order, which means the elements
            // appear in the listed sequence.
            Assert.Equal(miejsca.OrderBy(m => m), miejsca);
            // A line break stored in the file comes back as "\r\n", as the second test also shows
            // with a bare "\n".
            Assert.Equal("Fundacja Rozwoju\r\nRegionu", wczytany.BENEFICJENT_NAZWA);
            Assert.Equal(w.PLANOWANY_PRZEBIEG_REALIZACJI, wczytany.PLANOWANY_PRZEBIEG_REALIZACJI);
            Assert.Equal(100m, wczytany.KWOTA_KWALI);
            Assert.Equal(400m, wczytany.KWOTA_WNIOSKOWANA);
            Assert.Equal(new DateTime(2010, 6, 30), wczytany.PROJEKT_WNIOSEK_ZA_DO);
            Assert.Equal(CWniosek.Zal2_Typy.NieDotyczy, wczytany.Zal2_Typ);
            CZestawienieDokumentowPozycja dokument = wczytany.ZestawienieDokumentow.Single(d => d.FLAGA_ZADANIE_DOKUMENT);
            Assert.Equal(123.45m, dokument.KWOTA_BRUTTO);
            Assert.Equal(new DateTime(2010, 3, 15), dokument.DataZaplaty.Single().DATA);
            Assert.Equal(w.PostepFinansowy.Count, wczytany.PostepFinansowy.Count);
            Assert.Equal(5u, wczytany.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Ogolne).Mr_O);
            Assert.Equal(8u, wczytany.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Ogolem).Mp);
            Assert.Equal(w.Pozycje_Zal2_8_TylkoWidoczne.Count, wczytany.Pozycje_Zal2_8_TylkoWidoczne.Count);
            Assert.Equal(CWniosek.WERSJA_APLIKACJI, wczytany.APP_WERSJA);
            Assert.Empty(Wnioski.Bledy(wczytany));
        }

        [Fact]
        public void PlikBezListDajeWniosekGotowyDoPracy()
        {
            // Only the project name is given. All tables are missing, yet the application that
            // comes back must accept a new task and must rebuild tables such as ROZLICZENIE_KWOTY
            // when it is saved.
            CWniosek w = Wnioski.Wczytaj("<WNIOSEK><PROJEKT_NAZWA>Stary\nwniosek</PROJEKT_NAZWA></WNIOSEK>");

            Assert.Equal("Stary\r\nwniosek", w.PROJEKT_NAZWA);
            Assert.Contains("PROJEKT: Błędny numer umowy ", Wnioski.Bledy(w));
            w.DodajZadanie().WYDATKI_OKRES = 10;
            // The 10 entered on the new task must reach KWOTA_KWALI, so the summary rows were
            // rebuilt after loading.
            Assert.Equal(10m, w.KWOTA_KWALI);
            Assert.NotEmpty(w.Pozycje_Zal2_6);
            Assert.Contains("<ROZLICZENIE_KWOTY>", Wnioski.Zapisz(w));
            Assert.Contains("PROJEKT: Brak nazwy projektu", Wnioski.Bledy(CWniosek.NowyWniosek()));
        }
    }
}
