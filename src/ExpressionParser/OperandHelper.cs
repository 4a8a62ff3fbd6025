/*
 * Maps C# numeric and boolean types to the parser's operand classes, picks a result type for
 * binary operations by C-like promotion, and classifies literal text by its form and suffix.
 * GetType yields a Type that CreateOperand turns into an operand, and CreateResultOperand reads
 * the runtime types of two operand values and builds a zero-valued result through the same
 * factory. The two table lookups read one Hashtable whose values are either plain strings or
 * IHashtableEntry objects tagged by HashType.
 */
using System;
using System.Collections;
using System.Globalization;

namespace ExpressionParser
{
    /// <summary>
    /// Helper class to determine type, get defines from the define table, and create the correct
    /// Operand.
    /// </summary>
    public class OperandHelper
    {
        // Create an operand type depending on the variable type
        public static Operand CreateOperand(string szVarName, Type varType)
        {
            // Passing null makes each Convert call return its default, so the new operand starts
            // at 0 or false.
            return OperandHelper.CreateOperand(szVarName, varType, null);
        }

        // Create an operand type depending on the variable type
        public static Operand CreateOperand(string szVarName, Type varType, object varValue)
        {
            // Every integer width, signed or unsigned, becomes a LongOperand, and decimal, float
            // and double become DecimalOperand; only the double branch parses with the invariant
            // culture, so "1.5" reads the same under any locale. Any other type, such as string or
            // char, throws RPN_Exception.
            if (varType == typeof(sbyte))
                return new LongOperand(szVarName, Convert.ToSByte(varValue));
            if (varType == typeof(short))
                return new LongOperand(szVarName, Convert.ToInt16(varValue));
            if (varType == typeof(int))
                return new LongOperand(szVarName, Convert.ToInt32(varValue));
            if (varType == typeof(long))
                return new LongOperand(szVarName, Convert.ToInt64(varValue));
            if (varType == typeof(byte))
                return new LongOperand(szVarName, Convert.ToByte(varValue));
            if (varType == typeof(ushort))
                return new LongOperand(szVarName, Convert.ToUInt16(varValue));
            if (varType == typeof(uint))
                return new LongOperand(szVarName, Convert.ToUInt32(varValue));
            if (varType == typeof(ulong))
                return new LongOperand(szVarName, Convert.ToUInt64(varValue));
            if (varType == typeof(bool))
                return new BoolOperand(szVarName, Convert.ToBoolean(varValue));
            if (varType == typeof(Decimal))
                return new DecimalOperand(szVarName, Convert.ToDecimal(varValue));
            if (varType == typeof(float))
                return new DecimalOperand(szVarName, Convert.ToSingle(varValue));
            if (varType == typeof(double))
                return new DecimalOperand(szVarName, Convert.ToDouble(varValue, CultureInfo.InvariantCulture));
            throw new RPN_Exception("Unhandled type : " + varType);
        }

        // Create the correct result type based off types of lhs and rhs.
        public static Operand CreateResultOperand(IOperand lhs, IOperand rhs)
        {
            // Both arguments must be Operand instances with non-null values, or the cast or
            // GetType throws.
            Type type1 = ((Operand)lhs).Value.GetType();
            Type type2 = ((Operand)rhs).Value.GetType();

            // Checks run from widest to narrowest and the first match wins: decimal beats double,
            // double beats float, and any floating type beats every integer type.
            if (type1 == typeof(Decimal) || type2 == typeof(Decimal))
                return OperandHelper.CreateOperand("Result", typeof(Decimal));

            if (type1 == typeof(double) || type2 == typeof(double))
                return OperandHelper.CreateOperand("Result", typeof(double));

            if (type1 == typeof(float) || type2 == typeof(float))
                return OperandHelper.CreateOperand("Result", typeof(float));

            // ulong is tested before the signed cases, so an int paired with a ulong gives ulong.
            if (type1 == typeof(ulong) || type2 == typeof(ulong))
                return OperandHelper.CreateOperand("Result", typeof(ulong));

            // A long paired with a uint gives long, which holds every uint.
            if (type1 == typeof(long) && type2 == typeof(uint) || type1 == typeof(uint) && type2 == typeof(long))
                return OperandHelper.CreateOperand("Result", typeof(long));
            if (type1 == typeof(long) || type2 == typeof(long))
                return OperandHelper.CreateOperand("Result", typeof(long));
            if (type1 == typeof(uint) || type2 == typeof(uint))
                return OperandHelper.CreateOperand("Result", typeof(uint));

            // Any other pair, such as two ints, falls back to int.
            return OperandHelper.CreateOperand("Result", typeof(int));
        }

        // Get the Define value from the define table
        public static string GetDefineValue(Hashtable htDefineTable, string szDefineName)
        {
            // A missing key makes the Hashtable indexer return null, so an absent name gives null
            // rather than throwing.
            if (htDefineTable[szDefineName] == null)
                return null;
            // A plain string entry is returned as it is; any other value is cast to
            // IHashtableEntry and would throw InvalidCastException if it were some other type.
            if (htDefineTable[szDefineName].GetType() == typeof(string))
                return (string)htDefineTable[szDefineName];
            // Only define and enum entries with non-null text are returned; type entries give
            // null.
            if (((IHashtableEntry)htDefineTable[szDefineName]).op_Implicit() != null && (((IHashtableEntry)htDefineTable[szDefineName]).HashType == THashType.HT_DEFINE || ((IHashtableEntry)htDefineTable[szDefineName]).HashType == THashType.HT_ENUM))
                return ((IHashtableEntry)htDefineTable[szDefineName]).op_Implicit();
            return null;
        }

        // Get the Sizeof value from the define table
        public static string GetSizeofType(Hashtable htDefineTable, string szTypeName)
        {
            if (htDefineTable[szTypeName] == null)
                return null;
            // Unlike GetDefineValue, plain string entries give null here; only HT_TYPE entries
            // with non-null text are returned.
            if (htDefineTable[szTypeName].GetType() == typeof(string))
                return null;
            if (((IHashtableEntry)htDefineTable[szTypeName]).op_Implicit() != null && ((IHashtableEntry)htDefineTable[szTypeName]).HashType == THashType.HT_TYPE)
                return ((IHashtableEntry)htDefineTable[szTypeName]).op_Implicit();
            return null;
        }

        // Calculate the type of the expression
        public static Type GetType(string szExpression, Type varType)
        {
            // Boolean literals match in any case, so "TRUE" and "False" both give bool.
            if (szExpression.ToLower() == "true" || szExpression.ToLower() == "false")
                return typeof(bool);

            // An empty string throws IndexOutOfRangeException here. Text not starting with a
            // quote, dot or digit is taken as a name and keeps the caller's varType.
            switch (szExpression[0])
            {
                case '\'':
                case '.':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    // Hex text skips the floating test, so the e in "0x1e" counts as a digit, not
                    // an exponent.
                    if (!szExpression.StartsWith("0x"))
                    {
                        // Example: "1.5f" has a dot and ends in F, giving float; "2e3" has an
                        // exponent and no F, giving double.
                        if (szExpression.Contains(".") || szExpression.ToLower().Contains("e"))
                        {
                            if (szExpression.ToUpper().EndsWith("F"))
                                return typeof(float);
                            if (szExpression.ToUpper().EndsWith("L"))
                                return typeof(double);
                            return typeof(double);
                        }
                    }
                    // Suffixes are tested longest first, so "10ULL" matches ULL before UL or U,
                    // and "5LL" matches LL before L.
                    if (szExpression.ToUpper().EndsWith("ULL"))
                        return typeof(ulong);
                    if (szExpression.ToUpper().EndsWith("UL"))
                        return typeof(uint);
                    if (szExpression.ToUpper().EndsWith("U"))
                        return typeof(uint);
                    if (szExpression.ToUpper().EndsWith("LL"))
                        return typeof(long);
                    if (szExpression.ToUpper().EndsWith("L"))
                        return typeof(int);
                    return typeof(int);
                default:
                    return varType;
            }
        }
    }
}
