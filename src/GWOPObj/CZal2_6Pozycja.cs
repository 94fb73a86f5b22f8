/*
 * Holds one row of a reporting table, identified by priority, action, item and row number, and
 * maps it to ZAL2_6_POZYCJA XML. Cell values live in a CWniosek.Row6 that both constructors
 * create, and this class only forwards to it. Each cell is exposed three ways: _Xml properties
 * over TextXml for the serializer, and read-write _Gui and read-only plain properties, both over
 * Text. Flags such as TylkoO, WartoscDoc, OgolemO, Dodatkowe and WartosciProcentoweFlag are pushed
 * into or read from the row, and UstawNieOkreslono, WyliczSRW and CalcTotalOnImport delegate their
 * calculations to it.
 */
using System.Xml.Serialization;


namespace GWOPObj
{

    [System.Serializable()]
    [XmlRoot(ElementName="ZAL2_6_POZYCJA", IsNullable=false)]
    public class CZal2_6Pozycja : CWniosekPozycjaBase
    {

        private int m_Priorytet;

        private int m_Dzialanie;

        private int m_Lp;

        private int m_Wiersz;

        private string m_Nazwa;

        /// <summary>
        /// Backing store for all cell values and most flags; only the two constructors assign it,
        /// and no setter replaces it.
        /// </summary>
        private CWniosek.Row6 m_row;

        private bool m_BezSRW;

        private bool m_Visible;

        private bool m_Dodatkowe;

        private bool m_WartosciProcentowe;

        /// <summary>
        /// XmlSerializer requires a parameterless constructor. This one leaves PARENT unassigned
        /// but still creates the row, so the setters below have a target.
        /// </summary>
        public CZal2_6Pozycja()
        {
            m_row = new CWniosek.Row6();
        }

        public CZal2_6Pozycja(CWniosek parent)
        {
            PARENT = parent;
            // Same setup as the parameterless constructor, plus the owning request.
            m_row = new CWniosek.Row6();
        }

        [XmlElement("PRIORYTET")]
        public int Priorytet
        {
            get
            {
                return this.m_Priorytet;
            }
            set
            {
                this.m_Priorytet = value;
            }
        }

        [XmlElement("PRIORYTET_RZYMSKI")]
        public string PriorytetRzymski
        {
            get
            {
                // Maps 1 to 9 to Roman numerals, so 4 gives "IV". Zero, negatives and values above
                // 9 give an empty string.
                switch (this.Priorytet)
                {
                    case 1: return "I";
                    case 2: return "II";
                    case 3: return "III";
                    case 4: return "IV";
                    case 5: return "V";
                    case 6: return "VI";
                    case 7: return "VII";
                    case 8: return "VIII";
                    case 9: return "IX";
                    default: return string.Empty;
                }
            }
            // XmlSerializer writes only properties that have a setter, so this empty setter makes
            // the element appear in the output while any value read back is dropped. The text is
            // always derived from Priorytet.
            set
            {
            }
        }

        [XmlElement("DZIALANIE")]
        public int Dzialanie
        {
            get
            {
                return this.m_Dzialanie;
            }
            set
            {
                this.m_Dzialanie = value;
            }
        }

        [XmlElement("DZIALANIE_TEKST")]
        public string DzialanieTekst
        {
            get
            {
                // Built from the two numbers, so Priorytet 8 and Dzialanie 1 give "Działanie 8.1".
                // The empty setter below works like the one on PriorytetRzymski.
                return string.Format("Działanie {0}.{1}", this.Priorytet, this.Dzialanie);
            }
            set
            {
            }
        }

        [XmlElement("LP")]
        public int Lp
        {
            get
            {
                return this.m_Lp;
            }
            set
            {
                this.m_Lp = value;
            }
        }

        [XmlElement("WIERSZ")]
        public int Wiersz
        {
            get
            {
                return this.m_Wiersz;
            }
            set
            {
                this.m_Wiersz = value;
            }
        }

        [XmlElement("NAZWA")]
        public string Nazwa
        {
            get
            {
                return this.m_Nazwa;
            }
            set
            {
                this.m_Nazwa = value;
            }
        }

        [XmlIgnore]
        public CWniosek.Row6 Row
        {
            get
            {
                return this.m_row;
            }
        }

        /// <summary>
        /// The XML properties go through TextXml, while the _Gui and read-only properties go
        /// through Text, so the same Row6 cell is read in two forms depending on the caller.
        /// </summary>
        [XmlElement("MR_K")]
        public string Mr_K_Xml
        {
            get
            {
                return this.m_row.MrMp.Mr.K.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mr.K.TextXml = value;
            }
        }

        [XmlElement("MR_M")]
        public string Mr_M_Xml
        {
            get
            {
                return this.m_row.MrMp.Mr.M.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mr.M.TextXml = value;
            }
        }

        [XmlElement("MR_O")]
        public string Mr_O_Xml
        {
            get
            {
                return this.m_row.MrMp.Mr.O.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mr.O.TextXml = value;
            }
        }

        [XmlElement("MP_K")]
        public string Mp_K_Xml
        {
            get
            {
                return this.m_row.MrMp.Mp.K.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mp.K.TextXml = value;
            }
        }

        [XmlElement("MP_M")]
        public string Mp_M_Xml
        {
            get
            {
                return this.m_row.MrMp.Mp.M.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mp.M.TextXml = value;
            }
        }

        [XmlElement("MP_O")]
        public string Mp_O_Xml
        {
            get
            {
                return this.m_row.MrMp.Mp.O.TextXml;
            }
            set
            {
                this.m_row.MrMp.Mp.O.TextXml = value;
            }
        }

        [XmlElement("WDW")]
        public string WDW_Xml
        {
            get
            {
                return this.m_row.WDW.TextXml;
            }
            set
            {
                this.m_row.WDW.TextXml = value;
            }
        }

        [XmlElement("SRW")]
        public string SRW_Xml
        {
            get
            {
                return this.m_row.SRW.TextXml;
            }
            set
            {
                this.m_row.SRW.TextXml = value;
            }
        }

        /// <summary>
        /// Read-write access over Text; setting one of these changes the same Row6 cell that the
        /// XML properties serialize.
        /// </summary>
        [XmlIgnore]
        public string Mr_K_Gui
        {
            get
            {
                return this.m_row.MrMp.Mr.K.Text;
            }
            set
            {
                this.m_row.MrMp.Mr.K.Text = value;
            }
        }

        [XmlIgnore]
        public string Mr_M_Gui
        {
            get
            {
                return this.m_row.MrMp.Mr.M.Text;
            }
            set
            {
                this.m_row.MrMp.Mr.M.Text = value;
            }
        }

        [XmlIgnore]
        public string Mr_O_Gui
        {
            get
            {
                return this.m_row.MrMp.Mr.O.Text;
            }
            set
            {
                this.m_row.MrMp.Mr.O.Text = value;
            }
        }

        [XmlIgnore]
        public string Mp_K_Gui
        {
            get
            {
                return this.m_row.MrMp.Mp.K.Text;
            }
            set
            {
                this.m_row.MrMp.Mp.K.Text = value;
            }
        }

        [XmlIgnore]
        public string Mp_M_Gui
        {
            get
            {
                return this.m_row.MrMp.Mp.M.Text;
            }
            set
            {
                this.m_row.MrMp.Mp.M.Text = value;
            }
        }

        [XmlIgnore]
        public string Mp_O_Gui
        {
            get
            {
                return this.m_row.MrMp.Mp.O.Text;
            }
            set
            {
                this.m_row.MrMp.Mp.O.Text = value;
            }
        }

        [XmlIgnore]
        public string WDW_Gui
        {
            get
            {
                return this.m_row.WDW.Text;
            }
            set
            {
                this.m_row.WDW.Text = value;
            }
        }

        [XmlIgnore]
        public string SRW_Gui
        {
            get
            {
                return this.m_row.SRW.Text;
            }
            set
            {
                this.m_row.SRW.Text = value;
            }
        }

        /// <summary>
        /// Read-only mirrors of the _Gui properties that return the same Text values.
        /// </summary>
        [XmlIgnore]
        public string Mr_K
        {
            get
            {
                return this.m_row.MrMp.Mr.K.Text;
            }
        }

        [XmlIgnore]
        public string Mr_M
        {
            get
            {
                return this.m_row.MrMp.Mr.M.Text;
            }
        }

        [XmlIgnore]
        public string Mr_O
        {
            get
            {
                return this.m_row.MrMp.Mr.O.Text;
            }
        }

        [XmlIgnore]
        public string Mp_K
        {
            get
            {
                return this.m_row.MrMp.Mp.K.Text;
            }
        }

        [XmlIgnore]
        public string Mp_M
        {
            get
            {
                return this.m_row.MrMp.Mp.M.Text;
            }
        }

        [XmlIgnore]
        public string Mp_O
        {
            get
            {
                return this.m_row.MrMp.Mp.O.Text;
            }
        }

        [XmlIgnore]
        public string WDW
        {
            get
            {
                return this.m_row.WDW.Text;
            }
        }

        [XmlIgnore]
        public string SRW
        {
            get
            {
                return this.m_row.SRW.Text;
            }
        }

        public void UstawNieOkreslono()
        {
            // Overwrites WDW with the cell's own AllowedTextValue, discarding anything entered
            // before.
            this.m_row.WDW.Text = this.m_row.WDW.AllowedTextValue;
        }

        public void WyliczSRW()
        {
            // Delegates entirely to the row; BezSRW is not consulted here.
            this.m_row.CalcSRW();
        }

        public void CalcTotalOnImport()
        {
            // Runs CalcO on the Mp group, then on the Mr group. Nothing in this class calls it, so
            // the caller decides when it runs after an import.
            this.m_row.MrMp.Mp.CalcO();
            this.m_row.MrMp.Mr.CalcO();
        }

        [XmlElement("BEZ_SRW")]
        public bool BezSRW
        {
            get
            {
                return this.m_BezSRW;
            }
            set
            {
                this.m_BezSRW = value;
            }
        }

        [XmlElement("TYLKO_O")]
        public bool TylkoO
        {
            get
            {
                // KM_ND is nullable, and an unset value reads as false.
                var nd = this.m_row.KM_ND;
                if (nd != null)
                {
                    return (bool)this.m_row.KM_ND;
                }
                return false;
            }
            set
            {
                // Unlike WartoscDoc, the setters of TylkoO and OgolemO pass the value through
                // unchanged.
                if (this.m_row != null)
                {
                    this.m_row.KM_ND = value;
                }
            }
        }

        [XmlElement("WARTOSC_DOC_O")]
        public bool WartoscDoc
        {
            get
            {
                var nd = this.m_row.W_ND;
                if (nd != null)
                {
                    return (bool)this.m_row.W_ND;
                }
                return false;
            }
            set
            {
                // For the row with Priorytet 8, Dzialanie 1, Lp 7 and Wiersz -1, the flag is
                // forced to true and the incoming value is ignored. All four fields must already
                // be assigned when this setter runs; otherwise the value passed in is stored as
                // is.
                if (Priorytet == 8 && Dzialanie == 1 && Lp == 7 && Wiersz == -1)
                    this.m_row.W_ND = true;
                else
                    this.m_row.W_ND = value;
            }
        }

        [XmlElement("OGOLEM_O")]
        public bool OgolemO
        {
            get
            {
                // A null O_ND is reported as false, as with the other two flags.
                var nd = this.m_row.O_ND;
                if (nd != null)
                {
                    return (bool)this.m_row.O_ND;
                }
                return false;
            }
            set
            {
                if (this.m_row != null)
                {
                    this.m_row.O_ND = value;
                }
            }
        }

        [XmlElement("VISIBLE")]
        public bool Visible
        {
            get
            {
                return this.m_Visible;
            }
            set
            {
                this.m_Visible = value;
            }
        }

        [XmlElement("DODATKOWE")]
        public bool Dodatkowe
        {
            get
            {
                return this.m_Dodatkowe;
            }
            set
            {
                // Keeps the row's MainTable flag as the inverse of this one, so Dodatkowe = true
                // sets MainTable = false. The getter returns the local field, not the row's flag.
                this.m_Dodatkowe = value;
                if (this.m_row != null)
                {
                    this.m_row.MainTable = !value;
                }
            }
        }

        [XmlElement("WARTOSCI_PROCENTOWE_FLAG")]
        public bool WartosciProcentoweFlag
        {
            get
            {
                return this.m_WartosciProcentowe;
            }
            set
            {
                // Stored here and copied into the row, so the getter returns the local copy even
                // if the row's flag is changed directly.
                this.m_WartosciProcentowe = value;
                if (this.m_row != null)
                {
                    this.m_row.WartosciProcentowe = value;
                }
            }
        }
    }
}
