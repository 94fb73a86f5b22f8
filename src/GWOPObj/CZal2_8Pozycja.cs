/*
 * Models one row of an employment-effectiveness indicator table: counts of people who finished and
 * who continue, split into M and K with O totals, percentage indicators per group, and a target
 * value with its degree of realization held in Value6 objects. Edits cascade: an M or K count
 * updates its O total, then the indicators are recomputed, then the degree of realization.
 * IsEditable tells callers which properties may be changed by the user.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using GWOPConversion;
using OMUtils;

#endregion
namespace GWOPObj
{
    #region ZAL2_8
    [Serializable()]
    [XmlRoot(ElementName = "ZAL2_8_POZYCJA", IsNullable = false)]
    public class CZal2_8Pozycja : CWniosekPozycjaBase
    {
        public CZal2_8Pozycja()
        {
            // The parameterless constructor configures both Value6 objects exactly like the
            // parent-taking constructor below, so deserialized rows accept the same types and
            // text.
            wartoscDocelowa = new CWniosek.Value6();
            wartoscDocelowa.AllowedTextValue = "Nie określono";
            stopienRealizacjiWskaznika = new CWniosek.Value6();
            stopienRealizacjiWskaznika.AllowedTextValue = "Nie dotyczy";
            // Both values accept a decimal, a percentage, or their single allowed text.
            wartoscDocelowa.AllowedTypes = CWniosek.Type6.Decimal | CWniosek.Type6.Percent | CWniosek.Type6.TextND;
            stopienRealizacjiWskaznika.AllowedTypes = CWniosek.Type6.Decimal | CWniosek.Type6.Percent | CWniosek.Type6.TextND;
            // Both XML texts start empty rather than null.
            wartoscDocelowa.TextXml = String.Empty;
            stopienRealizacjiWskaznika.TextXml = String.Empty;
        }

        public void CZal2_8PozycjaInit()
        {
        }
        public CZal2_8Pozycja(CWniosek parent)
        {
            PARENT = parent;
            wartoscDocelowa = new CWniosek.Value6();
            wartoscDocelowa.AllowedTextValue = "Nie określono";
            stopienRealizacjiWskaznika = new CWniosek.Value6();
            stopienRealizacjiWskaznika.AllowedTextValue = "Nie dotyczy";
            wartoscDocelowa.AllowedTypes = CWniosek.Type6.Decimal | CWniosek.Type6.Percent | CWniosek.Type6.TextND;
            stopienRealizacjiWskaznika.AllowedTypes = CWniosek.Type6.Decimal | CWniosek.Type6.Percent | CWniosek.Type6.TextND;
            wartoscDocelowa.TextXml = String.Empty;
            stopienRealizacjiWskaznika.TextXml = String.Empty;
        }

        private int m_Priorytet;
        private int m_Dzialanie;
        private bool m_Visible;
        private int lP;
        private String grupaDocelowa;

        private CWniosek.Value6 wartoscDocelowa;
        private CWniosek.Value6 stopienRealizacjiWskaznika;

        private uint? zakonczyly_M;
        private uint? zakonczyly_K;
        private uint? zakonczyly_O;

        private uint? kontynuuja_M;
        private uint? kontynuuja_K;
        private uint? kontynuuja_O;

        private decimal? efektywnosc_M;
        private decimal? efektywnosc_K;
        private decimal? efektywnosc_O;

        #region PROPERTIES

        [XmlElement("PRIORYTET")]
        public int Priorytet
        {
            get { return m_Priorytet; }
            set { m_Priorytet = value; }
        }

        [XmlElement("DZIALANIE")]
        public int Dzialanie
        {
            get { return m_Dzialanie; }
            set { m_Dzialanie = value; }
        }

        [XmlElement("DZIALANIE_TEKST")]
        public String DzialanieTekst {
            get { 
				// Priorytet 0 with Dzialanie 0 selects the fixed "other indicators" label. Any
				// other pair is formatted as, for example, Priorytet 2 and Dzialanie 1 giving
				// "Działanie 2.1".
				if (Priorytet == 0 && Dzialanie == 0){
					return "Inne wskaźniki efektywności zatrudnieniowej określone we wniosku o dofinansowanie";
				}else{
					return String.Format("Działanie {0}.{1}", Priorytet, Dzialanie); 
				}
			}
            // The empty setter discards DZIALANIE_TEKST from XML, since the label is always
            // derived.
            set { }
        }

        [XmlElement("VISIBLE")]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }



        [XmlElement("LP")]
        public int Lp
        {
			get { return lP; }
			set { lP = value; }
        }

        [XmlElement("GRUPA_DOCELOWA")]
		public String GrupaDocelowa {
			get { return grupaDocelowa; }
			set { grupaDocelowa = value; }
        }

        [XmlIgnore]
        public String WartoscDocelowaText {
            get { return wartoscDocelowa.Text; }
            set {
                // Editing the target through this property recomputes the degree of realization;
                // the XML property below assigns TextXml without recomputing.
                wartoscDocelowa.Text = value;
                WyliczStopienRealizacjiWskaznika();
            }
        }

        [XmlElement("WARTOSC_DOCELOWA")]
        public String WartoscDocelowa_To_Xml
        {
            get { return wartoscDocelowa.TextXml; }
            set { wartoscDocelowa.TextXml = value; }
        }

		[XmlElement("STOPIEN_REALIZACJI_WSKAZNIKA")]
		public String StopienRealizacjiWskaznika_To_Xml {
			// A null XML text is written as an empty string.
			get { return stopienRealizacjiWskaznika.TextXml ?? String.Empty; }
			set { stopienRealizacjiWskaznika.TextXml = value; }
        }

        [XmlIgnore]
		public String StopienRealizacjiWskaznikaText {
            // This editing property reads and writes the XML text form directly and triggers no
            // recalculation.
            get { return stopienRealizacjiWskaznika.TextXml ?? String.Empty; }
            set {
                stopienRealizacjiWskaznika.TextXml = value;
            }
        }

        [XmlElement("ZAKONCZYLY_M")]
        public UInt32? Zakonczyly_M
        {
            get { return zakonczyly_M; }
            set
            {
                zakonczyly_M = value;
                // The total must be updated before the indicators, because the O indicator divides
                // using zakonczyly_O.
                WyliczZakonczylyOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("ZAKONCZYLY_K")]
        public UInt32? Zakonczyly_K
        {
            get { return zakonczyly_K; }
            set
            {
                zakonczyly_K = value;
                WyliczZakonczylyOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("ZAKONCZYLY_O")]
        public UInt32? Zakonczyly_O
        {
            get { return zakonczyly_O; }
            set
            {
                // The O count is stored as given; the next K or M edit overwrites it with the
                // recomputed sum.
                zakonczyly_O = value;
            }
        }


        [XmlElement("KONTYNUUJA_M")]
        public UInt32? Kontynuuja_M
        {
            get { return kontynuuja_M; }
            set
            {
                kontynuuja_M = value;
                // The same order as for finished counts applies: the total first, then the
                // indicators that read it.
                WyliczKontynuujaOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("KONTYNUUJA_K")]
        public UInt32? Kontynuuja_K
        {
            get { return kontynuuja_K; }
            set
            {
                kontynuuja_K = value;
                WyliczKontynuujaOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("KONTYNUUJA_O")]
        public UInt32? Kontynuuja_O
        {
            get { return kontynuuja_O; }
            set
            {
                kontynuuja_O = value;
            }
        }
        [XmlIgnore]
        public decimal? Efektywnosc_M
        {
            get { return efektywnosc_M; }
            set
            {
                // The stored value is immediately replaced, because WyliczWskaznikiEfektywnosci
                // recomputes efektywnosc_M and efektywnosc_K from the counts.
                efektywnosc_M = value;
                WyliczZakonczylyOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("EFEKTYWNOSC_M")]
        public String Efektywnosc_M_To_Xml
        {
            get { return CConvert.NullableDecimalToString(efektywnosc_M); }
            // The XML setter stores the loaded string value without recalculation.
            set { efektywnosc_M = CConvert.StringToNullableDecimal(value); }
        }

        [XmlIgnore]
        public decimal? Efektywnosc_K
        {
            get { return efektywnosc_K; }
            set
            {
                efektywnosc_K = value;
                WyliczZakonczylyOgolem();
                WyliczWskaznikiEfektywnosci();
            }
        }
        [XmlElement("EFEKTYWNOSC_K")]
        public String Efektywnosc_K_To_Xml
        {
            get { return CConvert.NullableDecimalToString(efektywnosc_K); }
            set { efektywnosc_K = CConvert.StringToNullableDecimal(value); }
        }
        [XmlIgnore]
        public decimal? Efektywnosc_O
        {
            get { return efektywnosc_O; }
            set {
                efektywnosc_O = value;
                // Only the degree of realization depends on the O indicator, so that is all that
                // is recomputed.
                WyliczStopienRealizacjiWskaznika();
            }
        }
        [XmlElement("EFEKTYWNOSC_O")]
        public String Efektywnosc_O_To_Xml
        {
            get { return CConvert.NullableDecimalToString(efektywnosc_O); }
            set { 
                efektywnosc_O = CConvert.StringToNullableDecimal(value);
                // During deserialization, WARTOSC_DOCELOWA is read before this element, so the
                // recomputation here can replace a STOPIEN_REALIZACJI_WSKAZNIKA value loaded
                // earlier.
                WyliczStopienRealizacjiWskaznika();
            }
        }



        #endregion
        private void WyliczZakonczylyOgolem()
        {
			// Null stays null only when both parts are null; otherwise nulls count as 0. For
			// example, K = 3 and M = null give O = 3.
			if  (zakonczyly_K != null || zakonczyly_M != null) {
                zakonczyly_O = 0;
                zakonczyly_O += zakonczyly_K ?? 0;
                zakonczyly_O += zakonczyly_M ?? 0;
			}else{
				zakonczyly_O = default(uint?);
			}
            return;
        }
        private void WyliczKontynuujaOgolem()
        {
			// This follows the same rule as the finished total; for example, K = null and M = 5
			// give O = 5.
			if  (kontynuuja_K != null || kontynuuja_M != null) {
                kontynuuja_O = 0;
                kontynuuja_O += kontynuuja_K ?? 0;
                kontynuuja_O += kontynuuja_M ?? 0;
			}else{
				kontynuuja_O = default(uint?);
			}
            return;
        }
        private void WyliczWskaznikiEfektywnosci()
        {
            // Each group's indicator takes the continuing count as the first argument and the
            // finished count as the second. All three are overwritten, which also discards any
            // value set directly through the Efektywnosc properties.
            efektywnosc_K = Utils.DivToParcentage(kontynuuja_K, zakonczyly_K);
            efektywnosc_M = Utils.DivToParcentage(kontynuuja_M, zakonczyly_M);
            efektywnosc_O = Utils.DivToParcentage(kontynuuja_O, zakonczyly_O);
            WyliczStopienRealizacjiWskaznika();
        }

        private void WyliczStopienRealizacjiWskaznika()
        {
            // A target with no numeric value, such as the allowed text or an empty entry, leaves
            // the current degree unchanged.
            if (wartoscDocelowa.Number == null) return;
            
            // A zero target yields 0 directly instead of dividing by zero.
            if (wartoscDocelowa.Number.Value == 0)
            {
                stopienRealizacjiWskaznika.SetNumber(0, CWniosek.Type6.Decimal);
                return;
            }
            // Divides the O indicator by the target through DivToParcentage and stores the result
            // as a decimal.
            stopienRealizacjiWskaznika.SetNumber(Utils.DivToParcentage(efektywnosc_O, wartoscDocelowa.Number), CWniosek.Type6.Decimal);
            return;
        }

        public bool IsEditable(String dataPropertyName, bool isUserCustom)
        {
			// These are substring tests, so any name containing "Efektywnosc" or "_O" is locked,
			// for example Zakonczyly_O, Kontynuuja_O and Efektywnosc_M. GrupaDocelowa is editable
			// only for user-defined rows, and a null name throws from Contains.
			if  (
				dataPropertyName.Contains("Efektywnosc") || 
				dataPropertyName.Contains("_O") || 
				dataPropertyName == "StopienRealizacjiWskaznika" || 
				dataPropertyName == "StopienRealizacjiWskaznikaText" ||
				(!isUserCustom && dataPropertyName == "GrupaDocelowa")
				) {
				return false;
			}else{
				return true;
			}
		}

		public void UstawWartoscDocelowaNieokreslona() {
            // Both values take their allowed text. The recomputation afterwards changes the degree
            // only if the target still yields a number.
            wartoscDocelowa.Text = wartoscDocelowa.AllowedTextValue;
            stopienRealizacjiWskaznika.Text = stopienRealizacjiWskaznika.AllowedTextValue;
            WyliczStopienRealizacjiWskaznika();
		}
    }
    #endregion
}
