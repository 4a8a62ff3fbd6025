/*
 * Tests a C-style expression evaluator. OperandHelper builds typed operands, picks a literal's
 * type from its text, promotes operand pairs to a result type, and looks up defines and sizes in a
 * Hashtable. ArithmeticOperator and UnaryOperator evaluate on those operands. Helpers Op, Bin and
 * Un build an operand or apply one operator, and AssertValue checks both the CLR type and the
 * value of a result. The cases pin wrap-around in the result type, integer promotion, and the
 * RPN_Exception raised on bad input or a missing operand.
 */
using System;
using System.Collections;
using ExpressionParser;
using Xunit;

public class ExpressionParserTests
{
    /// <summary>
    /// Every test operand is named "x"; CreateOperand picks the operand class from t and stores v
    /// as that CLR type.
    /// </summary>
    static Operand Op(Type t, object v) { return OperandHelper.CreateOperand("x", t, v); }

    // A multi-character operator text is set through Value, as callers do.
    static IOperand Bin(string op, IOperand lhs, IOperand rhs) { return new ArithmeticOperator((sbyte)op[0]) { Value = op }.Eval(lhs, rhs); }
    /// <summary>
    /// Typecasts go through UnaryOperator too, so text such as "(unsigned char)" reaches Eval whole
    /// through Value while only '(' goes to the constructor.
    /// </summary>
    static IOperand Un(string op, IOperand lhs) { return new UnaryOperator((sbyte)op[0]) { Value = op }.Eval(lhs); }

    /// <summary>
    /// Checks the result's exact CLR type as well as its value, so a right number in the wrong
    /// width still fails; expected is first converted to t because InlineData gives plain constants
    /// (0.25 arrives as double and becomes decimal).
    /// </summary>
    static void AssertValue(Type t, object expected, IOperand result)
    {
        object value = ((Operand)result).Value;
        Assert.Equal(t, value.GetType());
        // Convert.ChangeType throws for a value outside t's range, so expected values are written
        // inside it, for example int.MinValue rather than 2147483648 for a wrapped int.
        Assert.Equal(Convert.ChangeType(expected, t), value);
    }

    /// <summary>
    /// sbyte and ulong both land in LongOperand, bool in BoolOperand, and float, decimal and double
    /// in DecimalOperand, yet Value keeps the exact CLR type given; the double case passes the
    /// string "1.5", so text is converted to the requested type as well.
    /// </summary>
    [Theory]
    [InlineData(typeof(sbyte), 5, typeof(LongOperand))]
    [InlineData(typeof(ulong), 5, typeof(LongOperand))]
    [InlineData(typeof(bool), 1, typeof(BoolOperand))]
    [InlineData(typeof(float), 5, typeof(DecimalOperand))]
    [InlineData(typeof(decimal), 5, typeof(DecimalOperand))]
    [InlineData(typeof(double), "1.5", typeof(DecimalOperand))]
    public void CreateOperand_PicksClassAndKeepsClrType(Type t, object value, Type operandClass)
    {
        Operand o = OperandHelper.CreateOperand("x", t, value);
        Assert.IsType(operandClass, o);
        Assert.Equal(t, o.Value.GetType());
    }

    [Fact]
    public void CreateOperand_WithoutValueIsZero_OtherTypesThrow()
    {
        // Without a value the operand holds zero of the requested type, here a uint 0.
        AssertValue(typeof(uint), 0, OperandHelper.CreateOperand("x", typeof(uint)));
        // char is refused with RPN_Exception even when a value is given.
        Assert.Throws<RPN_Exception>(() => OperandHelper.CreateOperand("x", typeof(char), 1));
    }

    /// <summary>
    /// Follows C's usual arithmetic conversions: bool and types narrower than int promote to int;
    /// otherwise the wider type wins, or the unsigned one at equal width (int with uint gives
    /// uint). Any floating type beats integers, double beats float and decimal beats double.
    /// </summary>
    [Theory]
    [InlineData(typeof(short), typeof(byte), typeof(int))]
    [InlineData(typeof(bool), typeof(bool), typeof(int))]
    [InlineData(typeof(int), typeof(uint), typeof(uint))]
    [InlineData(typeof(long), typeof(int), typeof(long))]
    [InlineData(typeof(uint), typeof(long), typeof(long))]
    [InlineData(typeof(sbyte), typeof(ulong), typeof(ulong))]
    [InlineData(typeof(long), typeof(float), typeof(float))]
    [InlineData(typeof(float), typeof(double), typeof(double))]
    [InlineData(typeof(double), typeof(decimal), typeof(decimal))]
    public void CreateResultOperand_PromotesToWidest(Type lhs, Type rhs, Type result)
    {
        // Both operands hold 1; only the CLR type of the result is checked.
        Assert.Equal(result, OperandHelper.CreateResultOperand(Op(lhs, 1), Op(rhs, 1)).Value.GetType());
    }

    /// <summary>
    /// TRUE gives bool, a decimal point or exponent gives double, an f suffix float, hex and
    /// character literals int. Suffixes follow a target whose long is 32 bits: L stays int and UL
    /// stays uint, while only LL and ULL reach long and ulong. Text that is no literal, like
    /// "name", gets the default type passed in, here short.
    /// </summary>
    [Theory]
    [InlineData("TRUE", typeof(bool))]
    [InlineData("1.5", typeof(double))]
    [InlineData("1.5f", typeof(float))]
    [InlineData("1e3", typeof(double))]
    [InlineData("0x1E", typeof(int))]
    [InlineData("'a'", typeof(int))]
    [InlineData("5L", typeof(int))]
    [InlineData("5U", typeof(uint))]
    [InlineData("5UL", typeof(uint))]
    [InlineData("5LL", typeof(long))]
    [InlineData("5ULL", typeof(ulong))]
    [InlineData("name", typeof(short))]
    public void GetType_TypesLiteralsBySuffix(string expression, Type expected)
    {
        Assert.Equal(expected, OperandHelper.GetType(expression, typeof(short)));
    }

    /// <summary>
    /// GetDefineValue returns the text of a bare string entry or of an HT_DEFINE or HT_ENUM entry,
    /// and null for a type, a null value or a missing name; GetSizeofType answers only for HT_TYPE,
    /// so each name here yields at most one of the two.
    /// </summary>
    [Theory]
    [InlineData("TEXT", "5", null)]
    [InlineData("DEF", "7", null)]
    [InlineData("ENUM", "2", null)]
    [InlineData("TYPE", null, "4")]
    [InlineData("EMPTY", null, null)]
    [InlineData("MISSING", null, null)]
    public void DefineTable_GivesDefinesAndSizes(string name, string define, string size)
    {
        Hashtable table = new Hashtable();
        table["TEXT"] = "5";
        // The table mixes a bare string with typed HashtableEntry values, so both lookups must
        // handle either kind.
        table["DEF"] = new HashtableEntry("7", THashType.HT_DEFINE);
        table["ENUM"] = new HashtableEntry("2", THashType.HT_ENUM);
        table["TYPE"] = new HashtableEntry("4", THashType.HT_TYPE);
        // A null value reads as no define, the same as a missing name.
        table["EMPTY"] = new HashtableEntry(null, THashType.HT_DEFINE);
        Assert.Equal(define, OperandHelper.GetDefineValue(table, name));
        Assert.Equal(size, OperandHelper.GetSizeofType(table, name));
    }

    /// <summary>
    /// Integer results wrap in the promoted type: int.MaxValue + 1 is int.MinValue, uint 0 - 1 is
    /// 4294967295, long.MaxValue * 2 is -2. Division truncates toward zero (-7 / 2 = -3), but
    /// beside a uint -8 becomes 4294967288, so / 2 gives 2147483644; with long on the left the uint
    /// widens instead and -8 / 2 stays -4. short % sbyte comes back as int with the dividend's
    /// sign. Shifting sbyte 1 by 31 gives int.MinValue, and &gt;&gt; is arithmetic on int (-8 to
    /// -4) but logical on uint.
    /// </summary>
    [Theory]
    [InlineData("+", typeof(int), int.MaxValue, typeof(int), 1, typeof(int), int.MinValue)]
    [InlineData("-", typeof(uint), 0, typeof(int), 1, typeof(uint), 4294967295)]
    [InlineData("*", typeof(long), long.MaxValue, typeof(int), 2, typeof(long), -2)]
    [InlineData("/", typeof(int), -7, typeof(int), 2, typeof(int), -3)]
    [InlineData("/", typeof(int), -8, typeof(uint), 2, typeof(uint), 2147483644)]
    [InlineData("%", typeof(short), -7, typeof(sbyte), 3, typeof(int), -1)]
    [InlineData("<<", typeof(sbyte), 1, typeof(int), 31, typeof(int), int.MinValue)]
    [InlineData(">>", typeof(int), -8, typeof(int), 1, typeof(int), -4)]
    [InlineData(">>", typeof(uint), 4294967288, typeof(int), 1, typeof(uint), 2147483644)]
    [InlineData("&", typeof(byte), 0xF0, typeof(ushort), 0x3C, typeof(int), 0x30)]
    [InlineData("|", typeof(ulong), 1, typeof(int), -2, typeof(ulong), ulong.MaxValue)]
    [InlineData("^", typeof(long), 5, typeof(uint), 3, typeof(long), 6)]
    [InlineData("/", typeof(long), -8, typeof(uint), 2, typeof(long), -4)]
    [InlineData("+", typeof(double), 1.5, typeof(int), 1, typeof(double), 2.5)]
    [InlineData("*", typeof(float), 1.5, typeof(int), 2, typeof(float), 3)]
    [InlineData("/", typeof(decimal), 1, typeof(int), 4, typeof(decimal), 0.25)]
    public void Arithmetic_WrapsInResultType(string op, Type lt, object l, Type rt, object r, Type t, object expected)
    {
        // In mixed bitwise cases both sides are converted first: int -2 becomes
        // 0xFFFFFFFFFFFFFFFE, so ulong 1 | -2 is ulong.MaxValue, and byte & ushort come back as
        // int. Floating and decimal operands keep their type, so double 1.5 + 1 is 2.5 and decimal
        // 1 / 4 is exactly 0.25.
        AssertValue(t, expected, Bin(op, Op(lt, l), Op(rt, r)));
    }

    /// <summary>
    /// The cases cover division and modulo by zero for integers and doubles, shifts and bit
    /// operators with a floating or decimal side, and &amp;&amp; as an operator the arithmetic
    /// evaluator does not take. Assert.Throws needs exactly RPN_Exception, so a
    /// DivideByZeroException or an Infinity result would fail.
    /// </summary>
    [Theory]
    [InlineData("/", typeof(int), typeof(int))]
    [InlineData("%", typeof(long), typeof(byte))]
    [InlineData("/", typeof(double), typeof(double))]
    [InlineData("<<", typeof(double), typeof(int))]
    [InlineData("&", typeof(int), typeof(float))]
    [InlineData("^", typeof(decimal), typeof(int))]
    [InlineData("&&", typeof(int), typeof(int))]
    public void Arithmetic_RaisesOnDivisionByZeroFloatingBitsAndUnknownOperator(string op, Type lt, Type rt)
    {
        Assert.Throws<RPN_Exception>(() => Bin(op, Op(lt, 8), Op(rt, 0)));
        // A missing left operand raises RPN_Exception as well, whatever the operator.
        Assert.Throws<RPN_Exception>(() => Bin(op, null, Op(rt, 1)));
    }

    /// <summary>
    /// ++ and -- wrap in the operand's own type (sbyte 127 to -128, uint 0 to 4294967295), while
    /// unary + and ~ promote types narrower than int to int. Negating uint 5 stays uint as
    /// 4294967291, and -int.MinValue wraps to itself. ! gives a bool for int and double alike;
    /// defined is true when the operand has a value, even zero; sizeof gives the size in bytes as
    /// an int.
    /// </summary>
    [Theory]
    [InlineData("++", typeof(sbyte), 127, typeof(sbyte), -128)]
    [InlineData("--", typeof(uint), 0, typeof(uint), 4294967295)]
    [InlineData("++", typeof(double), 1.5, typeof(double), 2.5)]
    [InlineData("+", typeof(byte), 200, typeof(int), 200)]
    [InlineData("-", typeof(uint), 5, typeof(uint), 4294967291)]
    [InlineData("-", typeof(int), int.MinValue, typeof(int), int.MinValue)]
    [InlineData("-", typeof(float), 2, typeof(float), -2)]
    [InlineData("~", typeof(ushort), 0, typeof(int), -1)]
    [InlineData("~", typeof(ulong), 0, typeof(ulong), ulong.MaxValue)]
    [InlineData("!", typeof(double), 0, typeof(bool), true)]
    [InlineData("!", typeof(int), 5, typeof(bool), false)]
    [InlineData("defined", typeof(int), 0, typeof(bool), true)]
    [InlineData("sizeof", typeof(short), 0, typeof(int), 2)]
    [InlineData("sizeof", typeof(bool), 0, typeof(int), 1)]
    public void Unary_PromotesOrKeepsType(string op, Type vt, object v, Type t, object expected)
    {
        AssertValue(t, expected, Un(op, Op(vt, v)));
    }

    [Fact]
    public void Defined_IsFalseWithoutValue()
    {
        // An operand created with a null value counts as not defined, unlike one holding zero.
        AssertValue(typeof(bool), false, Un("defined", new LongOperand("x", null)));
    }

    /// <summary>
    /// Casts name C types for a target where char is signed and long is 32 bits, so (char) gives
    /// sbyte and (long) gives int, and 4294967297 truncates to 1. Integer casts keep the low bits:
    /// 300 as unsigned char is 44, 200 as char is -56, 40000 as short is -25536. A double cast to
    /// int truncates toward zero, and (bool) turns any nonzero into true.
    /// </summary>
    [Theory]
    [InlineData("(unsigned char)", typeof(int), 300, typeof(byte), 44)]
    [InlineData("(char)", typeof(int), 200, typeof(sbyte), -56)]
    [InlineData("(short)", typeof(int), 40000, typeof(short), -25536)]
    [InlineData("(unsigned int)", typeof(int), -1, typeof(uint), 4294967295)]
    [InlineData("(long)", typeof(long), 4294967297, typeof(int), 1)]
    [InlineData("(unsigned long long)", typeof(int), -1, typeof(ulong), ulong.MaxValue)]
    [InlineData("(int)", typeof(double), -3.7, typeof(int), -3)]
    [InlineData("(float)", typeof(int), 3, typeof(float), 3)]
    [InlineData("(bool)", typeof(int), 2, typeof(bool), true)]
    public void Typecast_WrapsAsC(string cast, Type vt, object v, Type t, object expected)
    {
        AssertValue(t, expected, Un(cast, Op(vt, v)));
    }

    /// <summary>
    /// Unary &amp; and * are refused, ~ refuses a floating operand, and an unknown cast such as
    /// "(struct s)" is not recognised; each raises RPN_Exception, and so does a null operand.
    /// </summary>
    [Theory]
    [InlineData("&", typeof(int))]
    [InlineData("*", typeof(int))]
    [InlineData("~", typeof(double))]
    [InlineData("(struct s)", typeof(int))]
    public void Unary_RaisesOnAddressesFloatingComplementAndUnknownOperator(string op, Type vt)
    {
        Assert.Throws<RPN_Exception>(() => Un(op, Op(vt, 1)));
        Assert.Throws<RPN_Exception>(() => Un(op, null));
    }
}
