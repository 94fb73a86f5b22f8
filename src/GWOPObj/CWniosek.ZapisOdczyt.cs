/*
 * Creates, loads and saves an application as XML and keeps its tables filled in. NowyWniosek and
 * Wczytaj both complete missing tables and then run EnsureZalacznik2Initialized. Wczytaj then also
 * converts line breaks and resets row numbers and descriptions to the values of a freshly
 * initialised instance. Zapisz runs PrzedZapisem and UstawWersje before serializing. The Zal2_2
 * rows live in a lazily created list that XmlSerializer reaches only through an array property,
 * whose setter links each loaded row back to this instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GWPBaseObj;

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        /// <summary>
        /// Builds a hidden, non-additional row from the given values and inserts it just after
        /// insertAfter in Pozycje_Zal2_6. For example, if insertAfter is at index 3, the new row
        /// lands at index 4. A null insertAfter changes nothing and returns null. If insertAfter is
        /// not in the list, IndexOf gives -1 and the row goes to index 0.
        /// </summary>
        public CZal2_6Pozycja InsertPosition(CZal2_6Pozycja insertAfter, Int32 priorytet, Int32 dzialanie, Int32 lp, Int32 wiersz, String nazwa, Boolean tylkoO, Boolean ogolemO)
        {
            if (insertAfter != null)
            {
                CZal2_6Pozycja pos = new CZal2_6Pozycja(this);
                pos.Priorytet = priorytet;
                pos.Dzialanie = dzialanie;
                pos.Lp = lp;
                pos.Wiersz = wiersz;
                pos.Nazwa = nazwa;
                pos.TylkoO = tylkoO;
                pos.OgolemO = ogolemO;
                pos.Visible = false;
                pos.Dodatkowe = false;
                Pozycje_Zal2_6.Insert(Pozycje_Zal2_6.IndexOf(insertAfter) + 1, pos);
                return pos;
            }
            return null;
        }

        /// <summary>
        /// Turns each "\n" into "\r\n" in the free-text fields, in every PostepRzeczowy STAN and in
        /// the names of additional Zal2_6 rows. It then restores fixed row numbers from defaults.
        /// Only Nazwa is checked for null, so the other strings must be non-null when this runs.
        /// </summary>
        internal void NormalizeStrings()
        {
            PLANOWANY_PRZEBIEG_REALIZACJI = PLANOWANY_PRZEBIEG_REALIZACJI.Replace("\n", "\r\n");
            TRUDNOSCI = TRUDNOSCI.Replace("\n", "\r\n");
            DZIALANIA_NAPRAWCZE = DZIALANIA_NAPRAWCZE.Replace("\n", "\r\n");
            PROJEKT_NAZWA = PROJEKT_NAZWA.Replace("\n", "\r\n");
            BENEFICJENT_NAZWA = BENEFICJENT_NAZWA.Replace("\n", "\r\n");
            foreach (CPostepRzeczowyPozycja p in PostepRzeczowy)
            {
                p.STAN = p.STAN.Replace("\n", "\r\n");
            }

            Zal2_1a_Komentarz = Zal2_1a_Komentarz.Replace("\n", "\r\n");
            Zal2_1b_Komentarz = Zal2_1b_Komentarz.Replace("\n", "\r\n");
            Zal2_2_Komentarz = Zal2_2_Komentarz.Replace("\n", "\r\n");
            Zal2_3_Komentarz = Zal2_3_Komentarz.Replace("\n", "\r\n");
            Zal2_4_Komentarz = Zal2_4_Komentarz.Replace("\n", "\r\n");
            Zal2_5_Komentarz = Zal2_5_Komentarz.Replace("\n", "\r\n");
            Zal2_6_Komentarz = Zal2_6_Komentarz.Replace("\n", "\r\n");
            Zal2_7_Komentarz = Zal2_7_Komentarz.Replace("\n", "\r\n");
            // Additional rows may have no name, so null names are skipped rather than passed to
            // Replace.
            foreach (CZal2_6Pozycja p in Pozycje_Zal2_6_Dodatkowe)
            {
                if (p.Nazwa != null)
                    p.Nazwa = p.Nazwa.Replace("\n", "\r\n");
            }

            // A separate default instance supplies the reference values. Its tables are
            // initialised first because the DajWiersz lookups below read rows from them. Any LP in
            // this instance is overwritten whatever the loaded file held, as are the OPIS texts of
            // the FP and PFRON rows.
            CWniosek defaultWniosek = new CWniosek();
            defaultWniosek.InicjujPostepFinansowy();
            defaultWniosek.InicjujZrodlaFinansowania();
            defaultWniosek.InicjujZestawienieDokumentow();
            defaultWniosek.InicjujInstytucjeZrodlaFinansowania();
            InstytucjeZrodlaFinansowania_DajWierszBP().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszBP().LP;
            InstytucjeZrodlaFinansowania_DajWierszBJS().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszBJS().LP;
            InstytucjeZrodlaFinansowania_DajWierszIKSP().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszIKSP().LP;
            InstytucjeZrodlaFinansowania_DajWierszFP().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszFP().LP;
            InstytucjeZrodlaFinansowania_DajWierszFP().OPIS = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszFP().OPIS;
            InstytucjeZrodlaFinansowania_DajWierszPFRON().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszPFRON().LP;
            InstytucjeZrodlaFinansowania_DajWierszPFRON().OPIS = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszPFRON().OPIS;
            InstytucjeZrodlaFinansowania_DajWierszP().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszP().LP;
            InstytucjeZrodlaFinansowania_DajWierszPP().LP = defaultWniosek.InstytucjeZrodlaFinansowania_DajWierszPP().LP;
            // The second set of lookups gets the same LP reset from the default instance, but no
            // OPIS.
            DajWierszBP().LP = defaultWniosek.DajWierszBP().LP;
            DajWierszBJS().LP = defaultWniosek.DajWierszBJS().LP;
            DajWierszIKSP().LP = defaultWniosek.DajWierszIKSP().LP;
            DajWierszFP().LP = defaultWniosek.DajWierszFP().LP;
            DajWierszPFRON().LP = defaultWniosek.DajWierszPFRON().LP;
            DajWierszP().LP = defaultWniosek.DajWierszP().LP;
            DajWierszPP().LP = defaultWniosek.DajWierszPP().LP;
        }

 

        #region Nowy wniosek, zapis i odczyt

        /// <summary>
        /// Nowy, pusty wniosek ze wszystkimi tabelami.
        /// </summary>
        public static CWniosek NowyWniosek()
        {
            // Every table is filled before the Załącznik 2 setup runs, so a new application starts
            // with all rows present.
            CWniosek wniosek = new CWniosek();
            wniosek.UzupelnijBrakujaceDane();
            wniosek.EnsureZalacznik2Initialized();
            return wniosek;
        }

        /// <summary>
        /// Odczyt wniosku zapisanego metodą Zapisz.
        /// </summary>
        public static CWniosek Wczytaj(Stream strumien)
        {
            // NormalizeStrings must come after UzupelnijBrakujaceDane, because it fetches rows
            // from InstytucjeZrodlaFinansowania and related tables. Those rows exist only once the
            // empty tables have been initialised.
            CWniosek wniosek = (CWniosek)new XmlSerializer(typeof(CWniosek)).Deserialize(strumien);
            wniosek.UzupelnijBrakujaceDane();
            wniosek.EnsureZalacznik2Initialized();
            wniosek.NormalizeStrings();
            return wniosek;
        }

        /// <summary>
        /// Zapis wniosku do XML (element główny WNIOSEK).
        /// </summary>
        public void Zapisz(Stream strumien)
        {
            // PrzedZapisem and UstawWersje run before serialization so that whatever they change
            // is part of the written XML.
            PrzedZapisem();
            UstawWersje();
            new XmlSerializer(typeof(CWniosek)).Serialize(strumien, this);
        }

        /// <summary>
        /// Tables are initialised only when empty, so rows read from a file are kept.
        /// ZestawienieDokumentow is the exception and is rebuilt on every call. SetPlatoscKoncowa
        /// also runs every time.
        /// </summary>
        private void UzupelnijBrakujaceDane()
        {
            if (PostepFinansowy.Count == 0)
                InicjujPostepFinansowy();
            if (ZrodlaFinansowania.Count == 0)
                InicjujZrodlaFinansowania();
            InicjujZestawienieDokumentow();
            if (InstytucjeZrodlaFinansowania.Count == 0)
                InicjujInstytucjeZrodlaFinansowania();
            if (RozliczenieKwoty.Count == 0)
                InicjujRozliczenieKwoty();
            SetPlatoscKoncowa();
        }

        #endregion

        #region Zal2_2_Populacja

        /// <summary>
        /// Reading this property never returns null, because the getter creates an empty list on
        /// demand. Assigning null only defers that creation to the next read. It is excluded from
        /// XML because Pozycje_Zal2_2_2XML carries the rows.
        /// </summary>
        [XmlIgnore]
        public List<CZal2_2Pozycja> Pozycje_Zal2_2
        {
            get
            {
                if (m_list_zal2_2 == null)
                    m_list_zal2_2 = new List<CZal2_2Pozycja>();
                return m_list_zal2_2;
            }
            set { m_list_zal2_2 = value; }
        }

        /// <summary>
        /// This has the same lazy-creation rule as Pozycje_Zal2_2. It is marked XmlIgnore, so the
        /// copy is never written to or read from the file.
        /// </summary>
        [XmlIgnore]
        public List<CZal2_2Pozycja> Pozycje_Zal2_2_Kopia
        {
            get
            {
                if (m_list_zal2_2_kopia == null)
                    m_list_zal2_2_kopia = new List<CZal2_2Pozycja>();
                return m_list_zal2_2_kopia;
            }
            set { m_list_zal2_2_kopia = value; }
        }


        /// <summary>
        /// The getter returns a new array holding the same row objects, so resizing that array does
        /// not change the list. The setter ignores null and keeps the current rows. Otherwise it
        /// clears the list and re-adds every row with PARENT set to this instance.
        /// </summary>
        [XmlElement("ZAL2_2")]
        public CZal2_2Pozycja[] Pozycje_Zal2_2_2XML
        {
            get
            {
                CZal2_2Pozycja[] arr = new CZal2_2Pozycja[Pozycje_Zal2_2.Count];
                Pozycje_Zal2_2.CopyTo(arr);
                return arr;
            }
            set
            {
                if (value == null)
                    return;

                CZal2_2Pozycja[] arr = value;
                Pozycje_Zal2_2.Clear();
                foreach (CZal2_2Pozycja p in arr)
                {
                    p.PARENT = this;
                    Pozycje_Zal2_2.Add(p);
                }
            }
        }


        /// <summary>
        /// The comment text for attachment 2.2 is stored under its own XML element.
        /// NormalizeStrings also rewrites its line breaks after a load.
        /// </summary>
        [XmlElement("ZAL2_2_KOMENTARZ")]
        public String Zal2_2_Komentarz
        {
            get
            { return m_Zal2_2_Komentarz;     }
            set
            { m_Zal2_2_Komentarz = value; }
        }

        /// <summary>
        /// Discards any existing rows and adds 20 rows, one per status, in this fixed order. The
        /// unemployed, inactive and employed groups come first. They are followed by Ogolem and its
        /// minority, migrant, disabled and rural subgroups.
        /// </summary>
        void InicjujZalacznik2_2()
        {
            Pozycje_Zal2_2.Clear();
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Bezrobotni, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Bezrobotni_Dlugotrwale, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Nieaktywni, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Nieaktywni_UczaSie, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_Rolnicy, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_Samozatrudnieni, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wMikroprzedsiebiorstwach, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wMalychPrzedsiebiorstwach, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wSrednichPrzedsiebiorstwach, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wDuzychPrzedsiebiorstwach, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wAdministrachiPublicznej, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_wOrganizacjachPozarzadowych, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_GorszePolozenie, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Zatrudnieni_PodmiotNieprowadzacy_do50, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Ogolem, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Ogolem_Mniejszosci, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Ogolem_Migranci, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Ogolem_Niepelnosprawni, this));
            Pozycje_Zal2_2.Add(new CZal2_2Pozycja(Zal2_Status.Ogolem_zTerenowWiejskich, this));
        }

        /// <summary>
        /// Returns the first row whose Status matches, or null if none does. It reads m_list_zal2_2
        /// directly instead of through the lazy property, so the list must already exist when this
        /// is called.
        /// </summary>
        public CZal2_2Pozycja DajWiersz_Zal2_2_byStatus(Zal2_Status status)
        {
            foreach (CZal2_2Pozycja wiersz in m_list_zal2_2)
            {
                if (wiersz.Status == status)
                    return wiersz;
            }

            return null;
        }


        #endregion
    }
}
