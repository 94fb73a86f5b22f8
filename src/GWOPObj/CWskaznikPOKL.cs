/*
 * Holds one indicator record that XmlSerializer reads from and writes to a WSKAZNIK_POKL element,
 * with each private field backing one element-mapped property. Two computed properties are kept
 * out of the XML. They read the name's ending to classify the indicator and to strip its suffix.
 * Both require Nazwa to be set before they are read.
 */
using System;
using System.Xml.Serialization;

namespace GWOPObj
{
  [Serializable]
  [XmlRootAttribute(ElementName = "WSKAZNIK_POKL", IsNullable = false)]
  public class CWskaznikPOKL
  {

    private int m_Lp;
    private int m_Dzialanie;
    private int m_Priorytet;
    private string m_Nazwa;
    private string m_Kod;
    private string m_JednostkaMiary;
    private decimal? m_WartoscBazowa;
    private decimal? m_WartoscDocelowa;
    private bool m_Visible;
    private bool m_Selected;

    [XmlElement("LP")]
    public int Lp
    {
      get { return m_Lp; }
      set { m_Lp = value; }
    }

    [XmlElement("DZIALANIE")]
    public int Dzialanie
    {
      get { return m_Dzialanie; }
      set { m_Dzialanie = value; }
    }

    [XmlElement("PRIORYTET")]
    public int Priorytet
    {
      get { return m_Priorytet; }
      set { m_Priorytet = value; }
    }

    [XmlElement("NAZWA_WSKAZNIKA")]
    public string Nazwa
    {
      get { return m_Nazwa; }
      set { m_Nazwa = value; }
    }

    [XmlElement("KOD")]
    public string Kod
    {
      get { return m_Kod; }
      set { m_Kod = value; }
    }

    [XmlElement("JEDNOSTKA_MIARY")]
    public string JednostkaMiary
    {
      get { return m_JednostkaMiary; }
      set { m_JednostkaMiary = value; }
    }
    
    [XmlElement("WARTOSC_BAZOWA")]
    public decimal? WartoscBazowa
    {
      get { return m_WartoscBazowa; }
      set { m_WartoscBazowa = value; }
    }

    [XmlElement("WARTOSC_DOCELOWA")]
    public decimal? WartoscDocelowa
    {
      get { return m_WartoscDocelowa; }
      set { m_WartoscDocelowa = value; }
    }

    [XmlElement("VISIBLE")]
    public bool Visible
    {
      get { return m_Visible; }
      set { m_Visible = value; }
    }

    [XmlElement("SELECTED")]
    public bool Selected
    {
      get { return m_Selected; }
      set { m_Selected = value; }
    }

    /// <summary>
    /// Checks the endings in order: "mężczyźni", then "kobiety". Any other ending, "ogółem"
    /// included, falls through to Ogolem. String EndsWith here compares using the current culture.
    /// </summary>
    [XmlIgnore]
    public CWskaznikPOKLType Typ
    {
      get
      {
        if (m_Nazwa.EndsWith("mężczyźni"))
        {
          return CWskaznikPOKLType.Mezczyzni;
        }

        if (m_Nazwa.EndsWith("kobiety"))
        {
          return CWskaznikPOKLType.Kobiety;
        }

        return CWskaznikPOKLType.Ogolem;
      }
    }

    [XmlIgnore]
    public string NazwaBezPrzyrostka
    {
      get
      {
        // Only the three known endings trigger stripping. A name that has no dash, or whose only
        // dash is at index 0, is returned whole.
        if (m_Nazwa.EndsWith("mężczyźni") || m_Nazwa.EndsWith("kobiety") || m_Nazwa.EndsWith("ogółem"))
        {
          int dash = m_Nazwa.LastIndexOf("-");
          if (dash > 0)
          {
            // The length is dash - 1, so the character before the dash is dropped too. For
            // example, "Liczba osób - kobiety" has its dash at 12, giving "Liczba osób".
            return m_Nazwa.Substring(0, dash - 1);
          }
        }
        return m_Nazwa;
      }
    }
  }
}
