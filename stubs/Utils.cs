// Zastępcza wersja biblioteki OMUtils (zewnętrzna biblioteka producenta, niedostępna):
// tylko te funkcje, których używa GWOPObj.
using System;
using System.Text.RegularExpressions;

namespace OMUtils
{
    public static class Utils
    {
        private static readonly int[] WAGI_NIP = { 6, 5, 7, 2, 3, 4, 5, 6, 7 };

        /// <summary>Numer priorytetu zapisany cyframi rzymskimi ("VI" -> 6); 0 gdy zapis jest błędny.</summary>
        public static int GetPriorytet(string rzymski)
        {
            const string CYFRY = "IVXLCDM";
            int[] wartosci = { 1, 5, 10, 50, 100, 500, 1000 };
            int wynik = 0;
            string tekst = (rzymski ?? string.Empty).Trim().ToUpperInvariant();
            for (int i = 0; i < tekst.Length; i++)
            {
                int indeks = CYFRY.IndexOf(tekst[i]);
                if (indeks < 0)
                    return 0;
                int nastepny = i + 1 < tekst.Length ? CYFRY.IndexOf(tekst[i + 1]) : -1;
                wynik += nastepny >= 0 && wartosci[nastepny] > wartosci[indeks] ? -wartosci[indeks] : wartosci[indeks];
            }
            return wynik;
        }

        /// <summary>a / b * 100; null, gdy brak którejś wartości lub b jest zerem.</summary>
        public static decimal? DivToParcentage(decimal? a, decimal? b)
        {
            if (!a.HasValue || !b.HasValue || b.Value == 0)
                return null;
            return a.Value / b.Value * 100;
        }

        /// <summary>Polski NIP: 10 cyfr z poprawną cyfrą kontrolną; zagraniczny: do 25 znaków.</summary>
        public static bool CheckNip(string nip, bool polski)
        {
            if (nip == null)
                return false;
            if (!polski)
                return nip.Length <= 25;
            if (!Regex.IsMatch(nip, "^[0-9]{10}$"))
                return false;
            int suma = 0;
            for (int i = 0; i < WAGI_NIP.Length; i++)
                suma += WAGI_NIP[i] * (nip[i] - '0');
            int kontrolna = suma % 11;
            return kontrolna != 10 && kontrolna == nip[9] - '0';
        }

        /// <summary>Format adresu e-mail; pusty adres przechodzi.</summary>
        public static bool CheckEmail(string email)
        {
            return string.IsNullOrEmpty(email) || Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>Format numeru telefonu; pusty numer przechodzi.</summary>
        public static bool CheckTelephone(string telefon)
        {
            return string.IsNullOrEmpty(telefon) || Regex.IsMatch(telefon, @"^\+?[0-9][0-9 ()/-]{4,24}$");
        }
    }

    public static class VersionHelper
    {
        /// <summary>Wersja zapisana z kropkami; pusta lub błędna jest starsza od każdej innej.</summary>
        public static Version GetVersion(string wersja)
        {
            Version wynik;
            return Version.TryParse(wersja, out wynik) ? wynik : new Version(0, 0);
        }
    }

    [Serializable]
    public class SignatureContainer
    {
    }
}
