// Zastępcza wersja biblioteki OMDictionaries (zewnętrzna biblioteka producenta, niedostępna):
// słownik w postaci tabeli przekazanej przez program wywołujący.
using System.Data;

namespace OMDictionaries
{
    public class CSlownik
    {
        private DataTable m_dataTable;

        public CSlownik(DataTable dataTable)
        {
            m_dataTable = dataTable;
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
        }
    }
}
