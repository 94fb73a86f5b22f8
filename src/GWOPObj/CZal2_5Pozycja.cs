/*
 * Models one row of an enterprise-size table with two nullable counts, Mr and Mp. Setting
 * Przedsiebiorstwo derives the label and the LP. Any change to a count on a non-total row re-sums
 * every non-total row in the parent's Pozycje_Zal2_5 and writes the results into the Ogolem row.
 * The Ogolem row is reported as read-only through READ_ONLY.
 */
#region Using Directives

using System;
using System.Xml.Serialization;

#endregion
namespace GWOPObj
{
    #region ZAL2_5
    [Serializable()]
    [XmlRoot(ElementName = "ZAL2_5_POZYCJA", IsNullable = false)]
    public class CZal2_5Pozycja : CWniosekPozycjaBase
    {
        private int m_Lp;
        private CWniosek.Zal2_Przedsiebiorstwo m_Przedsiebiorstwo;
        private String m_Przedsiebiorstwo_Tekst;
        /// <summary>
        /// Null means no value was entered; the total treats null as 0.
        /// </summary>
        private uint? m_Mr = null;
        private uint? m_Mp = null;

        private CZal2_5Pozycja()
        {
        }

        /// <summary>
        /// Przedsiebiorstwo is set before PARENT, so its setter runs while the row has no parent;
        /// only the label and LP are derived at that point.
        /// </summary>
        public CZal2_5Pozycja(CWniosek.Zal2_Przedsiebiorstwo przedsiebiorstwo, CWniosek parent)
        {
            this.Przedsiebiorstwo = przedsiebiorstwo;
            this.PARENT = parent;
        }

        #region PROPERTIES

        [XmlElement("LP")]
        public int Lp
        {
            get { return m_Lp; }
            set { m_Lp = value; }
        }

        [XmlElement("PRZEDSIEBIORSTWO")]
        public CWniosek.Zal2_Przedsiebiorstwo Przedsiebiorstwo
        {
            get { return m_Przedsiebiorstwo; }
            set
            {
                m_Przedsiebiorstwo = value;
                UstawPrzedsiebiorstwoTekst();
                UstawLp();
            }
        }

        [XmlElement("READ_ONLY")]
        public bool TylkoDoOdczytu
        {
            get
            {
                // Derived from the category; the empty setter below discards any READ_ONLY value
                // read from XML.
                return this.Przedsiebiorstwo == CWniosek.Zal2_Przedsiebiorstwo.Ogolem;
            }
            set { }
        }

        [XmlElement("PRZEDSIEBIORSTWO_TEKST")]
        public String Przedsiebiorstwo_Tekst
        {
            get { return m_Przedsiebiorstwo_Tekst; }
            set { }
        }

        private String DajPrzedsiebiorstwoTekst()
        {
            switch (Przedsiebiorstwo)
            {
                case CWniosek.Zal2_Przedsiebiorstwo.Mikro:
                    return "Mikroprzedsiębiorstwa (w tym samozatrudnieni)*";
                case CWniosek.Zal2_Przedsiebiorstwo.Male:
                    return "Małe przedsiębiorstwa";
                case CWniosek.Zal2_Przedsiebiorstwo.Srednie:
                    return "Średnie przedsiębiorstwa";
                case CWniosek.Zal2_Przedsiebiorstwo.Duze:
                    return "Duże przedsiębiorstwa";
                case CWniosek.Zal2_Przedsiebiorstwo.Ogolem:
                    return "Ogółem";
                default:
                    // Any category outside the five listed throws, and this also surfaces from the
                    // Przedsiebiorstwo setter after the field has changed.
                    throw (new NotImplementedException());
            }
        }

        private void UstawPrzedsiebiorstwoTekst()
        {
            m_Przedsiebiorstwo_Tekst = DajPrzedsiebiorstwoTekst();
        }

        private void UstawLp()
        {
            // LP is the enum's underlying integer, so changing Zal2_Przedsiebiorstwo numbering
            // changes the row numbers.
            this.Lp = (int)Przedsiebiorstwo;
        }

        [XmlElement("MR")]
        public UInt32? Mr
        {
            get { return m_Mr; }
            set
            {
                m_Mr = value;
                // Both counts are re-summed together, so editing Mr also refreshes the total's Mp.
                WyliczOgolemPionowo();
            }
        }
        [XmlElement("MP")]
        public UInt32? Mp
        {
            get { return m_Mp; }
            set
            {
                m_Mp = value;
                WyliczOgolemPionowo();
            }
        }
        private void WyliczOgolemPionowo()
        {
            // A row without a parent, such as one being deserialized, skips the total.
            if (PARENT == null) return;
            // Edits to the total row return here, so when the total's own setters are called
            // below, the update does not recurse.
            if (this.Przedsiebiorstwo != CWniosek.Zal2_Przedsiebiorstwo.Ogolem)
            {
                uint wartoscOgolemMr = 0;
                uint wartoscOgolemMp = 0;
                foreach (CZal2_5Pozycja pz in PARENT.Pozycje_Zal2_5)
                {
					// The total row is excluded from the sum. For example, Mikro 4, Male null,
					// Srednie 6 and Duze 0 give Ogolem Mr = 10; if all rows are null, the total
					// becomes 0 rather than null.
					if (pz.Przedsiebiorstwo != CWniosek.Zal2_Przedsiebiorstwo.Ogolem) {
                        wartoscOgolemMr += pz.Mr ?? 0;
                        wartoscOgolemMp += pz.Mp ?? 0;
					}
                }
                {
                    // The results are assigned through the total row's properties; its setter then
                    // runs WyliczOgolemPionowo but stops at the category check.
                    CZal2_5Pozycja wierszOgolem = PARENT.DajWiersz_Zal2_5_byPrzedsiebiorstwo(CWniosek.Zal2_Przedsiebiorstwo.Ogolem);
                    wierszOgolem.Mr = wartoscOgolemMr;
                    wierszOgolem.Mp = wartoscOgolemMp;
                }
            }
		}
        #endregion
    }
    #endregion
}
