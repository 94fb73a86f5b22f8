/*
 * Converts values to and from the culture-independent text stored in the application's XML file:
 * decimals use invariant culture, dates use the fixed day.month.year pattern, and booleans use
 * TAK/NIE. Empty text reads back as null, and the nullable writers emit an empty string for null,
 * so absence survives a round trip. Parse<T> differs: it reads the current culture's format and
 * returns null on bad input instead of throwing.
 */
using System;
using System.Globalization;

namespace GWOPConversion
{
    /// <summary>
    /// Postać tekstowa wartości w pliku XML wniosku, niezależna od ustawień regionalnych komputera.
    /// Pusty tekst odczytywany jest jako null (0 dla kwoty nie dopuszczającej null).
    /// </summary>
    public static class CConvert
    {
        // data nie może zawierać '-': zakresy dat zapłaty rozdzielane są tym znakiem
        private const string FORMAT_DATY = "dd.MM.yyyy";
        private const string TAK = "TAK";
        private const string NIE = "NIE";

        public static string DecimalToString(decimal wartosc)
        {
            return wartosc.ToString(CultureInfo.InvariantCulture);
        }

        public static decimal StringToDecimal(string tekst)
        {
            // A null or empty amount becomes 0 here, so it is written back as "0" rather than
            // empty.
            return StringToNullableDecimal(tekst) ?? 0;
        }

        public static string NullableDecimalToString(decimal? wartosc)
        {
            return wartosc.HasValue ? DecimalToString(wartosc.Value) : "";
        }

        public static decimal? StringToNullableDecimal(string tekst)
        {
            if (string.IsNullOrEmpty(tekst))
                return null;
            // NumberStyles.Number accepts a sign, a '.' decimal point and ',' group separators but
            // not exponents, so "1,234.5" gives 1234.5 and "1e3" throws FormatException.
            return decimal.Parse(tekst, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static string DateToString(DateTime data)
        {
            return data.ToString(FORMAT_DATY, CultureInfo.InvariantCulture);
        }

        public static DateTime? StringToDate(string tekst)
        {
            if (string.IsNullOrEmpty(tekst))
                return null;
            // Surrounding spaces are trimmed, but day and month must each have two digits or
            // ParseExact throws.
            return DateTime.ParseExact(tekst.Trim(), FORMAT_DATY, CultureInfo.InvariantCulture);
        }

        public static string NullableDateToString(DateTime? data)
        {
            return data.HasValue ? DateToString(data.Value) : "";
        }

        public static DateTime? StringToNullableDate(string tekst)
        {
            return StringToDate(tekst);
        }

        public static string BoolToString(bool wartosc)
        {
            return wartosc ? TAK : NIE;
        }

        public static bool StringToBool(string tekst)
        {
            // Null, empty or any text other than TAK in some letter case reads as false.
            return string.Equals(tekst, TAK, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Liczba z tekstu w formacie bieżącej kultury; null, gdy tekst nie jest liczbą.</summary>
        public static T? Parse<T>(string tekst) where T : struct
        {
            // Only conversion failures become null; other exceptions still propagate.
            try
            {
                // Unlike the invariant readers above, this uses the current culture, so under a
                // culture with a decimal comma "1,5" gives 1.5.
                return (T)Convert.ChangeType(tekst, typeof(T), CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentNullException)
            {
                return null;
            }
        }
    }
}
