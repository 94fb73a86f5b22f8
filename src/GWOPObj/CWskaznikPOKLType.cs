namespace GWOPObj
{
	/// <summary>
	/// Typ ("ogółem/mężczyźni/kobiety") wyliczanego wskaźnika POKL.
	/// </summary>
	public enum CWskaznikPOKLType
	{
		/// <summary>
		/// Ogolem is 0, so a default-initialized value means the overall figure.
		/// </summary>
		Ogolem = 0,
		Mezczyzni = 1,
		Kobiety = 2
	}
}
