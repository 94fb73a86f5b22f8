/*
 * Holds the data and checks for the physical-progress parts 1A, 1B and 6 of attachment 2 of a
 * CWniosek. Parts 1A and 1B each keep one Mr row and one Mp row, plus a "Kontynuują" KMO that is
 * split into separate K, M and O XML elements. Part 6 rows are built from an XSD and XML
 * dictionary embedded in the assembly, and users can add extra rows, which have priority and
 * action 0. Which part 6 rows are visible follows an action code of the form "Dg.N.…". The
 * SprawdzZalacznik methods add CError entries to the caller's bledy list, and each Create…Copy
 * method pairs with a Recover…FromCopy method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Xml.Serialization;
using OMErrorHelper;

namespace GWOPObj
{
    public partial class CWniosek
    {
        #region Załącznik nr 2 - Postęp rzeczowy - 1B

        /// <summary>
        /// Załącznik nr 2 - Postęp rzeczowy - 1B - Kontynuują
        /// </summary>
        [XmlIgnore]
        public KMO Zal2_1b_Kontynuuja
        {
            // The K, M and O wrapper properties below read and write through this field, so the
            // XML values and this KMO are one and the same data.
            get { return m_Zal2_1b_Kontynuuja; }
            set { m_Zal2_1b_Kontynuuja = value; }
        }

        /// <summary>
        /// The wrapper splits the KMO into three flat XML elements, one each for K, M and O,
        /// because the KMO itself is marked XmlIgnore.
        /// </summary>
        [XmlElement("ZAL2_1B_KONTYNUUJA_K")]
        public uint? Zal2_1b_Kontynuuja_K
        {
            get { return m_Zal2_1b_Kontynuuja.K; }
            set { m_Zal2_1b_Kontynuuja.K = value; }
        }
        [XmlElement("ZAL2_1B_KONTYNUUJA_M")]
        public uint? Zal2_1b_Kontynuuja_M
        {
            get { return m_Zal2_1b_Kontynuuja.M; }
            set { m_Zal2_1b_Kontynuuja.M = value; }
        }
        [XmlElement("ZAL2_1B_KONTYNUUJA_O")]
        public uint? Zal2_1b_Kontynuuja_O
        {
            get { return m_Zal2_1b_Kontynuuja.O; }
            set { m_Zal2_1b_Kontynuuja.O = value; }
        }

        [XmlElement("ZAL2_1B_KOMENTARZ")]
        public string Zal2_1b_Komentarz
        {
            get { return m_Zal2_1b_Komentarz; }
            set { m_Zal2_1b_Komentarz = value; }
        }

        private void InicjujZalacznik2_1b()
        {
            // Clearing first means a repeated call still leaves exactly two rows: Mr first, then
            // Mp. DajWiersz_Zal2_1b_byOkres and SprawdzZalacznik2_1b look these rows up by their
            // period.
            Pozycje_Zal2_1b.Clear();
            Pozycje_Zal2_1b.Add(new CZal2_1bPozycja(Zal2_Okres.Mr, this));
            Pozycje_Zal2_1b.Add(new CZal2_1bPozycja(Zal2_Okres.Mp, this));
        }

        /// <summary>
        /// Metoda wyszukuje pozycje na podstawie okresu.
        /// </summary>
        /// <param name="okres">Okres pozycji (Mr lub Mp).</param>
        /// <returns></returns>
        public CZal2_1bPozycja DajWiersz_Zal2_1b_byOkres(Zal2_Okres okres)
        {
            // Searches m_list_zal2_1b directly and returns the first row whose Okres matches.
            // Returns null when no row has that period.
            foreach (CZal2_1bPozycja poz in m_list_zal2_1b)
            {
                if (poz.Okres == okres) return poz;
            }
            return null;
        }

        private void SprawdzZalacznik2_1b(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            const string form = "labelError1B";
            const string prefix = "POSTĘP RZECZOWY: ";
            const string PREFIX1 = "1: ";
            const string MRMP = "Liczba osób dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w kolumnie '{0}/{1}'.";
            string komunikat = null;

            // Both rows are dereferenced below without a null check, so this method needs
            // InicjujZalacznik2_1b (or loaded XML) to have supplied both an Mr row and an Mp row.
            CZal2_1bPozycja mr = DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mr);
            CZal2_1bPozycja mp = DajWiersz_Zal2_1b_byOkres(Zal2_Okres.Mp);

            #region Rozpoczęły >= powróciły po zakończeniu + powróciły po przerwaniu

            // The values are uint? lifted operators. If any operand is null, the sum is null and
            // the comparison is false, so empty cells never raise this error. Example: 3 + 2 > 4
            // adds the error.
            if (mp.Powrocily_PoZakonczeniu_O + mp.Powrocily_PoPrzerwaniu_O > mp.Rozpoczely_O)
            {
                komunikat = "Liczba osób, które rozpoczęły udział w projekcie musi być większa bądź równa sumie osób, które powróciły do projektu (Mp, 4) >= (Mp, 7) + (Mp, 10)";
                bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
            }

            if (mp.Powrocily_PoZakonczeniu_K + mp.Powrocily_PoPrzerwaniu_K > mp.Rozpoczely_K)
            {
                komunikat = "Liczba kobiet, które rozpoczęły udział w projekcie musi być większa bądź równa sumie kobiet, które powróciły do projektu (Mp, 2) >= (Mp, 5) + (Mp, 8)";
                bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
            }

            if (mp.Powrocily_PoZakonczeniu_M + mp.Powrocily_PoPrzerwaniu_M > mp.Rozpoczely_M)
            {
                komunikat = "Liczba mężczyzn, którzy rozpoczeli udział w projekcie musi być większa bądź równa sumie mężczyzn, którzy powrócili do projektu (Mp, 3) >= (Mp, 6) + (Mp, 9)";
                bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
            }

            #endregion

            #region Wartości Mp nie mogą być mniejsze od wartości Mr

            // The three arrays are matched by index: kolumny[i] names the column whose Mr and Mp
            // KMO values sit at the same index i.
            string[] kolumny = { "rozpoczęły", "powróciły po zakończeniu", "powróciły po przerwaniu", "zakończyły", "przerwały" };
            KMO[] wartosciMr = { mr.Rozpoczely, mr.Powrocily_PoZakonczeniu, mr.Powrocily_PoPrzerwaniu, mr.Zakonczyly, mr.Przerwaly };
            KMO[] wartosciMp = { mp.Rozpoczely, mp.Powrocily_PoZakonczeniu, mp.Powrocily_PoPrzerwaniu, mp.Zakonczyly, mp.Przerwaly };

            for (int i = 0; i < kolumny.Length; i++)
            {
                // A comparison with a null side is false, so only filled pairs are checked.
                // Example: Mr rozpoczęły K = 5 and Mp K = 4 gives the message for column
                // 'rozpoczęły/K'.
                if (wartosciMp[i].K < wartosciMr[i].K)
                {
                    komunikat = string.Format(MRMP, kolumny[i], "K");
                    bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
                }
                if (wartosciMp[i].M < wartosciMr[i].M)
                {
                    komunikat = string.Format(MRMP, kolumny[i], "M");
                    bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
                }
                if (wartosciMp[i].O < wartosciMr[i].O)
                {
                    komunikat = string.Format(MRMP, kolumny[i], "Ogółem");
                    bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
                }
            }

            #endregion

            #region Wypełnienie wszystkich pól

            // The completeness check runs only when Zal2_Dostepne_1B is true. It covers the
            // Kontynuuja KMO and every KMO returned by each row's DajKMO.
            if (Zal2_Dostepne_1B)
            {
                var kmos = new List<KMO>();
                kmos.Add(Zal2_1b_Kontynuuja);
                foreach (CZal2_1bPozycja poz in Pozycje_Zal2_1b)
                {
                    foreach (KMO kmo in poz.DajKMO())
                    {
                        kmos.Add(kmo);
                    }
                }

                foreach (var kmo in kmos)
                {
                    // A KMO counts as complete only when all three of K, M and O have values. The
                    // first incomplete one adds a single error, and the break stops the loop, so
                    // at most one such error is reported.
                    if (kmo.K.HasValue && kmo.M.HasValue && kmo.O.HasValue)
                        continue;

                    komunikat = "Nie wszystkie pola zostały wypełnione.";
                    bledy.Add(new CError(form, komunikat, prefix + PREFIX1 + komunikat, typeZalacznik2Form));
                    break;
                }
            }

            #endregion
        }

        public void CreateZal21bCopy()
        {
            // The copy field is passed by ref so the helper can replace it. RecoverZal21bFromCopy
            // later uses the same field as its source and writes back into m_list_zal2_1b.
            OBJHelper.CreateListCopy(Pozycje_Zal2_1b, ref m_list_zal2_1b_kopia);
        }
        public void RecoverZal21bFromCopy()
        {
            OBJHelper.RecoverList(Pozycje_Zal2_1b_Kopia, ref m_list_zal2_1b);
        }

        #endregion

        #region XML

        /// <summary>
        /// Załącznik nr 2 - Postęp rzeczowy - 6
        /// </summary>
        [XmlIgnore] //nie mogę użyć oryginału bo potrzebuję większej kontroli
        public List<CZal2_6Pozycja> Pozycje_Zal2_6
        {
            get
            {
                // Created lazily, so the getter never returns null. A null stored by the setter is
                // replaced by an empty list on the next read.
                if (m_list_zal2_6 == null) m_list_zal2_6 = new List<CZal2_6Pozycja>();
                return m_list_zal2_6;
            }
            set
            {
                m_list_zal2_6 = value;
            }
        }
        [XmlIgnore]
        public List<CZal2_6Pozycja> Pozycje_Zal2_6_Kopia
        {
            get
            {
                if (m_list_zal2_6_kopia == null) m_list_zal2_6_kopia = new List<CZal2_6Pozycja>();
                return m_list_zal2_6_kopia;
            }
            set
            {
                m_list_zal2_6_kopia = value;
            }
        }
        [XmlElement("ZAL2_6")]
        public CZal2_6Pozycja[] Pozycje_Zal2_6_2XML
        {
            get 
            {
                // Gives the serializer a new array filled from the live list, so changes to the
                // array do not change the list itself.
                CZal2_6Pozycja[] temp = new CZal2_6Pozycja[Pozycje_Zal2_6.Count];
                Pozycje_Zal2_6.CopyTo(temp);
                return temp; 
            }
            set 
            {
                // A null value leaves the current rows unchanged. Otherwise the list is rebuilt,
                // and each item gets PARENT set so every loaded row points back to this CWniosek.
                if (value == null) return;
                Pozycje_Zal2_6.Clear();
                foreach (var item in value)
                {
                    item.PARENT = this;
                    Pozycje_Zal2_6.Add(item);
                }
            }
        }
        
        #endregion

        #region Zmienne pomocnicze do widoczności pozycji

        [XmlIgnore]
        public List<CZal2_6Pozycja> Pozycje_Zal2_6_TylkoWidoczne { get { return m_Pozycje_Zal2_6_TylkoWidoczne; } }
        
        [XmlIgnore]
        public List<CZal2_6Pozycja> Pozycje_Zal2_6_Dodatkowe { get { return m_Pozycje_Zal2_6_Dodatkowe; } }
        #endregion

        #region XML

        [XmlElement("ZAL2_6_KOMENTARZ")]
        public string Zal2_6_Komentarz
        {
            get
            {
                return m_Zal2_6_Komentarz;
            }
            set
            {
                m_Zal2_6_Komentarz = value;
            }
        }

        [XmlElement("ZAL2_6_PRZYPIS2011")]
        public bool Zal2_6_Przypis2011
        {
            // The getter is worked out from the visible rows and does not read the field that the
            // setter writes. It is true when some visible row name ends in exactly one asterisk:
            // "A*" counts, "A**" does not.
            get
            {
                bool ret = false;
                foreach (var item in Pozycje_Zal2_6_TylkoWidoczne)
                {
                    ret = ret || (item.Nazwa.EndsWith("*") && !item.Nazwa.EndsWith("**") && !item.Nazwa.EndsWith("***") && !item.Nazwa.EndsWith("****"));
                }
                return ret;
            }
            set
            {
                m_Zal2_6_Przypis2011 = value;
            }
        }
        [XmlElement("ZAL2_6_PRZYPIS2010")]
        public bool Zal2_6_Przypis2010
        {
            // True when some visible row name ends in exactly two asterisks. For example, "A**"
            // counts but "A***" does not.
            get
            {
                bool ret = false;
                foreach (var item in Pozycje_Zal2_6_TylkoWidoczne)
                {
                    ret = ret || (item.Nazwa.EndsWith("**") && !item.Nazwa.EndsWith("***") && !item.Nazwa.EndsWith("****"));
                }
                return ret;
            }
            set
            {
                m_Zal2_6_Przypis2010 = value;
            }
        }
        [XmlElement("ZAL2_6_PRZYPISDO2012")]
        public bool Zal2_6_PrzypisDo2012
        {
            // True when some visible row name ends in exactly three asterisks. For example, "A***"
            // counts but "A****" does not.
            get
            {
                bool ret = false;
                foreach (var item in Pozycje_Zal2_6_TylkoWidoczne)
                {
                    ret = ret || (item.Nazwa.EndsWith("***") && !item.Nazwa.EndsWith("****"));
                }
                return ret;
            }
            set
            {
                m_Zal2_6_PrzypisDo2012 = value;
            }
        }
        [XmlElement("ZAL2_6_PRZYPISOD2012")]
        public bool Zal2_6_PrzypisOd2012
        {
            // True when some visible row name ends in four or more asterisks. Because
            // EndsWith("****") also matches longer runs, "A*****" counts too.
            get
            {
                bool ret = false;
                foreach (var item in Pozycje_Zal2_6_TylkoWidoczne)
                {
                    ret = ret || item.Nazwa.EndsWith("****");
                }
                return ret;
            }
            set
            {
                m_Zal2_6_PrzypisOd2012 = value;
            }
        }
        #endregion


        /// <summary>
        /// Wczytuje i zwraca takie pozycje 6 na podstawie słownika w Assembly.
        /// </summary>
        /// <returns>Pozycje szablonowe 6 nie przypisane do szablonu.</returns>
        public List<CZal2_6Pozycja> WczytajSlownik26()
        {
            var ret = new List<CZal2_6Pozycja>();
            Assembly asm = this.GetType().Assembly;
            DataSet ds = new DataSet();

            // The schema is read before the data so the DataSet columns get their types and
            // defaults from the XSD. That is what makes the int and bool casts below valid.
            using (System.IO.Stream schemaStream = asm.GetManifestResourceStream("GWOPObj.Pozycje.Zal2_6Pozycja.xsd"))
            {
                ds.ReadXmlSchema(schemaStream);
            }

            using (System.IO.Stream xmlStream = asm.GetManifestResourceStream("GWOPObj.Pozycje.Zal26.xml"))
            {
                ds.ReadXml(xmlStream);
            }

            // Each row of the "Pozycja" table becomes one new CZal2_6Pozycja, in table order.
            var dt = ds.Tables["Pozycja"];
            foreach (DataRow row in dt.Rows)
            {
                int priorytet = (int)row["Priorytet"];
                int dzialanie = (int)row["Dzialanie"];
                int lp = (int)row["Lp"];
                // Optional columns that are empty in the XML (DBNull) fall back to the column
                // DefaultValue declared in the XSD. Priorytet, Dzialanie, Lp and Nazwa have no
                // fallback and are cast directly.
                int wiersz = row["Wiersz"] != DBNull.Value ? (int)row["Wiersz"] : (int)dt.Columns["Wiersz"].DefaultValue;
                string nazwa = (string)row["Nazwa"];
                bool tylkoO = row["TylkoO"] != DBNull.Value ? (bool)row["TylkoO"] : (bool)dt.Columns["TylkoO"].DefaultValue;
                bool ogolemO = row["OgolemO"] != DBNull.Value ? (bool)row["OgolemO"] : (bool)dt.Columns["OgolemO"].DefaultValue;
                bool wartoscDoc = row["WartoscDoc"] != DBNull.Value ? (bool)row["WartoscDoc"] : (bool)dt.Columns["WartoscDoc"].DefaultValue;
                bool bezSRW = row["BezSRW"] != DBNull.Value ? (bool)row["BezSRW"] : (bool)dt.Columns["BezSRW"].DefaultValue;

                CZal2_6Pozycja p = new CZal2_6Pozycja(this);
                p.Priorytet = priorytet;
                p.Dzialanie = dzialanie;
                p.Lp = lp;
                p.Wiersz = wiersz;
                p.Nazwa = nazwa;
                p.TylkoO = tylkoO;
                p.BezSRW = bezSRW;
                p.OgolemO = ogolemO;
                p.WartoscDoc = wartoscDoc;
                // Dictionary rows start hidden and marked as not extra. Visibility is set
                // afterwards by Zalacznik2_6_UstawWidocznoscWierszy.
                p.Visible = false;
                p.Dodatkowe = false;
                ret.Add(p);
            }

            return ret;
        }

        private void InicjujZalacznik2_6()
        {
            // Replaces the whole list with a fresh dictionary load, so any rows present before,
            // extra rows included, are dropped.
            Pozycje_Zal2_6 = WczytajSlownik26();
        }

        /// <summary>
        /// Metoda wyszukuje pozycje na podstawie wiersza.
        /// </summary>
        /// <param name="wiersz">Wiersz pozycji w tabeli.</param>
        /// <returns></returns>
        public CZal2_6Pozycja DajWiersz_Zal2_6_byWiersz(int priorytet, int dzialanie, int lp, int wiersz)
        {
            // An empty keyword makes the overload below match on the four numbers alone.
            return DajWiersz_Zal2_6_byWiersz(priorytet, dzialanie, lp, wiersz, string.Empty);
        }
        public CZal2_6Pozycja DajWiersz_Zal2_6_byWiersz(int priorytet, int dzialanie, int lp, int wiersz, string keyword)
        {
            // Returns the first row whose four numbers match. With a non-empty keyword, the row's
            // Nazwa must also contain it, so rows sharing the same numbers can be told apart by
            // name. Returns null if nothing matches.
            foreach (CZal2_6Pozycja poz in m_list_zal2_6)
            {
                if (poz.Priorytet == priorytet && poz.Dzialanie == dzialanie && poz.Lp == lp && poz.Wiersz == wiersz)
                {
                    if (string.IsNullOrEmpty(keyword) || (!string.IsNullOrEmpty(keyword) && poz.Nazwa.Contains(keyword)))
                        return poz;
                }
            }
            return null;
        }


        private void SprawdzZalacznik2_6(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            const string form = "labelError6";
            const string prefix = "POSTĘP RZECZOWY: ";
            const string KOMETARZ = "Wartość w polu Mr Ogółem (6) nie może być większa od wartości w polu Mp Ogółem (9).Niezgodność w wierszu '{0}'";
            const string MRMP_PREFIX1 = "7: ";
            string komunikat = null;

            foreach (CZal2_6Pozycja p in Pozycje_Zal2_6)
            {
                var mr = p.Row.MrMp.Mr;
                var mp = p.Row.MrMp.Mp;
                string nazwa = p.Nazwa;

                #region Mr Ogółem (6) nie może być większa od Mp Ogółem (9)

                // Rows with priority 0 or action 0, such as the extra rows, are skipped, and both
                // O values must be present. Example: Mr O = 12 and Mp O = 10 adds the error naming
                // the row.
                if (p.Priorytet != 0 && p.Dzialanie != 0 && mp.O.Number != null && mr.O.Number != null && mp.O.Number.Value < mr.O.Number.Value)
                {
                    komunikat = string.Format(KOMETARZ, nazwa, "Ogółem");
                    bledy.Add(new CError(form, komunikat, prefix + MRMP_PREFIX1 + komunikat, typeZalacznik2Form));
                }

                #endregion

                #region Dodatkowe wiersze muszą posiadać wartości nazwy

                // Extra rows must have a name. The message identifies the row by its Lp, which is
                // its position among the extra rows.
                if (p.Dodatkowe && string.IsNullOrEmpty(p.Nazwa))
                {
                    komunikat = string.Format("Brak wartości w kolumnie '{0}' w wierszu nr {1}.", "Nazwa wskaźnika", p.Lp);
                    bledy.Add(new CError(form, komunikat, prefix + MRMP_PREFIX1 + komunikat, typeZalacznik2Form));
                }

                #endregion
            }

            #region Error   "Wypełnione załącznik 6"

            {
                var kmos = new List<Value6>();


                foreach (CZal2_6Pozycja poz in Pozycje_Zal2_6)
                {
                    // Only visible rows are checked for completeness, so hidden dictionary rows
                    // for other actions may stay empty.
                    if (poz.Visible)
                    {
                        foreach (Value6 kmo in poz.Row.GetFields(false))
                        {
                            kmos.Add(kmo);
                        }
                    }
                }

                foreach (var kmo in kmos)
                {
                    // A field counts as filled when its Text is non-empty. The first empty field
                    // adds one error and the break ends the scan.
                    if (!string.IsNullOrEmpty(kmo.Text))
                        continue;

                    komunikat = "Nie wszystkie pola zostały wypełnione.";
                    bledy.Add(new CError(form, komunikat, prefix + MRMP_PREFIX1 + komunikat, typeZalacznik2Form));
                    break;
                }
            }

            #endregion
        }

        #region Załącznik nr 6 - Postęp rzeczowy

        /// <summary>
        /// Metoda aktualizuje pole IsVisible w zależności od kodu Dg i N (priorytet i działanie).
        /// </summary>
        /// <param name="dzialanie">Kod działania w postaci "Dg.N.…". Dla pustego lub niepełnego kodu przyjmowane jest 0, 0.</param>        
        public void Zalacznik2_6_UstawWidocznoscWierszy(string dzialanie)
        {
            int priorytet = 0;
            int nr_dzialania = 0;

            // A null or empty code, or a code without two dots, falls back to priority 0 and
            // action 0. In that case the method also returns before the footnote assignments
            // below.
            if (string.IsNullOrEmpty(dzialanie))
            {
                Zalacznik2_6_UstawWidocznoscWierszy(priorytet, nr_dzialania);
                return;
            }

            // Example: "3.2.1" gives first = 1 and second = 3, so dg = "3" and n = "2", which
            // leads to priority 3 and action 2.
            int first = dzialanie.IndexOf('.');

            if (first < 0)
            {
                Zalacznik2_6_UstawWidocznoscWierszy(priorytet, nr_dzialania);
                return;
            }

            int second = dzialanie.IndexOf('.', first + 1);

            if (second < 0)
            {
                Zalacznik2_6_UstawWidocznoscWierszy(priorytet, nr_dzialania);
                return;
            }

            string dg = dzialanie.Substring(0, first);
            string n = dzialanie.Substring(first + 1, second - first - 1);

            // Convert.ToInt32 throws FormatException when a segment is not a number, including
            // when it is empty, as in ".2.1".
            priorytet = Convert.ToInt32(dg);
            nr_dzialania = Convert.ToInt32(n);

            Zalacznik2_6_UstawWidocznoscWierszy(priorytet, nr_dzialania);

            Zal2_6_Przypis2010 = Zal2_6_Przypis2011;
            Zal2_6_Przypis2011 = Zal2_6_Przypis2011;
            Zal2_6_PrzypisOd2012 = Zal2_6_PrzypisDo2012;
            Zal2_6_PrzypisDo2012 = Zal2_6_PrzypisDo2012;
        }

        private void Zalacznik2_6_UstawWidocznoscWierszy(int priorytet, int dzialanie)
        {
            // The visible list is rebuilt from scratch each time, so it always reflects only the
            // latest priority and action pair.
            m_Pozycje_Zal2_6_TylkoWidoczne.Clear();
            foreach (CZal2_6Pozycja poz in Pozycje_Zal2_6)
            {
                // A row is visible when its priority and action match, or when it is an extra row,
                // so extra rows stay visible for any action code.
                poz.Visible = (poz.Priorytet == priorytet && poz.Dzialanie == dzialanie) || poz.Dodatkowe;

                // Extra rows are kept out of the visible-only list, so their names never affect
                // the footnote flags.
                if (poz.Visible && !poz.Dodatkowe)
                    m_Pozycje_Zal2_6_TylkoWidoczne.Add(poz);
            }
        }
        private void Zalacznik2_6_UstawDodatkoweWiersze()
        {
            Pozycje_Zal2_6_Dodatkowe.Clear();
            foreach (CZal2_6Pozycja poz in Pozycje_Zal2_6)
            {
                // Rows with priority 0 and action 0 are marked as extra and visible. This matches
                // how Zal2_6_Dodatkowe_Dodaj creates them, so the extra-row list can be rebuilt
                // from the main list alone.
                if (poz.Priorytet == 0 && poz.Dzialanie == 0)
                {
                    poz.Dodatkowe = true;
                    poz.Visible = true;
                    Pozycje_Zal2_6_Dodatkowe.Add(poz);
                }
            }
        }

        public CZal2_6Pozycja Zal2_6_Dodatkowe_Dodaj()
        {
            var p = new CZal2_6Pozycja(this);
            p.Priorytet = 0;
            p.Dzialanie = 0;
            // Lp continues the numbering of the extra rows. For example, with 2 extra rows already
            // present, the new row gets Lp = 3.
            p.Lp = Pozycje_Zal2_6_Dodatkowe.Count + 1;
            p.Wiersz = 0;
            p.Nazwa = string.Empty;
            p.TylkoO = false;
            p.OgolemO = true;
            p.BezSRW = false;
            p.Visible = true;
            p.Dodatkowe = true;
            p.WartosciProcentoweFlag = true; // Nowy standard domyślnych wartości w formularzu.

            // The new row goes into both the main list and the extra-row list, keeping the two in
            // step as Zal2_6_Dodatkowe_Usuń expects.
            Pozycje_Zal2_6.Add(p);
            Pozycje_Zal2_6_Dodatkowe.Add(p);

            return p;
        }

        public void Zal2_6_Dodatkowe_Usuń(CZal2_6Pozycja p)
        {
            // The row is removed from all three lists, and the remaining extra rows are then
            // renumbered.
            Pozycje_Zal2_6.Remove(p);
            Pozycje_Zal2_6_TylkoWidoczne.Remove(p);
            Pozycje_Zal2_6_Dodatkowe.Remove(p);
            Zal2_6_Dodatkowe_Przenumeruj();
        }
        private void Zal2_6_Dodatkowe_Przenumeruj()
        {
            // Lp is reassigned in list order starting from 1. For example, removing Lp 2 out of 1,
            // 2, 3 leaves the rows numbered 1, 2.
            int i = 1;
            foreach (CZal2_6Pozycja p in Pozycje_Zal2_6_Dodatkowe)
            {
                p.Lp = i;
                i++;
            }
        }

        /// <summary>
        /// Metoda zwraca ilość pozycji w Zal2Tab6 przypisanych do dziłania.
        /// </summary>
        public int Zal2Tab6GetItemCountByPriorytetDzialanie(int priorytet, int dzialanie)
        {
            // Counts rows whose priority and action both match exactly. ToArray works on a copy of
            // the list, so the list itself is not changed.
            return Array.FindAll(Pozycje_Zal2_6.ToArray(), ExactPriorytetDzialanie(priorytet, dzialanie)).Length;
        }
        private static Predicate<CZal2_6Pozycja> ExactPriorytetDzialanie(int priorytet, int dzialanie)
        {
            return p => p.Priorytet == priorytet && p.Dzialanie == dzialanie;
        }
        public void CreateZal26Copy()
        {
            OBJHelper.CreateListCopy(Pozycje_Zal2_6, ref m_list_zal2_6_kopia);
        }
        public void RecoverZal26FromCopy()
        {
            OBJHelper.RecoverList(Pozycje_Zal2_6_Kopia, ref m_list_zal2_6);
            // The order matters: the Dodatkowe flags must be restored first, because the
            // visibility step keeps a row visible based on poz.Dodatkowe.
            Zalacznik2_6_UstawDodatkoweWiersze();
            Zalacznik2_6_UstawWidocznoscWierszy(PROJEKT_DZIALANIE);
        }
        #endregion

        #region Załącznik nr 2 - Postęp rzeczowy - 1A

        /// <summary>
        /// Załącznik nr 2 - Postęp rzeczowy - 1A Dodatkowe
        /// </summary>
        [XmlIgnore] //nie mogę użyć oryginału bo potrzebuję większej kontroli
        public List<CZal2_1aPozycja> Pozycje_Zal2_1a
        {
            get
            {
                // Created lazily like the part 6 list, so the getter never returns null.
                if (m_list_zal2_1a == null) m_list_zal2_1a = new List<CZal2_1aPozycja>();
                return m_list_zal2_1a;
            }
            set
            {
                m_list_zal2_1a = value;
            }
        }
        [XmlIgnore]
        public List<CZal2_1aPozycja> Pozycje_Zal2_1a_Kopia
        {
            get
            {
                if (m_list_zal2_1a_kopia == null) m_list_zal2_1a_kopia = new List<CZal2_1aPozycja>();
                return m_list_zal2_1a_kopia;
            }
            set
            {
                m_list_zal2_1a_kopia = value;
            }
        }
        [XmlElement("ZAL2_1A")]
        public CZal2_1aPozycja[] Pozycje_Zal2_1a_2XML
        {
            get
            {
                CZal2_1aPozycja[] temp = new CZal2_1aPozycja[Pozycje_Zal2_1a.Count];
                Pozycje_Zal2_1a.CopyTo(temp);
                return temp;
            }
            set
            {
                // A null value keeps the current rows. Otherwise the list is rebuilt and each
                // item's PARENT is set to this CWniosek, the same as for part 6.
                if (value == null) return;
                CZal2_1aPozycja[] temp = value;
                Pozycje_Zal2_1a.Clear();
                foreach (var item in temp)
                {
                    item.PARENT = this;
                    Pozycje_Zal2_1a.Add(item);
                }
            }
        }

        /// <summary>
        /// Załącznik nr 2 - Postęp rzeczowy - 1A Dodatkowe - Kontynuują
        /// </summary>
        [XmlIgnore]
        public KMO Zal2_1a_Kontynuuja
        {
            get { return m_Zal2_1a_Kontynuuja; }
            set { m_Zal2_1a_Kontynuuja = value; }
        }

        #region XML

        [XmlElement("ZAL2_1A_KONTYNUUJA_K")]
        public uint? Zal2_1a_Kontynuuja_K
        {
            // Splits the 1A "Kontynuują" KMO into flat XML elements, in the same way as the 1B
            // wrappers above.
            get { return m_Zal2_1a_Kontynuuja.K; }
            set { m_Zal2_1a_Kontynuuja.K = value; }
        }
        [XmlElement("ZAL2_1A_KONTYNUUJA_M")]
        public uint? Zal2_1a_Kontynuuja_M
        {
            get { return m_Zal2_1a_Kontynuuja.M; }
            set { m_Zal2_1a_Kontynuuja.M = value; }
        }
        [XmlElement("ZAL2_1A_KONTYNUUJA_O")]
        public uint? Zal2_1a_Kontynuuja_O
        {
            get { return m_Zal2_1a_Kontynuuja.O; }
            set { m_Zal2_1a_Kontynuuja.O = value; }
        }
        #endregion

        #region XML

        [XmlElement("ZAL2_1A_KOMENTARZ")]
        public string Zal2_1a_Komentarz
        {
            get { return m_Zal2_1a_Komentarz; }
            set { m_Zal2_1a_Komentarz = value; }
        }
        #endregion

        private void InicjujZalacznik2_1a()
        {
            // Leaves exactly two rows, Mr then Mp, which is what DajWiersz_Zal2_1a_byOkres
            // searches.
            Pozycje_Zal2_1a.Clear();
            Pozycje_Zal2_1a.Add(new CZal2_1aPozycja(Zal2_Okres.Mr, this));
            Pozycje_Zal2_1a.Add(new CZal2_1aPozycja(Zal2_Okres.Mp, this));
        }

        /// <summary>
        /// Metoda wyszukuje pozycje na podstawie okresu.
        /// </summary>
        /// <param name="okres">Okres pozycji (Mr lub Mp).</param>
        /// <returns></returns>
        public CZal2_1aPozycja DajWiersz_Zal2_1a_byOkres(Zal2_Okres okres)
        {
            // Returns the first row of m_list_zal2_1a with the requested period, or null if there
            // is none.
            foreach (CZal2_1aPozycja poz in m_list_zal2_1a)
            {
                if (poz.Okres == okres) return poz;
            }
            return null;
        }

        #endregion
    }
}
