using System;

namespace ExpressionParser
{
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
		protected string m_szOperator;

		public Operator(string szOperator)
		{
			m_szOperator = szOperator;
		}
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
		public override IOperand Eval(IOperand lhs)
		{
			if (lhs == null)
				throw new RPN_Exception("Argument invalid in OperatorUnary->Eval - Invalid Expression : lhs");
			// The operator text picks the operation. If lhs does not implement the needed
			// interface, the cast throws InvalidCastException rather than RPN_Exception.
			if (m_szOperator=="++")
			{
				IOperand value=((IUnaryOperations)lhs).Increment();
				// This keeps the operator object reachable until the operand call has returned.
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="--")
			{
				IOperand value=((IUnaryOperations)lhs).Decrement();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="+")
			{
				IOperand value=((IUnaryOperations)lhs).Positive();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="&")
			{
				IOperand value=((IUnaryOperations)lhs).AddressOf();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="*")
			{
				IOperand value=((IUnaryOperations)lhs).Dereference();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="!")
			{
				IOperand value=((IUnaryOperations)lhs).Not();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="~")
			{
				IOperand value=((IUnaryOperations)lhs).Complement();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="-")
			{
				IOperand value=((IUnaryOperations)lhs).Negate();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="defined")
			{
				IOperand value=((IUnaryOperations)lhs).IsDefined();
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="sizeof")
			{
				IOperand value=((IUnaryOperations)lhs).Sizeof();
				GC.KeepAlive(this);
				return(value);
			}
			else if (OperatorHelper.IsTypecast(m_szOperator))
			{
				IOperand value=((IUnaryOperations)lhs).Typecast(OperatorHelper.GetSystemType(m_szOperator));
				GC.KeepAlive(this);
				return(value);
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
		public override IOperand Eval(IOperand lhs, IOperand rhs)
		{
			// rhs is not checked here. Handling a null right operand is left to the operand's own
			// method.
			if (lhs == null)
				throw new RPN_Exception("Argument invalid in ArithmeticOperator->Eval - Invalid Expression : lhs");
			if (m_szOperator=="+")
			{
				IOperand value=((IArithmeticOperations)lhs).Plus(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="-")
			{
				IOperand value=((IArithmeticOperations)lhs).Minus(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="*")
			{
				IOperand value=((IArithmeticOperations)lhs).Multiply(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="/")
			{
				IOperand value=((IArithmeticOperations)lhs).Divide(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="%")
			{
				IOperand value=((IArithmeticOperations)lhs).Modulo(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="<<")
			{
				IOperand value=((IArithmeticOperations)lhs).ShiftLeft(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator==">>")
			{
				IOperand value=((IArithmeticOperations)lhs).ShiftRight(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="&")
			{
				IOperand value=((IArithmeticOperations)lhs).AND(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="|")
			{
				IOperand value=((IArithmeticOperations)lhs).OR(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else if (m_szOperator=="^")
			{
				IOperand value=((IArithmeticOperations)lhs).XOR(rhs);
				GC.KeepAlive(this);
				return(value);
			}
			else
			{
				throw new RPN_Exception("Unsupported Arithmetic operation "+m_szOperator);
			}
		}
	}
}
