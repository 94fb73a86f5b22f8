using System.Collections.Generic;

namespace GWOPObj
{
    /// <summary>
    /// Kopie list wierszy wniosku (tryb szybki wniosek: zapamiętanie i przywrócenie tabel załącznika 2).
    /// </summary>
    public static class OBJHelper
    {
        public static void CreateListCopy<T>(List<T> zrodlo, ref List<T> kopia) where T : CWniosekPozycjaBase
        {
            kopia = KopiujWiersze(zrodlo);
        }

        public static void RecoverList<T>(List<T> kopia, ref List<T> cel) where T : CWniosekPozycjaBase
        {
            cel = KopiujWiersze(kopia);
        }

        /// <summary>
        /// Głęboka kopia wierszy; kopie wskazują ten sam wniosek (PARENT), który nie jest kopiowany.
        /// </summary>
        private static List<T> KopiujWiersze<T>(List<T> wiersze) where T : CWniosekPozycjaBase
        {
            List<T> wynik = new List<T>();
            foreach (T wiersz in wiersze)
            {
                CWniosek wniosek = wiersz.PARENT;
                wiersz.PARENT = null;
                T kopia = (T)wiersz.Clone();
                wiersz.PARENT = wniosek;
                kopia.PARENT = wniosek;
                wynik.Add(kopia);
            }
            return wynik;
        }
    }
}
