/*
 * Models a table row whose cells hold a whole number, decimal, percentage or a fixed TextND
 * phrase, and keeps them consistent as text is entered. Value6 parses entered text into a type and
 * a number, reformats it, checks the type against AllowedTypes, and raises ChangedType,
 * ChangedNumber and Changed in that order. Period6 listens to its K and M cells and writes their
 * sum into O. PairPeriod6 copies a TextND entry between the same column of its Mr and Mp periods.
 * Row6 forwards each cell's type change to its mode check and recomputes allowed types and mode
 * whenever one of its flags is set. A Row6Exception thrown by a listener is caught by the cell
 * whose Text was set, which puts back its earlier text, type and number.
 */
using System;
using System.Xml.Serialization;
using GWPBaseObj;
using System.Globalization;

namespace GWOPObj
{
    /// <summary>
    /// Klasa reprezentuje wniosek. Uzywana w XmlSerializer.
    /// </summary>
    public partial class CWniosek : CWniosekBase
    {
        
        public sealed partial class TypeOfRow6Converter
        {
            /// <summary>
            /// Maps a plain row mode to its text variant: Decimal gives DecimalText and Percent
            /// gives PercentText; null and every other value, including combined flags, give null.
            /// </summary>
            public static TypeOfRow6? GetTextTypeFromTextable(TypeOfRow6? simple)
            {
                if (!simple.HasValue) return null;

                if (simple.Value==TypeOfRow6.Decimal)
                    return TypeOfRow6.DecimalText;
                else if (simple.Value == TypeOfRow6.Percent)
                    return TypeOfRow6.PercentText;
                else return null;
            }
            /// <summary>
            /// Inverse of GetTextTypeFromTextable: DecimalText gives Decimal and PercentText gives
            /// Percent; null or anything else gives null.
            /// </summary>
            public static TypeOfRow6? GetTextableTypeFromText(TypeOfRow6? text)
            {
                if (!text.HasValue) return null;

                if (text.Value==TypeOfRow6.DecimalText)
                    return TypeOfRow6.Decimal;
                else if (text.Value == TypeOfRow6.PercentText)
                    return TypeOfRow6.Percent;
                else return null;
            }
            /// <summary>
            /// Splits a flags value into the enum members it contains, keeps those IsTextableType
            /// accepts, and ORs their text variants together. For example, if IsTextableType
            /// accepts Decimal and Percent, a mode of Decimal | Percent yields DecimalText |
            /// PercentText. Null input, or a mode with no accepted member, returns null.
            /// </summary>
            public static TypeOfRow6? ConvertToTextType(TypeOfRow6? mode)
            {
                if (!mode.HasValue) return null;
                var modeVal = mode.Value;
                TypeOfRow6? resultType=null;
                foreach (TypeOfRow6 item in Enum.GetValues(typeof(TypeOfRow6)))
                {
                    // A member counts as contained when all of its bits are set in the mode.
                    if ((modeVal & item) == item && IsTextableType(item))
                    {
                        // The first match starts the result and later ones are ORed in, because OR
                        // with a null starting value would stay null.
                        if (!resultType.HasValue)
                            resultType = GetTextTypeFromTextable(item);
                        else resultType = resultType | GetTextTypeFromTextable(item);
                    }
                }
                return resultType;
            }
        }


        public sealed class NumberHelper
        {
            /// <summary>
            /// Sums two nullable numbers, counting a missing one as zero; only two nulls give null.
            /// For example, Add(5, null) is 5 and Add(null, null) is null.
            /// </summary>
            public static Decimal? Add(Decimal? a, Decimal? b)
            {
                if (a==null && b==null) return null;
                return a.GetValueOrDefault() + b.GetValueOrDefault();
            }
        }
        
        /// <summary>
        /// Base for the change events: carries the value before and after the change, either of
        /// which may be null.
        /// </summary>
        public abstract class Generic6ChangedEventArgs<T> : EventArgs where T : struct
        {
            public T? Old;
            public T? New;
            public Generic6ChangedEventArgs(T? old, T? @new)
            {
                Old = old;
                New = @new;
            }

        }

        public class Type6ChangedEventArgs : Generic6ChangedEventArgs<Type6>
        {
            public Type6ChangedEventArgs(Type6? old, Type6? @new) : base(old, @new) { }
        }

        public class TypeOfRow6ChangedEventArgs : Generic6ChangedEventArgs<TypeOfRow6>
        {
            public TypeOfRow6ChangedEventArgs(TypeOfRow6? old, TypeOfRow6? @new) : base(old, @new) { }
        }

        public class NumberChangedEventArgs : Generic6ChangedEventArgs<Decimal>
        {
            public NumberChangedEventArgs(Decimal? old, Decimal? @new) : base(old, @new) { }
        }

        public class Value6ChangedEventArgs : EventArgs
        {
            /// <summary>
            /// Old is a detached copy taken before the change, while New is the live cell itself,
            /// so New reflects any later edits to it.
            /// </summary>
            public Value6 Old;
            public Value6 New;
            public Value6ChangedEventArgs(Value6 old, Value6 @new)
            {
                Old = old;
                New = @new;
            }
        }

        /// <summary>
        /// Klasa reprezentuje wartosc liczbowa, tekstowa lub procentowa dla jednej kolumny wiersza.
        /// </summary>
        [Serializable]
        public class Value6
        {
            public Value6(PeriodColumn? periodColumn)
                : this()
            {
                this.PeriodColumn = periodColumn;
            }

            public Value6()
            {
            }

            /// <summary>
            /// All three are raised only from the Text setter, in this order, after parsing has
            /// succeeded; Changed fires on every accepted text change, even when type and number
            /// stay the same.
            /// </summary>
            public event EventHandler<Type6ChangedEventArgs> ChangedType;
            public event EventHandler<NumberChangedEventArgs> ChangedNumber;
            public event EventHandler<Value6ChangedEventArgs> Changed;

            /// <summary>
            /// Column of a Period6 this cell belongs to; PairPeriod6 uses it to find the matching
            /// cell in the other period. Row6's WDW and SRW are created without one, so for them it
            /// is null.
            /// </summary>
            public PeriodColumn? PeriodColumn;

            /// <summary>
            /// Poczatkowa wartosc tekstowa (gdy pole puste) dozwolona w polu. Domyslnie "Nie dotyczy".
            /// </summary>
            public String AllowedTextValue = "Nie dotyczy";
            /// <summary>
            /// Typy dozwolone w danym polu. Domyslnie wszystkie.
            /// </summary>
            public Type6? AllowedTypes
            {
                get
                {
                    return m_AllowedTypes;
                }
                // Stores the new set first, then narrows the current type to it through
                // Type6Helper.GetTypeFromTypes. When nothing fits, the text is cleared through
                // Text, which raises the change events, and the type is reset; when the narrowed
                // type differs, only Type changes, without reformatting Text or raising events. A
                // null set removes the restriction and leaves the value as it is.
                set
                {
                    m_AllowedTypes = value;
                    if (value.HasValue)
                    {
                        if (Type.HasValue)
                        {
                            Type6? newType = Type6Helper.GetTypeFromTypes(Type.Value, AllowedTypes.Value);
                            if (!newType.HasValue)
                            {
                                Text = null;
                                Type = null;
                                return;
                            }
                            else if (Type.Value != newType.Value)
                                Type = newType;
                        }
                    }
                }
            }

            private Type6? m_AllowedTypes;


            /// <summary>
            /// Wartość tekstowa. Kiedy wartość liczbowa i procentowa są puste, kontrolka wyswietla AllowedTextValue.
            /// </summary>
            public String Text
            {
                get
                {
                    return m_text;
                }
                // Setting the same text again does nothing. A Row6Exception from Parse leaves the
                // cell unchanged, because Parse throws before assigning anything, and it reaches
                // the caller. One thrown by a listener, for example by Period6.CalcO on mismatched
                // K and M types, is caught here and the snapshot is put back without raising
                // events again, so listeners that already ran keep what they saw.
                set
                {
                    if (value != m_text)
                    {
                        //byc moze parsowanie sie nie powiedzie i chcemy zachowac poprzednia wartosc
                        Value6 oldvalue = Copy();

                        // The stored text is the reformatted form returned by Parse, not the raw
                        // input; unreadable text throws on this path instead of storing null.
                        m_text = Parse(value, false);

                        try
                        {
                            if (oldvalue.Type != Type && ChangedType != null)
                                ChangedType(this, new Type6ChangedEventArgs(oldvalue.Type, Type));
                            if (oldvalue.Number != Number && ChangedNumber != null)
                                ChangedNumber(this, new NumberChangedEventArgs(oldvalue.Number, Number));
                            if (Changed != null)
                                Changed(this, new Value6ChangedEventArgs(oldvalue, this));
                        }
                        catch (Row6Exception exception)
                        {
                            exception.ToString();

                            //przywracamy stara wartosc
                            Type = oldvalue.Type;
                            Number = oldvalue.Number;
                            m_text = oldvalue.Text;
                        }
                    }
                }
            }
            private String m_text;

            /// <summary>
            /// Wartość tekstowa w formacie liczbowym kultury pl-PL, uzywana w XMLu.
            /// </summary>
            public String TextXml
            {
                // Only a type equal to Decimal alone qualifies: its stored text, written in the
                // current culture, is reparsed with the current culture and written again in
                // pl-PL, so the XML holds the number the same way whatever culture produced it.
                // Empty text, text that fails to reparse, and other types, including Integer |
                // Decimal, are returned as stored.
                get
                {
                    if (m_type==Type6.Decimal && !String.IsNullOrEmpty(m_text))
                    {
                        decimal fromText = 0;
                        var culture = CultureInfo.GetCultureInfo("pl-PL");
                        if (Decimal.TryParse(m_text, out fromText))
                            return fromText.ToString(culture);
                    }
                    return m_text;
                }
                // Reads a pl-PL number, turns it into the current culture's text and parses that
                // with ignoreErrors. A loaded value is therefore reformatted for display with no
                // AllowedTypes check, no negative-percent check and no change events. Input that
                // is not a pl-PL number, such as the AllowedTextValue, is parsed as given, and if
                // that also fails the cell ends up with null text, type and number.
                set
                {
                    if (value != m_text)
                    {
                        Decimal dec = 0;

                        var culture = CultureInfo.GetCultureInfo("pl-PL");

                        if (!String.IsNullOrEmpty(value) && Decimal.TryParse(value, NumberStyles.Number, culture, out dec))
                        {
                            m_text = Parse(dec.ToString(), true);
                        }
                        else
                            //referencja procentowa moze wygenerowac nieparsowalna wartosc
                            m_text = Parse(value, true);
                    }
                }
            }

            /// <summary>
            /// Wartość liczbowa.
            /// </summary>
            public Decimal? Number
            {
                get
                {
                    return m_number;
                }
                // Assigns the number alone: Text and Type are not updated and no event is raised.
                // SetNumber changes the number together with its text.
                set
                {
                    m_number = value;
                }
            }
            private Decimal? m_number;


            /// <summary>
            /// Ustawia wartość liczbową. Na podstawie przekazanych liczby i typu tworzy wartość tekstową poprzez konwersję.
            /// </summary>
            /// <param name="number"></param>
            /// <param name="type"></param>
            public void SetNumber(Decimal? number, Type6 type)
            {
                // The number is formatted and pushed through Text, so it is reparsed, and the
                // final Type comes from that parse and AllowedTypes rather than straight from the
                // type argument. A null number formats to an empty string, which clears the cell.
                string text = Format(number, type, false);
                Text = text;
            }
            /// <summary>
            /// Ustawia wartość liczbową. Na podstawie przekazanych liczby i typu tworzy wartość tekstową poprzez konwersję.
            /// </summary>
            /// <param name="number"></param>
            /// <param name="type"></param>
            public void SetNumber(Decimal? number, Type6 type, Boolean dec)
            {
                // Same as the two-argument overload, except that dec makes Integer values keep two
                // decimal places instead of being rounded to a whole number.
                string text = Format(number, type, dec);
                Text = text;
            }
            private String Format(Decimal? number, Type6 type)
            {
                return Format(number, type, false);
            }
            private String Format(Decimal? number, Type6 type, Boolean dec)
            {
                // An empty string makes Parse clear the cell's type and number.
                if (!number.HasValue)
                    return String.Empty;

                Decimal num = number.Value;
                string text = null;
                // TextND has no numeric format, so the cell's current type is used when it has
                // one; otherwise the number is written plainly below.
                if (type == Type6.TextND)
                {
                    if (Type.HasValue)
                        type = Type.Value;
                }

                switch (type)
                {
                    // Math.Round on a decimal rounds halves to even, so 2.5 becomes 2 and 3.5
                    // becomes 4 before N0 formatting.
                    case Type6.Integer:
                        if (dec)
                        {
                            num = Math.Round(num, 2);
                            text = num.ToString("N", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            num = Math.Round(num);
                            text = num.ToString("N0", CultureInfo.CurrentCulture);
                        }
                        break;
                    case Type6.Decimal:
                        num = Math.Round(num, 2);
                        text = num.ToString("N", CultureInfo.CurrentCulture);
                        break;
                    // Percent numbers are held as whole percentages: 12.345 rounds half to even to
                    // 12.34, is divided to 0.1234, and is printed by P as 12.34 with the culture's
                    // percent sign.
                    case Type6.Percent:
                        num = Math.Round(num, 2);
                        num /= 100;
                        text = num.ToString("P", CultureInfo.CurrentCulture);
                        break;
                    case Type6.TextND:
                        text = num.ToString(CultureInfo.CurrentCulture);
                        break;
                    // Any other value, including a combination of flags such as Integer | Decimal,
                    // throws NotSupportedException.
                    default:
                        throw new NotSupportedException();
                }
                return text;
            }

            /// <summary>
            /// Typ wartości w polu.
            /// </summary>
            public Type6? Type
            {
                get
                {
                    return m_type;
                }
                // Plain assignment: text and number are left as they are and no ChangedType event
                // is raised.
                set
                {
                    m_type = value;
                }
            }

            /// <summary>
            /// Changes the type by reformatting the current number under it and routing the result
            /// through Text. Null clears the whole cell. A cell that already holds its
            /// AllowedTextValue, compared without regard to case, keeps it. When Number is null the
            /// formatted text is empty, so the cell is normally cleared rather than retyped.
            /// </summary>
            public void SetType(Type6? type)
            {
                if (!type.HasValue)
                {
                    Text = null;
                    Type = null;
                }
                else
                {
                    if (Type.HasValue)
                        if (Type.Value == Type6.TextND && Text.ToLowerInvariant()==AllowedTextValue.ToLowerInvariant())
                            return;
                    SetNumber(Number, type.Value);
                }
            }
            private Type6? m_type;

            /// <summary>
            /// Works out the type and number from the text and returns the text to store; Type and
            /// Number are assigned only after every check passes. Empty input clears both. Without
            /// ignoreErrors, unreadable text throws Row6Exception, and when AllowedTypes is set the
            /// result of GetTypeFromTypes replaces the parsed type, so an Integer | Decimal result
            /// can be narrowed, or rejected with a Row6Exception. With ignoreErrors the parsed type
            /// is stored unchecked and unreadable text stores null.
            /// </summary>
            private String Parse(String text, Boolean ignoreErrors)
            {
                if (String.IsNullOrEmpty(text))
                {
                    Type = null;
                    Number = null;
                    return text; //zwracamy puste
                }

                Type6? type;
                Decimal? number;
                text = Parse(text, out type, out number, ignoreErrors);

                if (!ignoreErrors)
                {
                    if (type == null)
                        throw new Row6Exception(false, "Nieokreślony typ wartości.");

                    if (AllowedTypes.HasValue)
                    {
                        Type6? typeBeforeTest = type;
                        type = Type6Helper.GetTypeFromTypes((Type6)type, (Type6)AllowedTypes);
                        if (!type.HasValue)
                            throw new Row6Exception(false,
                                String.Format("Wartość typu {0}ego nie jest dopuszczalna w tym polu.", Type6Helper.NamePl(typeBeforeTest)));
                    }
                }
                Type = type;
                Number = number;
                return text;
            }
            /// <summary>
            /// Na podstawie wartości tekstowej otrzymanej na wejściu, ustala typ, wartość liczbową i konwertuje tekst do formatu wyświetlanego.
            /// </summary>
            /// <param name="text">wartość tekstowa otrzymana na wejściu</param>
            /// <param name="type">typ wartości z pola tekstowego</param>
            /// <param name="number">wartość liczbowa z pola tekstowego</param>
            /// <returns>Wartość tekstowa skonwertowana do formatu wyrazu tablicy: 10% lub 10 lub 0,5; null gdy wartości nie da się odczytać.</returns>
            private String Parse(String text, out Type6? type, out Decimal? number, Boolean ignoreErrors)
            {
                // Recognises, in order, the AllowedTextValue ignoring case, which gives TextND
                // with no number and keeps the trimmed input as typed; a percentage, when a
                // trailing % is stripped and the rest reads as a decimal; a plain whole number,
                // typed Integer | Decimal; and any other decimal, typed Decimal. For example, '5'
                // gives Integer | Decimal, '-5' gives Decimal because the integer parse takes no
                // sign, and '12.5%' gives Percent 12.5 in a culture with a dot separator.
                // Unreadable text returns null with both outs null.
                type = null;
                number = null;

                if (String.IsNullOrEmpty(text))
                    //to jest null
                    return text;
                text = text.Trim();

                if (text.ToLowerInvariant() == AllowedTextValue.ToLowerInvariant())
                {
                    type = Type6.TextND;
                    number = null;
                    return text;
                }

                Boolean isPercent = false;
                if (text.EndsWith("%"))
                {
                    isPercent = true;
                    text = text.TrimEnd('%');
                    text = text.Trim();
                }

                Boolean isNegative = false;
                // Only a leading minus is checked, and only to reject negative percentages; the
                // decimal parse below reads the sign by itself.
                if (text.StartsWith("-"))
                {
                    isNegative = true;
                }

                if (!ignoreErrors)
                {
                    if (isPercent)
                    {
                        if (isNegative)
                            throw new Row6Exception(false, "Wartości procentowe nie mogą być ujemne.");
                    }
                }

                Decimal dec;
                Int32 intg;

                // CurrentCulture - właściwość zwraca w kontekście reguł tego komputera..
                // Użycie CurrentCulture do testowania danych wprowadzanych przez użytkownika może spowodować wystąpienie wyjątków lub inne błędy,
                // jeśli dane nie są zgodne z konfiguracją komputera i właściwością CurrentCulture
                Boolean decIsDecimal = Decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out dec);
                // The integer parse allows only surrounding whitespace and thousands separators,
                // so text with a sign, a decimal separator or a value beyond Int32 falls through
                // to the decimal branch.
                Boolean intIsInteger = Int32.TryParse(text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out intg);

                // Checked before the integer branch so that '50%' is read as a percentage rather
                // than as a whole number.
                if (isPercent && decIsDecimal)
                {
                    number = dec;
                    type = Type6.Percent;
                    return Format(number, (Type6)type);
                }
                else if (intIsInteger)
                {
                    number = intg;
                    // Both flags are set because a whole number fits either kind of field; Parse
                    // then matches it against AllowedTypes.
                    type = Type6.Integer | Type6.Decimal;
                    return Format(number, Type6.Integer);
                }
                else
                    if (decIsDecimal)
                    {
                        number = dec;
                        type = isPercent ? Type6.Percent : Type6.Decimal;
                        return Format(number, (Type6)type);
                    }
                    else
                        return null;
            }

            /// <summary>
            /// Builds the snapshot used to restore a cell and to report its old value. Fields are
            /// copied straight across, so no parsing and no events take place, and event
            /// subscriptions are not copied. AllowedTypes is assigned while the copy's type is
            /// still null, so its setter changes nothing.
            /// </summary>
            public Value6 Copy()
            {
                return new Value6(PeriodColumn)
                {
                    AllowedTypes = this.AllowedTypes,
                    AllowedTextValue = this.AllowedTextValue,
                    m_text = this.m_text,
                    m_number = this.m_number,
                    m_type = this.m_type
                };
            }
        }

        /// <summary>
        /// Klasa reprezentuje domyślny okres np. w wierszu 2 zaczerpnięty z "Opis wierszy".
        /// </summary>
        [Serializable]
        public class Period6
        {
            public Type6? AllowedTypes;

            public Zal2_Okres Okres;
            public Value6 K;
            public Value6 M;
            public Value6 O;

            /// <summary>
            /// When true, changes to K and M no longer recompute O, and O keeps whatever it last
            /// held.
            /// </summary>
            public Boolean OdblokujOgolem = false; 

            /// <summary>
            /// Each cell is tagged with its column. Only K and M are watched, so O is derived from
            /// them, but editing O never feeds back into them.
            /// </summary>
            public Period6(Zal2_Okres okres)
            {
                this.Okres = okres;

                K = new Value6(PeriodColumn.K);
                M = new Value6(PeriodColumn.M);
                O = new Value6(PeriodColumn.O);

                K.Changed += new EventHandler<Value6ChangedEventArgs>(KM_Changed);
                M.Changed+=new EventHandler<Value6ChangedEventArgs>(KM_Changed);
            }

            /// <summary>
            /// A null column or an unlisted one gives null rather than throwing.
            /// </summary>
            public Value6 this[PeriodColumn? column]
            {
                get
                {
                    if (!column.HasValue)
                        return null;

                    switch (column.Value)
                    {
                        case PeriodColumn.K:
                            return K;
                        case PeriodColumn.M:
                            return M;
                        case PeriodColumn.O:
                            return O;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// O is recomputed only when Type6Helper.AllValuesOfType accepts both K and M as
            /// Integer | Decimal; otherwise O is left as it is. This runs inside the Text setter of
            /// K or M, so a Row6Exception raised here rolls that edit back.
            /// </summary>
            private void KM_Changed(object sender, Value6ChangedEventArgs e)
            {
                if (!Type6Helper.AllValuesOfType(Type6.Integer | Type6.Decimal, K, M))
                    return;

                if(!OdblokujOgolem)
                    CalcO();
            }

            /// <summary>
            /// Sums K and M, counting a missing number as zero, and writes the total into O
            /// formatted with K's type; O's own Text setter then reparses it and raises O's events.
            /// Both types must be set and equal, otherwise Row6Exception is thrown. For example, K
            /// = 1200 and M = 300, both Decimal, give O.SetNumber(1500, Decimal).
            /// </summary>
            public void CalcO()
            {
                Decimal? num;
                if (!K.Type.HasValue || !M.Type.HasValue)
                    throw new Row6Exception(false, "Nieznany typ pola 'K' lub 'M'.");

                if (K.Type.GetValueOrDefault() != M.Type.GetValueOrDefault() || K.Type.HasValue != M.Type.HasValue)
                    throw new Row6Exception(false, "Niezgodność typów w polach 'K' i 'M'.");

                num = NumberHelper.Add(K.Number, M.Number);
                O.SetNumber(num, K.Type.Value);
            }

            public void CalcOOnImport()
            {
            }

            /// <summary>
            /// Gives K, M and O the same type directly, without reformatting their text or raising
            /// events.
            /// </summary>
            public void SetMode(Type6? type)
            {
                K.Type = type;
                M.Type = type;
                O.Type = type;
            }

        }


        /// <summary>
        /// Para wierszy dla Mr i Mp.
        /// </summary>
        [Serializable]
        public class PairPeriod6
        {
            public Type6? AllowedTypes;

            /// <summary>
            /// Reprezentuje pole wyliczenia daje "Nie" dla pełnego DG
            /// </summary>
            public Boolean? OdblokujOgolem
            {
                // Reports only Mr's flag; the setter always writes both periods, so the two
                // normally agree.
                get { return (Mr != null) ? Mr.OdblokujOgolem : false; }
                set { SetWyliczFlag(value); }
            }

            /// <summary>
            /// A null flag is stored as true in both periods, which turns off their automatic O
            /// sums.
            /// </summary>
            private void SetWyliczFlag(Boolean? val)
            {
                Mr.OdblokujOgolem = val ?? true;
                Mp.OdblokujOgolem = val ?? true;
            }
            /// <summary>
            /// Wiersz Mr.
            /// </summary>
            public Period6 Mr;

            /// <summary>
            /// Wiersz Mp.
            /// </summary>
            public Period6 Mp;

            /// <summary>
            /// The K and M cells of each period report type changes to a handler bound to that
            /// period, so a change can be mirrored into the other one.
            /// </summary>
            public PairPeriod6()
            {
                Mr = new Period6(Zal2_Okres.Mr);
                Mp = new Period6(Zal2_Okres.Mp);

                Mr.K.ChangedType += new EventHandler<Type6ChangedEventArgs>(Mr_KM_ChangedType);
                Mr.M.ChangedType += new EventHandler<Type6ChangedEventArgs>(Mr_KM_ChangedType);
                Mp.K.ChangedType += new EventHandler<Type6ChangedEventArgs>(Mp_KM_ChangedType);
                Mp.M.ChangedType += new EventHandler<Type6ChangedEventArgs>(Mp_KM_ChangedType);
            }

            /// <summary>
            /// A null period or any other value gives null.
            /// </summary>
            public Period6 this[Zal2_Okres? period]
            {
                get
                {
                    if (!period.HasValue)
                        return null;

                    switch (period.Value)
                    {
                        case Zal2_Okres.Mr:
                            return Mr;
                        case Zal2_Okres.Mp:
                            return Mp;
                        default:
                            return null;
                    }
                }
            }

            private void Mr_KM_ChangedType(object sender, Type6ChangedEventArgs e)
            {
                KM_ChangedType(Mr, Mp, (Value6)sender, e);
            }

            private void Mp_KM_ChangedType(object sender, Type6ChangedEventArgs e)
            {
                KM_ChangedType(Mp, Mr, (Value6)sender, e);
            }

            /// <summary>
            /// When a K or M cell turns TextND, the same column of the other period gets the same
            /// text if that cell is untyped or Type6Helper.ValueIsOfType accepts it as Decimal |
            /// Percent. The copy raises that cell's own ChangedType, which mirrors back, but the
            /// first cell already holds that text, so its Text setter does nothing and the exchange
            /// stops.
            /// </summary>
            private void KM_ChangedType(Period6 periodChanged, Period6 periodToChange, Value6 valueChanged, Type6ChangedEventArgs e)
            {
                if (Type6Helper.TypeIsAnyOf(e.New, Type6.TextND))
                {
                    Value6 valueToChange = periodToChange[valueChanged.PeriodColumn];
                    if (!valueToChange.Type.HasValue || Type6Helper.ValueIsOfType(valueToChange, Type6.Decimal | Type6.Percent))
                        valueToChange.Text = valueChanged.Text;
                }
            }

            /// <summary>
            /// Applies the type to all six cells of both periods through Period6.SetMode.
            /// </summary>
            public void SetMode(Type6? type)
            {
                Mr.SetMode(type);
                Mp.SetMode(type);
            }
        }

        /// <summary>
        /// Klasa reprezentuje wiersz dla wniosku. Wartości i typy tutaj zawarte to dodatkowe wartości nadpisujące domyślne dla okresu w danym wierszu.
        /// </summary>
        [Serializable]
        public partial class Row6
        {
            public Type6? AllowedTypes;

            /// <summary>
            /// Tryby działania wiersza (na wypukośc wartość liczbowa lub procentowa). Dla danego wiersza dostępne tryby jako kopmbinacja (AND) zestawu flag jak w tablicy.
            /// </summary>
            public TypeOfRow6? AllowedModes;

            public Value6 WDW;
            public PairPeriod6 MrMp;
            public Value6 SRW;

            /// <summary>
            /// While true, cell type changes are not passed to the mode check.
            /// </summary>
            private bool inRowChangeMode;
            
            /// <summary>
            /// Aktualny tryb wiersza, z przewidzianych w AllowedModes. Dozwolony tryb bazowy dla działania wiersza.
            /// Null dozwolone w celu przywrócenia stanu początkowego.
            /// </summary>
            public TypeOfRow6? Mode
            {
                // Plain field access: assigning a mode does not check it against AllowedModes and
                // does not update any cell.
                get { return mode; }
                set
                {
                    mode = value;
                }
            }
            private TypeOfRow6? mode;

            /// <summary>
            /// Czy ustawiono wartosci procentowe 
            /// </summary>
            private Boolean? m_wartosciProcentowe = true;

            /// <summary>
            /// WDW and SRW get different AllowedTextValue phrases, so each one accepts its own
            /// phrase as TextND. Every cell reports type changes to the mode check, while only the
            /// numbers of WDW and of Mp's O feed CalcSRW_ChangedNumber. PairPeriod6 subscribed to
            /// the K and M cells first, so its mirroring runs before this row's handler.
            /// </summary>
            public Row6()
            {
                WDW = new Value6();
                WDW.AllowedTextValue = "Nie określono"; 
                MrMp = new PairPeriod6();
                SRW = new Value6();
                SRW.AllowedTextValue = "Nie dotyczy";

                WDW.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                SRW.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mr.K.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mr.M.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mr.O.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mp.K.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mp.M.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
                MrMp.Mp.O.ChangedType += new EventHandler<Type6ChangedEventArgs>(Field_ChangedType);
 
                MrMp.Mp.O.ChangedNumber += new EventHandler<NumberChangedEventArgs>(CalcSRW_ChangedNumber);
                WDW.ChangedNumber += new EventHandler<NumberChangedEventArgs>(CalcSRW_ChangedNumber);
            }

            public Boolean? MainTable
            {
                get
                {
                    return m_mainTable;
                }
                set
                {
                    m_mainTable = value;
                    // Each of these flag setters reruns Initialize after storing the value, so
                    // setting several flags one after another recomputes allowed types and mode
                    // each time.
                    Initialize();
                }
            }
            private Boolean? m_mainTable = null;
            public Boolean? WartosciProcentowe
            {
                get
                {
                    return m_wartosciProcentowe;
                }
                set
                {
                    m_wartosciProcentowe = value;
                    // The same flag also drives automatic O sums in both periods: false enables
                    // them, while true or null turns them off.
                    this.MrMp.OdblokujOgolem = m_wartosciProcentowe;
                    Initialize();
                }
            }
            public Boolean? KM_ND
            {
                get
                {
                    return m_KM_ND;
                }
                set
                {
                    m_KM_ND = value;
                    Initialize();
                }
            }
            private Boolean? m_KM_ND = null;
            public Boolean? O_ND
            {
                get
                {
                    return m_O_ND;
                }
                set
                {
                    m_O_ND = value;
                    Initialize();
                }
            }
            private Boolean? m_O_ND = null;
            public Boolean? W_ND
            {
                get
                {
                    return m_W_ND;
                }
                set
                {
                    m_W_ND = value;
                    Initialize();
                }
            }
            private Boolean? m_W_ND = null;

            private void Field_ChangedType(object sender, Type6ChangedEventArgs e)
            {
                FieldChangedType((Value6)sender, e);
            }

            /// <summary>
            /// Type changes reach CheckIfChangedMode only outside row change mode, once the row has
            /// a mode, and when the cell gained a type; clearing a cell does not trigger it.
            /// </summary>
            private void FieldChangedType(Value6 f, Type6ChangedEventArgs e)
            {
                if (inRowChangeMode) return;

                if (!Mode.HasValue)
                    return;

                if (!e.New.HasValue)
                    return;

                CheckIfChangedMode(f, e);
            }


            /// <summary>
            /// Allowed types are recomputed before the mode; when InitializeAllowedTypes returns
            /// false, InitializeMode is skipped and the mode stays as it was.
            /// </summary>
            private void Initialize()
            {
                bool ok = InitializeAllowedTypes();
                if (!ok)
                    return;
                InitializeMode();
            }
        }
    }
}
