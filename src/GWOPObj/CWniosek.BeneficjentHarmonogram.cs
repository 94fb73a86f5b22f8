/*
 * Holds the attachment flags, beneficiary and contact fields, payment schedule and progress
 * indicators of one application, and maps each to XML through serialization attributes.
 * Collections are kept as lazily created lists, with array-typed twin properties that the
 * serializer reads and writes instead. Setting the schedule array rebuilds the list and points
 * each row's PARENT back to this object. The last row of the schedule is a summary row that
 * PrzeliczSumeHarmonogramu refills, and HarmonogramDlaKSI folds the other rows into four quarterly
 * buckets. Indicator rows are grouped under header rows, and the renumbering and range methods
 * rely on that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using GWPBaseObj;
using GWOPConversion;

using System.Xml.Serialization;

namespace GWOPObj
{
#region Wniosek

    public partial class CWniosek : CWniosekBase
    {
        #region Załączniki

        /// <summary>
        /// ZALACZNIK_WYDRUK
        /// </summary>
        [XmlElement("ZALACZNIK_WYDRUK")]
        public bool ZALACZNIK_WYDRUK
        {
            get
            {
                return m_bZalacznikiWydruk;
            }
            set
            {
                m_bZalacznikiWydruk = value;
            }
        }

        /// <summary>
        /// ZALACZNIK_BRAK_WYDATKOW
        /// </summary>
        [XmlElement("ZALACZNIK_BRAK_WYDATKOW")]
        public bool ZALACZNIK_BRAK_WYDATKOW
        {
            get
            {
                return m_bZalacznikiBrakWydatkow;
            }
            set
            {
                m_bZalacznikiBrakWydatkow = value;
            }
        }

        /// <summary>
        /// ZALACZNIK_SZCZEGOLOWA_CHARAKTERYSTYKA
        /// </summary>
        [XmlElement("ZALACZNIK_SZCZEGOLOWA_CHARAKTERYSTYKA")]
        public bool ZALACZNIK_SZCZEGOLOWA_CHARAKTERYSTYKA
        {
            get
            {
                return m_bZalacznikiSzczegolowaCharakterystyka;
            }
            set
            {
                m_bZalacznikiSzczegolowaCharakterystyka = value;
            }
        }

        /// <summary>
        /// ZALACZNIK_WYCIAG
        /// </summary>
        [XmlElement("ZALACZNIK_WYCIAG")]
        public bool ZALACZNIK_WYCIAG
        {
            get
            {
                return m_bZalacznikiWyciag;
            }
            set
            {
                m_bZalacznikiWyciag = value;
            }
        }

        /// <summary>
        /// ZALACZNIK_RAPORT_KASOWY
        /// </summary>
        [XmlElement("ZALACZNIK_RAPORT_KASOWY")]
        public bool ZALACZNIK_RAPORT_KASOWY
        {
            get
            {
                return m_bZalacznikiRapKas;
            }
            set
            {
                m_bZalacznikiRapKas = value;
            }
        }
        
        #endregion



            
        #region Beneficjent
        /// <summary>
        /// BENEFICJENT_NAZWA
        /// </summary>
        [XmlElement("BENEFICJENT_NAZWA")]
        public string BENEFICJENT_NAZWA
        {
            get
            {
                return m_strBeneficjentNazwa;
            }
            set
            {
                m_strBeneficjentNazwa = value;
            }
        }
        /// <summary>
        /// BENEFICJENT_NIP_PL
        /// </summary>
        [XmlIgnore]
        public bool BENEFICJENT_NIP_PL
        {
            // Marked XmlIgnore, so this flag is not written to or read from the XML; it only lives
            // in memory.
            get
            {
                return m_boolNIPPL;
            }
            set
            {
                m_boolNIPPL = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_NIP
        /// </summary>
        [XmlAttribute("BENEFICJENT_NIP")]
        public string BENEFICJENT_NIP
        {
            // Serialized as an attribute of the application element rather than as a child
            // element, unlike the neighbouring fields.
            get
            {
                return m_strBeneficjentNIP;
            }
            set
            {
                m_strBeneficjentNIP = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_FINANSOWY_IMIE
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_FINANSOWY_IMIE")]
        public string BENEFICJENT_OSOBA_POSTEP_FINANSOWY_IMIE
        {
            get
            {
                return m_strBeneficjentOsobaPostepFinansowy_IMIE;
            }
            set
            {
                m_strBeneficjentOsobaPostepFinansowy_IMIE = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_FINANSOWY_NAZWISKO
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_FINANSOWY_NAZWISKO")]
        public string BENEFICJENT_OSOBA_POSTEP_FINANSOWY_NAZWISKO
        {
            get
            {
                return m_strBeneficjentOsobaPostepFinansowy_NAZWISKO;
            }
            set
            {
                m_strBeneficjentOsobaPostepFinansowy_NAZWISKO = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON")]
        public string BENEFICJENT_OSOBA_POSTEP_FINANSOWY_TELEFON
        {
            get
            {
                return m_strBeneficjentOsobaPostepFinansowy_TELEFON;
            }
            set
            {
                m_strBeneficjentOsobaPostepFinansowy_TELEFON = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_FINANSOWY_FAX
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_FINANSOWY_FAX")]
        public string BENEFICJENT_OSOBA_POSTEP_FINANSOWY_FAX
        {
            get
            {
                return m_strBeneficjentOsobaPostepFinansowy_FAX;
            }
            set
            {
                m_strBeneficjentOsobaPostepFinansowy_FAX = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL")]
        public string BENEFICJENT_OSOBA_POSTEP_FINANSOWY_EMAIL
        {
            get
            {
                return m_strBeneficjentOsobaPostepFinansowy_EMAIL;
            }
            set
            {
                m_strBeneficjentOsobaPostepFinansowy_EMAIL = value;
            }
        }


        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_RZECZOWY_IMIE
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_RZECZOWY_IMIE")]
        public string BENEFICJENT_OSOBA_POSTEP_RZECZOWY_IMIE
        {
            get
            {
                return m_strBeneficjentOsobaPostepRzeczowy_IMIE;
            }
            set
            {
                m_strBeneficjentOsobaPostepRzeczowy_IMIE = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_RZECZOWY_NAZWISKO
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_RZECZOWY_NAZWISKO")]
        public string BENEFICJENT_OSOBA_POSTEP_RZECZOWY_NAZWISKO
        {
            get
            {
                return m_strBeneficjentOsobaPostepRzeczowy_NAZWISKO;
            }
            set
            {
                m_strBeneficjentOsobaPostepRzeczowy_NAZWISKO = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON")]
        public string BENEFICJENT_OSOBA_POSTEP_RZECZOWY_TELEFON
        {
            get
            {
                return m_strBeneficjentOsobaPostepRzeczowy_TELEFON;
            }
            set
            {
                m_strBeneficjentOsobaPostepRzeczowy_TELEFON = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_RZECZOWY_FAX
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_RZECZOWY_FAX")]
        public string BENEFICJENT_OSOBA_POSTEP_RZECZOWY_FAX
        {
            get
            {
                return m_strBeneficjentOsobaPostepRzeczowy_FAX;
            }
            set
            {
                m_strBeneficjentOsobaPostepRzeczowy_FAX = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL
        /// </summary>
        [XmlElement("BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL")]
        public string BENEFICJENT_OSOBA_POSTEP_RZECZOWY_EMAIL
        {
            get
            {
                return m_strBeneficjentOsobaPostepRzeczowy_EMAIL;
            }
            set
            {
                m_strBeneficjentOsobaPostepRzeczowy_EMAIL = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSWIADCZENIE_FORMULA
        /// </summary>
        [XmlElement("BENEFICJENT_OSWIADCZENIE_FORMULA")]
        public string BENEFICJENT_OSWIADCZENIE_FORMULA
        {
            get
            {
                return m_strBeneficjentOświadczenieFormula;
            }
            set
            {
                m_strBeneficjentOświadczenieFormula = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSWIADCZENIE_MIEJSCOWOSC
        /// </summary>
        [XmlElement("BENEFICJENT_OSWIADCZENIE_MIEJSCOWOSC")]
        public string BENEFICJENT_OSWIADCZENIE_MIEJSCOWOSC
        {
            get
            {
                return m_strBeneficjentOświadczenieMiejscowosc;
            }
            set
            {
                m_strBeneficjentOświadczenieMiejscowosc = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_OSWIADCZENIE_DATA
        /// </summary>
        [XmlIgnore]
        public DateTime? BENEFICJENT_OSWIADCZENIE_DATA
        {
            // Not serialized directly; the XML element BENEFICJENT_OSWIADCZENIE_DATA is read and
            // written through the string twin below, which shares the same backing field.
            get
            {
                return m_dtBeneficjentOświadczenieData;
            }
            set
            {
                m_dtBeneficjentOświadczenieData = value;
            }
        }
        /// <summary>
        /// BENEFICJENT_OSWIADCZENIE_DATA
        /// </summary>
        [XmlElement("BENEFICJENT_OSWIADCZENIE_DATA")]
        public string BENEFICJENT_OSWIADCZENIE_DATA_2_XML
        {
            // Writes an empty string when no date is set, otherwise the date text from
            // CConvert.DateToString, so a missing date still produces the element.
            get
            {
                if (m_dtBeneficjentOświadczenieData == null)
                    return "";
                else return CConvert.DateToString(m_dtBeneficjentOświadczenieData.Value);
            }
            set
            {
                // Whatever CConvert.StringToDate returns for the XML text, including for an empty
                // element, becomes the stored date.
                m_dtBeneficjentOświadczenieData = CConvert.StringToDate(value);
            }
        }
        //Siedziba
        
        /// <summary>
        /// BENEFICJENT_SIEDZIBA_ULICA
        /// </summary>
        [XmlElement("BENEFICJENT_SIEDZIBA_ULICA")]
        public string BENEFICJENT_SIEDZIBA_ULICA
        {
            get
            {
                return m_strBeneficjentSiedzibaUlica;
            }
            set
            {
                m_strBeneficjentSiedzibaUlica = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_SIEDZIBA_NRDOMU
        /// </summary>
        [XmlElement("BENEFICJENT_SIEDZIBA_NRDOMU")]
        public string BENEFICJENT_SIEDZIBA_NRDOMU
        {
            get
            {
                return m_strBeneficjentSiedzibaNrDomu;
            }
            set
            {
                m_strBeneficjentSiedzibaNrDomu = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_SIEDZIBA_NRLOKALU
        /// </summary>
        [XmlElement("BENEFICJENT_SIEDZIBA_NRLOKALU")]
        public string BENEFICJENT_SIEDZIBA_NRLOKALU
        {
            get
            {
                return m_strBeneficjentSiedzibaNrLokalu;
            }
            set
            {
                m_strBeneficjentSiedzibaNrLokalu = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_SIEDZIBA_MIEJSCOWOSC
        /// </summary>
        [XmlElement("BENEFICJENT_SIEDZIBA_MIEJSCOWOSC")]
        public string BENEFICJENT_SIEDZIBA_MIEJSCOWOSC
        {
            get
            {
                return m_strBeneficjentSiedzibaMiejscowosc;
            }
            set
            {
                m_strBeneficjentSiedzibaMiejscowosc = value;
            }
        }

        /// <summary>
        /// BENEFICJENT_SIEDZIBA_KOD
        /// </summary>
        [XmlElement("BENEFICJENT_SIEDZIBA_KOD")]
        public string BENEFICJENT_SIEDZIBA_KOD
        {
            get
            {
                return m_strBeneficjentSiedzibaKod;
            }
            set
            {
                m_strBeneficjentSiedzibaKod = value;
            }
        }
        #endregion

        #region Harmonogram
        
        /// <summary>
        /// Harmonogram
        /// </summary>
        [XmlIgnore]
        public List<CHarmonogramPlatnosciPozycja> Harmonogram
        {
            // Creates the list on first read, so callers can add to Harmonogram without a null
            // check; assigning null through the setter just defers creation to the next read.
            get
            {
                if (m_listHarmonogram == null)
                    m_listHarmonogram = new List<CHarmonogramPlatnosciPozycja>();
                return m_listHarmonogram;
            }
            set
            {
                m_listHarmonogram = value;
            }
        }

        
        /// <summary>
        /// HARMONOGRAM_PLATNOSCI
        /// </summary>
        [XmlElement("HARMONOGRAM_PLATNOSCI")]
        public CHarmonogramPlatnosciPozycja[] HarmonogramPozycje2XML
        {
            get
            {
                // Copies the list into a new array sized to its count, so the serializer gets a
                // snapshot and changes to the array do not reach the list.
                CHarmonogramPlatnosciPozycja[] arr = new CHarmonogramPlatnosciPozycja[this.Harmonogram.Count];
                this.Harmonogram.CopyTo(arr);

                return arr;


            }
            set
            {

                // A null array leaves the current list untouched instead of clearing it.
                if (value == null)
                    return;
              
                // The list is cleared and refilled rather than replaced, so any reference a caller
                // holds to Harmonogram stays valid.
                this.Harmonogram.Clear();

                foreach (CHarmonogramPlatnosciPozycja pc in value)
                {
                    // Each deserialized row gets its PARENT pointed back at this application
                    // before it joins the list.
                    pc.PARENT = this;
                    this.Harmonogram.Add(pc);
                }
            }

        }
        /// <summary>
        /// Inserts a new empty row just before the last element, which is where the summary row
        /// sits. On an empty list a summary row is created first: count becomes 1 and the new row
        /// goes to index 0, ahead of it; with rows [a, b, summary] the new row lands at index 2.
        /// </summary>
        public void DodajHarmonogramPozycja()
        {
            if (Harmonogram.Count == 0)
            {
                InicjujPodsumowanieHarmonogram();
            }

            CHarmonogramPlatnosciPozycja h = new CHarmonogramPlatnosciPozycja();
            h.PARENT = this;
            Harmonogram.Insert(Harmonogram.Count - 1, h);
        }

        /// <summary>
        /// Dodaje puste podsumowanie 
        /// </summary>
        public void InicjujPodsumowanieHarmonogram()
        {
            // Appends a row flagged FLAG_PODSUMOWANIE with no amounts; DodajHarmonogramPozycja
            // then keeps adding rows in front of it.
            CHarmonogramPlatnosciPozycja h = new CHarmonogramPlatnosciPozycja();
            h.PARENT = this;
            h.FLAG_PODSUMOWANIE = true;
            Harmonogram.Add(h);
        }

        /// <summary>
        /// Refills the summary row with totals of the ordinary rows. Nothing happens on an empty
        /// list or when no row carries the summary flag.
        /// </summary>
        public void PrzeliczSumeHarmonogramu()
        {
            if (Harmonogram.Count == 0)
            {
                return;
            }

            // FindLast picks the last flagged row, so if several rows carry the flag only the
            // final one receives the totals.
            CHarmonogramPlatnosciPozycja podsum = Harmonogram.FindLast(delegate(CHarmonogramPlatnosciPozycja p) { return p.FLAG_PODSUMOWANIE; });

            if (podsum != null)
            {
                decimal planoweWydatki = 0;
                decimal wniosekDoDof = 0;
                
                foreach (CHarmonogramPlatnosciPozycja p in Harmonogram)
                {
                    // Flagged rows are skipped so a previous total is not added into the new one;
                    // rows with planned expenses of 100 and 250 give a summary of 350.
                    if (!p.FLAG_PODSUMOWANIE)
                    {
                        wniosekDoDof += p.PLANOWANA_KWOTA_WNIOSKOWANA;
                        planoweWydatki += p.PLANOWANE_WYDATKI;
                    }
                }

                // Both totals are overwritten rather than accumulated, so calling this repeatedly
                // gives the same result.
                podsum.PLANOWANE_WYDATKI = planoweWydatki;
                podsum.PLANOWANA_KWOTA_WNIOSKOWANA = wniosekDoDof;
            }
        }
        #endregion

        #region Harmonogram KSI

        /// <summary>
        /// Builds four empty buckets, one per quarter, starting with the quarter after the one
        /// containing PROJEKT_WNIOSEK_ZA_DO; that date is read through .Value, so it must be set
        /// before this runs. An end date in November of year Y is quarter 4, so the buckets are Q1
        /// to Q4 of Y+1; an end date in February is quarter 1, so they are Q2, Q3, Q4 of Y and Q1
        /// of Y+1.
        /// </summary>
        private ArrayList InicjujHarmonogramDlaKSI()
        {
            ArrayList aHKSI = new ArrayList();


            sbyte kwartal=0;
            int rok=0;

            DajKwartalRokDlaDaty(PROJEKT_WNIOSEK_ZA_DO.Value, ref kwartal, ref rok);

            // Steps to the next quarter, rolling over from quarter 4 to quarter 1 of the following
            // year.
            if (kwartal == 4)
            {
                kwartal = 1;
                rok++;
            }
            else kwartal++;

            CHarmonogramDoKSI harmonogram;
            // The counter only controls the number of buckets, four, and is not used inside the
            // loop.
            for(int i=4;i>0;i--)
            {
                harmonogram = new CHarmonogramDoKSI();
                harmonogram.ROK=rok;
                harmonogram.KWARTAL=kwartal;
                harmonogram.WARTOSC = 0;
                aHKSI.Add(harmonogram);
                kwartal++;
                // Same rollover as above, applied after each bucket is added.
                if (kwartal == 5)
                {
                    kwartal = 1;
                    rok++;

                }
            }
            return aHKSI;
                
               }
        
        /// <summary>
        /// Recomputed on every read: a new list replaces m_listHarmonogramDlaKSI each time, so
        /// edits made to a previously returned list are lost on the next read.
        /// </summary>
        [XmlIgnore]
        public List<CHarmonogramDoKSI> HarmonogramDlaKSI
        {
            get 
            {

                m_listHarmonogramDlaKSI = new List<CHarmonogramDoKSI>();

            // The four zero-valued buckets come from InicjujHarmonogramDlaKSI and are filled in
            // place below.
            ArrayList aHKSI = InicjujHarmonogramDlaKSI();

            sbyte kwartal = 0;
            int rok = 0;

            CHarmonogramDoKSI harmonogram;
                foreach(CHarmonogramPlatnosciPozycja h in Harmonogram)
                {
                    if (!h.FLAG_PODSUMOWANIE)
                    {
                        // Reset before each call, since DajKwartalRokDlaDaty only assigns the
                        // quarter when the month matches one of its ranges.
                        kwartal = 0; rok = 0;

                        // DATA_DO is cast to DateTime, so every non-summary row must have that
                        // date set while this property is read.
                        DajKwartalRokDlaDaty((DateTime)h.DATA_DO, ref kwartal, ref rok);

                        harmonogram = null;

                        // A row whose quarter is outside the four buckets gets null here, and its
                        // expenses are left out of the result.
                        harmonogram = DajHarmonogramDla(kwartal, rok, aHKSI);

                        // Expenses of rows in the same quarter add up: two rows ending in July and
                        // September of a bucket's year with 200 and 300 give that Q3 bucket 500.
                        if (harmonogram != null)
                        {
                            harmonogram.WARTOSC += h.PLANOWANE_WYDATKI;
                        }
                    }
                    
                }

                // Buckets are copied in the order they were built, so the result always runs from
                // the earliest quarter to the latest.
                foreach (CHarmonogramDoKSI h in aHKSI)
                {
                    m_listHarmonogramDlaKSI.Add(h);
                }


                return m_listHarmonogramDlaKSI;
            }
        }

        /// <summary>
        /// Linear search for the bucket with a matching quarter and year; returns the first match
        /// or null when none exists.
        /// </summary>
        CHarmonogramDoKSI DajHarmonogramDla(sbyte kwartal, int rok, ArrayList aHKSI)
        {
            foreach (CHarmonogramDoKSI h in aHKSI)
            {
                if (h.KWARTAL == kwartal && h.ROK == rok)
                {
                    return h;
                }
            }
            return null;
        }

    

        /// <summary>
        /// Maps a date to its calendar quarter and year: months 1 to 3 give 1, 4 to 6 give 2, 7 to
        /// 9 give 3, 10 to 12 give 4. A date in July gives quarter 3 of that date's year.
        /// </summary>
        void DajKwartalRokDlaDaty(DateTime dateTime, ref sbyte kwartal, ref int rok)
        {
            rok = dateTime.Year;
            if (dateTime.Month < 4 ) { kwartal = 1; } 
            if ( dateTime.Month>3 && dateTime.Month<7) { kwartal = 2;}
            if (dateTime.Month>6 && dateTime.Month<10) { kwartal = 3;}
            if (dateTime.Month>9) { kwartal = 4;}
        }

        /// <summary>
        /// Serialized flag that also drives ENABLED_DLA_FORM below.
        /// </summary>
        [XmlElement("HARMONOGRAM_FLAGA")]
        public bool HARMONOGRAM_FLAGA
        {
            get
            {
                return m_bHarmonogram;
            }
            set
            {
                m_bHarmonogram = value;
            }
        }

        /// <summary>
        /// Read-only and not serialized; it simply returns HARMONOGRAM_FLAGA, so the two always
        /// agree.
        /// </summary>
        [XmlIgnore]
        public bool ENABLED_DLA_FORM
        {
            get
            {
                return HARMONOGRAM_FLAGA;
                
            }
        }
        #endregion

        #region Wskaźniki POKL - postęp rzeczowy

        /// <summary>
        /// Wskazniki_POKLPostepRzeczowy
        /// </summary>
        [XmlIgnore]
        public List<CWskaznikPOKLPostepRzeczowy> Wskazniki_POKLPostepRzeczowy
        {
            // Lazily created like Harmonogram. The list mixes header rows (IsHeader) with the
            // indicator rows that follow each header up to the next one; the numbering and range
            // methods below depend on that order.
            get
            {
                if (m_list_wskaznikPOKLPostepRzeczowy == null)
                    m_list_wskaznikPOKLPostepRzeczowy = new List<CWskaznikPOKLPostepRzeczowy>();
                return m_list_wskaznikPOKLPostepRzeczowy;
            }
            set
            {
                m_list_wskaznikPOKLPostepRzeczowy = value;
            }
        }

        /// <summary>
        /// Wskazniki_POKLPostepRzeczowy_XML
        /// </summary>
        [XmlElement("WSKAZNIKI_POSTEPRZECZOWY_POKL")]
        public CWskaznikPOKLPostepRzeczowy[] Wskazniki_POKLPostepRzeczowy_XML
        {
            // Snapshot copy for the serializer, as with the schedule array; unlike that setter,
            // the setter below does not assign any parent to the rows.
            get
            {
                CWskaznikPOKLPostepRzeczowy[] arr = new CWskaznikPOKLPostepRzeczowy[this.Wskazniki_POKLPostepRzeczowy.Count];
                this.Wskazniki_POKLPostepRzeczowy.CopyTo(arr);

                return arr;
            }
            set
            {

                // A null array keeps the current rows; otherwise the list is cleared and refilled
                // in the array's order, which preserves the header grouping.
                if (value == null)
                    return;

                this.Wskazniki_POKLPostepRzeczowy.Clear();

                foreach (CWskaznikPOKLPostepRzeczowy pc in value)
                {
                    this.Wskazniki_POKLPostepRzeczowy.Add(pc);
                }
            }

        }
        /// <summary>
        /// Inserts a new non-header row tagged with wniosekId and returns its index. When isHeader
        /// is true it goes after endIndex, the end of the group; otherwise right after the row at
        /// index. For a group spanning rows 3 to 5 with isHeader true it lands at 6. List.Insert
        /// throws if the position is beyond the list's count. The Lp values are renumbered
        /// afterwards.
        /// </summary>
        public int DodajWskaznikPOKL_PostepRzeczowy(int index, int endIndex, bool isHeader, int wniosekId)
        {
            CWskaznikPOKLPostepRzeczowy h = new CWskaznikPOKLPostepRzeczowy();
            h.WniosekId = wniosekId;
            h.IsHeader = false;

            int position = -1;

            if (isHeader)
            {
                position = endIndex + 1; //end+1>> koniec wniosku
            }
            else
            {
                position = index + 1;
            }

            this.Wskazniki_POKLPostepRzeczowy.Insert(position, h);
            //przenumeruj
            PrzenumerujWskaznikiPOKLPostepRzeczowy();

            return position;
        }

        /// <summary>
        /// Recomputes the percentage for every non-header row; header rows are left alone.
        /// </summary>
        public void PrzeliczProcentRealizacjiDlaWskaznikowPOKLPostepRzeczowy()
        {
            foreach (CWskaznikPOKLPostepRzeczowy item in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (!item.IsHeader)
                {
                    SetProcentRealizacji(item);
                }
            }
        }

        /// <summary>
        /// Merges a list of indicators into the group ending at endIndex. A name already present
        /// for wniosekId just gets its achieved value updated inside SprawdzCzyIstnieje; any other
        /// item becomes a new row after the group with its name, unit, achieved value and code
        /// copied and its percentage computed.
        /// </summary>
        public void DodajWskaznikiPOKLPostepRzeczowyLubZaktualizuj(List<CWskaznikPOKLPostepRzeczowy> listToAdd, 
            int index, int endIndex, bool isHeader, int wniosekId)
        {
            foreach (CWskaznikPOKLPostepRzeczowy item in listToAdd)
            {
                if (!SprawdzCzyIstnieje(item, wniosekId)) //!POkazac i uaktualnic wartosc osiagnieta
                {
                    // Always uses the end-of-group placement, so new rows are appended after
                    // endIndex regardless of the index argument.
                    int position= this.DodajWskaznikPOKL_PostepRzeczowy(index, endIndex, true, wniosekId);
                    CWskaznikPOKLPostepRzeczowy itemNew = this.Wskazniki_POKLPostepRzeczowy[position];
                    itemNew.Nazwa = item.Nazwa;
                    itemNew.JednostkaMiary = item.JednostkaMiary;
                    itemNew.WartoscOsiagnieta = item.WartoscOsiagnieta; //wartosc docelowa i bazowa pobiera przy porownaniu wartosci!
                    itemNew.Kod = item.Kod;

                    SetProcentRealizacji(itemNew);
                    // Moves the group end forward by one so the next new item goes after this one:
                    // with endIndex 5, two new items land at 6 and 7.
                    endIndex++; //trzeba pracowac na endIndex aby nie tracic pozycji
                }
            }
        }

        /// <summary>
        /// Returns true when a non-header row with the same name and application id exists, and as
        /// a side effect copies the achieved value onto the first such row. Callers that only want
        /// a yes or no still change the data.
        /// </summary>
        public bool SprawdzCzyIstnieje(CWskaznikPOKLPostepRzeczowy wskToCheck, int wniosekId)
        {
            foreach (CWskaznikPOKLPostepRzeczowy item in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (item.Nazwa == wskToCheck.Nazwa && item.WniosekId == wniosekId && !item.IsHeader)
                {
                    item.WartoscOsiagnieta = wskToCheck.WartoscOsiagnieta; //wartosc musi byc zaktuazlizowna przy scalaniu, poniewaz ze wskaznikami beda napotkane stale problemy!
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first header row with the given application number, period end and
        /// final-payment flag, or null. Two null period ends compare as equal, so a header with no
        /// period end matches a null okresDo.
        /// </summary>
        public CWskaznikPOKLPostepRzeczowy SprawdzCzyIstniejeWniosek(string numerWniosku, DateTime? okresDo, bool platnoscKoncowa)
        {
            foreach (CWskaznikPOKLPostepRzeczowy item in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (item.IsHeader && item.NumerWniosku == numerWniosku 
                    && item.WniosekZaOkresDo == okresDo && item.WniosekOPlatnoscKoncowa == platnoscKoncowa)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the progress percentage of a row from the base and target values of the first entry
        /// in Wskazniki_POKL with the same name. A row with an empty name is left unchanged, and a
        /// name with no match gets 0.
        /// </summary>
        public void SetProcentRealizacji(CWskaznikPOKLPostepRzeczowy wsk)
        {

            CWskaznikPOKL wskPOKL = null;

            if (!String.IsNullOrEmpty(wsk.Nazwa))
            {

                foreach (CWskaznikPOKL w in Wskazniki_POKL)
                {

                    if (w.Nazwa == wsk.Nazwa)
                    {
                        wskPOKL = w;
                        break;
                    }
                }

                // Equal base and target would make the divisor below zero, so the percentage is
                // set to 0 instead.
                if (wskPOKL != null &&
                    wskPOKL.WartoscBazowa == wskPOKL.WartoscDocelowa)
                {
                    wsk.ProcentRealizacji = 0;
                    return;
                }

                if (wskPOKL != null)
                {

                    // Progress from base towards target: base 10, target 50 and achieved 30 give
                    // 20 / 40 * 100 = 50. If any operand is null the lifted arithmetic yields
                    // null.
                    decimal? procentRealizacji =
                            ((wsk.WartoscOsiagnieta - wskPOKL.WartoscBazowa) /
                            (wskPOKL.WartoscDocelowa - wskPOKL.WartoscBazowa)) * 100;

                    // Null or non-positive results become 0, so achieved 5 in the example above,
                    // which gives -12.5, is stored as 0. Positive values are rounded to two
                    // decimals with Math.Round's default to-even rule, so 12.345 becomes 12.34.
                    wsk.ProcentRealizacji = procentRealizacji != null && procentRealizacji.Value > 0 ? Math.Round(procentRealizacji.Value, 2) : 0;
                }
                else
                {
                    if (wsk != null && !String.IsNullOrEmpty(wsk.Nazwa))
                    {
                        //wskaznik wystepujacy w tabeli
                        wsk.ProcentRealizacji = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Next application id is the number of header rows plus one: with two headers present it
        /// returns 3. It counts headers rather than taking the highest id, so it matches only while
        /// ids run 1, 2, 3 in list order.
        /// </summary>
        private int DajKolejneLpWniosek()
        {
            int l = 0;
            foreach (CWskaznikPOKLPostepRzeczowy item in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (item.IsHeader)
                    l++;
            }

            return l + 1;
        }

        /// <summary>
        /// Reassigns ids from list order: headers get 1, 2, 3 in turn and every other row takes the
        /// id of the nearest header above it. Rows [H, a, b, H, c] get 1, 1, 1, 2, 2; rows before
        /// the first header get 0.
        /// </summary>
        public void PrzenumerujWnioskiOPlatnosc()
        {
            int i = 1;
            foreach (CWskaznikPOKLPostepRzeczowy wsk in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (wsk.IsHeader)
                {
                    wsk.WniosekId = i;
                    i++;
                }
                else
                    wsk.WniosekId = i - 1;
            }
        }

        /// <summary>
        /// Appends a header row at the end of the list with the current contract-number prefix and
        /// the next sequential id, so a new group always starts after all existing rows.
        /// </summary>
        public void DodajWniosekPOKL_PostepRzeczowy()
        {
            CWskaznikPOKLPostepRzeczowy h = new CWskaznikPOKLPostepRzeczowy();
            h.NumerWnioskuPart1 = GetNumerWniosku();
            h.IsHeader = true;
            h.WniosekId = DajKolejneLpWniosek();

            Wskazniki_POKLPostepRzeczowy.Add(h);
        }

        /// <summary>
        /// Builds the number prefix from four contract-number parts, filling each empty part with
        /// an underscore placeholder. With all parts empty the result is
        /// "POKL.__.__.__-__-___/__-"; the trailing hyphen leaves room for the part stored
        /// separately.
        /// </summary>
        public string GetNumerWniosku()
        {
            string nrStr = string.Empty;
            string nrPro = String.IsNullOrEmpty(PROJEKT_NUMER_UMOWY_IDWP) ? "POKL.__.__.__" : PROJEKT_NUMER_UMOWY_IDWP;
            string nrReg = String.IsNullOrEmpty(PROJEKT_NUMER_UMOWY_REG) ? "__" : PROJEKT_NUMER_UMOWY_REG;
            string nrk = String.IsNullOrEmpty(PROJEKT_NUMER_UMOWY_NRK) ? "___" : PROJEKT_NUMER_UMOWY_NRK;
            string nrRok = String.IsNullOrEmpty(PROJEKT_NUMER_UMOWY_ROK) ? "__" : PROJEKT_NUMER_UMOWY_ROK;

            nrStr = String.Format("{0}-{1}-{2}/{3}-", nrPro, nrReg, nrk, nrRok);
            return nrStr;
        }

        public string GetNumerWnioskuLabelText()
        {
            // Unlike GetNumerWniosku this applies FORMAT_NUMER_UMOWY to all five parts, including
            // PROJEKT_NUMER_UMOWY_NR, and substitutes no placeholders for empty parts.
            return String.Format(FORMAT_NUMER_UMOWY, this.PROJEKT_NUMER_UMOWY_IDWP,
                this.PROJEKT_NUMER_UMOWY_REG,
                this.PROJEKT_NUMER_UMOWY_NRK,
                this.PROJEKT_NUMER_UMOWY_ROK,
                this.PROJEKT_NUMER_UMOWY_NR);
        }
        /// <summary>
        /// Rewrites the prefix on every header row from the current contract-number fields, so
        /// headers created before those fields changed pick up the new values.
        /// </summary>
        public void UstawNumeryWnioskuWskaznikiPOKL()
        {
            foreach (CWskaznikPOKLPostepRzeczowy wsk in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (wsk.IsHeader)
                {
                    wsk.NumerWnioskuPart1 = this.GetNumerWniosku();
                }
            }
        }

        /// <summary>
        /// Numbers indicator rows 1, 2, 3 within each group, restarting after every header; headers
        /// keep their Lp. Rows [H, a, b, H, c] give a = 1, b = 2, c = 1.
        /// </summary>
        public void PrzenumerujWskaznikiPOKLPostepRzeczowy()
        {
            int i = 1;
            foreach (CWskaznikPOKLPostepRzeczowy wsk in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (wsk.IsHeader)
                {
                    i = 1;
                }
                else
                {
                    wsk.Lp = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Reports whether another non-header row of the same application already has this name,
        /// ignoring the row at rowIndex so a row does not match itself. IndexOf returns the first
        /// position equal to wsk, and with one row or fewer in the list the answer is always false.
        /// </summary>
        public bool SprawdzCzyJuzIstniejeWskaznikPOKLPostepRzeczowy(string name, int rowIndex, int wniosekId)
        {
            bool flag = false;

            foreach (CWskaznikPOKLPostepRzeczowy wsk in this.Wskazniki_POKLPostepRzeczowy)
            {
                if (wsk.WniosekId == wniosekId && !wsk.IsHeader && wsk.Nazwa == name && rowIndex != Wskazniki_POKLPostepRzeczowy.IndexOf(wsk) 
                    && Wskazniki_POKLPostepRzeczowy.Count > 1)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Given a row index, finds the bounds of the group containing it: index becomes the
        /// position of the nearest header at or above it, or 0 if none, and numberOfRows becomes
        /// one past the group's last row, not a count. The caller passes the list length in
        /// numberOfRows. For rows [H, a, b, H, c] with index 2 and 5 rows, the result is index 0,
        /// numberOfRows 3; with index 4 it is index 3, numberOfRows 5.
        /// </summary>
        public void DajZakresWnioskuPOKL(ref int index, ref int numberOfRows)
        {
            int start = 0, end = numberOfRows-1;

            // Searches upward from index itself, so a header row passed in is its own start; index
            // must be a valid position in the list.
            for (int i = index; i >= 0; i--)
            {
                CWskaznikPOKLPostepRzeczowy wsk = this.Wskazniki_POKLPostepRzeczowy[i];
                if (wsk.IsHeader)
                {
                    start = i;
                    break;
                }
            }

            // Searches downward for the next header; without one the group runs to the last row,
            // which is why end starts at numberOfRows - 1.
            for (int i = index + 1; i < numberOfRows; i++)
            {
                CWskaznikPOKLPostepRzeczowy wsk = this.Wskazniki_POKLPostepRzeczowy[i];
                if (wsk.IsHeader)
                {
                    end = i - 1;
                    break;
                }
            }

            index = start;
            numberOfRows = end+1;
        }
        #endregion
    }
    #endregion Wniosek
}
