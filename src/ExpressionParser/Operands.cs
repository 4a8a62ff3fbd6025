using System;
using System.Runtime.InteropServices;

namespace ExpressionParser
{
	//_* Interfaces
	public interface IOperand
	{
	}
	public interface IOperator
	{
	}
	public interface IOperatorUnary:IOperator
	{
		IOperand Eval(IOperand lhs);
	}
	public interface IOperatorBinary:IOperator
	{
		IOperand Eval(IOperand lhs, IOperand rhs);
	}
	public interface IOperatorTertiary:IOperator
	{
		IOperand Eval(IOperand lhs, IOperand mhs, IOperand rhs);
	}
	public interface IArithmeticOperations
	{
		IOperand Plus(IOperand rhs);
		IOperand Minus(IOperand rhs);
		IOperand Multiply(IOperand rhs);
		IOperand Divide(IOperand rhs);
		IOperand Modulo(IOperand rhs);
		IOperand ShiftLeft(IOperand rhs);
		IOperand ShiftRight(IOperand rhs);
		IOperand AND(IOperand rhs);
		IOperand OR(IOperand rhs);
		IOperand XOR(IOperand rhs);
	}
	public interface IUnaryOperations
	{
		IOperand Increment();
		IOperand Decrement();
		IOperand Positive();
		IOperand Negate();
		IOperand Not();
		IOperand Complement();
		IOperand AddressOf();
		IOperand Dereference();
		IOperand IsDefined();
		IOperand Sizeof();
		IOperand Typecast(Type varType);
	}

	//_* Define table entries
	public enum THashType
	{
		HT_DEFINE,
		HT_ENUM,
		HT_TYPE
	}
	public interface IHashtableEntry
	{
		string op_Implicit();
		THashType HashType { get; }
	}
	public class HashtableEntry:IHashtableEntry
	{
		private string m_szValue;
		private THashType m_HashType;

		// For HT_TYPE entries the value is the size in bytes, as text.
		public HashtableEntry(string szValue, THashType hashType)
		{
			m_szValue = szValue;
			m_HashType = hashType;
		}
		public string op_Implicit()
		{
			return(m_szValue);
		}
		public THashType HashType
		{
			get
			{
				return(m_HashType);
			}
		}
	}

	//_* Operands
	public class Operand:IOperand
	{
		protected string m_szVarName;
		protected object m_VarValue;

		public Operand(string szVarName, object varValue)
		{
			m_szVarName = szVarName;
			m_VarValue = varValue;
		}
		public object Value
		{
			get
			{
				return(m_VarValue);
			}
			set
			{
				m_VarValue = value;
			}
		}
	}

	// The CLR type of the boxed value, not the operand class, decides how an operation runs, so
	// LongOperand, BoolOperand and DecimalOperand share this code.
	public abstract class ValueOperand:Operand,IArithmeticOperations,IUnaryOperations
	{
		private static readonly IOperand One = new LongOperand("One", 1);
		private static readonly IOperand MinusOne = new LongOperand("MinusOne", -1);
		private static readonly IOperand Zero = new LongOperand("Zero", 0);

		public ValueOperand(string szVarName, object varValue):base(szVarName, varValue)
		{
		}

		public IOperand Plus(IOperand rhs) { return(Calc('+', rhs)); }
		public IOperand Minus(IOperand rhs) { return(Calc('-', rhs)); }
		public IOperand Multiply(IOperand rhs) { return(Calc('*', rhs)); }
		public IOperand Divide(IOperand rhs) { return(Calc('/', rhs)); }
		public IOperand Modulo(IOperand rhs) { return(Calc('%', rhs)); }
		public IOperand ShiftLeft(IOperand rhs) { return(Calc('<', rhs)); }
		public IOperand ShiftRight(IOperand rhs) { return(Calc('>', rhs)); }
		public IOperand AND(IOperand rhs) { return(Calc('&', rhs)); }
		public IOperand OR(IOperand rhs) { return(Calc('|', rhs)); }
		public IOperand XOR(IOperand rhs) { return(Calc('^', rhs)); }

		// ++ and -- keep the operand's own type, wrapping as C does; the other operators promote
		// like C's usual arithmetic conversions, through CreateResultOperand.
		public IOperand Increment() { return(((IUnaryOperations)Plus(One)).Typecast(m_VarValue.GetType())); }
		public IOperand Decrement() { return(((IUnaryOperations)Minus(One)).Typecast(m_VarValue.GetType())); }
		public IOperand Positive() { return(Plus(Zero)); }
		public IOperand Negate() { return(Multiply(MinusOne)); }
		public IOperand Not() { return(OperandHelper.CreateOperand("Result", typeof(bool), !Convert.ToBoolean(m_VarValue))); }
		// XOR raises RPN_Exception for floating values.
		public IOperand Complement() { return(XOR(MinusOne)); }
		public IOperand AddressOf() { throw new RPN_Exception("Address of is not allowed in a constant expression"); }
		public IOperand Dereference() { throw new RPN_Exception("Dereference is not allowed in a constant expression"); }
		public IOperand IsDefined() { return(OperandHelper.CreateOperand("Result", typeof(bool), m_VarValue != null)); }
		// Marshal gives 4 for bool, the CLR keeps it in 1 byte.
		public IOperand Sizeof() { Type t = m_VarValue.GetType(); return(OperandHelper.CreateOperand("Result", typeof(int), t == typeof(bool) ? 1 : Marshal.SizeOf(t))); }
		public IOperand Typecast(Type varType)
		{
			// Integer targets take the low bits first: Convert alone would round and check range.
			return(OperandHelper.CreateOperand(m_szVarName, varType, Wrap(Bits(m_VarValue), varType) ?? m_VarValue));
		}

		// The operation in the CLR type CreateResultOperand picks; op is the operator's first
		// character ('<' and '>' are the shifts).
		private IOperand Calc(char op, IOperand rhs)
		{
			Operand result = OperandHelper.CreateResultOperand(this, rhs);
			object a = m_VarValue;
			object b = ((Operand)rhs).Value;
			Type t = result.Value.GetType();

			if ((op == '/' || op == '%') && Convert.ToDouble(b) == 0)
				throw new RPN_Exception("Division by zero");
			if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
			{
				if (op == '<' || op == '>' || op == '&' || op == '|' || op == '^')
					throw new RPN_Exception("Shift or bitwise operation on a floating value");
				if (t == typeof(decimal))
				{
					decimal x = Convert.ToDecimal(a), y = Convert.ToDecimal(b);
					result.Value = op == '+' ? x + y : op == '-' ? x - y : op == '*' ? x * y : op == '/' ? x / y : x % y;
				}
				else
				{
					// Rounding the double result to float gives the float operation's result.
					double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
					double r = op == '+' ? x + y : op == '-' ? x - y : op == '*' ? x * y : op == '/' ? x / y : x % y;
					result.Value = t == typeof(float) ? (object)(float)r : (object)r;
				}
				return(result);
			}

			// Both operands are first converted to t, then worked on as 64 bits: the low bits of
			// +, -, *, <<, &, |, ^ match t's own, and unsigned types divide and shift as ulong.
			bool bUnsigned = t == typeof(uint) || t == typeof(ulong);
			long lx = Bits(Wrap(Bits(a), t)), ly = Bits(Wrap(Bits(b), t));
			ulong ux = unchecked((ulong)lx), uy = unchecked((ulong)ly);
			int n = (int)ly & ((t == typeof(int) || t == typeof(uint) ? 32 : 64) - 1);
			long r2;
			unchecked
			{
				switch (op)
				{
					case '+': r2 = lx + ly; break;
					case '-': r2 = lx - ly; break;
					case '*': r2 = lx * ly; break;
					case '/': r2 = bUnsigned ? (long)(ux / uy) : lx / ly; break;
					case '%': r2 = bUnsigned ? (long)(ux % uy) : lx % ly; break;
					case '<': r2 = lx << n; break;
					case '>': r2 = bUnsigned ? (long)(ux >> n) : lx >> n; break;
					case '&': r2 = lx & ly; break;
					case '|': r2 = lx | ly; break;
					default: r2 = lx ^ ly; break;
				}
			}
			result.Value = Wrap(r2, t);
			return(result);
		}

		// The value as 64 bits; a floating value drops its fraction, as C's cast does.
		private static long Bits(object value)
		{
			if (value is ulong)
				return(unchecked((long)(ulong)value));
			if (value is float || value is double || value is decimal)
				return(unchecked((long)Convert.ToDouble(value)));
			return(Convert.ToInt64(value));
		}

		// The low bits of r as integer type t, as C converts; null when t is not an integer type.
		private static object Wrap(long r, Type t)
		{
			unchecked
			{
				if (t == typeof(sbyte)) return((sbyte)r);
				if (t == typeof(byte)) return((byte)r);
				if (t == typeof(short)) return((short)r);
				if (t == typeof(ushort)) return((ushort)r);
				if (t == typeof(int)) return((int)r);
				if (t == typeof(uint)) return((uint)r);
				if (t == typeof(long)) return(r);
				if (t == typeof(ulong)) return((ulong)r);
			}
			return(null);
		}
	}
	public class LongOperand:ValueOperand
	{
		public LongOperand(string szVarName, object varValue):base(szVarName, varValue)
		{
		}
	}
	public class BoolOperand:ValueOperand
	{
		public BoolOperand(string szVarName, object varValue):base(szVarName, varValue)
		{
		}
	}
	public class DecimalOperand:ValueOperand
	{
		public DecimalOperand(string szVarName, object varValue):base(szVarName, varValue)
		{
		}
	}

	//_* Typecasts
	public class OperatorHelper
	{
		// An operator text such as "(unsigned char)" is a cast when it names a C type.
		public static bool IsTypecast(string szOperator)
		{
			return(GetSystemType(szOperator) != null);
		}

		// C type names map as the literal suffixes in OperandHelper.GetType do: long is 32 bits.
		public static Type GetSystemType(string szOperator)
		{
			if (!szOperator.StartsWith("(") || !szOperator.EndsWith(")"))
				return(null);
			switch (szOperator.Substring(1, szOperator.Length - 2))
			{
				case "char": return(typeof(sbyte));
				case "unsigned char": return(typeof(byte));
				case "short": return(typeof(short));
				case "unsigned short": return(typeof(ushort));
				case "int": return(typeof(int));
				case "unsigned int": return(typeof(uint));
				case "long": return(typeof(int));
				case "unsigned long": return(typeof(uint));
				case "long long": return(typeof(long));
				case "unsigned long long": return(typeof(ulong));
				case "float": return(typeof(float));
				case "double": return(typeof(double));
				case "bool": return(typeof(bool));
				default: return(null);
			}
		}
	}
}
