/*
 * Holds one row of a grant application's document listing, whose boolean flags give its role: task
 * header, task document, task subtotal, all-tasks total, indirect-cost header, document or
 * subtotal, commissioned-task subtotal, or final summary. Typed getters hide amounts and dates on
 * header and summary rows, while the string *_2_XML properties serialize the raw fields whatever
 * the row type. Setting the qualified amount, VAT, funding source, cross-financing or commissioned
 * flag through their typed or form setters walks the parent's ZestawienieDokumentow list. That
 * walk overwrites the stored amounts of summary rows and writes totals into the parent's
 * financial-progress and funding-source rows. The string setters used when loading store values
 * without recalculating, so RefreshData has to run afterwards to rebuild the totals.
 */
using System;
using System.Collections.Generic;
using GWOPConversion;
using System.Drawing;

namespace GWOPObj
{
    /// <summary>
    /// Dane wiersza z zestawienie dokumentów (formularz wniosku z dotacji)
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("ZESTAWIENIE_DOKUMENTOW_POZYCJA", IsNullable = false)]
    public class CZestawienieDokumentowPozycja : CWniosekPozycjaBase
    {
        /// <summary>
        /// Row label: shown for header and summary rows in ZADANIE_TEKST, and on a task header it
        /// is the key passed to DajWierszPostepFinansowy_Zadanie to find the matching
        /// financial-progress row.
        /// </summary>
        private string m_strOpisWiersza = "";
        ///<summary>Opis wiersza zestawienia - np. numer zadania, słownikowy element</summary>
        [System.Xml.Serialization.XmlElementAttribute("OPIS")]
        public string OPIS
        {
            get { return m_strOpisWiersza; }
            set { m_strOpisWiersza = value; }
        }

        /// <summary>
        /// Marks a task header; WyliczPodsumowanieZadania searches backwards from a document row
        /// for the nearest row with this flag to find where the task's range starts.
        /// </summary>
        private bool m_bFlagaZadanie;
        ///<summary>Wiersz startowy zdania</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_ZADANIE")]
        public bool FLAGA_ZADANIE
        {
            get { return m_bFlagaZadanie; }
            set { m_bFlagaZadanie = value; }
        }

        /// <summary>
        /// Marks a document row inside a task; only these rows and indirect-cost document rows feed
        /// the funding-source and cross-financing sums.
        /// </summary>
        private bool m_bFlagaZadanieDokument;
        ///<summary>Wiersz zadania z danymi finansowymi dokumentu</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_ZADANIE_DOKUMENT")]
        public bool FLAGA_ZADANIE_DOKUMENT
        {
            get { return m_bFlagaZadanieDokument; }
            set { m_bFlagaZadanieDokument = value; }
        }

        /// <summary>
        /// Marks the row closing a task; WyliczPodsumowanieZadania searches forward for the first
        /// such row and stores the task subtotal in it.
        /// </summary>
        private bool m_bFlagaZadaniePodsumowanie;
        ///<summary>Wiersz Podsumowania całego zadania</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_ZADANIE_PODSUMOWANIE")]
        public bool FLAGA_ZADANIE_PODSUMOWANIE
        {
            get { return m_bFlagaZadaniePodsumowanie; }
            set { m_bFlagaZadaniePodsumowanie = value; }
        }

        /// <summary>
        /// Counts as a header in FLAGA_NAGLOWEK, so netto, brutto and date getters return null for
        /// this row.
        /// </summary>
        private bool m_bFlagaZadaniPodsumowanieWszystkich;
        ///<summary>Wiersz podsumowania wszystkich zadań</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH")]
        public bool FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH
        {
            get { return m_bFlagaZadaniPodsumowanieWszystkich; }
            set { m_bFlagaZadaniPodsumowanieWszystkich = value; }
        }

        /// <summary>
        /// Header of the indirect-cost section; JestPodsumowaniem treats it as a summary row, and
        /// KWOTA_KWAL and KWOTA_VAT return null for it.
        /// </summary>
        private bool m_bFlagaKosztyPosrednieNaglowek;
        ///<summary>Nagłówek Kosztów pośrędnich</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_KOSZTY_POSREDNIE_NAGLOWEK")]
        public bool FLAGA_KOSZTY_POSREDNIE_NAGLOWEK
        {
            get { return m_bFlagaKosztyPosrednieNaglowek; }
            set { m_bFlagaKosztyPosrednieNaglowek = value; }
        }


        /// <summary>
        /// Indirect-cost document row; its amounts are summed into the indirect-cost subtotal and
        /// also count for funding sources and cross-financing.
        /// </summary>
        private bool m_bFlagaKosztyPosrednieDokument;
        ///<summary>Wiersz danych finansowych dokumentu pośredniego</summary>  
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_KOSZTY_POSREDNIE_DOKUMENT")]
        public bool FLAGA_KOSZTY_POSREDNIE_DOKUMENT
        {
            get { return m_bFlagaKosztyPosrednieDokument; }
            set { m_bFlagaKosztyPosrednieDokument = value; }
        }

        /// <summary>
        /// Indirect-cost subtotal row; WyliczPodsumowaniePosrednich overwrites its stored qualified
        /// amount and VAT, and the qualified amount and VAT getters expose them.
        /// </summary>
        private bool m_bFlagaKosztyPosredniePodsumowanie;
        ///<summary>Wiersz podsumowania kosztów pośrednich</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE")]
        public bool FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE
        {
            get { return m_bFlagaKosztyPosredniePodsumowanie; }
            set { m_bFlagaKosztyPosredniePodsumowanie = value; }
        }

        /// <summary>
        /// Commissioned-task subtotal row; rows with this flag are left out of the indirect-cost
        /// and all-totals sums.
        /// </summary>
        private bool m_bFlagaZadaniaZlecone;
        ///<summary>Czy to podsumowanie zadani zleconych</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE")]
        public bool FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE
        {
            get { return m_bFlagaZadaniaZlecone; }
            set { m_bFlagaZadaniaZlecone = value; }
        }

        /// <summary>
        /// Final summary row; its qualified amount and VAT stay visible through the getters, while
        /// netto, brutto and date getters return null for it.
        /// </summary>
        private bool m_bFlagaPodsumowanie;
        ///<summary>Wiersz ostatni "podsumownie"</summary>
        [System.Xml.Serialization.XmlElementAttribute("FLAGA_PODSUMOWANIE")]
        public bool FLAGA_PODSUMOWANIE
        {
            get { return m_bFlagaPodsumowanie; }
            set { m_bFlagaPodsumowanie = value; }
        }

        /// <summary>
        /// Second text column: appended in parentheses to the label of a task header in
        /// ZADANIE_TEKST, and returned by LP_DOK as the item number of document rows.
        /// </summary>
        private string m_strTrescWiersza = "";
        ///<summary>Treść - w kolejnej kolumnie dostępnej, st. poprzedzające denominacja.</summary>   
        [System.Xml.Serialization.XmlElementAttribute("TRESC")]
        public string TRESC
        {
            get { return m_strTrescWiersza; }
            set { m_strTrescWiersza = value; }
        }

        /// <summary>
        /// Filled both by NUMER_DOKUMENTU and by the ZADANIE_TEKST setter, which writes here
        /// whatever the row type.
        /// </summary>
        private string m_strNumerDokumentu = "";
        ///<summary>Numer dokumentu z dotacji wykazywanego dokumentu</summary>
        [System.Xml.Serialization.XmlElementAttribute("NUMER_DOKUMENTU")]
        public string NUMER_DOKUMENTU
        {
            get { return m_strNumerDokumentu; }
            set { m_strNumerDokumentu = value; }
        }

        /// <summary>
        /// Plain stored value with no effect on any calculation in this class.
        /// </summary>
        private string m_strNumerInny = "";
        ///<summary>Numer dotacji z systemu zewnętrznego</summary>
        [System.Xml.Serialization.XmlElementAttribute("NUMER_INNY")]
        public string NUMER_INNY
        {
            get { return m_strNumerInny; }
            set { m_strNumerInny = value; }
        }

        /// <summary>
        /// Backing field shared by the nullable date property and its string XML form; the XML form
        /// reads this field directly, so a date hidden by the typed getter is still serialized.
        /// </summary>
        private DateTime? m_dDataWystawienia = null;
        ///<summary>Data wystawienia wykazywanego dokumentu</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<DateTime> DOKUMENT_DATA_WYSTAWIENIA
        {
            get
            {
                // Header and summary rows have no document date, so the grid gets null even when
                // the field holds a value.
                if (FLAGA_NAGLOWEK || JestPodsumowaniem)
                {
                    return null;
                }
                return m_dDataWystawienia;
            }
            set
            {
                m_dDataWystawienia = value;
            }
        }
        ///<summary>Data wystawienia wykazywanego dokumentu</summary>
        [System.Xml.Serialization.XmlElementAttribute("DOKUMENT_DATA_WYSTAWIENIA")]
        public string DOKUMENT_DATA_WYSTAWIENIA_2_XML
        {
            get
            {
                // A missing date is written to XML as an empty element rather than being omitted.
                if (m_dDataWystawienia == null)
                {
                    return "";
                }
                else
                {
                    return CConvert.DateToString((DateTime)m_dDataWystawienia);
                }
            }
            set
            {
                // The parsed result goes straight into the field, so whatever
                // CConvert.StringToDate returns for an empty element becomes the stored date.
                m_dDataWystawienia = CConvert.StringToDate(value);
            }
        }


        /// <summary>
        /// Grid text for the first column: a task header with OPIS "1" and TRESC "Szkolenia" shows
        /// "1 (Szkolenia)", summary and indirect-header rows show OPIS, and every other row shows
        /// the document number.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>/// Zadanie [Dok.zew.]/// </summary>
        public string ZADANIE_TEKST
        {
            get
            {
                // The task-header case is tested first, so a header that also carries a summary
                // flag still shows the combined label.
                if (FLAGA_ZADANIE)
                {
                    return string.Format("{0} ({1})", m_strOpisWiersza, m_strTrescWiersza);
                }
                else if (FLAGA_ZADANIE_PODSUMOWANIE || FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH || FLAGA_KOSZTY_POSREDNIE_NAGLOWEK
                        || FLAGA_PODSUMOWANIE || FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE || FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                {
                    return m_strOpisWiersza;
                }
                return m_strNumerDokumentu;
            }
            set
            {
                // Editing the cell always sets the document number, even on rows whose getter
                // shows OPIS instead, so the edited text does not appear there.
                m_strNumerDokumentu = value;
            }
        }

        /// <summary>
        /// Display text for the payment-date cell: one non-null date is shown in the current
        /// culture's short format, several dates or a single null date show a "show" placeholder,
        /// and an empty list shows an "edit" placeholder.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DATA_ZAPLATY_TEKST
        {
            get
            {
                // Header and summary rows get an empty cell, so the placeholders appear only on
                // document rows.
                if (FLAGA_NAGLOWEK || JestPodsumowaniem || FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || FLAGA_PODSUMOWANIE || FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                {
                    return "";
                }
                if (this.DataZaplaty.Count == 1 && DataZaplaty[0].DATA!=null)
                {
                    return  DataZaplaty[0].DATA.Value.ToShortDateString();
                }
                else if (this.DataZaplaty.Count > 0 )
                {
                    return "<pokaż>";
                }

                return "<edytuj>";
            }
        }

        /// <summary>
        /// Serialized form of the payment dates as one string, each date rendered through
        /// CDataPozycja.DATA_2_XLS and separated by semicolons.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DOKUMENT_DATA_ZAPLATY")]
        public string DATA_ZAPLATY_TEKST_2_XLS
        {
            get
            {
                if (FLAGA_NAGLOWEK || JestPodsumowaniem || FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || FLAGA_PODSUMOWANIE || FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                {
                    return "";
                }
                // With no dates the element is written empty, so the setter below adds nothing
                // when it reads it back.
                if (this.DataZaplaty.Count == 0)
                {
                    return "";
                }

                if (DataZaplaty.Count == 1 && DataZaplaty[0].DATA != null)
                {
                    return DataZaplaty[0].DATA != null ? CConvert.NullableDateToString(DataZaplaty[0].DATA) : "";
                }
                else if (DataZaplaty.Count == 1)
                {
                    // A single entry with a null date still goes through DATA_2_XLS, so whatever
                    // that property produces for null is written out.
                    return DataZaplaty[0].DATA_2_XLS;
                }
                else if (DataZaplaty.Count > 1) 
                {
                    // Builds "a;" then "a;b;" for two dates; the final Substring drops the
                    // trailing semicolon, giving "a;b", and because this branch needs at least two
                    // entries there is always a semicolon to remove.
                    string strOut = "";
                    foreach (CDataPozycja item in DataZaplaty)
                    {
                        strOut = strOut + item.DATA_2_XLS + ";";
                    }
                    return strOut.Substring(0,strOut.Length-1);
                }

                return "<edytuj>";
            }
            set
            {
                // Parses the semicolon list back into CDataPozycja entries, each filled through
                // DATA_2_XLS.
                char[] chars = { ';' };
                // An empty string adds no entries; a string without semicolons yields exactly one
                // entry.
                if (value != "")
                {
                    Array arrayDaty = value.Split(chars);

                    for (int i = 0; i < arrayDaty.Length; i++)
                    {
                        string strData = arrayDaty.GetValue(i).ToString();
                        CDataPozycja dp = new CDataPozycja();
                        dp.DATA_2_XLS = strData;
                        // Entries are appended to whatever DataZaplaty already holds; the list is
                        // not cleared first, so setting the string twice doubles the dates.
                        this.DataZaplaty.Add(dp);
                    }
                }
            }
        }

        /// <summary>
        /// Payment dates of the document; the getter creates an empty list on first access,
        /// including after null was assigned, so callers never receive null.
        /// </summary>
        private List<CDataPozycja> m_listDataZaplaty = null;
        [System.Xml.Serialization.XmlIgnore]
        public List<CDataPozycja> DataZaplaty
        {
            get { if (m_listDataZaplaty == null) { m_listDataZaplaty = new List<CDataPozycja>(); } return m_listDataZaplaty; }
            set { m_listDataZaplaty = value; }
        }
        /// <summary>
        /// Array view of the payment dates: the getter returns a new array holding the same
        /// CDataPozycja references, so replacing array slots does not change the list but editing
        /// an item does.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CDataPozycja[] DataZaplaty2XML
        {
            get
            {
                CDataPozycja[] tab = new CDataPozycja[this.DataZaplaty.Count];
                this.DataZaplaty.CopyTo(tab);
                return tab;
            }
            set
            {
                // A null array leaves the current dates untouched instead of clearing them.
                if (value == null)
                {
                    return;
                }
                CDataPozycja[] list = (CDataPozycja[])value;
                // Unlike the semicolon string setter, this one replaces the list contents rather
                // than appending to them.
                this.DataZaplaty.Clear();
                foreach (CDataPozycja item in list)
                {
                    this.DataZaplaty.Add(item);
                }
            }
        }

        private string m_strNazwaTowaru = "";
        ///<summary>Nazwa towaru/usługi dokumentu wydatku</summary>
        [System.Xml.Serialization.XmlElementAttribute("NAZWA_TOWARU")]
        public string NAZWA_TOWARU
        {
            get { return m_strNazwaTowaru; }
            set { m_strNazwaTowaru = value; }
        }

        /// <summary>
        /// Clears the cross-financing flag on task headers, task subtotals, the all-tasks total,
        /// the indirect header and subtotal and the final summary. Because it runs inside getters,
        /// just reading the flag on such a row permanently changes the stored value.
        /// </summary>
        private void ZerujFlageCross()
        {
            if (FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || FLAGA_ZADANIE || FLAGA_PODSUMOWANIE 
                || FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE || FLAGA_ZADANIE_PODSUMOWANIE||FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH)
            {
                m_bCrossFinancing = false;
            }
        }
        /// <summary>
        /// Cross-financing marker; only document rows keep it, and it decides whether their
        /// qualified amount goes into the cross-financing row of the financial progress.
        /// </summary>
        private bool m_bCrossFinancing = false;
        ///<summary>Czy sprawa cross-financing</summary>
        [System.Xml.Serialization.XmlElementAttribute("CROSS_FINANCING")]
        public bool CROSS_FINANCING
        {
            get
            {
                // Resetting before returning makes a summary or header row always report false,
                // and the reset value is what gets serialized.
                ZerujFlageCross();
                return m_bCrossFinancing;
            }
            set { m_bCrossFinancing = value; }
        }

        /// <summary>
        /// Yes/no string form through CConvert; the getter applies the same reset as
        /// CROSS_FINANCING, while the setter stores without recalculating.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CROSS_FINANCING_2_XLS
        {
            get
            {
                ZerujFlageCross();
                return CConvert.BoolToString(m_bCrossFinancing);
            }
            set
            {
                m_bCrossFinancing = CConvert.StringToBool(value);
            }
        }

        /// <summary>
        /// Binding used by the form: reading goes through CROSS_FINANCING with its reset, and
        /// writing also recomputes the cross-financing total.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool CROSS_FINANCING_DLA_FORM
        {
            get 
            {
                return this.CROSS_FINANCING;
            }
            set
            {
                m_bCrossFinancing = value;
                // Recalculation must follow the assignment, because WyliczPodsumowanieCross reads
                // each row's flag, including this one, from the shared list.
                WyliczPodsumowanieCross();
            }
        }

        /// <summary>
        /// Row-level marker of a commissioned task; WyliczPodsumowanieZadaniaZlecone sums task
        /// documents carrying it, and those documents also stay in their own task's subtotal.
        /// </summary>
        private bool m_bZadaniaZlecone = false;
        ///<summary>Czy sprawa zadania zlecone</summary>
        [System.Xml.Serialization.XmlElementAttribute("ZADANIA_ZLECONE")]
        public bool ZADANIA_ZLECONE
        {
            get { return m_bZadaniaZlecone; }
            set { m_bZadaniaZlecone = value; }
        }

        /// <summary>
        /// Form binding for ZADANIA_ZLECONE; writing also rebuilds the commissioned-task subtotal.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ZADANIA_ZLECONE_DLA_FORM
        {
            get 
            {
                return this.ZADANIA_ZLECONE;
            }
            set
            {
                m_bZadaniaZlecone = value;
                WyliczPodsumowanieZadaniaZlecone();
            }
        }

        ///<summary>Gdy to jest zadani zlecone, i nie należy ich wliczać do sumy</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ZADANIA_ZLECONE_2_XLS
        {
            get { return CConvert.BoolToString(m_bZadaniaZlecone); }
            set
            {
                m_bZadaniaZlecone = CConvert.StringToBool(value);
            }
        }

        /// <summary>
        /// True for task headers, task subtotals and the all-tasks total; together with
        /// JestPodsumowaniem it decides which rows hide netto, brutto and the document date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool FLAGA_NAGLOWEK
        {
            get
            {
                return this.FLAGA_ZADANIE_PODSUMOWANIE
                    || this.FLAGA_ZADANIE
                    || this.FLAGA_ZADANIE_PODSUMOWANIE_WSZYSTKICH;
            }
        }


        /// <summary>
        /// Netto amount; the typed setter turns null into 0 via Convert.ToDecimal, so clearing the
        /// cell stores zero rather than an empty value.
        /// </summary>
        private decimal m_dKwotaNetto = Convert.ToDecimal(0);
        ///<summary>Kwota netto</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<decimal> KWOTA_NETTO
        {
            get
            {
                // The field keeps its value on header and summary rows; only the grid view is
                // blanked.
                if (FLAGA_NAGLOWEK || JestPodsumowaniem)
                {
                    return null;
                }
                return m_dKwotaNetto;
            }
            set
            {
                m_dKwotaNetto = Convert.ToDecimal(value);
            }
        }
        /// <summary>
        /// Serializes the raw field, so header and summary rows still write a number even though
        /// the typed getter returns null for them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KWOTA_NETTO")]
        public string KWOTA_NETTO_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dKwotaNetto);
            }
            set
            {
                m_dKwotaNetto = CConvert.StringToDecimal(value);
            }
        }


        /// <summary>
        /// Brutto amount with the same rules as netto: null stored as 0, hidden on header and
        /// summary rows, raw value serialized. Changing it triggers no recalculation.
        /// </summary>
        private decimal m_dKwotaBrutto = Convert.ToDecimal(0);
        ///<summary>Kwota brutto</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<decimal> KWOTA_BRUTTO
        {
            get
            {
                if (FLAGA_NAGLOWEK || JestPodsumowaniem)
                {
                    return null;
                }
                return m_dKwotaBrutto;
            }
            set
            {
                m_dKwotaBrutto = Convert.ToDecimal(value);
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("KWOTA_BRUTTO")]
        public string KWOTA_BRUTTO_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dKwotaBrutto);
            }
            set
            {
                m_dKwotaBrutto = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Qualified amount: visible on document rows and on every subtotal and total row, and null
        /// on task and indirect-cost headers. Assigning null stores 0.
        /// </summary>
        private decimal m_dKwotaKwal = Convert.ToDecimal(0);
        ///<summary>Kwota kwalifikowana</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<decimal> KWOTA_KWAL
        {
            get
            {
                // Indirect subtotal and final summary are handled first, so their recalculated
                // totals are always shown.
                if (FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE || FLAGA_PODSUMOWANIE)
                {
                    return m_dKwotaKwal; // gdy jest pośredni to odblokowanie, jeśli pośredni to pokaż!
                }
                else
                {
                    if (FLAGA_ZADANIE || FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE || FLAGA_PODSUMOWANIE)
                    {
                        return null;
                    }
                    return m_dKwotaKwal;
                }
            }
            set
            {
                // The recalculation order matters: task and indirect subtotals are refreshed
                // before WyliczPodsumowanieWszystkich adds up those subtotal rows, so the overall
                // total uses current values.
                m_dKwotaKwal = Convert.ToDecimal(value);
                // This step returns immediately unless the edited row is a task document, so
                // editing another row type does not refresh any task subtotal or the all-tasks
                // subtotal.
                this.WyliczPodsumowanieZadania();
                this.WyliczPodsumowaniePosrednich();
                this.WyliczPodsumowanieWszystkich();
                this.WyliczPodsumowanieZadaniaZlecone();
                this.WstawDoZrodelFinansowania();
                this.WyliczPodsumowanieCross();
            }
        }

        /// <summary>
        /// Runs the same recalculation chain as the qualified-amount setter without changing any
        /// value, for use after data was loaded through the string properties. Task subtotals are
        /// refreshed only if this row is a task document.
        /// </summary>
        public void RefreshData()
        {
            this.WyliczPodsumowanieZadania();
            this.WyliczPodsumowaniePosrednich();
            this.WyliczPodsumowanieWszystkich();
            this.WyliczPodsumowanieZadaniaZlecone();
            this.WstawDoZrodelFinansowania();
            this.WyliczPodsumowanieCross();
        }

        /// <summary>
        /// Sums the qualified amount of every task and indirect-cost document row per
        /// funding-source code and writes the five totals into the parent's funding-source rows.
        /// For example, task documents BP 100 and BP 50 plus an indirect document JST 20 give BP
        /// 150, JST 20 and 0 for the other three.
        /// </summary>
        public void WstawDoZrodelFinansowania()
        {
            decimal dBP = new decimal(0);
            decimal dJST = new decimal(0);
            decimal dFP = new decimal(0);
            decimal dPFRON = new decimal(0);
            decimal dPRYW = new decimal(0);
            int i = 0;
            
            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                // Header and summary rows are skipped even if they carry a funding-source code, so
                // no amount is counted twice.
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || item.FLAGA_ZADANIE_DOKUMENT)
                {
                    // Codes are compared with exact, case-sensitive string equality; a row with an
                    // empty or unknown code adds to none of the totals.
                    if (item.ZRODLA_FINANSOWANIA == ZRODLA_FINANSOWANIA_BP)
                    {
                        dBP = dBP + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                    if (item.ZRODLA_FINANSOWANIA == ZRODLA_FINANSOWANIA_JST)
                    {
                        dJST = dJST + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                    if (item.ZRODLA_FINANSOWANIA == ZRODLA_FINANSOWANIA_FP)
                    {
                        dFP = dFP + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                    if (item.ZRODLA_FINANSOWANIA == ZRODLA_FINANSOWANIA_PFRON)
                    {
                        dPFRON = dPFRON + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                    if (item.ZRODLA_FINANSOWANIA == ZRODLA_FINANSOWANIA_PRYW)
                    {
                        dPRYW = dPRYW + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                    i++;
                }
            }

            // All five rows are overwritten every time, so a source with no documents is reset to
            // 0 rather than keeping an old value.
            CZrodlaFinansowaniaPozycja cZroBP = this.PARENT.DajWierszBP();
            cZroBP.WARTOSC_OKRES_ROZLICZENIOWY = dBP;

            CZrodlaFinansowaniaPozycja cZroBJS = this.PARENT.DajWierszBJS();
            cZroBJS.WARTOSC_OKRES_ROZLICZENIOWY = dJST;

            CZrodlaFinansowaniaPozycja cZroFP = this.PARENT.DajWierszFP();
            cZroFP.WARTOSC_OKRES_ROZLICZENIOWY = dFP;

            CZrodlaFinansowaniaPozycja cZroPFRON = this.PARENT.DajWierszPFRON();
            cZroPFRON.WARTOSC_OKRES_ROZLICZENIOWY = dPFRON;

            CZrodlaFinansowaniaPozycja cZroPRW = this.PARENT.DajWierszPRW();
            cZroPRW.WARTOSC_OKRES_ROZLICZENIOWY = dPRYW;
        }


        //
        //Cross Financing
        //
        private void WyliczPodsumowanieCross()
        {
            // Sums the qualified amounts of document rows flagged as cross-financed and stores the
            // result in the parent's cross-financing financial-progress row, replacing the
            // previous value.
            decimal dWyliczoneCross = new decimal(0);

            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || item.FLAGA_ZADANIE_DOKUMENT)
                {
                    if (item.CROSS_FINANCING) // c-financing
                    {
                        dWyliczoneCross = dWyliczoneCross + Convert.ToDecimal(item.KWOTA_KWAL);
                    }
                }
            }

            CPostepFinansowyPozycja cWierszVAT = this.PARENT.DajWierszPostepFinansowy_Cross();
            cWierszVAT.WYDATKI_OKRES = dWyliczoneCross;
        }

        //
        //Dane do podsumowań - tabelka Postep Finansowy Kolumna 3
        //
        private void WyliczPodsumowanieWszystkich()
        {
            // Rebuilds the overall total from task subtotals and the indirect-cost subtotal,
            // leaving out rows flagged as the commissioned-task subtotal. It works on the raw
            // fields, so the typed getters' hiding has no effect. Only the VAT total, not the
            // qualified amount, is copied to the financial-progress VAT row.
            CZestawienieDokumentowPozycja cWiersPodsumowanie = this.PARENT.DajWierszZestawienieDokumentowPodsumowanieWszystkich();
            // The target is zeroed first so that repeated calls recompute the total instead of
            // adding to it.
            cWiersPodsumowanie.m_dKwotaKwal = new decimal(0);
            cWiersPodsumowanie.m_dKwotaVAT = new decimal(0);
            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE_PODSUMOWANIE || item.FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE)
                {
                    if (!item.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                    {
                        cWiersPodsumowanie.m_dKwotaKwal = cWiersPodsumowanie.m_dKwotaKwal + item.m_dKwotaKwal;
                        cWiersPodsumowanie.m_dKwotaVAT = cWiersPodsumowanie.m_dKwotaVAT + item.m_dKwotaVAT;
                    }
                }
            }
            // Example: task subtotals with VAT 69 and an indirect subtotal with VAT 9.2 write 78.2
            // to the VAT row.
            CPostepFinansowyPozycja cWierszVAT = this.PARENT.DajWierszPostepFinansowy_VAT();
            cWierszVAT.WYDATKI_OKRES = cWiersPodsumowanie.m_dKwotaVAT;
        }

        //
        //Dane do podsumowań - tabelka Postep Finansowy Kolumna 2
        //
        public void WyliczPodsumowaniePosrednich()
        {
            // Adds the VAT and qualified amount of every indirect-cost document row into the
            // indirect-cost subtotal row, then copies the qualified total to the parent's
            // indirect-cost financial-progress row.
            CZestawienieDokumentowPozycja cWiersPodsumowanie = this.PARENT.DajWierszZestawienieDokumentowPodsumowaniePosrednich();
            cWiersPodsumowanie.m_dKwotaKwal = new decimal(0);
            cWiersPodsumowanie.m_dKwotaVAT = new decimal(0);
            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                if (item.FLAGA_KOSZTY_POSREDNIE_DOKUMENT && !item.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE)
                {
                    cWiersPodsumowanie.m_dKwotaVAT = cWiersPodsumowanie.m_dKwotaVAT + item.m_dKwotaVAT;
                    cWiersPodsumowanie.m_dKwotaKwal = cWiersPodsumowanie.m_dKwotaKwal + item.m_dKwotaKwal;
                }
            }

            CPostepFinansowyPozycja cWFin = this.PARENT.DajWierszPostepFinansowy_KosztyPosrednie();
            cWFin.WYDATKI_OKRES = Convert.ToDecimal(cWiersPodsumowanie.m_dKwotaKwal);
        }

        //
        //Podsumowanie zadań zleconych
        //
        public void WyliczPodsumowanieZadaniaZlecone()
        {
            // Adds the qualified amount and VAT of every task document marked ZADANIA_ZLECONE into
            // the commissioned-task subtotal row. Nothing is pushed to the financial progress from
            // here.
            CZestawienieDokumentowPozycja cWiersPodsumowanie = this.PARENT.DajWierszZadaniaZleconePodsumowanie();
            cWiersPodsumowanie.m_dKwotaKwal = new decimal(0);
            cWiersPodsumowanie.m_dKwotaVAT = new decimal(0);
            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE_DOKUMENT && item.ZADANIA_ZLECONE)
                {
                    cWiersPodsumowanie.m_dKwotaKwal += item.m_dKwotaKwal;
                    cWiersPodsumowanie.m_dKwotaVAT += item.m_dKwotaVAT;
                }
            }
        }

        //
        // EKRAN KOSZTÓW :: Tabelka 1 :: Dane do podsumowań - tabelka Postep Finansowy Kolumna 1.
        // Niech sie sumuje na pozycjach dokumentach, co potem będzie można pokazać.
        //
        private void WyliczPodsumowanieZadania()
        {
            // Recomputes the subtotal of the task that contains this document row, then rebuilds
            // the all-tasks subtotal from every task subtotal row. Other row types return at once.
            if (!this.FLAGA_ZADANIE_DOKUMENT)
            {
                return;
            }
            // If this row is not in the parent list, IndexOf gives -1, both searches are skipped
            // and the method returns at the iIndexDo check.
            int iIndexBiezaco = this.PARENT.ZestawienieDokumentow.IndexOf(this);
            int iIndexOdKogo = 0;
            // The backward search stops before index 0, but iIndexOdKogo already defaults to 0, so
            // a header at position 0, or no header at all, makes the range start at the first row.
            for (int i = iIndexBiezaco; i > 0; i--) // szukanie zadania
            {
                CZestawienieDokumentowPozycja cTego = PARENT.ZestawienieDokumentow[i];
                if (cTego.FLAGA_ZADANIE)
                {
                    iIndexOdKogo = i; // tu zadanie WNIOSEK -> ZADANIE
                    break;
                }
            }

            // szukanie gdzie akurat to zadanie jest podsumowywane, aby zsumować wszystko co poniżej
            int iIndexDo = 0;
            CZestawienieDokumentowPozycja cWierszPodsumowania = null;
            // The forward search starts at this row and takes the first task subtotal below it; a
            // document at index 0 fails the j > 0 test and ends up in the early return.
            for (int j = iIndexBiezaco; j > 0 && j < this.PARENT.ZestawienieDokumentow.Count; j++)
            {
                cWierszPodsumowania = this.PARENT.ZestawienieDokumentow[j];
                if (cWierszPodsumowania.FLAGA_ZADANIE_PODSUMOWANIE)
                {
                    iIndexDo = j;// tu zamknięcie zadania WNIOSEK -> ZADANIE
                    break;
                }
            }
            // iIndexDo stays 0 when no task subtotal follows the document, and then no total is
            // touched.
            if (iIndexDo == 0)
                return; // dokument poza zadaniem - brak wiersza podsumowania

            cWierszPodsumowania.m_dKwotaKwal = 0;
            cWierszPodsumowania.m_dKwotaVAT = 0;
            // The range runs from the header row inclusive to the subtotal row exclusive, so every
            // row in between is added, including the header's own stored amounts that its getters
            // hide.
            for (int z = iIndexOdKogo; z < iIndexDo; z++) // suma pozycji pod zadaniem
            {
                CZestawienieDokumentowPozycja cTegoPod = PARENT.ZestawienieDokumentow[z];
                cWierszPodsumowania.m_dKwotaKwal = cWierszPodsumowania.m_dKwotaKwal + cTegoPod.m_dKwotaKwal;
                // VAT is rounded per row to two places with Math.Round's default half-to-even
                // rule, for example 1.005 + 1.005 gives 1.00 + 1.00 = 2.00 instead of 2.01, while
                // the qualified amount is added unrounded.
                cWierszPodsumowania.m_dKwotaVAT = cWierszPodsumowania.m_dKwotaVAT + Math.Round(cTegoPod.m_dKwotaVAT, 2);
            }

            CZestawienieDokumentowPozycja cWiersPodsumowaniePierwotny = PARENT.ZestawienieDokumentow[iIndexOdKogo];
            // The task header's OPIS selects the financial-progress row; when none is found, the
            // task subtotal is still stored but the progress table is not updated.
            CPostepFinansowyPozycja cWierszDoPodsumowan=this.PARENT.DajWierszPostepFinansowy_Zadanie(cWiersPodsumowaniePierwotny.OPIS);
            if (cWierszDoPodsumowan != null)
            {
                cWierszDoPodsumowan.WYDATKI_OKRES = cWierszPodsumowania.m_dKwotaKwal;
            }


            // drugie - podsumowanie wszystkich zadan
            CZestawienieDokumentowPozycja cWiersPodsumowanie = this.PARENT.DajWierszZestawienieDokumentowPodsumowanieZadan();
            // The all-tasks subtotal is rebuilt from scratch using each task subtotal's stored
            // amount, so subtotals of tasks that were not edited take part with whatever values
            // they already hold.
            cWiersPodsumowanie.m_dKwotaKwal = 0;
            cWiersPodsumowanie.m_dKwotaVAT = 0;
            foreach (CZestawienieDokumentowPozycja item in this.PARENT.ZestawienieDokumentow)
            {
                if (item.FLAGA_ZADANIE_PODSUMOWANIE)
                {
                    cWiersPodsumowanie.m_dKwotaKwal = cWiersPodsumowanie.m_dKwotaKwal + item.m_dKwotaKwal;
                    cWiersPodsumowanie.m_dKwotaVAT = cWiersPodsumowanie.m_dKwotaVAT + Math.Round(item.m_dKwotaVAT, 2);
                }
            }
        }

        /// <summary>
        /// String form used by XML; its setter stores the parsed amount without running the
        /// recalculation chain that the typed setter runs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KWOTA_KWAL")]
        public string KWOTA_KWAL_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dKwotaKwal);
            }
            set
            {
                m_dKwotaKwal = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// True for the indirect header, the indirect subtotal, the final summary and the
        /// commissioned-task subtotal. Task headers and task subtotals are covered by
        /// FLAGA_NAGLOWEK instead, so the visibility checks test both.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        ///<summary>Czy dany wiersz powinien być traktoway jako podsumowanie</summary>
        public bool JestPodsumowaniem
        {
            get
            {
                return this.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || this.FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE
                || this.FLAGA_PODSUMOWANIE || this.FLAGA_ZADANIA_ZLECONE_PODSUMOWANIE;
            }
        }
        /// <summary>
        /// VAT amount; the getter returns null only on task and indirect-cost headers, and
        /// assigning null stores 0.
        /// </summary>
        private decimal m_dKwotaVAT = Convert.ToDecimal(0);
        ///<summary>Kwota VAT</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<decimal> KWOTA_VAT
        {
            get
            {
                if (FLAGA_KOSZTY_POSREDNIE_PODSUMOWANIE || FLAGA_PODSUMOWANIE)
                {
                    return m_dKwotaVAT; // gdy jest pośredni to odblokowanie, jeśli pośredni to pokaż!
                }
                else
                {
                    if (FLAGA_ZADANIE || FLAGA_KOSZTY_POSREDNIE_NAGLOWEK)
                    {
                        return null;
                    }
                    return m_dKwotaVAT;
                }
            }
            set
            {
                // VAT does not affect funding sources or cross-financing, so only the four
                // subtotal steps run, in the same order as for the qualified amount.
                m_dKwotaVAT = Convert.ToDecimal(value);
                this.WyliczPodsumowanieZadania();
                this.WyliczPodsumowaniePosrednich();
                this.WyliczPodsumowanieWszystkich();
                this.WyliczPodsumowanieZadaniaZlecone();
            }
        }

        /// <summary>
        /// Serializes the raw VAT field whatever the row type; its setter does not recalculate.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KWOTA_VAT")]
        public string KWOTA_VAT_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dKwotaVAT);
            }
            set
            {
                m_dKwotaVAT = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Funding-source code of a document row; only values equal to one of the five codes below
        /// are counted by WstawDoZrodelFinansowania.
        /// </summary>
        private string m_strZrodlaFinansowania = "";
        ///<summary>Źródła finansowania wydatku</summary>
        [System.Xml.Serialization.XmlElementAttribute("ZRODLA_FINANSOWANIA")]
        public string ZRODLA_FINANSOWANIA
        {
            get { return m_strZrodlaFinansowania; }
            set { m_strZrodlaFinansowania = value; }
        }

        /// <summary>
        /// Codes compared against ZRODLA_FINANSOWANIA; each one maps to a single funding-source row
        /// of the parent.
        /// </summary>
        private static string ZRODLA_FINANSOWANIA_BP = "BP";
        private static string ZRODLA_FINANSOWANIA_JST = "JST";
        private static string ZRODLA_FINANSOWANIA_FP = "FP";
        private static string ZRODLA_FINANSOWANIA_PFRON = "PFRON";
        private static string ZRODLA_FINANSOWANIA_PRYW = "PRYW";

        /// <summary>
        /// Form binding for the funding source; writing it also recomputes all five funding-source
        /// totals, which the plain ZRODLA_FINANSOWANIA setter does not do.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>Źródła finansowania wydatku</summary>
        public string ZRODLA_FINANSOWANIA_DLA_FORM
        {
            get
            {
                return m_strZrodlaFinansowania;
            }
            set
            {
                this.m_strZrodlaFinansowania=value;
                this.WstawDoZrodelFinansowania();
            }
        }
        /// <summary>Kolor sekcji</summary>
        public static Color ZADANIE_KOLOR = Color.LightGray;
        /// <summary>Kolor sekcji</summary>
        public static Color ZADANIE_PODSUMOWANIE_KOLOR = Color.LightSkyBlue;
        /// <summary>Kolor sekcji</summary>
        public static Color ZADANIE_PODSUMOWANIE_WSZYSTKICH_KOLOR = Color.SkyBlue;
        /// <summary>Kolor sekcji</summary>
        public static Color KOSZTY_POSREDNIE_NAGLOWEK_KOLOR = CZestawienieDokumentowPozycja.ZADANIE_KOLOR;
        /// <summary>Nazwa sesji koszty pośrednie</summary>
        public static string OPIS_KOSZTY_POSREDNIE_NAGLOWEK = "Koszty pośrednie";
        /// <summary>Kolor sekcji</summary>
        public static Color KOSZTY_POSREDNIE_PODSUMOWANIE_KOLOR = CZestawienieDokumentowPozycja.ZADANIE_PODSUMOWANIE_WSZYSTKICH_KOLOR;
        /// <summary>Kolor sekcji</summary>
        public static Color PODSUMOWANIE_KOLOR = Color.LightGreen;
        /// <summary>Kolor sekcji</summary>
        public static Color ZADANIA_ZLECONE_KOLOR = Color.Beige;

        /// <summary>
        /// Item number written to XML for reports; it is stored separately from LP_DOK, which
        /// reuses TRESC.
        /// </summary>
        private string m_strLPRaport = "";
        ///<summary>Lp dla raportu, pomimo że tak zwane "lp" nie istnieje</summary>
        [System.Xml.Serialization.XmlElementAttribute("LP_DLA_RAPORT")]
        public string LP_DLA_RAPORT
        {
            get { return m_strLPRaport; }
            set { m_strLPRaport = value; }
        }

        /// <summary>
        /// Zwraca czy wiersz kwalifikuje sie do exportu do Excela.
        /// </summary>
        /// <returns>TRUE jeśli tak - wiersz dłączony z excelem</returns>
        public bool EksportujDoExcela()
        {
            // Only task headers, task documents, the indirect header and indirect documents are
            // exported; every subtotal and summary row returns false.
            if (this.FLAGA_ZADANIE || this.FLAGA_ZADANIE_DOKUMENT
                || this.FLAGA_KOSZTY_POSREDNIE_NAGLOWEK || this.FLAGA_KOSZTY_POSREDNIE_DOKUMENT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The value is always taken from the parent's ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA, and it is
        /// false for a row with no parent. The empty setter lets XmlSerializer write the element,
        /// which it does only for properties with a public setter, while a value read back is
        /// discarded.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RPW_FLAGA")]
        public bool RPW_FLAGA
        { 
            get
            {
                if (this.PARENT != null && this.PARENT.ZESTAWIENIE_DOKUMENTOW_RPW_FLAGA)
                {
                    return true;
                }
                return false;
            }
            set
            { }
        }
        /// <summary>
        /// Zwraca LP dla dokumentu
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LP_DOK
        {
            // Item number shown for document rows only; it shares the TRESC field, so the setter
            // changes TRESC on any row type while the getter returns empty for non-document rows.
            get
            {
                if (this.FLAGA_KOSZTY_POSREDNIE_DOKUMENT || this.FLAGA_ZADANIE_DOKUMENT)
                {
                    return this.m_strTrescWiersza;
                }
                return "";
            }
            set
            {
                this.m_strTrescWiersza = value;
            }
        }

        /// <summary>
        /// Deep copy made by a BinaryFormatter round trip through memory: serializable objects
        /// reachable from this row are duplicated rather than shared, and Serialize throws
        /// SerializationException if any reachable object's type is not marked serializable.
        /// </summary>
        public override object Clone()
        {
            object cNowy;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                serializer.Serialize(stream, this);
                stream.Position = 0;
                cNowy = serializer.Deserialize(stream);
            }
            return cNowy;
        }
    }
}
