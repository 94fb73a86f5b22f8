/*
 * Keeps the application's financial-progress rows and its 2.4 and 2.5 attachment tables. Each
 * table is a list created on first read. XmlSerializer reaches it through an array property whose
 * setter replaces the list's contents and sets each row's PARENT to this application. Task rows
 * are stored in pairs, a task row followed by its personnel row, ahead of the fixed summary rows.
 * Adding or removing a task also updates PostepRzeczowy and the document list. Those entries are
 * matched by OPIS text, so PrzenumerujZadania has to run after a removal. Copy and recover methods
 * pass the working list and its backup list to OBJHelper by ref.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using OMErrorHelper;
using GWPBaseObj;

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        #region Zalacznik 2.5

        // Zalacznik 2.5
        // KLUCZ - nazwa pola

        [XmlIgnore]
        public List<CZal2_5Pozycja> Pozycje_Zal2_5 
        {
            // The list is created on first read, so callers of this getter never get null; the
            // [XmlIgnore] list reaches XML through Pozycje_Zal2_5_2XML instead.
            get
            {
                if (m_list_zal2_5==null)
                  m_list_zal2_5 = new List<CZal2_5Pozycja>();
                return m_list_zal2_5;
            }
            set
            {
                // Null is accepted here; the next read through the getter then replaces it with a
                // new empty list.
                m_list_zal2_5 = value;
            }
        }

        [XmlIgnore]
        public List<CZal2_5Pozycja> Pozycje_Zal2_5_Kopia
        {
            get
            {
                // This is the backup list. CreateZal25Copy fills its backing field and
                // RecoverZal25FromCopy reads it through this getter, so a backup that was never
                // made arrives as an empty list, not null.
                if (m_list_zal2_5_kopia == null)
                    m_list_zal2_5_kopia = new List<CZal2_5Pozycja>();
                return m_list_zal2_5_kopia;
            }
            set
            {
                m_list_zal2_5_kopia = value;
            }
        }

        // odpowiednik tablicy
        [XmlElement("ZAL2_5")]
        public CZal2_5Pozycja[] Pozycje_Zal2_5_2XML
        {
            get
            {
                // The serializer gets a new array. Replacing slots in it leaves the list
                // unchanged, but the row objects are the same instances, since CopyTo copies
                // references.
                CZal2_5Pozycja[] tmp = new CZal2_5Pozycja[Pozycje_Zal2_5.Count];
                Pozycje_Zal2_5.CopyTo(tmp);
                return tmp;
            }
            set
            {
                // A null array returns early and keeps the current rows, instead of clearing them.
                if(null==value)
                  return;
                // Existing rows are cleared first, so deserialized rows replace the table rather
                // than being added after the default rows; each incoming row gets PARENT set to
                // this application.
                Pozycje_Zal2_5.Clear();
                foreach(CZal2_5Pozycja zal2_5 in value)
                {
                    zal2_5.PARENT = this;
                    Pozycje_Zal2_5.Add(zal2_5);
                }
            }
        }

        [XmlElement("ZAL2_5_KOMENTARZ")]
        public String Zal2_5_Komentarz
        {
            get
            {
                return m_Zal2_5_Komentarz;
            }
            set
            {
                m_Zal2_5_Komentarz = value;
            }
        }

       /// <summary>
       /// Resets the table to five rows in a fixed order: Mikro, Male, Srednie, Duze and the Ogolem
       /// row. Any values entered earlier are discarded because the old rows are cleared.
       /// </summary>
       private void InicjujZalacznik2_5()
        {
            Pozycje_Zal2_5.Clear();
            Pozycje_Zal2_5.Add(new CZal2_5Pozycja(Zal2_Przedsiebiorstwo.Mikro, this));
            Pozycje_Zal2_5.Add(new CZal2_5Pozycja(Zal2_Przedsiebiorstwo.Male, this));
            Pozycje_Zal2_5.Add(new CZal2_5Pozycja(Zal2_Przedsiebiorstwo.Srednie, this));
            Pozycje_Zal2_5.Add(new CZal2_5Pozycja(Zal2_Przedsiebiorstwo.Duze, this));
            Pozycje_Zal2_5.Add(new CZal2_5Pozycja(Zal2_Przedsiebiorstwo.Ogolem, this));
        }


        public CZal2_5Pozycja DajWiersz_Zal2_5_byPrzedsiebiorstwo(Zal2_Przedsiebiorstwo przedsiebiorstwo)
        {
            // Reads the backing field directly rather than the lazy property, so the list must
            // already exist. It returns the first row with the requested enterprise size, or null.
            foreach (CZal2_5Pozycja poz in m_list_zal2_5)
            {
                if (poz.Przedsiebiorstwo == przedsiebiorstwo)
                    return poz;
            }
            return null;
        }

        /// <summary>
        /// Appends to the caller's bledy list in two passes. The first pass gives one error per row
        /// whose Mp is below Mr. The second adds at most one 'not all fields filled' error.
        /// </summary>
        private void SprawdzZalacznik2_5(List<CError> bledy, List<CError> ostrzezenia, Type typeZalacznik2Form)
        {
            
            string nazwaKontrolki = "labelError5";
            string znacznikZalacznika = "5: ";
            string Numer_Nazwa_Sekcji = "POSTĘP RZECZOWY: ";

            string komunikat = null;

            foreach (CZal2_5Pozycja poz in Pozycje_Zal2_5)
            {
                String nazwaWiersza = poz.Przedsiebiorstwo_Tekst;
                // Mr and Mp are nullable, and null stands for a cell that was left empty.
                uint? mr, mp;
                
                mp=poz.Mp;
                mr=poz.Mr;
                
                // With nullable operands mp >= mr is false when either side is null, so the
                // negation alone would also fire on blanks. The HasValue checks limit the error to
                // real comparisons. Example: Mr=5, Mp=3 gives an error. Mr=5, Mp=null gives none
                // here but is caught by the completeness pass.
                if ((!(mp >= mr)) && mp.HasValue && mr.HasValue)
                {
                    komunikat = String.Format("Liczba przedsiębiorstw dla okresu 'Mp' nie może być mniejsza niż dla okresu 'Mr'. Niezgodność w wierszu '{0}'.", nazwaWiersza);
                    // Arguments are the form control to mark, the bare message, and the message
                    // with the section and attachment prefix ('POSTĘP RZECZOWY: 5: ...'), followed
                    // by the form type.
                    bledy.Add(new CError(
                        nazwaKontrolki,                     // nazwa kontrolki
                        komunikat,     // komunikat ogólny
                        Numer_Nazwa_Sekcji + znacznikZalacznika + komunikat, // komunikat opatrzony informacja o sekcji
                        typeZalacznik2Form
                    ));
                }
            }

            // sprawdz czy wszystkie wartosci sa wypelnione

            foreach (CZal2_5Pozycja poz in Pozycje_Zal2_5)
            {
                uint? mr;
                uint? mp;
                mr=poz.Mr;
                mp=poz.Mp;

                // A row counts as complete only when both Mr and Mp hold values.
                if ( mr.HasValue && mp.HasValue)
                    continue;
                else
                {
                    komunikat = String.Format("Nie wszystkie pola zostały wypełnione.");
                    bledy.Add(new CError(
                        nazwaKontrolki,                     // nazwa kontrolki
                        komunikat,     // komunikat ogólny
                        Numer_Nazwa_Sekcji + znacznikZalacznika + komunikat, // komunikat opatrzony informacja o sekcji
                        typeZalacznik2Form
                    ));
                    // Stops at the first incomplete row, so any number of blank rows yields just
                    // one error.
                    break;
                }
            }            
        }

        public void CreateZal25Copy()
        {
            // The backup field is passed by ref so OBJHelper can fill or replace it from the
            // working list.
            OBJHelper.CreateListCopy<CZal2_5Pozycja>(Pozycje_Zal2_5, ref m_list_zal2_5_kopia); 
        }

        public void RecoverZal25FromCopy()
        {
            // The working list's backing field is passed by ref so OBJHelper can fill or replace
            // it from the backup.
            OBJHelper.RecoverList<CZal2_5Pozycja>(Pozycje_Zal2_5_Kopia, ref m_list_zal2_5);
        }
        #endregion

        #region Postep finansowy
        
        // ---- Postep finansowy lista pozycji

        [XmlIgnore]
        public List<CPostepFinansowyPozycja> PostepFinansowy
        {
            get
            {
                // Created on first read, like the attachment lists; the [XmlIgnore] list is
                // serialized through PostepFinansowyPozycje2XML.
                if (m_listPostepFinansowy == null)
                    m_listPostepFinansowy = new List<CPostepFinansowyPozycja>();
                return m_listPostepFinansowy;
            }
            set
            {
                m_listPostepFinansowy = value;
            }
        }

        [XmlElement("POSTEP_FINANSOWY")]
        public CPostepFinansowyPozycja[] PostepFinansowyPozycje2XML
        {
            get
            {
                // Reads the backing field directly, so the list must exist before serialization;
                // InicjujPostepFinansowy, the lazy getter or the setter below create it.
                CPostepFinansowyPozycja[] ret = new CPostepFinansowyPozycja[m_listPostepFinansowy.Count];
                m_listPostepFinansowy.CopyTo(ret);
                return ret;
            }
            set
            {
                if (null == value)
                    return;
                // Unlike the Zal2_5 setter, this one creates the list itself when needed. It then
                // clears it, so the incoming array fully replaces the rows and every row gets
                // PARENT set to this application.
                if (m_listPostepFinansowy == null)
                    m_listPostepFinansowy = new List<CPostepFinansowyPozycja>();

                m_listPostepFinansowy.Clear();

                foreach (CPostepFinansowyPozycja poz in value)
                {
                    poz.PARENT = this;
                    m_listPostepFinansowy.Add(poz);
                }
            }
        }

        /// <summary>
        /// Adds the unit-rate row and the lump-sum row when the list lacks them, leaving every
        /// existing row untouched. Rows created here go to the end of the list, after any fixed
        /// rows already present.
        /// </summary>
        public void InicjujBrakujaceElementyPostepuFinansowego()
        {
            CPostepFinansowyPozycja pozycja;

            // Sekcja stawki jednostkowe
            pozycja = DajWierszPostepFinansowy_StawkiJednostkowe();
            // jesli go nie ma - utworz
            if (pozycja == null)
            {
                pozycja = new CPostepFinansowyPozycja();
                pozycja.FLAGA_STAWKI_JEDNOSTKOWE = true;
                pozycja.OPIS = CPostepFinansowyPozycja.OPIS_STAWKI_JEDNOSTKOWE;
                pozycja.LP_2_RAP = CPostepFinansowyPozycja.LP_STAWKI_JEDNOSTKOWE;
                pozycja.PARENT = this;

                m_listPostepFinansowy.Add(pozycja);
            }

            // Kwoty ryczaltowe
            pozycja = DajWierszPostepFinansowy_KwotyRyczaltowe();
            // jesli go nie ma - utworz
            if (pozycja == null)
            {
                pozycja = new CPostepFinansowyPozycja();
                pozycja.FLAGA_KWOTY_RYCZALTOWE = true;
                pozycja.OPIS = CPostepFinansowyPozycja.OPIS_KWOTY_RYCZALTOWE;
                pozycja.LP_2_RAP = CPostepFinansowyPozycja.LP_KWOTY_RYCZALTOWE;
                pozycja.PARENT = this;

                m_listPostepFinansowy.Add(pozycja);
            }

            // The index comes back through the ref parameter. Only a non-zero value leads to the
            // call of DajWierszZadaniaZleconePodsumowanie.
            int ZestawienieDokumentowIdx = 0;
            DajWierszZestawienieDokumentowPodsumowanieZadan(ref ZestawienieDokumentowIdx);
            if (ZestawienieDokumentowIdx != 0)
            {
                DajWierszZadaniaZleconePodsumowanie(ZestawienieDokumentowIdx);
            }

        }

        public void InicjujPostepFinansowy()
        {
            // Replaces the whole list, so existing tasks and amounts are dropped. Eight fixed rows
            // are built in this order: FLAGA_WYDATKI_POSREDNIE, FLAGA_WYDATKI_OGOLEM, FLAGA_VAT,
            // FLAGA_CROSS, FLAGA_WKLAD_NIEPIENIEZNY, FLAGA_POMOC_PUBLICZNA,
            // FLAGA_STAWKI_JEDNOSTKOWE and FLAGA_KWOTY_RYCZALTOWE. Task pairs added later are
            // inserted in front of them.
            m_listPostepFinansowy = new List<CPostepFinansowyPozycja>();
            // --------------
            CPostepFinansowyPozycja caloscKosztowPosrednich = new CPostepFinansowyPozycja();
            caloscKosztowPosrednich.FLAGA_WYDATKI_POSREDNIE = true;
            caloscKosztowPosrednich.OPIS = CPostepFinansowyPozycja.OPIS_WYDATKI_POSREDNIE;
            caloscKosztowPosrednich.LP_2_RAP = CPostepFinansowyPozycja.LP_WYDATKI_POSREDNIE;
            caloscKosztowPosrednich.PARENT = this;
            m_listPostepFinansowy.Add(caloscKosztowPosrednich);
            // --------------
            CPostepFinansowyPozycja wydatkiOgolem = new CPostepFinansowyPozycja();
            wydatkiOgolem.FLAGA_WYDATKI_OGOLEM = true;
            wydatkiOgolem.OPIS = CPostepFinansowyPozycja.OPIS_WYDATKI_OGOLEM;
            wydatkiOgolem.LP_2_RAP = CPostepFinansowyPozycja.LP_WYDATKI_OGOLEM;
            wydatkiOgolem.PARENT = this;
            m_listPostepFinansowy.Add(wydatkiOgolem);
            // --------------
            CPostepFinansowyPozycja vat = new CPostepFinansowyPozycja();
            vat.FLAGA_VAT = true;
            vat.OPIS = CPostepFinansowyPozycja.OPIS_VAT;
            vat.LP_2_RAP = CPostepFinansowyPozycja.LP_VAT;
            vat.PARENT = this;
            m_listPostepFinansowy.Add(vat);
            // --------------
            CPostepFinansowyPozycja crossFinancing = new CPostepFinansowyPozycja();
            crossFinancing.FLAGA_CROSS = true;
            crossFinancing.OPIS = CPostepFinansowyPozycja.OPIS_CROSS;
            crossFinancing.LP_2_RAP = CPostepFinansowyPozycja.LP_CROSS;
            crossFinancing.PARENT = this;
            m_listPostepFinansowy.Add(crossFinancing);
            // --------------
            CPostepFinansowyPozycja niepieniezny = new CPostepFinansowyPozycja();
            niepieniezny.FLAGA_WKLAD_NIEPIENIEZNY = true;
            niepieniezny.OPIS = CPostepFinansowyPozycja.OPIS_WKLAD_NIEPIENIEZNY;
            niepieniezny.LP_2_RAP = CPostepFinansowyPozycja.LP_WKLAD_NIEPIENIEZNY;
            niepieniezny.PARENT = this;
            m_listPostepFinansowy.Add(niepieniezny);
            // --------------
            CPostepFinansowyPozycja pomocPubliczna = new CPostepFinansowyPozycja();
            pomocPubliczna.FLAGA_POMOC_PUBLICZNA = true;
            pomocPubliczna.OPIS = CPostepFinansowyPozycja.OPIS_POMOC_PUBLICZNA;
            pomocPubliczna.LP_2_RAP = CPostepFinansowyPozycja.LP_POMOC_PUBLICZNA;
            pomocPubliczna.PARENT = this;
            m_listPostepFinansowy.Add(pomocPubliczna);
            // --------------
            CPostepFinansowyPozycja wydatkiStawkiJednostkowe = new CPostepFinansowyPozycja();
            wydatkiStawkiJednostkowe.FLAGA_STAWKI_JEDNOSTKOWE = true;
            wydatkiStawkiJednostkowe.OPIS = CPostepFinansowyPozycja.OPIS_STAWKI_JEDNOSTKOWE;
            wydatkiStawkiJednostkowe.LP_2_RAP = CPostepFinansowyPozycja.LP_STAWKI_JEDNOSTKOWE;
            wydatkiStawkiJednostkowe.PARENT = this;
            m_listPostepFinansowy.Add(wydatkiStawkiJednostkowe);
            // --------------
            CPostepFinansowyPozycja wydatkiKwotyRyczaltowe = new CPostepFinansowyPozycja();
            wydatkiKwotyRyczaltowe.FLAGA_KWOTY_RYCZALTOWE = true;
            wydatkiKwotyRyczaltowe.OPIS = CPostepFinansowyPozycja.OPIS_KWOTY_RYCZALTOWE;
            wydatkiKwotyRyczaltowe.LP_2_RAP = CPostepFinansowyPozycja.LP_KWOTY_RYCZALTOWE;
            wydatkiKwotyRyczaltowe.PARENT = this;
            m_listPostepFinansowy.Add(wydatkiKwotyRyczaltowe);
            // --------------
        }

        public CPostepFinansowyPozycja DodajZadanie()
        {
            // Derives the next task number from the list size. It assumes the list holds only
            // task/personnel pairs plus seven or eight fixed rows; integer division absorbs the
            // eighth. Example: 8 fixed rows and 2 tasks give Count 12, so (12-7)/2+1 = 2+1 = 3.
            // With no tasks, (8-7)/2+1 = 1.
            int lpZadania = (PostepFinansowy.Count - 7) / 2 + 1;
           
            CPostepFinansowyPozycja zadanie = new CPostepFinansowyPozycja();
            zadanie.FLAGA_ZADANIE = true;
            zadanie.OPIS = "Zadanie " + lpZadania.ToString();
            zadanie.LP_2_RAP = string.Format("1.{0}.", lpZadania);
            zadanie.PARENT = this;
            // --------------
            CPostepFinansowyPozycja wydatkiPersonelu = new CPostepFinansowyPozycja();
            wydatkiPersonelu.FLAGA_WYDATKI_PERSONELU = true;
            wydatkiPersonelu.OPIS = CPostepFinansowyPozycja.OPIS_WYDATKI_PERSONELU;
            wydatkiPersonelu.LP_2_RAP = string.Format("1.{0}.1.", lpZadania);
            wydatkiPersonelu.PARENT = this;

            //W numeracji elementów postępu rzeczowego włączone są pozycje nie będące zadaniami, stąd mnożenie lpZadania*2
            int numerWstawianiaNowegoZadania = (lpZadania - 1) * 2;
            // Tasks sit at the front in pairs, so task n starts at index (n-1)*2. For task 3 the
            // pair goes to indexes 4 and 5, right after the existing pairs and before the fixed
            // rows.
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania, zadanie);
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania + 1, wydatkiPersonelu);
            // --------------
            CPostepRzeczowyPozycja progress = new CPostepRzeczowyPozycja();
            progress.OPIS = "Zadanie " + lpZadania.ToString();
            progress.PARENT = this;
            // Each task also gets a PostepRzeczowy entry and a document-list entry with the same
            // number. Renumbering and removal later find these by their 'Zadanie n' text.
            PostepRzeczowy.Add(progress);
            // --------------
            DodajZestawienieDokumentow(lpZadania);
            // ==========================
            return zadanie;
        }

        public void DodajPozycjeZdefiniowana(ref CPostepFinansowyPozycja zadanie,
                                             ref CPostepFinansowyPozycja zadanie_wydatki_personelu,
                                             ref CPostepRzeczowyPozycja zadanie_postep_rzeczowy)
        {
            
            // Same as the four-argument overload, with an empty name for the document list and the
            // task's TRESC.
            DodajPozycjeZdefiniowana(ref zadanie,ref zadanie_wydatki_personelu,ref zadanie_postep_rzeczowy,String.Empty);
        }

        public void DodajPozycjeZdefiniowana(ref CPostepFinansowyPozycja zadanie,
                                             ref CPostepFinansowyPozycja zadanie_wydatki_personelu,
                                             ref CPostepRzeczowyPozycja zadanie_postep_rzeczowy,
                                             String innaNazwa)
        {
            // Same numbering rule and worked example as in DodajZadanie. The new entries are
            // handed back through the ref parameters instead of being returned.
            int lpZadania = (PostepFinansowy.Count - 7) / 2 + 1;

            zadanie = new CPostepFinansowyPozycja();
            zadanie.FLAGA_ZADANIE = true;
            zadanie.OPIS = "Zadanie " + lpZadania.ToString();
            zadanie.LP_2_RAP = string.Format("1.{0}.", lpZadania);
            zadanie.PARENT = this;
            // --------------
            zadanie_wydatki_personelu = new CPostepFinansowyPozycja();
            zadanie_wydatki_personelu.FLAGA_WYDATKI_PERSONELU = true;
            zadanie_wydatki_personelu.OPIS = CPostepFinansowyPozycja.OPIS_WYDATKI_PERSONELU;
            zadanie_wydatki_personelu.LP_2_RAP = string.Format("1.{0}.1.", lpZadania);
            zadanie_wydatki_personelu.PARENT = this;

            //W numeracji elementów postępu rzeczowego włączone są pozycje nie będące zadaniami, stąd mnożenie lpZadania*2
            int numerWstawianiaNowegoZadania = (lpZadania - 1) * 2;
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania, zadanie);
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania + 1, zadanie_wydatki_personelu);
            // --------------
            zadanie_postep_rzeczowy = new CPostepRzeczowyPozycja();
            zadanie_postep_rzeczowy.OPIS = "Zadanie " + lpZadania.ToString();
            zadanie_postep_rzeczowy.PARENT = this;
            PostepRzeczowy.Add(zadanie_postep_rzeczowy);
            // --------------
            DodajZestawienieDokumentow(lpZadania, innaNazwa);
            zadanie.TRESC = innaNazwa;
            // ==========================
           
        }

        public CPostepFinansowyPozycja DodajZadanieZdefiniowane(String nazwaKategorii, int wartosc)
        {
            // Follows the same path as DodajZadanie. It also presets the personnel row's
            // WYDATKI_WNIOSKOWANE to wartosc and the task's TRESC to nazwaKategorii.
            int lpZadania = (PostepFinansowy.Count - 7) / 2 + 1;

            CPostepFinansowyPozycja zadanie = new CPostepFinansowyPozycja();
            zadanie.FLAGA_ZADANIE = true;
            zadanie.OPIS = "Zadanie " + lpZadania.ToString();
            zadanie.LP_2_RAP = string.Format("1.{0}.", lpZadania);
            zadanie.PARENT = this;
            // --------------
            CPostepFinansowyPozycja wydatkiPersonelu = new CPostepFinansowyPozycja();
            wydatkiPersonelu.FLAGA_WYDATKI_PERSONELU = true;
            wydatkiPersonelu.OPIS = CPostepFinansowyPozycja.OPIS_WYDATKI_PERSONELU;
            wydatkiPersonelu.LP_2_RAP = string.Format("1.{0}.1.", lpZadania);
            wydatkiPersonelu.PARENT = this;
            wydatkiPersonelu.WYDATKI_WNIOSKOWANE = wartosc;

            //W numeracji elementów postępu rzeczowego włączone są pozycje nie będące zadaniami, stąd mnożenie lpZadania*2
            int numerWstawianiaNowegoZadania = (lpZadania - 1) * 2;
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania, zadanie);
            m_listPostepFinansowy.Insert(numerWstawianiaNowegoZadania + 1, wydatkiPersonelu);
            // --------------
            CPostepRzeczowyPozycja progress = new CPostepRzeczowyPozycja();
            progress.OPIS = "Zadanie " + lpZadania.ToString();
            progress.PARENT = this;
            PostepRzeczowy.Add(progress);
            // --------------
            DodajZestawienieDokumentow(lpZadania);
            zadanie.TRESC = nazwaKategorii;
            // ==========================
            return zadanie;
        }

        /// <summary>
        /// Sums WYDATKI_OKRES over rows flagged FLAGA_WYDATKI_OGOLEM. With the usual single such
        /// row this is that row's value, and 0 when the row is missing.
        /// </summary>
        public decimal PostepFinansowy_WydatkiCalkowite_WydatkiBiezace()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_WYDATKI_OGOLEM)
                    wynik += poz.WYDATKI_OKRES;
            }
            return wynik;
        }

        /// <summary>
        /// Same as above, but it sums WYDATKI_KWAL_POCZATEK of the total row.
        /// </summary>
        public decimal PostepFinansowy_WydatkiCalkowite_WydatkiPoczatek()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_WYDATKI_OGOLEM)
                    wynik += poz.WYDATKI_KWAL_POCZATEK;
            }
            return wynik;
        }

        /// <summary>
        /// Sums WYDATKI_OKRES over FLAGA_CROSS rows and returns 0 when there are none.
        /// </summary>
        public decimal PostepFinansowy_WydatkiCrossFinancing_Biezace()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_CROSS)
                    wynik += poz.WYDATKI_OKRES;
            }
            return wynik;
        }

        /// <summary>
        /// Sums WYDATKI_KWAL_POCZATEK over FLAGA_CROSS rows.
        /// </summary>
        public decimal PostepFinansowy_WydatkiCrossFinancing_Poczatek()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_CROSS)
                    wynik += poz.WYDATKI_KWAL_POCZATEK;
            }
            return wynik;
        }

        /// <summary>
        /// Sums WYDATKI_OKRES over FLAGA_KWOTY_RYCZALTOWE rows.
        /// </summary>
        public decimal PostepFinansowy_WydatkiKwotyRyczaltowe_Biezace()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_KWOTY_RYCZALTOWE)
                    wynik += poz.WYDATKI_OKRES;
            }
            return wynik;
        }

        /// <summary>
        /// Sums WYDATKI_OKRES over FLAGA_STAWKI_JEDNOSTKOWE rows.
        /// </summary>
        public decimal PostepFinansowy_WydatkiStawkiJednostkowe_Biezace()
        {
            decimal wynik = 0;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_STAWKI_JEDNOSTKOWE)
                    wynik += poz.WYDATKI_OKRES;
            }
            return wynik;

        }

        /// <summary>
        /// Returns the first row carrying the flag, or null. The lookups that follow use the same
        /// pattern, and InicjujBrakujaceElementyPostepuFinansowego uses their null result to decide
        /// which rows to create.
        /// </summary>
        public CPostepFinansowyPozycja DajWierszPostepFinansowy_KosztyPosrednie()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_WYDATKI_POSREDNIE)
                    return poz;
            }
            return null;
        }

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_KosztyOgolem()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_WYDATKI_OGOLEM)
                    return poz;
            }
            return null;
        }

        

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_VAT()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_VAT)
                    return poz;
            }
            return null;
        }

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_Cross()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_CROSS)
                    return poz;
            }
            return null;
        }

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_KwotyRyczaltowe()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_KWOTY_RYCZALTOWE)
                    return poz;
            }
            return null;
        }

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_StawkiJednostkowe()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_STAWKI_JEDNOSTKOWE)
                    return poz;
            }
            return null;
        }

        public CPostepFinansowyPozycja DajWierszPostepFinansowy_Niepieniezny()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_WKLAD_NIEPIENIEZNY)
                    return poz;
            }
            return null;
        }

        private CPostepFinansowyPozycja DajWierszPostepFinansowy_PomocPubliczna()
        {
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_POMOC_PUBLICZNA)
                    return poz;
            }
            return null;
        }

        /// <summary>
        /// Matches OPIS exactly, for example 'Zadanie 2', so a task is found by its current number,
        /// which changes after renumbering.
        /// </summary>
        internal CPostepFinansowyPozycja DajWierszPostepFinansowy_Zadanie(string p)
        {
                        foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
                        {
                            if (poz.OPIS == p)
                                return poz;
                        }
                        return null;
                    }
                    
        /// <summary>
        /// pozycja must be a task row in the list, directly followed by its personnel row.
        /// </summary>
        public void PostepFinansowy_UsunZadanie(CPostepFinansowyPozycja pozycja)
        {
            string nazwa = pozycja.OPIS;
            string nazwaTresc = pozycja.TRESC;
            // The amounts are zeroed on the row object itself, so code still holding this
            // reference sees zeros after removal.
            pozycja.WYDATKI_WNIOSKOWANE = 0;
            pozycja.WYDATKI_OKRES = 0;
            pozycja.WYDATKI_KWAL_POCZATEK = 0;

            int licz = PostepFinansowy.IndexOf(pozycja);
            // The higher index is removed first so the task row's index stays valid. Example: a
            // task at 2 removes index 3, then index 2.
            PostepFinansowy.RemoveAt(licz + 1);
            PostepFinansowy.RemoveAt(licz);

            // Related entries are removed using the old OPIS before PrzenumerujZadania renames
            // them. In the reverse order the name would match a different task.
            PostepRzeczowy_UsunZadanie(nazwa);
            ZestawienieDokumentow_UsunZadanie_WedlugOpisu(nazwa);
            PrzenumerujZadania();

        }

        /// <summary>
        /// Brings OPIS and LP_2_RAP back into 1..n order across the three lists after a removal.
        /// </summary>
        private void PrzenumerujZadania()
        {
            // The counter moves on at the personnel row, so a task and the personnel row after it
            // share a number. Example: pairs at 0-1 and 2-3 become 'Zadanie 1' with 1.1. and
            // 1.1.1., then 'Zadanie 2' with 1.2. and 1.2.1.
            int i = 1;
            foreach (CPostepFinansowyPozycja poz in PostepFinansowy)
            {
                if (poz.FLAGA_ZADANIE)
                {
                    poz.OPIS = string.Format("Zadanie {0}", i);
                    poz.LP_2_RAP = string.Format("1.{0}.", i);
                }
                if (poz.FLAGA_WYDATKI_PERSONELU)
                {
                    poz.LP_2_RAP = string.Format("1.{0}.1.", i);
                    i++;
                }
            }

            i = 1;
            // Every PostepRzeczowy entry is numbered by position, so that list is expected to hold
            // only task entries, in task order.
            foreach (CPostepRzeczowyPozycja poz in PostepRzeczowy)
            {
                poz.OPIS = string.Format("Zadanie {0}", i);
                i++;
            }

            i = 1;
            // In the document list only FLAGA_ZADANIE entries get a number; other entries keep
            // their OPIS.
            foreach (CZestawienieDokumentowPozycja poz in ZestawienieDokumentow)
            {
                if (poz.FLAGA_ZADANIE)
                {
                    poz.OPIS = string.Format("Zadanie {0}", i);
                    i++;
                }
            }
        }

        #endregion

        #region Zalacznik 2.4

        // Zalacznik 2.4
        // KLUCZ - nazwa pola

        [XmlIgnore]
        public List<CZal2_4Pozycja> Pozycje_Zal2_4
        {
            get
            {
                // Created on first read; XML goes through Pozycje_Zal2_4_2XML.
                if (m_list_zal2_4 == null)
                    m_list_zal2_4 = new List<CZal2_4Pozycja>();
                return m_list_zal2_4;
            }
            set
            {
                m_list_zal2_4 = value;
            }
        }

        [XmlIgnore]
        public List<CZal2_4Pozycja> Pozycje_Zal2_4_Kopia
        {
            get
            {
                // Backup list for the 2.4 table, created on first read like the working list.
                if (m_list_zal2_4_kopia == null)
                    m_list_zal2_4_kopia = new List<CZal2_4Pozycja>();
                return m_list_zal2_4_kopia;
            }
            set
            {
                m_list_zal2_4_kopia = value;
            }
        }

        // odpowiednik tablicy
        [XmlElement("ZAL2_4")]
        public CZal2_4Pozycja[] Pozycje_Zal2_4_2XML
        {
            get
            {
                // Returns a new array holding the same row objects, as in the 2.5 table.
                CZal2_4Pozycja[] tmp = new CZal2_4Pozycja[Pozycje_Zal2_4.Count];
                Pozycje_Zal2_4.CopyTo(tmp);
                return tmp;
            }
            set
            {
                // Null keeps the current rows. Otherwise the rows are replaced and each gets
                // PARENT set to this application.
                if (null == value)
                    return;
                CZal2_4Pozycja[] wejscie = value;
                Pozycje_Zal2_4.Clear();
                foreach (CZal2_4Pozycja zal2_4 in wejscie)
                {
                    zal2_4.PARENT = this;
                    Pozycje_Zal2_4.Add(zal2_4);
                }
            }
        }

        [XmlElement("ZAL2_4_KOMENTARZ")]
        public String Zal2_4_Komentarz
        {
            get
            {
                return m_Zal2_4_Komentarz;
            }
            set
            {
                m_Zal2_4_Komentarz = value;
            }
        }


        private void InicjujZalacznik2_4()
        {
            // Resets the table to four education levels plus the Ogolne row, in this order,
            // discarding any entered values.
            Pozycje_Zal2_4.Clear();
            Pozycje_Zal2_4.Add(new CZal2_4Pozycja(Zal2_Wyksztalcenie.PodstawoweGimnazjalneNizsze, this));
            Pozycje_Zal2_4.Add(new CZal2_4Pozycja(Zal2_Wyksztalcenie.Ponadgimnazjalne, this));
            Pozycje_Zal2_4.Add(new CZal2_4Pozycja(Zal2_Wyksztalcenie.Pomaturalne, this));
            Pozycje_Zal2_4.Add(new CZal2_4Pozycja(Zal2_Wyksztalcenie.Wyzsze, this));
            Pozycje_Zal2_4.Add(new CZal2_4Pozycja(Zal2_Wyksztalcenie.Ogolne, this));
        }


        public CZal2_4Pozycja DajWiersz_Zal2_4_byWyksztalcenie(Zal2_Wyksztalcenie wyksztalcenie)
        {
            // Reads the backing field directly, so the list must exist. It returns the first row
            // with the requested level, or null.
            foreach (CZal2_4Pozycja poz in m_list_zal2_4)
            {
                if (poz.Wyksztalcenie == wyksztalcenie)
                    return poz;
            }
            return null;
        }

        #region Inicjalizatory

        private void Zalacznik2_4_InicjalizujBrakujaceWiersze()
        {
            // Acts only when the Ogolne row is missing.
            CZal2_4Pozycja sprawdz = DajWiersz_Zal2_4_byWyksztalcenie(Zal2_Wyksztalcenie.Ogolne);
            if (sprawdz == null)
            {
                // The new Ogolne row gets the sums of Mr and Mp over all other rows. It is already
                // in the list during the loop, but the Ogolne check skips it so it is not added to
                // itself.
                CZal2_4Pozycja sumujacyWiersz = new CZal2_4Pozycja(Zal2_Wyksztalcenie.Ogolne, this);
                Pozycje_Zal2_4.Add(sumujacyWiersz);

                foreach (CZal2_4Pozycja wiersz in Pozycje_Zal2_4)
                {
                    if (wiersz.Wyksztalcenie != Zal2_Wyksztalcenie.Ogolne)
                    {
                        sumujacyWiersz.Mr += wiersz.Mr;
                        sumujacyWiersz.Mp += wiersz.Mp;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
