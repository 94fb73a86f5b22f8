/*
 * Holds one schedule entry as a quarter number, a year and a decimal value, all starting at zero.
 */
using System;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// Harmonogram rzeczowo finansowy projektu
    /// </summary>
    [Serializable]
    public class CHarmonogramDoKSI
    {
        #region atrybuty
        public sbyte KWARTAL = 0;
        public decimal WARTOSC = Convert.ToDecimal(0);
        public int ROK = 0;
        #endregion
    }
}
