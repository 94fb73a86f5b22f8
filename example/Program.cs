using System;
using System.Collections.Generic;
using System.IO;
using GWOPObj;
using OMErrorHelper;

namespace Przyklad
{
    /// <summary>
    /// Wczytuje wniosek z pliku (albo tworzy nowy), sprawdza go, wypisuje błędy i ostrzeżenia i zapisuje wniosek z powrotem.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Użycie: mono Przyklad.exe PLIK_WNIOSKU.xml");
                return 2;
            }

            CWniosek wniosek;
            if (File.Exists(args[0]))
            {
                using (FileStream plik = File.OpenRead(args[0]))
                    wniosek = CWniosek.Wczytaj(plik);
            }
            else
                wniosek = CWniosek.NowyWniosek();

            // program bez okien: formularze, na których są kontrolki z błędami, nie są potrzebne
            List<CError> ostrzezenia = new List<CError>();
            List<CError> bledy = CWniosek.Sprawdz(wniosek, null, null, null, null, null, null, null, null, ref ostrzezenia);
            foreach (CError blad in bledy)
                Console.WriteLine("BŁĄD: " + blad.ErrorDecription);
            foreach (CError ostrzezenie in ostrzezenia)
                Console.WriteLine("OSTRZEŻENIE: " + ostrzezenie.ErrorDecription);

            using (FileStream plik = File.Create(args[0]))
                wniosek.Zapisz(plik);
            Console.WriteLine("Błędy: {0}, ostrzeżenia: {1}, zapisano: {2}", bledy.Count, ostrzezenia.Count, args[0]);
            return 0;
        }
    }
}
