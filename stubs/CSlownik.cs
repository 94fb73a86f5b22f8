// Zastępcza wersja biblioteki OMDictionaries (zewnętrzna biblioteka producenta, niedostępna):
// słownik w postaci tabeli przekazanej przez program wywołujący.
using System.Data;

namespace OMDictionaries
{
    public class CSlownik
    {
        public CSlownik(DataTable dataTable)
        {
            DataTable = dataTable;
        }

        public DataTable DataTable { get; private set; }
    }
}
