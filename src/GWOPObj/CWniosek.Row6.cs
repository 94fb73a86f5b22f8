/*
 * Keeps a Row6 row's cell types and row mode consistent. InitializeAllowedTypes uses the
 * MainTable, KM_ND, W_ND and O_ND flags to set which Type6 values each cell may take: WDW, SRW,
 * and the K, M and O cells of the Mr and Mp periods. InitializeMode then derives the row's Mode
 * from the cells' current types. When a cell's type changes, CheckIfChangedMode works out the mode
 * the row would need, QuestionForChangeMode asks the user in a message box, and RowChangeMode
 * retypes the other cells; a refusal or an impossible combination surfaces as a Row6Exception. SRW
 * is Mp O as a percentage of WDW, and CalcSRW_ChangedNumber recalculates it only while it still
 * shows the computed value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GWPBaseObj;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GWOPObj
{
    public partial class CWniosek : CWniosekBase
    {
        #region Row6

        /// <summary>
        /// Type6 bits describe the kind of value in one cell; as flags, several can be OR-ed into a
        /// set of allowed types, as InitializeAllowedTypes does.
        /// </summary>
        [Flags()]
        public enum Type6
        {
            Integer = 1,
            Decimal = 2,
            Percent = 4,
            TextND = 8,
        }

        /// <summary>
        /// TypeOfRow6 bits describe the mode of a whole row; a value with more than one bit is a
        /// set of candidate modes that the mode code narrows with GetIntersection and GetMinType.
        /// </summary>
        [Flags()]
        public enum TypeOfRow6
        {
            Integer = 1,
            Decimal = 2,
            Percent = 4,
            DecimalText = 8,
            PercentText = 16,
        }

        public partial class Row6
        {
            /// <summary>
            /// Does its work once: after AllowedTypes is set, later calls just return true. While
            /// MainTable or KM_ND is still null it returns false without changing anything.
            /// </summary>
            bool InitializeAllowedTypes()
            {
                if (AllowedTypes != null)
                    return true;

                Type6 atype;
                TypeOfRow6 modes;

                if (MainTable == null || KM_ND == null)
                    return false;
                // MainTable rows take integers or percents; other rows take decimals or percents,
                // and their modes add the DecimalText and PercentText variants.
                if (MainTable.Value)
                {
                    atype = Type6.Integer | Type6.Percent;
                    modes = TypeOfRow6.Integer | TypeOfRow6.Percent;
                }
                else
                {
                    atype = Type6.Decimal | Type6.Percent;
                    modes = TypeOfRow6.Decimal | TypeOfRow6.Percent | TypeOfRow6.DecimalText | TypeOfRow6.PercentText;
                }

                AllowedModes = modes;
                // The row and WDW accept TextND on top of the base types; SRW also accepts
                // Decimal, even when MainTable is true.
                AllowedTypes = atype | Type6.TextND;
                WDW.AllowedTypes = atype | Type6.TextND;
                SRW.AllowedTypes = atype | Type6.TextND | Type6.Decimal;

                // With KM_ND set, the period cells drop to Decimal plus TextND whatever MainTable
                // is.
                if (KM_ND.Value)
                {
                    atype = Type6.Decimal | Type6.TextND;
                }
                // atype2 goes to the K and M cells and atype to the O cells. They differ only when
                // MainTable and KM_ND are both false, e.g. atype Decimal|Percent versus atype2
                // Decimal|Percent|TextND, so only K and M accept TextND there.
                Type6 atype2 = atype;
                if (MainTable.Value == false)
                {
                    atype2 |= Type6.TextND;
                }

                MrMp.Mr.K.AllowedTypes = atype2; MrMp.Mr.M.AllowedTypes = atype2; MrMp.Mr.O.AllowedTypes = atype;
                MrMp.Mp.K.AllowedTypes = atype2; MrMp.Mp.M.AllowedTypes = atype2; MrMp.Mp.O.AllowedTypes = atype;

                // A true W_ND sets both the accepted text and the current text of WDW and SRW to
                // the fixed literal.
                if (W_ND != null && W_ND.Value == true)
                {
                    WDW.AllowedTextValue = "Nie dotyczy";
                    SRW.AllowedTextValue = "Nie dotyczy";
                    WDW.Text = "Nie dotyczy";
                    SRW.Text = "Nie dotyczy";
                }

                // KM_ND puts the literal into all four K and M cells. The O cells get it too
                // unless O_ND is true; in that case they are opened to every Type6 value instead.
                if (KM_ND.Value)
                {
                    MrMp.Mr.K.Text = "Nie dotyczy";
                    MrMp.Mr.M.Text = "Nie dotyczy";
                    MrMp.Mp.M.Text = "Nie dotyczy";
                    MrMp.Mp.K.Text = "Nie dotyczy";
                    if (O_ND == null || O_ND.Value == false)
                    {
                        MrMp.Mr.O.Text = "Nie dotyczy";
                        MrMp.Mp.O.Text = "Nie dotyczy";
                    }
                    else
                    {
                        MrMp.Mr.O.AllowedTypes = Type6.TextND | Type6.Integer | Type6.Decimal | Type6.Percent;
                        MrMp.Mp.O.AllowedTypes = Type6.TextND | Type6.Integer | Type6.Decimal | Type6.Percent;
                    }
                }

                return true;
            }
            /// <summary>
            /// Returns the mode implied by the current cell types, or null when nothing decides it.
            /// WDW and SRW are always consulted with TextND passed as the ignored type; the six
            /// period cells are added only when KM_ND is false.
            /// </summary>
            TypeOfRow6? ParseCurrentMode()
            {
                TypeOfRow6? ret = TypeOfRow6Converter.GetRowTypesWithIgnored(Type6.TextND, WDW.Type, SRW.Type);
                if (KM_ND.Value == true)
                    return ret;

                ret = TypeOfRow6Converter.GetRowTypesWithIgnored(ret, Type6.TextND, MrMp.Mr.K.Type, MrMp.Mr.M.Type, MrMp.Mr.O.Type, MrMp.Mp.K.Type, MrMp.Mp.M.Type, MrMp.Mp.O.Type);
                // A TextND in any K or M cell forces a text variant. With no other mode, the wide
                // mode of TextND is used; a textable mode is converted to its text form; any other
                // mode is rejected with a Row6Exception whose Handled is false.
                if (Type6Helper.AnyTypeIsOf(Type6.TextND, MrMp.Mr.K.Type, MrMp.Mr.M.Type, MrMp.Mp.K.Type, MrMp.Mp.M.Type))
                {
                    if (ret == null)
                        ret = TypeOfRow6Converter.GetTypeOfRow6Wide(Type6.TextND);
                    else if (TypeOfRow6Converter.ContainsTextableType(ret))
                        ret = TypeOfRow6Converter.ConvertToTextType(ret);
                    else
                        throw new Row6Exception(false, "Niedozwolona wartość.");
                }
                return ret;
            }
            /// <summary>
            /// Stores the parsed mode in Mode. Once AllowedTypes is set, the result is limited to
            /// AllowedModes: a null mode becomes the minimum allowed mode, and a result that is
            /// still multi-bit after intersection is reduced to its minimum. Before that, the raw
            /// parse result, possibly null, is stored.
            /// </summary>
            void InitializeMode()
            {
                TypeOfRow6? current_mode = ParseCurrentMode();
                if (AllowedTypes != null) //kolumny są zainicjalizowane
                {
                    if (current_mode == null)
                        current_mode = TypeOfRow6Helper.GetMinType(AllowedModes.Value);
                    else
                    {
                        current_mode = TypeOfRow6Helper.GetIntersection(current_mode, AllowedModes.Value);
                        if (TypeOfRow6Helper.TypeIsMulti(current_mode))
                            current_mode = TypeOfRow6Helper.GetMinType(current_mode.Value);
                    }
                }
                Mode = current_mode;
            }
            /// <summary>
            /// Nothing happens when the cells imply no mode, when they imply the current Mode, or
            /// when the field holds its AllowedTextValue (compared ignoring case).
            /// </summary>
            void CheckIfChangedMode(Value6 field, Type6ChangedEventArgs typeChange)
            {
                TypeOfRow6? current_mode = ParseCurrentMode();

                if (current_mode == null)
                    return;
                if (Mode == current_mode)
                    return;
                if (field.AllowedTextValue.ToLower() == field.Text.ToLower())
                    return;

                // While the cells still allow several modes, the edited field's own type picks
                // among them, and an empty intersection rejects the edit. If the choice is still
                // ambiguous, the current Mode is preferred, then its text variant; failing both,
                // the edit is rejected with Handled false.
                if (TypeOfRow6Helper.TypeIsMulti(current_mode))
                {
                    TypeOfRow6? newMode = TypeOfRow6Converter.GetTypeOfRow6Wide(field.Type);
                    if (newMode == null)
                        return;
                    newMode = TypeOfRow6Helper.GetIntersection(current_mode, newMode.Value);
                    if (newMode == null)
                        throw new Row6Exception(false, "Niedozowolny typ wartości.");

                    if (!TypeOfRow6Helper.TypeIsMulti(newMode))
                    {
                        current_mode = newMode;
                    }
                    else
                    {
                        TypeOfRow6? wantedmode = TypeOfRow6Helper.GetIntersection(current_mode, Mode.Value);
                        if (wantedmode != null)
                        {
                            current_mode = wantedmode;
                        }
                        else if (TypeOfRow6Converter.IsTextableType(Mode))
                        {
                            TypeOfRow6? textMode = TypeOfRow6Converter.GetTextTypeFromTextable(Mode);

                            textMode = TypeOfRow6Helper.GetIntersection(current_mode, textMode.Value);
                            if (textMode != null)
                            {
                                current_mode = textMode;
                            }
                            else
                                throw new Row6Exception(false, "Niedozowolny typ wartości.");
                        }
                        else
                            throw new Row6Exception(false, "Niedozowolny typ wartości.");
                    }
                }
                // A resolved mode equal to Mode needs no question.
                if (Mode.Value == current_mode.Value)
                    return;

                QuestionForChangeMode(field, typeChange, new TypeOfRow6ChangedEventArgs(Mode, current_mode));
            }

            /// <summary>
            /// No dialog and no mode change happen when typeChange.Old is null. The same holds when
            /// the old type was TextND or Integer and both the new type and the field's type are
            /// Decimal, so that case leaves Mode as it is.
            /// </summary>
            void QuestionForChangeMode(Value6 field, Type6ChangedEventArgs typeChange, TypeOfRow6ChangedEventArgs modeChange)
            {
                if ((typeChange.Old != Type6.TextND && typeChange.Old != Type6.Integer) || (typeChange.New != Type6.Decimal || field.Type != Type6.Decimal))
                {
                    if (typeChange.Old != null)
                    {
                        string text = string.Format("Wprowadzenie wartości {0}ej w jednej komórce spowoduje zmianę typu wszystkich komórek w tym wierszu.\r\nZmienić tryb wiersza na {1}?", Type6Helper.NamePl(typeChange.New), TypeOfRow6Helper.NamePl(modeChange.New));
                        // Any answer other than OK or Yes throws a Row6Exception with Handled true
                        // and no message, which aborts before any cell is retyped.
                        DialogResult z = MessageBox.Show(text, "Zmiana trybu wiersza", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (z != DialogResult.OK && z != DialogResult.Yes)
                            throw new Row6Exception(true, null);

                        // Entering Percent on a MainTable row sets O_ND and MrMp.OdblokujOgolem,
                        // which makes the O cells editable in IsEditable. The next block clears
                        // both when leaving Percent, but only while KM_ND is false. Comparisons on
                        // the nullable flags hold only for a definite value, so a null flag skips
                        // them.
                        if(modeChange.New == TypeOfRow6.Percent && modeChange.Old != TypeOfRow6.Percent && O_ND == false && MrMp.OdblokujOgolem==false && MainTable==true)
                        {
                              O_ND = true;
                              MrMp.OdblokujOgolem = true;
                        }
                        if ((modeChange.New != TypeOfRow6.Percent) && modeChange.Old == TypeOfRow6.Percent && KM_ND == false && MrMp.OdblokujOgolem == true && MainTable == true)
                        {
                            O_ND = false;
                            MrMp.OdblokujOgolem = false;
                        }
                        RowChangeMode(typeChange, modeChange);
                    }
                }


            }
            /// <summary>
            /// inRowChangeMode stays set while the cells are retyped and is cleared in finally,
            /// even when SetType or the multi-mode check throws.
            /// </summary>
            void RowChangeMode(Type6ChangedEventArgs typeChange, TypeOfRow6ChangedEventArgs modeChange)
            {
                inRowChangeMode = true;
                try
                {
                    Type6 typeToChangeOn;
                    // A text mode maps to the type of its textable counterpart, so the cells
                    // receive a numeric type rather than TextND.
                    if (TypeOfRow6Converter.IsTextType(modeChange.New) == true)
                        typeToChangeOn = TypeOfRow6Converter.GetType6(TypeOfRow6Converter.GetTextableTypeFromText(modeChange.New.Value).Value);
                    else
                        typeToChangeOn = TypeOfRow6Converter.GetType6(modeChange.New.Value);

                    foreach (Value6 V6 in GetFields(false))
                    {
                        // Cells with no type, cells holding TextND and cells already of the edited
                        // cell's new type are left as they are; WDW and SRW are included because
                        // GetFields(false) is used.
                        if (V6.Type != null && V6.Type.Value != Type6.TextND && V6.Type != typeChange.New)
                        {
                            V6.SetType(typeToChangeOn);
                        }
                    }
                    Mode = modeChange.New;

                    // Mode is stored before this check, so a multi-bit mode remains in Mode when
                    // the exception is thrown.
                    if (TypeOfRow6Helper.TypeIsMulti(Mode) == true)
                        throw new Row6Exception(false, "Nieprawidłowy tryb wiersza.");
                }
                finally
                {
                    inRowChangeMode = false;
                }
            }

            /// <summary>
            /// Checks whether SRW still equals the formula result from before the change. For the
            /// sender, Mp O or WDW, numberChange.Old replaces its current Number in that
            /// calculation.
            /// </summary>
            void CalcSRW_ChangedNumber(object sender, NumberChangedEventArgs numberChange)
            {
                Value6 value = (Value6)sender;
                decimal? localMrMpO = MrMp.Mp.O.Number;
                decimal? localWd = WDW.Number;

                if (value == MrMp.Mp.O)
                    localMrMpO = numberChange.Old;
                if (value == WDW)
                    localWd = numberChange.Old;

                // Working on a copy leaves SRW untouched while it is compared.
                Value6 tSRW = SRW.Copy();
                CalcSRW(tSRW, localMrMpO, localWd, MrMp.Mp.O.Type);

                string tekstNowy = tSRW.Text;
                string tekstStary = SRW.Text;

                
                // SRW is recalculated from the current numbers only when it is empty or its text
                // equals, ignoring case, the old result; any other text is kept. Example: Mp O 30
                // and WDW 60 gave 50; if SRW shows that and Mp O becomes 45, SRW becomes 75.
                if (string.IsNullOrEmpty(tekstStary) || (tekstNowy == null && tekstStary == null) || (tekstNowy != null && tekstStary != null && tekstNowy.ToLowerInvariant() == tekstStary.ToLowerInvariant()))
                {
                    localMrMpO = MrMp.Mp.O.Number;
                    localWd = WDW.Number;
                    CalcSRW(SRW, localMrMpO, localWd, MrMp.Mp.O.Type);

                    return;
                }

            }


            /// <summary>
            /// Writes Mp O as a percentage of WDW into destSRW, typed as destType. Any missing
            /// input resets the cell to its AllowedTextValue. The parameter WDW hides the row's WDW
            /// field here.
            /// </summary>
            void CalcSRW(Value6 destSRW, decimal? MpO, decimal? WDW, Type6? destType)
            {
                if (MpO == null || WDW == null || destType == null)
                {
                    destSRW.Text = destSRW.AllowedTextValue;
                    return;
                }

                // A zero divisor yields 0 instead of a division error.
                if (WDW == 0)
                {
                    destSRW.SetNumber(0, destType.Value);
                    return;
                }

                // E.g. 15 and 40 give 15/40*100 = 37.5, and 1 and 3 give 33.333... rounded to
                // 33.33; Math.Round without a mode rounds midpoints to even.
                destSRW.SetNumber(Math.Round((MpO.Value / WDW.Value) * 100, 2), destType.Value, true);

            }

            /// <summary>
            /// Recomputes SRW unconditionally from the current numbers, overwriting any entered
            /// text.
            /// </summary>
            public void CalcSRW()
            {
                CalcSRW(SRW, MrMp.Mp.O.Number, WDW.Number, MrMp.Mp.O.Type);
            }

            /// <summary>
            /// Only names ending in "_Gui" are restricted, and Replace strips every occurrence of
            /// the suffix. WDW and SRW lock when W_ND is true, _K and _M names lock when KM_ND is
            /// true (KM_ND must have a value), and _O names lock while O_ND is false. Example:
            /// "Mp_O_Gui" is editable once O_ND is true or null.
            /// </summary>
            public Boolean IsEditable(String fieldName)
            {
                if (!fieldName.EndsWith("_Gui"))
                    return true;
                fieldName = fieldName.Replace("_Gui", "");
                if (fieldName == "SRW" || fieldName == "WDW")
                {
                    if(W_ND != null) 
                      if(W_ND.Value == true)
                        return false;
                }
                else if (fieldName.EndsWith("_K") || fieldName.EndsWith("_M"))
                {
                    if (KM_ND.Value == true)
                        return false;
                }
                else if (fieldName.EndsWith("_O"))
                {
                    if (O_ND != null)
                        if (O_ND.Value == false)
                            return false;
                }
                return true;
            }

            /// <summary>
            /// True only for "_Gui" names whose cell type is Decimal or Percent; an unresolvable
            /// name throws in GetField.
            /// </summary>
            public Boolean IsDecimal(String fieldName)
            {
                if (!fieldName.EndsWith("_Gui"))
                    return false;

                fieldName = fieldName.Replace("_Gui", "");
                Value6 val6 = GetField(fieldName);
                return Type6Helper.TypeIsAnyOf(val6.Type, Type6.Decimal | Type6.Percent);
            }

            /// <summary>
            /// Resolves the name as IsDecimal does, and is true when the cell type is Integer.
            /// </summary>
            public Boolean IsInteger(String fieldName)
            {
                if (!fieldName.EndsWith("_Gui"))
                    return false;

                fieldName = fieldName.Replace("_Gui", "");
                Value6 val6 = GetField(fieldName);
                return Type6Helper.TypeIsAnyOf(val6.Type, Type6.Integer);
            }

            /// <summary>
            /// "WDW" and "SRW" are matched exactly. Other names are "&lt;period&gt;_&lt;column&gt;"
            /// parsed ignoring case, e.g. "mp_o" gives MrMp[Mp][O]. A name without an underscore
            /// throws IndexOutOfRangeException, and an unknown part makes Enum.Parse throw
            /// ArgumentException.
            /// </summary>
            Value6 GetField(String name)
            {
                if (name == "WDW")
                    return WDW;
                if (name == "SRW")
                    return SRW;

                String[] values = name.Split(new[] { '_' });
                String strokres = values[0];
                String strcol = values[1];

                Zal2_Okres okres = (Zal2_Okres)Enum.Parse(typeof(Zal2_Okres), strokres, true);
                PeriodColumn col = (PeriodColumn)Enum.Parse(typeof(PeriodColumn), strcol, true);

                return MrMp[okres][col];
            }

            /// <summary>
            /// Yields lazily in a fixed order: WDW, then Mr K, M, O, then Mp K, M, O, then SRW.
            /// onlyKMO drops WDW and SRW, leaving the six period cells.
            /// </summary>
            public IEnumerable<Value6> GetFields(bool onlyKMO)
            {
                if (!onlyKMO)
                    yield return WDW;

                yield return MrMp.Mr.K;
                yield return MrMp.Mr.M;
                yield return MrMp.Mr.O;
                yield return MrMp.Mp.K;
                yield return MrMp.Mp.M;
                yield return MrMp.Mp.O;

                if (!onlyKMO)
                    yield return SRW;
            }
            /// <summary>
            /// Linear search using Value6's == operator.
            /// </summary>
            bool FieldIsInList(Value6 val, IEnumerable<Value6> list)
            {
                foreach (Value6 v in list)
                    if (val == v)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Member names must match the text before the underscore in names parsed by GetField.
        /// </summary>
        public enum Zal2_Okres
        {
            Mr,
            Mp
        }

        /// <summary>
        /// Member names must match the text after the underscore in those names.
        /// </summary>
        public enum PeriodColumn
        {
            K,
            M,
            O
        }


        /// <summary>
        /// Handled is true for a cancelled mode change (message null) and false for rejected
        /// values, whose message gives the reason.
        /// </summary>
        public class Row6Exception : ApplicationException
        {
            public bool Handled = true;
            public Row6Exception(bool handled, string msg)
                : base(msg)
            { Handled = handled; }
        }

        [Serializable]
        public class KMO
        {
            #region Declarations

            private Nullable<uint> m_K;
            private Nullable<uint> m_M;
            private Nullable<uint> m_O;
            private Nullable<CWniosek.Zal2_Okres> m_Okres;
            private bool m_TylkoO;

            #endregion

            public KMO()
            {

            }
            public KMO(CWniosek.Zal2_Okres okres)
            {
                this.Okres = okres;
            }

            #region Properties

            /// <summary>
            /// Setting K or M recomputes O through WyliczO. Setting O directly leaves K and M
            /// alone, and a later K or M assignment overwrites it unless TylkoO is true.
            /// </summary>
            public Nullable<uint> K
            {
                get { return m_K; }
                set { m_K = value; WyliczO(); }
            }

            public Nullable<uint> M
            {
                get { return m_M; }
                set { m_M = value; WyliczO(); }
            }

            public Nullable<uint> O
            {
                get { return m_O; }
                set { m_O = value; }
            }

            public Nullable<CWniosek.Zal2_Okres> Okres
            {
                get { return m_Okres; }
                set { m_Okres = value; }
            }

            public bool TylkoO
            {
                get { return m_TylkoO; }
                set { m_TylkoO = value; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Under TylkoO, O keeps whatever was assigned; otherwise O = K + M.
            /// </summary>
            public void WyliczO()
            {
                if (TylkoO)
                    //tak typowo, oznacza, że o musi zostać takie samo jak jest zawarte w m_O
                    return;
                this.O = Add(K, M);
            }


            /// <summary>
            /// Both operands must be non-null. K and M are added, Okres comes from a when set and
            /// otherwise from b, and TylkoO is true if either operand has it; O is then the sum of
            /// both O values under TylkoO, and K+M otherwise. Example: a K=2, M=3 and b K=1, M=null
            /// give K=3, M=3, O=6.
            /// </summary>
            public static KMO operator +(KMO a, KMO b)
            {
                KMO wynik = new KMO();
                wynik.K = Add(a.K, b.K);
                wynik.M = Add(a.M, b.M);
                wynik.WyliczO();

                wynik.Okres = a.Okres??b.Okres;
                wynik.TylkoO = a.TylkoO || b.TylkoO;
                if (wynik.TylkoO)
                    wynik.O = Add(a.O, b.O);

                return wynik;
            }

            /// <summary>
            /// Returns null only when both inputs are null; a single null counts as 0, e.g. 5 and
            /// null give 5. In the default unchecked context, a sum above uint.MaxValue wraps
            /// around.
            /// </summary>
            static Nullable<uint> Add(Nullable<uint> a, Nullable<uint> b)
            {
                if (a == null && b == null)
                    return null;
                return a.GetValueOrDefault() + b.GetValueOrDefault();
            }
            #endregion
        }

        /// <summary>
        /// Values are implicit and start at 0, so stored numbers shift if members are inserted or
        /// reordered.
        /// </summary>
        [Serializable]
        public enum Zal2_Status
        {
            Bezrobotni,
            Bezrobotni_Dlugotrwale,
            Nieaktywni,
            Nieaktywni_UczaSie,
            Zatrudnieni,
            Zatrudnieni_Rolnicy,
            Zatrudnieni_Samozatrudnieni,
            Zatrudnieni_wMikroprzedsiebiorstwach,
            Zatrudnieni_wMalychPrzedsiebiorstwach,
            Zatrudnieni_wSrednichPrzedsiebiorstwach,
            Zatrudnieni_wDuzychPrzedsiebiorstwach,
            Zatrudnieni_wAdministrachiPublicznej,
            Zatrudnieni_wOrganizacjachPozarzadowych,
            Zatrudnieni_GorszePolozenie,
            Zatrudnieni_PodmiotNieprowadzacy_do50,
            Ogolem,
            Ogolem_Mniejszosci,
            Ogolem_Migranci,
            Ogolem_Niepelnosprawni,
            Ogolem_zTerenowWiejskich
        }

        
        /// <summary>
        /// Numbering starts at 1, so the default value 0 is not a named member.
        /// </summary>
        [Serializable]
        public enum Zal2_Status_Grupa
        {
            Bezrobotni = 1,
            Nieaktywni = 2,
            Zatrudnieni = 3,
            Ogolem = 4,
        }
        
        [Serializable]
        public enum Zal2_Wiek
        {
            OsobyMlode,
            OsobyStarsze,
            PracownicyStarsi
        }

        [Serializable]
        public enum Zal2_Wyksztalcenie
        {
           PodstawoweGimnazjalneNizsze = 1,
           Ponadgimnazjalne = 2,
           Pomaturalne = 3,
           Wyzsze = 4,
           Ogolne = 5
        }

       [Serializable]
        public enum Zal2_Przedsiebiorstwo
        {
           Mikro = 1,
           Male = 2,
           Srednie = 3,
           Duze = 4,
           Ogolem = 5
        }

        [Serializable]
        public enum Zal2_Typy
        {
            ProjektyBadawczePromocyjnoInformacyjne = 1,
            WieloletnieProjektySystemowe = 2,
            NieDotyczy = 3
        }


        #endregion
    }

    /// <summary>
    /// [XmlIgnore] keeps the back reference PARENT out of XML serialization.
    /// </summary>
    [Serializable]
    public class CWniosekPozycjaBase : ICloneable
    {
        [XmlIgnore]
        public CWniosek PARENT;

        #region ICloneable member

        /// <summary>
        /// Deep-copies by round-tripping the instance through BinaryFormatter in memory, so a
        /// derived class gets a copy of its own runtime type. Every object reachable from it must
        /// be serializable, or Serialize throws SerializationException; callers cast the returned
        /// object.
        /// </summary>
        public virtual object Clone()
        {
            object copy = null;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, this);
                ms.Position = 0;
                copy = bf.Deserialize(ms);
            }
            return copy;
        }

        #endregion
    }
}
