/*
 * Wraps the request API the way the tests use it. Zapisz and Wczytaj move a request through an
 * in-memory UTF-8 XML string, so tests can check a save/load round trip and edit the XML text in
 * between. Sprawdz and Bledy run validation with a fixed set of type arguments and reduce the
 * result to error texts. Wypelniony builds the baseline request that the validation tests mutate,
 * so every change to it shifts the exact error lists those tests expect. KulturaPolska sets pl-PL
 * on the current thread before tests that expect comma-formatted numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GWOPObj;
using OMErrorHelper;

namespace GWOPObj.Tests
{
    /// <summary>
    /// Wnioski do testów i ich zapis, odczyt, sprawdzanie - tak jak robi to program wywołujący.
    /// </summary>
    public static class Wnioski
    {
        /// <summary>
        /// Only the calling thread changes. The expected strings such as "12,50" and "25,00" in the
        /// tests depend on this decimal comma.
        /// </summary>
        public static void KulturaPolska()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        }

        public static string Zapisz(CWniosek wniosek)
        {
            using (MemoryStream strumien = new MemoryStream())
            {
                // ToArray copies the whole buffer whatever the stream position is after Zapisz, so
                // no rewind is needed before decoding.
                wniosek.Zapisz(strumien);
                return Encoding.UTF8.GetString(strumien.ToArray());
            }
        }

        public static CWniosek Wczytaj(string xml)
        {
            // Encodes with UTF-8 to mirror Zapisz, so a string from Zapisz, even after a text
            // Replace, loads back.
            using (MemoryStream strumien = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return CWniosek.Wczytaj(strumien);
        }

        public static List<CError> Sprawdz(CWniosek wniosek, out List<CError> ostrzezenia)
        {
            // The list is created before the call because it is passed by ref and CWniosek.Sprawdz
            // adds warnings into it.
            ostrzezenia = new List<CError>();
            return CWniosek.Sprawdz(wniosek, typeof(string), typeof(int), typeof(decimal), typeof(DateTime),
                typeof(bool), typeof(char), typeof(long), typeof(byte), ref ostrzezenia);
        }

        public static List<string> Bledy(CWniosek wniosek)
        {
            List<CError> ostrzezenia;
            // Warnings are dropped and only ErrorDecription is kept, in the order returned, so
            // tests can compare exact ordered lists.
            return Sprawdz(wniosek, out ostrzezenia).Select(b => b.ErrorDecription).ToList();
        }

        /// <summary>
        /// Wniosek wypełniony tak, że Sprawdz nie zwraca błędów (załącznik 2 sprawdzany).
        /// </summary>
        public static CWniosek Wypelniony()
        {
            CWniosek w = CWniosek.NowyWniosek();
            w.PROJEKT_PRIORYTET = "VI. Rynek pracy otwarty dla wszystkich";
            w.PROJEKT_DZIALANIE = "6.1. Poprawa dostępu do zatrudnienia";
            w.PROJEKT_NAZWA = "Aktywizacja zawodowa";
            // Five contract-number parts, which the request joins into
            // "POKL.06.01.01-12-001/10-00".
            w.PROJEKT_NUMER_UMOWY_IDWP = "POKL.06.01.01";
            w.PROJEKT_NUMER_UMOWY_REG = "12";
            w.PROJEKT_NUMER_UMOWY_NRK = "001";
            w.PROJEKT_NUMER_UMOWY_ROK = "10";
            w.PROJEKT_NUMER_UMOWY_NR = "00";
            w.PROJEKT_REAL_OD = new DateTime(2010, 1, 1);
            w.PROJEKT_REAL_DO = new DateTime(2011, 12, 31);
            // The request period lies inside the project period and ends before the project end,
            // so the request is not final.
            w.PROJEKT_WNIOSEK_ZA_OD = new DateTime(2010, 1, 1);
            w.PROJEKT_WNIOSEK_ZA_DO = new DateTime(2010, 6, 30);

            // The CRLF makes this a multi-line value in the filled request.
            w.BENEFICJENT_NAZWA = "Fundacja Rozwoju\r\nRegionu";
            // Accepted NIP. Changing only its last digit is reported as an error in the tests.
            w.BENEFICJENT_NIP = "5260250274";
            w.BENEFICJENT_SIEDZIBA_ULICA = "Długa";
            w.BENEFICJENT_SIEDZIBA_MIEJSCOWOSC = "Kraków";
            w.BENEFICJENT_SIEDZIBA_KOD = "30-001";
            w.BENEFICJENT_OSOBA_POSTEP_FINANSOWY_IMIE = "Anna";
            w.BENEFICJENT_OSOBA_POSTEP_FINANSOWY_NAZWISKO = "Nowak";
            w.BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON = "12 345 67 89";
            w.BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL = "anna@fundacja.pl";
            w.BENEFICJENT_OSOBA_POSTEP_RZECZOWY_IMIE = "Jan";
            w.BENEFICJENT_OSOBA_POSTEP_RZECZOWY_NAZWISKO = "Kowalski";
            w.BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON = "+48 601 222 333";
            w.BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL = "jan@fundacja.pl";
            w.BENEFICJENT_OSWIADCZENIE_MIEJSCOWOSC = "Kraków";
            w.BENEFICJENT_OSWIADCZENIE_DATA = new DateTime(2010, 7, 10);

            // All three optional-list flags are off, so their lists must stay empty for the
            // request to pass.
            w.UZYSKANY_PRZYCHOD_FLAGA = false;
            w.KOREKTY_FINANSOWE_FLAGA = false;
            w.ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA = false;
            // Two tasks are added, but only the first gets an amount and text. The document is
            // attached to the statement row found by the description "Zadanie 1".
            CPostepFinansowyPozycja zadanie = w.DodajZadanie();
            w.DodajZadanie();
            zadanie.WYDATKI_WNIOSKOWANE = 1000;
            zadanie.TRESC = "Szkolenia";
            CZestawienieDokumentowPozycja dokument = w.DodajDokumentDoZestawienia(w.DajWierszZadanieZestawienieDokumentow_WedlugOpisu("Zadanie 1"));
            dokument.NAZWA_TOWARU = "Szkolenie";
            dokument.NUMER_DOKUMENTU = "FV 1/2010";
            dokument.NUMER_INNY = "K/1";
            dokument.DOKUMENT_DATA_WYSTAWIENIA = new DateTime(2010, 3, 1);
            dokument.DataZaplaty.Add(new CDataPozycja { DATA = new DateTime(2010, 3, 15) });
            // Gross equals net plus VAT: 100 + 23.45 = 123.45. The eligible amount equals the net.
            dokument.KWOTA_BRUTTO = 123.45m;
            dokument.KWOTA_NETTO = 100;
            dokument.KWOTA_VAT = 23.45m;
            dokument.KWOTA_KWAL = 100;
            dokument.ZRODLA_FINANSOWANIA_DLA_FORM = "BP";

            // One schedule row after the request period, with 400 requested out of 500 planned.
            // That 400 is the amount expected for an advance payment.
            w.DodajHarmonogramPozycja();
            w.Harmonogram[0].DATA_OD = new DateTime(2010, 7, 1);
            w.Harmonogram[0].DATA_DO = new DateTime(2010, 9, 30);
            w.Harmonogram[0].PLANOWANE_WYDATKI = 500;
            w.Harmonogram[0].PLANOWANA_KWOTA_WNIOSKOWANA = 400;

            w.PLANOWANY_PRZEBIEG_REALIZACJI = "Szkolenia trwają.\r\nZakończenie w 2011.";

            w.Zal2_Typ = CWniosek.Zal2_Typy.NieDotyczy;
            // From here on, attachment 2 is filled so that its cross-table checks hold, keeping
            // the error list empty.
            w.Zal2_1a_Kontynuuja_K = 1;
            w.Zal2_1a_Kontynuuja_M = 1;
            foreach (CZal2_1aPozycja p in w.Pozycje_Zal2_1a)
            {
                // Each 1a period row gets started K3/M2, finished K2/M1 and broken off 0/0.
                p.Rozpoczely_K = 3; p.Rozpoczely_M = 2;
                p.Zakonczyly_K = 2; p.Zakonczyly_M = 1;
                p.Przerwaly_K = 0; p.Przerwaly_M = 0;
            }
            // Every status row is zeroed first. Then only Bezrobotni and Ogolem get K3/M2, so the
            // total row equals the one non-zero status row.
            foreach (CZal2_2Pozycja p in w.Pozycje_Zal2_2)
                foreach (CWniosek.KMO kmo in p.DajKMO())
                {
                    kmo.K = 0; kmo.M = 0;
                }
            foreach (CWniosek.Zal2_Status status in new[] { CWniosek.Zal2_Status.Bezrobotni, CWniosek.Zal2_Status.Ogolem })
                foreach (CWniosek.KMO kmo in w.DajWiersz_Zal2_2_byStatus(status).DajKMO())
                {
                    kmo.K = 3; kmo.M = 2;
                }
            foreach (CZal2_3Pozycja p in w.Pozycje_Zal2_3)
            {
                p.Mr_K = 0; p.Mr_M = 0; p.Mp_K = 0; p.Mp_M = 0;
            }
            // Only the higher-education row gets K3/M2, mirroring the totals above. The Ogolne row
            // is skipped because the request computes it as a sum of the other rows.
            CZal2_4Pozycja wyzsze = w.DajWiersz_Zal2_4_byWyksztalcenie(CWniosek.Zal2_Wyksztalcenie.Wyzsze);
            foreach (CZal2_4Pozycja p in w.Pozycje_Zal2_4.Where(p => p.Wyksztalcenie != CWniosek.Zal2_Wyksztalcenie.Ogolne))
            {
                p.Mr_K = p == wyzsze ? 3u : 0; p.Mr_M = p == wyzsze ? 2u : 0;
                p.Mp_K = p == wyzsze ? 3u : 0; p.Mp_M = p == wyzsze ? 2u : 0;
            }
            foreach (CZal2_5Pozycja p in w.Pozycje_Zal2_5.Where(p => p.Przedsiebiorstwo != CWniosek.Zal2_Przedsiebiorstwo.Ogolem))
            {
                // Every enterprise row except the Ogolem total gets Mp 2, which is not below its
                // Mr 1.
                p.Mr = 1; p.Mp = 2;
            }
            // Only empty fields get "4". Fields that already hold text, such as "Nie dotyczy",
            // keep it.
            foreach (CZal2_6Pozycja p in w.Pozycje_Zal2_6_TylkoWidoczne)
                foreach (CWniosek.Value6 pole in p.Row.GetFields(false))
                    if (string.IsNullOrEmpty(pole.Text))
                        pole.Text = "4";
            foreach (CZal2_8Pozycja p in w.Pozycje_Zal2_8_TylkoWidoczne)
            {
                // Each visible table 8 row gets target 50, finished K4/M4 and continuing K2/M1.
                p.WartoscDocelowaText = "50";
                p.Zakonczyly_K = 4; p.Zakonczyly_M = 4;
                p.Kontynuuja_K = 2; p.Kontynuuja_M = 1;
            }
            // Document numbers are recomputed once all rows exist, before the request is handed
            // back.
            w.ZestawienieDokumentow_WyliczLP();
            return w;
        }
    }
}
