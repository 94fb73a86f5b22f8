using System;
using GWOPConversion;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// "ZAL2_7"
    /// </summary>
    [Serializable, XmlRoot(ElementName = "ZAL2_7_POZYCJA", IsNullable = false)]
    public class CZal2_7Pozycja : CWniosekPozycjaBase
    {
        #region atrybuty
        /// <summary>
        /// All four values start at zero, so the total equals the sum until Ogolem_MSP is assigned
        /// directly.
        /// </summary>
        decimal k_Ogolem = 0;
        decimal k_Mikro = 0;
        decimal k_Male = 0;
        decimal k_Srednie = 0;
        #endregion

        #region konstruktory

        public CZal2_7Pozycja()
        {

        }

        public CZal2_7Pozycja(CWniosek parent)
        {
            this.PARENT = parent;
        }

        #endregion

        #region XML
        /// <summary>
        /// Pole XML "OGOLEM_MSP"
        /// Dane zwracane przez funkcję WyliczSume.
        /// </summary>
        [XmlIgnore]
        public decimal Ogolem_MSP
        {
            set { k_Ogolem=value;}
            get { return k_Ogolem;}
        }
		/// <summary>
		/// Pole XML "MIKRO"
		/// </summary>
		[XmlIgnore]
        public decimal Mikro
        {
            // Each part setter recomputes the total, so Ogolem_MSP follows the last part assigned.
            set { k_Mikro=value; WyliczSume();}
            get { return k_Mikro;}
        }
        /// <summary>
        /// Pole XML "MALE"
        /// </summary>
        [XmlIgnore]
        public decimal Male
        {
            set { k_Male = value; WyliczSume(); }
            get { return k_Male; }
        }
        /// <summary>
        /// Pole XML "SREDNIE"
        /// </summary>
        [XmlIgnore]
        public decimal Srednie
        {
            set { k_Srednie =value; WyliczSume();}
            get { return k_Srednie;}
        }
        /// <summary>
        /// Pole XML "MALE"
        /// </summary>
        [XmlElement("MALE")]
        public string MALE_TO_XML
        {
            // Goes through the Male property rather than k_Male so that reading from XML also
            // recomputes the total.
            set { Male = CConvert.StringToDecimal(value); }
            get { return CConvert.DecimalToString(Male); }
        }
        /// <summary>
        /// Pole XML "SREDNIE"
        /// </summary>
        [XmlElement("SREDNIE")]
        public string SREDNIE_TO_XML
        {
            set { Srednie = CConvert.StringToDecimal(value); }
            get { return CConvert.DecimalToString(Srednie); }
        }
        /// <summary>
        /// Pole XML "MIKRO"
        /// </summary>
        [XmlElement("MIKRO")]
        public string MIKRO_TO_XML
        {
            set { Mikro = CConvert.StringToDecimal(value); }
            get { return CConvert.DecimalToString(Mikro); }
        }
        /// <summary>
        /// Pole XML "OGOLEM_MSP"
        /// </summary>
        [XmlElement("OGOLEM_MSP")]
        public string OGOLEM_MSP_TO_XML
        {
            // Assigned directly, without recomputing. In documents this class writes, OGOLEM_MSP
            // follows the three parts, so the stored total is kept as read. A part element read
            // after it replaces the total with the sum.
            set { Ogolem_MSP = CConvert.StringToDecimal(value); }
            get { return CConvert.DecimalToString(Ogolem_MSP); }
        }
        /// <summary>
        /// Dane do pola Ogolem_MSP
        /// </summary>
        public void WyliczSume()
        {
            // Example: Mikro 2, Male 3, Srednie 5 gives Ogolem_MSP 10.
            Ogolem_MSP = Male + Srednie + Mikro;
        }
        #endregion
    }
}
