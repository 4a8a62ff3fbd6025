/*
 * Models expression operators as objects that hold their symbol text. Each Eval matches that text
 * against known symbols and forwards the call to the operand's own operation interface. Operator
 * stores and exposes the symbol, and the abstract unary, binary and tertiary bases fix how many
 * operands Eval takes. UnaryOperator and ArithmeticOperator compare the symbol in a fixed order
 * and call the matching method on the left operand, so the operand type does the actual
 * computation. A null left operand or an unrecognised symbol raises RPN_Exception.
 */
using System;

namespace ExpressionParser
{
	/// <summary>
	/// Error type that the evaluators below raise; the three constructors pass the message and
	/// inner exception straight to ApplicationException.
	/// </summary>
	[Serializable]
	public class RPN_Exception:ApplicationException
	{
		public RPN_Exception(string szMessage, Exception innerException) : base(szMessage, innerException)
		{
		}
		public RPN_Exception(string szMessage) : base(szMessage)
		{
		}
		public RPN_Exception() : base()
		{
		}
	}

	//_* Operators
	public class Operator:IOperator
	{
		/// <summary>
		/// Symbol text that every Eval compares against; replacing it through Value changes what a
		/// later Eval does.
		/// </summary>
		protected string m_szOperator;

		public Operator(string szOperator)
		{
			m_szOperator = szOperator;
		}
		/// <summary>
		/// Turns one signed byte into a one-character symbol, so 43 gives "+"; multi-character
		/// symbols such as "++" or "&lt;&lt;" need the string constructor or the Value setter.
		/// </summary>
		public Operator(sbyte cOperator)
		{
			m_szOperator = new string((char)cOperator, 1);
		}
		public override string ToString()
		{
			return(m_szOperator);
		}
		public string Value
		{
			get
			{
				return(m_szOperator);
			}
			set
			{
				m_szOperator = value;
			}
		}
	}
	public abstract class OperatorUnary:Operator,IOperatorUnary
	{
		public OperatorUnary(sbyte cOperator):base(cOperator)
		{
		}
		abstract public IOperand Eval(IOperand lhs);
	}
	public abstract class OperatorBinary:Operator,IOperatorBinary
	{
		public OperatorBinary(sbyte cOperator):base(cOperator)
		{
		}
		abstract public IOperand Eval(IOperand lhs, IOperand rhs);
	}
	public abstract class OperatorTertiary:Operator,IOperatorTertiary
	{
		public OperatorTertiary(sbyte cOperator):base(cOperator)
		{
		}
		abstract public IOperand Eval(IOperand lhs, IOperand mhs, IOperand rhs);
	}

	//Unary_*
	public class UnaryOperator:OperatorUnary
	{
		public UnaryOperator(sbyte cOperator):base(cOperator)
		{
		}
		/// <summary>
		/// The cast to IUnaryOperations throws InvalidCastException if the operand does not
		/// implement it. The fixed keywords are tested before the typecast check, so "sizeof" and
		/// "defined" are never treated as casts.
		/// </summary>
		public override IOperand Eval(IOperand lhs)
		{
			if (lhs == null)
				throw new RPN_Exception("Argument invalid in OperatorUnary->Eval - Invalid Expression : lhs");
			if (m_szOperator=="++")
			{
				return(((IUnaryOperations)lhs).Increment());
			}
			else if (m_szOperator=="--")
			{
				return(((IUnaryOperations)lhs).Decrement());
			}
			else if (m_szOperator=="+")
			{
				return(((IUnaryOperations)lhs).Positive());
			}
			else if (m_szOperator=="&")
			{
				return(((IUnaryOperations)lhs).AddressOf());
			}
			else if (m_szOperator=="*")
			{
				return(((IUnaryOperations)lhs).Dereference());
			}
			else if (m_szOperator=="!")
			{
				return(((IUnaryOperations)lhs).Not());
			}
			else if (m_szOperator=="~")
			{
				return(((IUnaryOperations)lhs).Complement());
			}
			else if (m_szOperator=="-")
			{
				return(((IUnaryOperations)lhs).Negate());
			}
			else if (m_szOperator=="defined")
			{
				return(((IUnaryOperations)lhs).IsDefined());
			}
			else if (m_szOperator=="sizeof")
			{
				return(((IUnaryOperations)lhs).Sizeof());
			}
			else if (OperatorHelper.IsTypecast(m_szOperator))
			{
				return(((IUnaryOperations)lhs).Typecast(OperatorHelper.GetSystemType(m_szOperator)));
			}
			else
			{
				throw new RPN_Exception("Unsupported Unary operation "+m_szOperator);
			}
		}
	}


	//Binary_*
	public class ArithmeticOperator:OperatorBinary
	{
		public ArithmeticOperator(sbyte cOperator):base(cOperator)
		{
		}
		/// <summary>
		/// Only lhs is checked for null, and rhs goes unchanged to the left operand's method, which
		/// alone produces the result.
		/// </summary>
		public override IOperand Eval(IOperand lhs, IOperand rhs)
		{
			if (lhs == null)
				throw new RPN_Exception("Argument invalid in ArithmeticOperator->Eval - Invalid Expression : lhs");
			if (m_szOperator=="+")
			{
				return(((IArithmeticOperations)lhs).Plus(rhs));
			}
			else if (m_szOperator=="-")
			{
				return(((IArithmeticOperations)lhs).Minus(rhs));
			}
			else if (m_szOperator=="*")
			{
				return(((IArithmeticOperations)lhs).Multiply(rhs));
			}
			else if (m_szOperator=="/")
			{
				return(((IArithmeticOperations)lhs).Divide(rhs));
			}
			else if (m_szOperator=="%")
			{
				return(((IArithmeticOperations)lhs).Modulo(rhs));
			}
			else if (m_szOperator=="<<")
			{
				return(((IArithmeticOperations)lhs).ShiftLeft(rhs));
			}
			else if (m_szOperator==">>")
			{
				return(((IArithmeticOperations)lhs).ShiftRight(rhs));
			}
			else if (m_szOperator=="&")
			{
				return(((IArithmeticOperations)lhs).AND(rhs));
			}
			else if (m_szOperator=="|")
			{
				return(((IArithmeticOperations)lhs).OR(rhs));
			}
			else if (m_szOperator=="^")
			{
				return(((IArithmeticOperations)lhs).XOR(rhs));
			}
			else
			{
				// Any symbol not listed above, such as "&&" or "==", ends here with an
				// RPN_Exception naming it.
				throw new RPN_Exception("Unsupported Arithmetic operation "+m_szOperator);
			}
		}
	}
}
