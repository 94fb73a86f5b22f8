using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OMErrorHelper;
using GWPBaseObj;
using GWOPConversion;

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        #region ------------------------- Zalacznik 2.1a -------------------------
        /// <summary>
        /// Checks attachment 2.1a in three steps. First, the balance of people per period and per
        /// K, M and Ogółem. Second, that 'Mp' is not below 'Mr' in each column. Third, when
        /// Zal2_Dostepne_1A is true, that every cell is filled. Every finding goes to bledy, and
        /// nothing is added to ostrzezenia.
        /// </summary>
        private void SprawdzZalacznik2_1a(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            // Every error from this check shares this label and the "POSTĘP RZECZOWY: 1A: "
            // prefix. CError receives both the short text and the prefixed text.
            string nameLabel = "labelError1A";
            string errorCategory = "1A: ";
            string errorMessageStart = "POSTĘP RZECZOWY: ";
            string errorMessage = null;

            // liczba osob z wszystkich pozycji w przedziale 'Mr'
            CZal2_1aPozycja w = DajWiersz_Zal2_1a_byOkres(CWniosek.Zal2_Okres.Mr);
            // The condition reads as (started == finished + interrupted + continuing) == false, so
            // an error is added whenever the balance fails. The fields are nullable, so if any of
            // the three addends is empty the sum is null, and the check then passes only when
            // Rozpoczely.K is empty as well. Example: 10 started, 6 finished, 1 interrupted and 3
            // continuing gives 10 == 10 and no error. With 2 continuing it gives 10 == 9 and one
            // error.
            if (w.Rozpoczely.K == (w.Zakonczyly.K + w.Przerwaly.K + Zal2_1a_Kontynuuja.K) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mr' dla 'Kobiet'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }

            if (w.Rozpoczely.M == (w.Zakonczyly.M + w.Przerwaly.M + Zal2_1a_Kontynuuja.M) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mr' dla 'Mężczyzn'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }

            if (w.Rozpoczely.O == (w.Zakonczyly.O + w.Przerwaly.O + Zal2_1a_Kontynuuja.O) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mr' dla 'Ogółem'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }

            // liczba osób z wszystkich pozycji w przedziale Mp
            CZal2_1aPozycja p = DajWiersz_Zal2_1a_byOkres(CWniosek.Zal2_Okres.Mp);
            // The 'Mp' row is balanced against the same Zal2_1a_Kontynuuja counts as the 'Mr' row
            // above, since a single continuing entry serves both periods.
            if (p.Rozpoczely.K == (p.Zakonczyly.K + p.Przerwaly.K + Zal2_1a_Kontynuuja.K) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mp' dla 'Kobiet'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }

            if (p.Rozpoczely.M == (p.Zakonczyly.M + p.Przerwaly.M + Zal2_1a_Kontynuuja.M) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mp' dla 'Mężczyzn'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }

            if (p.Rozpoczely.O == (p.Zakonczyly.O + p.Przerwaly.O + Zal2_1a_Kontynuuja.O) == false)
            {
                errorMessage = "Błędna liczba osób dla okresu 'Mp' dla 'Ogółem'";
                bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
            }




            // liczba osób w okresie Mp nie moze byc mniejsza niz w okresie Mr
            string errorFormat = "Liczba osób dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w kolumnie '{0}/{1}'.";
            // Walks the three columns compared between periods. With K, M and Ogółem in each, one
            // call can add up to nine such messages, ordered by column and then K, M, Ogółem.
            for (int i = 0; i < 3; ++i)
            {
                string fieldName = null;
                KMO pMr = null, pMp = null;
                switch (i)
                {
                    case 0:
                        fieldName = "rozpoczęły";
                        pMr = w.Rozpoczely;
                        pMp = p.Rozpoczely;
                        break;
                    case 1:
                        fieldName = "zakończyły";
                        pMr = w.Zakonczyly;
                        pMp = p.Zakonczyly;
                        break;
                    case 2:
                        fieldName = "przerwały";
                        pMr = w.Przerwaly;
                        pMp = p.Przerwaly;
                        break;
                }

                // The lifted < operator yields false when either side is empty, and the HasValue
                // tests say the same, so an empty cell is never reported here. Gaps are reported
                // only by the completeness check below, and only when Zal2_Dostepne_1A is true.
                // Example: 'Mr' rozpoczęły K = 5 and 'Mp' rozpoczęły K = 4 adds the message for
                // column 'rozpoczęły/K'.
                if (pMp.K < pMr.K &&
                    pMp.K.HasValue == true && pMr.K.HasValue == true)
                {
                    errorMessage = string.Format(errorFormat, fieldName, "K");
                    bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
                }

                if (pMp.M < pMr.M &&
                    pMp.M.HasValue == true && pMr.M.HasValue == true)
                {
                    errorMessage = string.Format(errorFormat, fieldName, "M");
                    bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
                }

                if (pMp.O < pMr.O &&
                    pMp.O.HasValue == true && pMr.O.HasValue == true)
                {
                    errorMessage = string.Format(errorFormat, fieldName, "Ogółem");
                    bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
                }
            }

            if (this.Zal2_Dostepne_1A == true)
            {
                // Zal2_1a_Kontynuuja goes into the list first, so an empty continuing cell is the
                // one reported when several gaps exist.
                List<KMO> kmoList = new List<KMO>();
                kmoList.Add(this.Zal2_1a_Kontynuuja);
                foreach (CZal2_1aPozycja pozycja in this.Pozycje_Zal2_1a)
                {
                    foreach (KMO kmo in pozycja.DajKMO())
                    {
                        kmoList.Add(kmo);
                    }
                }

                // Only the first incomplete K/M/O triple is reported, then the loop stops, so any
                // number of gaps gives a single message. Zal2_1a_Kontynuuja is checked first, then
                // the KMO values of each row in list order.
                foreach (KMO k in kmoList)
                {
                    if (k.K.HasValue == true &&
                        k.M.HasValue == true &&
                        k.O.HasValue == true)
                    {
                        continue;
                    }

                    errorMessage = "Nie wszystkie pola zostały wypełnione.";
                    bledy.Add(new CError(nameLabel, errorMessage, errorMessageStart + errorCategory + errorMessage, typeZalacznik2Form));
                    break;

                }
            }
        }

        /// <summary>
        /// Tworzy kopie listy zawierajacej Zalacznik2.1a 
        /// </summary>        
        public void CreateZal21aCopy()
        {
            OBJHelper.CreateListCopy<CZal2_1aPozycja>(this.Pozycje_Zal2_1a, ref m_list_zal2_1a_kopia);

            //ponownie inicjuj kopie aby oznaczyc nowe wiersze (ktore zmienily isEditable na true)
            InicjujZalacznik2_1a();
        }

        /// <summary>
        /// Odtwarza z listy kopii Zalacznik2.1a
        /// </summary>
        public void RecoverZal21aFromCopy()
        {
            // Reads through the Pozycje_Zal2_1a_Kopia property but writes straight into the
            // m_list_zal2_1a field, not through Pozycje_Zal2_1a.
            OBJHelper.RecoverList<CZal2_1aPozycja>(Pozycje_Zal2_1a_Kopia, ref this.m_list_zal2_1a);
        }

        #endregion


        #region ------------------------- Uzyskany przychod -------------------------


        /// <summary>
        /// Excluded from XML, since serialisation goes through UzyskanyPrzychodPozycje2XML, which
        /// works on the same list.
        /// </summary>
        [XmlIgnoreAttribute]
        public List<CUzyskanyPrzychodPozycja> UzyskanyPrzychod
        {
            get
            {
                // The getter never returns null. A list set to null is replaced by a new empty one
                // on the next read.
                if (m_listUzyskanyPrzychod == null)
                    m_listUzyskanyPrzychod = new List<CUzyskanyPrzychodPozycja>();
                return m_listUzyskanyPrzychod;
            }

            set
            {
                m_listUzyskanyPrzychod = value;
            }
        }

        /// <summary>
        /// Zbiór wierszy uzyskanych przychodów. entity:UZYSKANY_PRZYCHOD
        /// </summary>
        [XmlElement("UZYSKANY_PRZYCHOD")]
        public CUzyskanyPrzychodPozycja[] UzyskanyPrzychodPozycje2XML
        {
            get
            {
                // Builds a new array on every read from the current rows. The array holds the same
                // row objects, and changes to the array itself are not written back to the list.
                CUzyskanyPrzychodPozycja[] tmpPole = new CUzyskanyPrzychodPozycja[UzyskanyPrzychod.Count];
                UzyskanyPrzychod.CopyTo(tmpPole);
                return tmpPole;
            }
            set
            {
                if (value == null)
                    return;

                if (UzyskanyPrzychod == null)
                    UzyskanyPrzychod = new List<CUzyskanyPrzychodPozycja>();

                // An incoming array replaces all current rows. A null value returns earlier and
                // keeps them, while an empty array leaves the list empty.
                UzyskanyPrzychod.Clear();
                foreach (CUzyskanyPrzychodPozycja i in value)
                {
                    // PARENT is set on every incoming row so that each one points to this wniosek,
                    // the same as rows added through DodajUzyskanyPrzychod.
                    i.PARENT = this;
                    UzyskanyPrzychod.Add(i);
                }
            }
        }

        /// <summary>
        /// Dodaje obiekt do listy uzyskanyPrzychod
        /// </summary>
        public void DodajUzyskanyPrzychod()
        {
            // Passing null appends the new row at the end of the list.
            DodajUzyskanyPrzychod(null);
        }

        /// <summary>
        /// Dodaje obiekt do listy uzyskanyPrzychod. Można podać gdzie w kolekcji obiektu ma zostac wstawiony nowy wiersz.
        /// Jesli nie bedzie podany (null) nowy wiersz zostanie wstawiony na koniec listy
        /// </summary>
        /// <param name="pozycja">Miejsce wstawienia nowego wiersza - pod pozycja</param>
        public void DodajUzyskanyPrzychod(CUzyskanyPrzychodPozycja pozycja)
        {
            CUzyskanyPrzychodPozycja nowaPozycja = new CUzyskanyPrzychodPozycja();
            // The new row gets its owner before it enters the list, the same as rows loaded from
            // XML.
            nowaPozycja.PARENT = this;

            if (pozycja == null)
            {
                this.UzyskanyPrzychod.Add(nowaPozycja);
            }
            else
            {
                // IndexOf returns -1 when pozycja is not in the list, and Insert then throws
                // ArgumentOutOfRangeException. Otherwise the new row takes pozycja's index, so it
                // lands before pozycja, which moves one place down.
                int index = UzyskanyPrzychod.IndexOf(pozycja);
                UzyskanyPrzychod.Insert(index, nowaPozycja);
            }
        }

        /// <summary>
        /// Czy Beneficjent/Partner uzyskał lub uzyska przychód z tytułu realizacji projektu? Jeżeli dane wartości nie występują (false) to odpowiedni rekord w tabeli P18a ma wartość null. entity:UZYSKANY_PRZYCHOD_FLAGA
        /// </summary>
        [XmlElement("UZYSKANY_PRZYCHOD_FLAGA")]
        public bool UZYSKANY_PRZYCHOD_FLAGA
        {
            get
            {
                return m_bUzyskanyPrzychod;
            }
            set
            {
                m_bUzyskanyPrzychod = value;
            }
        }

        /// <summary>
        /// Suma pola WARTOSC obiektów z listy uzyskanyPrzychod  entity:UZYSKANY_PRZYCHOD
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal UZYSKANY_PRZYCHOD_SUMA
        {
            get
            {
                decimal ret = 0;

                foreach (CUzyskanyPrzychodPozycja i in UzyskanyPrzychod)
                {
                    // An empty list gives 0. The sum is recomputed on every read, so it always
                    // follows the current rows. Decimal addition throws OverflowException past
                    // decimal.MaxValue.
                    ret += i.WARTOSC;
                }

                return ret;
            }
        }
        #endregion

        #region ------------------------- Rozliczenie kwoty -------------------------
        /// <summary>
        /// Excluded from XML, since serialisation goes through RozliczenieKwotyPozycje2XML, which
        /// works on the same list.
        /// </summary>
        [XmlIgnoreAttribute]
        public List<CRozliczenieKwotyPozycja> RozliczenieKwoty
        {
            get
            {
                // The getter never returns null. A list set to null is replaced by a new empty one
                // on the next read, so the lookups below iterate an empty list rather than
                // failing.
                if (m_listRozliczenieKwoty == null)
                    m_listRozliczenieKwoty = new List<CRozliczenieKwotyPozycja>();
                return m_listRozliczenieKwoty;
            }

            set
            {
                m_listRozliczenieKwoty = value;
            }
        }

        [XmlElement("ROZLICZENIE_KWOTY")]
        public CRozliczenieKwotyPozycja[] RozliczenieKwotyPozycje2XML
        {
            get
            {
                // wyznacz tablice wskaznikow do wierszy
                CRozliczenieKwotyPozycja[] tmpPole = new CRozliczenieKwotyPozycja[RozliczenieKwoty.Count];
                RozliczenieKwoty.CopyTo(tmpPole);
                return tmpPole;
            }
            set
            {
                if (value == null)
                    return;

                // Rows read from XML replace every existing row, including those added earlier by
                // InicjujRozliczenieKwoty, so the fixed rows are not doubled. A null value leaves
                // the list unchanged, while an empty array clears it.
                RozliczenieKwoty.Clear();
                foreach (CRozliczenieKwotyPozycja i in value)
                {
                    // PARENT is set on every incoming row so that each one points to this wniosek,
                    // the same as rows created in code.
                    i.PARENT = this;
                    RozliczenieKwoty.Add(i);
                }
            }
        }

        /// <summary>
        /// Appends six fixed rows in the order CWP, SZ, KR, KRB, PROCENT_R, KWOTA_POZOSTALA. Each
        /// row is marked by exactly one flag and gets its own OPIS and LP. The list is not cleared
        /// first, so a second call adds a second set, and the DajWiersz lookups keep returning rows
        /// of the first set.
        /// </summary>
        public void InicjujRozliczenieKwoty()
        {
            CRozliczenieKwotyPozycja cwp = new CRozliczenieKwotyPozycja();
            cwp.PARENT = this;
            cwp.FLAGA_CWP = true;
            cwp.OPIS = CRozliczenieKwotyPozycja.OPIS_CWP;
            cwp.LP = CRozliczenieKwotyPozycja.LP_CWP;
            this.RozliczenieKwoty.Add(cwp);

            CRozliczenieKwotyPozycja sz = new CRozliczenieKwotyPozycja();
            sz.PARENT = this;
            sz.FLAGA_SZ = true;
            sz.OPIS = CRozliczenieKwotyPozycja.OPIS_SZ;
            sz.LP = CRozliczenieKwotyPozycja.LP_SZ;
            this.RozliczenieKwoty.Add(sz);

            CRozliczenieKwotyPozycja kr = new CRozliczenieKwotyPozycja();
            kr.PARENT = this;
            kr.FLAGA_KR = true;
            kr.OPIS = CRozliczenieKwotyPozycja.OPIS_KR;
            kr.LP = CRozliczenieKwotyPozycja.LP_KR;
            this.RozliczenieKwoty.Add(kr);

            CRozliczenieKwotyPozycja krb = new CRozliczenieKwotyPozycja();
            krb.PARENT = this;
            krb.FLAGA_KRB = true;
            krb.OPIS = CRozliczenieKwotyPozycja.OPIS_KRB;
            krb.LP = CRozliczenieKwotyPozycja.LP_KRB;
            this.RozliczenieKwoty.Add(krb);

            CRozliczenieKwotyPozycja procentR = new CRozliczenieKwotyPozycja();
            procentR.PARENT = this;
            procentR.FLAGA_PROCENT_R = true;
            procentR.OPIS = CRozliczenieKwotyPozycja.OPIS_PROCENT_R;
            procentR.LP = CRozliczenieKwotyPozycja.LP_PROCENT_R;
            this.RozliczenieKwoty.Add(procentR);

            CRozliczenieKwotyPozycja kwotaPozostala = new CRozliczenieKwotyPozycja();
            kwotaPozostala.PARENT = this;
            kwotaPozostala.FLAGA_KWOTA_POZOSTALA = true;
            kwotaPozostala.OPIS = CRozliczenieKwotyPozycja.OPIS_KWOTA_POZOSTALA;
            kwotaPozostala.LP = CRozliczenieKwotyPozycja.LP_KWOTA_POZOSTALA;
            this.RozliczenieKwoty.Add(kwotaPozostala);
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja KWOTA_POZOSTALA
        /// </summary>
        /// <returns></returns>
        public CRozliczenieKwotyPozycja DajWierszKwotaPozostajaca()
        {
            // Returns the first row with FLAGA_KWOTA_POZOSTALA, or null when there is none.
            // DajWierszKwotaPozostala matches the same flag and returns the same row.
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_KWOTA_POZOSTALA == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja PROCENT_ROZLICZENIA
        /// </summary>
        /// <returns></returns>
        internal CRozliczenieKwotyPozycja DajWierszProcentRozliczenia()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_PROCENT_R == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja ZALICZKA
        /// </summary>
        /// <returns></returns>
        internal CRozliczenieKwotyPozycja DajWierszZaliczka()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_SZ == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja ROZLICZONO
        /// </summary>
        /// <returns></returns>
        internal CRozliczenieKwotyPozycja DajWierszRozliczono()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_KR == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja ROZLICZANY
        /// </summary>
        /// <returns></returns>
        internal CRozliczenieKwotyPozycja DajWierszRozliczany()
        {
            // DajWierszRozliczenieKwoty_KwotaBiezacyWniosek also matches FLAGA_KRB, so both
            // methods return the same row.
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_KRB == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja KWOTA_POZOSTALA
        /// </summary>
        /// <returns></returns>
        internal CRozliczenieKwotyPozycja DajWierszKwotaPozostala()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_KWOTA_POZOSTALA == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja CWP (Calkowita Wartość Projektu)
        /// </summary>
        public CRozliczenieKwotyPozycja DajWierszRozliczenieKwoty_CWP()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_CWP == true)
                    return tmp;
            }

            return null;
        }

        /// <summary>
        /// Zwraca wskaznik do wiersza z pozycja RozliczenieKwoty_KwotaBiezacyWniosek
        /// </summary>
        public CRozliczenieKwotyPozycja DajWierszRozliczenieKwoty_KwotaBiezacyWniosek()
        {
            foreach (CRozliczenieKwotyPozycja tmp in this.RozliczenieKwoty)
            {
                if (tmp.FLAGA_KRB == true)
                    return tmp;
            }

            return null;
        }
        #endregion

        #region ------------------------- Odsetki, platnosc koncowa, instytucje -------------------------
        /// <summary>
        /// Kwota odsetek narosła w okresie realizacji. entity:KWOTA_ODSETKI
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal KWOTA_ODSETKI
        {
            get
            {
                return m_dKwotaOdsetki;
            }
            set
            {
                m_dKwotaOdsetki = value;
            }
        }

        /// <summary>
        /// Kwota odsetek narosła w okresie realizacji. entity:KWOTA_ODSETKI
        /// </summary>
        [XmlElement("KWOTA_ODSETKI")]
        public string KWOTA_ODSETKI_2_XML
        {
            get
            {
                // The value lives in m_dKwotaOdsetki, and this string form exists only for XML,
                // converted by CConvert in both directions. Both properties therefore always show
                // the same amount.
                return CConvert.DecimalToString(m_dKwotaOdsetki);
            }
            set
            {
                m_dKwotaOdsetki = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Ile uznano, potwierdzono kwot w poszczególnych wnioskach o płatność ? Wartość uzyskana jako suma kwot ROZLICZENIE_KWOTY_OGOLEM pozycji KWOTA_ROZLICZONA.
        /// </summary>
        public decimal RozliczenieKwoty_DotychczasRozliczone()
        {
            // Relies on a KR row being present, either from InicjujRozliczenieKwoty or from loaded
            // XML. Without one, p is null and reading KWOTA_OGOLEM throws NullReferenceException.
            CRozliczenieKwotyPozycja p = DajWierszRozliczono();

            return p.KWOTA_OGOLEM;
        }

        /// <summary>
        /// Ile uznano, potwierdzono kwot w poszczególnych wnioskach o płatność ? Wartość uzyskana jako suma kwot ROZLICZENIE_KWOTY_OGOLEM pozycji ZALICZKA.
        /// </summary>
        public decimal RozliczenieKwoty_Zaliczka_Ogolem()
        {
            // Relies on an SZ row being present. Without one, p is null and reading KWOTA_OGOLEM
            // throws NullReferenceException.
            CRozliczenieKwotyPozycja p = DajWierszZaliczka();

            return p.KWOTA_OGOLEM;
        }

        /// <summary>
        /// Wartość uzyskana jako suma kwot ROZLICZENIE_KWOTY_OGOLEM pozycji CWP.
        /// </summary>
        public decimal RozliczenieKwoty_CWP_Ogolem()
        {
            // Relies on a CWP row being present. Without one, p is null and reading KWOTA_OGOLEM
            // throws NullReferenceException.
            CRozliczenieKwotyPozycja p = DajWierszRozliczenieKwoty_CWP();

            return p.KWOTA_OGOLEM;
        }

        /// <summary>
        /// Aktualizuje kolumnę ogółem we wszystkich wierszach rozliczenia kwoty
        /// </summary>
        public void AktualizujRozliczenieKwoty()
        {
            // przejrz wszystkie wiersze
            foreach (CRozliczenieKwotyPozycja w in this.RozliczenieKwoty)
            {
                // Each row recalculates its own Ogółem column. Rows hold no cross-row step here,
                // so the order of the list does not matter.
                w.AktualizujKolumneOgolem();
            }
        }

        /// <summary>
        /// Czy to kwota płatności końcowej (na podstawie znajomości wszystkich wydatków)? entity:PLATNOSC_KONCOWA
        /// </summary>
        [XmlIgnoreAttribute]
        public bool PLATNOSC_KONCOWA
        {
            get
            {
                // m_bPlatnoscKoncowa is nullable, and reading this property before any value is
                // set throws InvalidOperationException. Code that must cope with an unset flag
                // should read PLATNOSC_KONCOWA_2_XML, which reports false instead.
                return m_bPlatnoscKoncowa.Value;
            }
            set
            {
                m_bPlatnoscKoncowa = value;
            }
        }

        /// <summary>
        /// Czy to kwota płatności końcowej (na podstawie znajomości wszystkich wydatków)? entity:PLATNOSC_KONCOWA
        /// </summary>
        [XmlAttributeAttribute("PLATNOSC_KONCOWA")]
        public bool PLATNOSC_KONCOWA_2_XML
        {
            get
            {
                // An unset flag is written as false, so serialisation never throws here. Reading
                // that XML back sets the field to false, and the unset state is not kept.
                if (m_bPlatnoscKoncowa.HasValue == false)
                    return false;
                else
                    return m_bPlatnoscKoncowa.Value;
            }
            set
            {
                m_bPlatnoscKoncowa = value;
            }
        }

        /// <summary>
        /// Instytucja. entity:INSTYTUCJE_INSTYTUCJA
        /// </summary>
        [XmlIgnoreAttribute]
        public string INSTYTUCJE_INSTYTUCJA
        {
            get
            {
                return m_strInstytucja;
            }
            set
            {
                m_strInstytucja = value;
            }
        }

        /// <summary>
        /// Instytucja. entity:INSTYTUCJE_INSTYTUCJA
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_INSTYTUCJA")]
        public string INSTYTUCJE_INSTYTUCJA_2_XML
        {
            get
            {
                // Reads and writes the same field as INSTYTUCJE_INSTYTUCJA, so either property can
                // be used and both always match.
                return m_strInstytucja;
            }
            set
            {
                m_strInstytucja = value;
            }
        }

        /// <summary>
        /// Data złożenia wniosku o płatność. entity:INSTYTUCJE_DATA_WPLYWU
        /// </summary>
        [XmlIgnoreAttribute]
        public DateTime? INSTYTUCJE_DATA_WPLYWU
        {
            get
            {
                return m_dtInstytucjeDataWplywu;
            }
            set
            {
                m_dtInstytucjeDataWplywu = value;
            }
        }


        /// <summary>
        /// Data złożenia wniosku o płatność. entity:INSTYTUCJE_DATA_WPLYWU
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_DATA_WPLYWU")]
        public string INSTYTUCJE_DATA_WPLYWU_2_XML
        {
            get
            {
                // The date lives in m_dtInstytucjeDataWplywu, and this string form exists only for
                // XML. Both properties read and write the same field.
                return CConvert.NullableDateToString(m_dtInstytucjeDataWplywu);
            }
            set
            {
                m_dtInstytucjeDataWplywu = CConvert.StringToNullableDate(value);
            }
        }

        /// <summary>
        /// Czytelny podpis osoby, która wprowadziła dane w punkcie A. entity:INSTYTUCJE_PODPIS.
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_PODPIS")]
        public string INSTYTUCJE_PODPIS
        {
            get
            {
                return m_strInstytucjePodpis;
            }
            set
            {
                m_strInstytucjePodpis = value;
            }
        }

        /// <summary>
        /// Numer wniosku o płatność. entity:INSTYTUCJE_NUMER_WNIOSKU
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_NUMER_WNIOSKU")]
        public string INSTYTUCJE_NUMER_WNIOSKU
        {
            get
            {
                // The number is always built from FORMAT_NUMER_UMOWY and its five parts. The
                // setter stores into m_strInstytucjeNumerWniosku, which this getter does not read.
                // The returned number changes only through m_strProjektNumerUmowy_IDWP and the
                // REG, NRK, ROK and NR parts.
                return string.Format(FORMAT_NUMER_UMOWY, m_strProjektNumerUmowy_IDWP, m_strInstytucjeNumerWnioskuREG, m_strInstytucjeNumerWnioskuNRK, m_strInstytucjeNumerWnioskuROK, m_strInstytucjeNumerWnioskuNR);
            }
            set
            {
                m_strInstytucjeNumerWniosku = value;
            }
        }

        /// <summary>
        /// Numer wniosku o płatność NUMER_UMOWY_REG . entity:NUMER_UMOWY_REG
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_NUMER_WNIOSKU_REG")]
        public string INSTYTUCJE_NUMER_WNIOSKU_REG
        {
            get
            {
                return m_strInstytucjeNumerWnioskuREG;
            }
            set
            {
                m_strInstytucjeNumerWnioskuREG = value;
            }
        }

        /// <summary>
        /// Numer wniosku o płatność NUMER_UMOWY_NRK . entity:NUMER_UMOWY_NRK
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_NUMER_WNIOSKU_NRK")]
        public string INSTYTUCJE_NUMER_WNIOSKU_NRK
        {
            get
            {
                return m_strInstytucjeNumerWnioskuNRK;
            }
            set
            {
                m_strInstytucjeNumerWnioskuNRK = value;
            }
        }

        /// <summary>
        /// Numer wniosku o płatność NUMER_UMOWY_ROK . entity:NUMER_UMOWY_ROK
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_NUMER_WNIOSKU_ROK")]
        public string INSTYTUCJE_NUMER_WNIOSKU_ROK
        {
            get
            {
                return m_strInstytucjeNumerWnioskuROK;
            }
            set
            {
                m_strInstytucjeNumerWnioskuROK = value;
            }
        }

        /// <summary>
        /// Numer wniosku o płatność NUMER_UMOWY_NR . entity:NUMER_UMOWY_NR
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_NUMER_WNIOSKU_NR")]
        public string INSTYTUCJE_NUMER_WNIOSKU_NR
        {
            get
            {
                return m_strInstytucjeNumerWnioskuNR;
            }
            set
            {
                m_strInstytucjeNumerWnioskuNR = value;
            }
        }

        /// <summary>
        /// Kwota wydatków kwalifikowanych potwierdzona do tej pory, włącznie z tym wnioskiem (dotyczy płatności końcowej). entity:INSTYTUCJE_KWOTA_KWALI
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_KWOTA_KWALI
        {
            get
            {
                return m_dInstytucjeKwotaWydatkowKwalifikowanych;
            }
            set
            {
                m_dInstytucjeKwotaWydatkowKwalifikowanych = value;
            }
        }

        /// <summary>
        /// Kwota wydatków kwalifikowanych potwierdzona do tej pory, włącznie z tym wnioskiem (dotyczy płatności końcowej). entity:INSTYTUCJE_KWOTA_KWALI
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_KWOTA_KWALI")]
        public string INSTYTUCJE_KWOTA_KWALI_2_XML
        {
            get
            {
                // The value lives in m_dInstytucjeKwotaWydatkowKwalifikowanych, and this string
                // form exists only for XML, converted by CConvert in both directions.
                return CConvert.DecimalToString(m_dInstytucjeKwotaWydatkowKwalifikowanych);
            }
            set
            {
                m_dInstytucjeKwotaWydatkowKwalifikowanych = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Kwota wydatków uznanych / do refundacji. entity:INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI
        {
            get
            {
                return m_dInstytucjeKwotaWydatkowUznanychDoRefundacji;
            }
            set
            {
                m_dInstytucjeKwotaWydatkowUznanychDoRefundacji = value;
            }
        }

        /// <summary>
        /// Kwota wydatków uznanych / do refundacji. entity:INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI")]
        public string INSTYTUCJE_KWOTA_WYDATKOW_DO_REFUNDACJI_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjeKwotaWydatkowUznanychDoRefundacji);
            }
            set
            {
                m_dInstytucjeKwotaWydatkowUznanychDoRefundacji = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Kwota płatności zaliczkowej. entity:INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA
        {
            get
            {
                return m_dInstytucjePlatnoscZaliczkowa;
            }
            set
            {
                m_dInstytucjePlatnoscZaliczkowa = value;
            }
        }

        /// <summary>
        /// Kwota płatności zaliczkowej. entity:INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA")]
        public string INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjePlatnoscZaliczkowa);
            }
            set
            {
                m_dInstytucjePlatnoscZaliczkowa = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Kwota kosztów pośrednich rozliczanych ryczałtem. entity:INSTYTUCJE_KOSZTY_POSREDNIE_RYCZALT
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_KOSZTY_POSREDNIE_RYCZALT
        {
            get
            {
                return m_dInstytucjeKosztyPosrednieRyczalt;
            }
            set
            {
                m_dInstytucjeKosztyPosrednieRyczalt = value;
            }
        }

        /// <summary>
        /// Kwota kosztów pośrednich rozliczanych ryczałtem. entity:INSTYTUCJE_KOSZTY_POSREDNIE_RYCZALT
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_KOSZTY_POSREDNIE_RYCZALT")]
        public string INSTYTUCJE_KOSZTY_POSREDNIE_RYCZALT_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjeKosztyPosrednieRyczalt);
            }
            set
            {
                m_dInstytucjeKosztyPosrednieRyczalt = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Data zatwierdzenia. entity:INSTYTUCJE_DATA_ZATWIERDZENIA
        /// </summary>
        [XmlIgnoreAttribute]
        public DateTime? INSTYTUCJE_DATA_ZATWIERDZENIA
        {
            get
            {
                return m_dtInstytucjeDataZatwierdzenia;
            }
            set
            {
                m_dtInstytucjeDataZatwierdzenia = value;
            }
        }

        /// <summary>
        /// Data zatwierdzenia. entity:INSTYTUCJE_DATA_ZATWIERDZENIA
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_DATA_ZATWIERDZENIA")]
        public string INSTYTUCJE_DATA_ZATWIERDZENIA_2_XML
        {
            get
            {
                // The date lives in m_dtInstytucjeDataZatwierdzenia, and this string form exists
                // only for XML. Both properties read and write the same field.
                return CConvert.NullableDateToString(m_dtInstytucjeDataZatwierdzenia);
            }
            set
            {
                m_dtInstytucjeDataZatwierdzenia = CConvert.StringToNullableDate(value);
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki - raport. entity:INSTYTUCJE_9B
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_9B
        {
            get
            {
                return m_dInstytucjeKwota9b;
            }
            set
            {
                m_dInstytucjeKwota9b = value;
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki - raport. entity:INSTYTUCJE_9B
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_9B")]
        public string INSTYTUCJE_9B_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjeKwota9b);
            }
            set
            {
                m_dInstytucjeKwota9b = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki – raport. (zgodnie z Artem 5, sekcja 2, umowy o podstawowych zasadach) entity:INSTYTUCJE_10B
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_10B
        {
            get
            {
                return m_dInstytucjeKwota10b;
            }
            set
            {
                m_dInstytucjeKwota10b = value;
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki – raport. (zgodnie z Artem 5, sekcja 2, umowy o podstawowych zasadach) entity:INSTYTUCJE_10B
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_10B")]
        public string INSTYTUCJE_10B_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjeKwota10b);
            }
            set
            {
                m_dInstytucjeKwota10b = CConvert.StringToDecimal(value);
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki – różnica (7c – dotychczasowe płatności zaliczkowe). entity:INSTYTUCJE_10C
        /// </summary>
        [XmlIgnoreAttribute]
        public decimal INSTYTUCJE_10C
        {
            get
            {
                return m_dInstytucjeKwota10c;
            }
            set
            {
                m_dInstytucjeKwota10c = value;
            }
        }

        /// <summary>
        /// Płatność zaliczkowa polskiej instytucji wdrażającej do czasu rozliczenia zaliczki – różnica (7c – dotychczasowe płatności zaliczkowe). entity:INSTYTUCJE_10C
        /// </summary>
        [XmlAttributeAttribute("INSTYTUCJE_10C")]
        public string INSTYTUCJE_10C_2_XML
        {
            get
            {
                return CConvert.DecimalToString(m_dInstytucjeKwota10c);
            }
            set
            {
                m_dInstytucjeKwota10c = CConvert.StringToDecimal(value);
            }
        }
        #endregion
    }

}
