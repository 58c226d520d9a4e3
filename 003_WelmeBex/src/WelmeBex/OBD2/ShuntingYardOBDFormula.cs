/*
 * Supplies the string-to-token rules that the shunting-yard base needs to put OBD formula text
 * into postfix order. Numbers and the names PID and TPID become operand tokens, and one-character
 * arithmetic operators become operator tokens. Cast and function names are looked up in fixed
 * static tables. Each table holds one object per name, so every token made for that name refers to
 * the same object. The token classes below are what the postfix list holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	internal class ShuntingYardOBDFormula : ShuntingYardBase<string, Token>
	{
		/// <summary>
		/// Names that stand for data indices rather than numbers; a DataIndexToken carries the
		/// value mapped here.
		/// </summary>
		private static Dictionary<string, int> DataIndexTokens = new Dictionary<string, int>()
		{
			{ "PID", 0x8000 },
			{ "TPID", 0x8001 },
		};

		/// <summary>
		/// Keys come from each cast's own Identifier, so a formula must spell a cast exactly as its
		/// type names itself.
		/// </summary>
		private static Dictionary<string, CastOperator> CastOperators = new Dictionary<string, CastOperator>()
		{
			{ ((CastOperator)(new Int8Signed())).Identifier, new Int8Signed()},
			{ ((CastOperator)(new Int8Unsigned())).Identifier, new Int8Unsigned()},
			{ ((CastOperator)(new Int16Signed())).Identifier, new Int16Signed()},
			{ ((CastOperator)(new Int16Unsigned())).Identifier, new Int16Unsigned()},
			{ ((CastOperator)(new Int32Signed())).Identifier, new Int32Signed()},
			{ ((CastOperator)(new Int32Unsigned())).Identifier, new Int32Unsigned()},
			{ ((CastOperator)(new Bool8())).Identifier, new Bool8()},
			{ ((CastOperator)(new Bool16())).Identifier, new Bool16()},
			{ ((CastOperator)(new Bool32())).Identifier, new Bool32()},
		};

		private static Dictionary<string, Function> Functions = new Dictionary<string, Function>()
		{
			{ ((Function)(new Conditional())).Identifier, new Conditional()},
		};

		/// <summary>
		/// Higher Prec binds tighter: ^ (4) over * and / (3) over + and - (2). Because ^ is
		/// right-associative, 2^3^2 groups as 2^(3^2), while 8-3-2 groups as (8-3)-2.
		/// </summary>
		private static Dictionary<char, PrecedensAssociativity> Operators = new Dictionary<char, PrecedensAssociativity>() 
		{
			{ '+', new PrecedensAssociativity( 2, PrecedensAssociativity.Asso.Left ) },
			{ '-', new PrecedensAssociativity( 2, PrecedensAssociativity.Asso.Left ) },
			{ '*', new PrecedensAssociativity( 3, PrecedensAssociativity.Asso.Left ) },
			{ '/', new PrecedensAssociativity( 3, PrecedensAssociativity.Asso.Left ) },
			{ '^', new PrecedensAssociativity( 4, PrecedensAssociativity.Asso.Right ) },
		};

		protected internal override bool IsNoise(string input)
		{
			// Only the first character is checked, and an empty string makes char.IsWhiteSpace
			// throw.
			return char.IsWhiteSpace(input, 0);
		}

		protected internal override bool IsIdentifier(string input)
		{
			double val;
			// A string is an operand if it is exactly "PID" or "TPID" (case-sensitive) or parses
			// as a double.
			return DataIndexTokens.ContainsKey(input) || double.TryParse(input, out val);
		}

		protected internal override Token TypecastIdentifier(string input)
		{
			int dataIndex = 0;
			// "PID" gives a DataIndexToken of 0x8000; anything else is parsed as an
			// invariant-culture number, so "1,000" becomes a DoubleValueToken of 1000.
			if (DataIndexTokens.TryGetValue(input, out dataIndex) && dataIndex != 0x00)
			{
				// if the inputted string resolves to a PID or TPID Data Identifier, we should use this 
				return new DataIndexToken(dataIndex);
			}
			else
			{
				double val;
				Double.TryParse(input, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
				return new DoubleValueToken(val);//always convert to a double in the event of an operation
			}
		}

		protected internal override int Precedence(char opr1, char opr2)
		{
			// Positive when opr1 binds tighter than opr2. Precedence('*','+') is 3 - 2 = 1, and
			// Precedence('+','^') is 2 - 4 = -2, so the base pops ^ before pushing +.
			return Operators[opr1].Prec - Operators[opr2].Prec;
		}

		protected internal override PrecedensAssociativity.Asso Association(char opr)
		{
			return Operators[opr].Associativity;
		}

		protected internal override bool IsOperator(char? Opr)
		{
			return Opr != null && Operators.ContainsKey(Opr.Value);
		}

		protected internal override char? TypecastOperator(string opr)
		{
			// Only a one-character string naming a table operator yields a char; "**" or "%" gives
			// null, which IsOperator then rejects.
			return opr.Length != 1 ? (char?)null : IsOperator(opr[0]) ? opr[0] : (char?)null;
		}

		protected internal override Token ConvertOperator(char oper)
		{
			return new OperatorToken(new MathOperator(oper));
		}

		protected internal override bool IsCast(string item)
		{
			return CastOperators.ContainsKey(item);
		}

		protected internal override Token TypecastCast(string input)
		{
			return new CastOperatorToken(CastOperators[input]);
		}

		protected internal override bool IsFunction(string item)
		{
			return Functions.ContainsKey(item);
		}

		protected internal override bool IsFunctionToken(Token item)
		{
			// Casts also wait on the base's stack as functions, but only a FunctionOperatorToken
			// may take literal arguments and gets an argument-count token.
			return item is FunctionOperatorToken;
		}

		protected internal override bool IsValidFunctionArgument(Token function, string argument)
		{
			// The function decides whether the raw text just after its opening parenthesis is
			// taken literally; the base calls this only after IsFunctionToken is true, so the cast
			// succeeds.
			return (function as FunctionOperatorToken).Function.ParamValidator(argument);
		}

		protected internal override Token TypecastFunctionArgument(Token function, string argument)
		{
			return (function as FunctionOperatorToken).Function.ParamConvert(argument);
		}

		protected internal override Token TypecastFunction(string input)
		{
			return new FunctionOperatorToken(Functions[input]);
		}
	}

	/// <summary>
	/// Common base of every item in the postfix list.
	/// </summary>
	[Obfuscate]
	internal abstract class Token
	{

	}

	[Obfuscate]
	internal class OperatorToken : Token
	{
		internal MathOperator Operator { get; private set; }

		internal OperatorToken(MathOperator mathOperator)
		{
			Operator = mathOperator;
		}
	}

	[Obfuscate]
	internal class CastOperatorToken : Token
	{
		internal CastOperator Operator { get; private set; }

		internal CastOperatorToken(CastOperator mathOperator)
		{
			Operator = mathOperator;
		}
	}

	[Obfuscate]
	internal class FunctionOperatorToken : Token
	{
		internal Function Function { get; private set; }

		internal FunctionOperatorToken(Function function)
		{
			Function = function;
		}
	}

	/// <summary>
	/// Base of operand tokens: numbers, data indices and PID reads.
	/// </summary>
	[Obfuscate]
	internal abstract class IdentifierToken : Token
	{
	}

	[Obfuscate]
	internal class DoubleValueToken : IdentifierToken
	{
		internal double Value { get; private set; }

		internal DoubleValueToken(double value)
		{
			Value = value;
		}
	}

	[Obfuscate]
	internal class DataIndexToken : IdentifierToken
	{
		internal int DataIndex { get; private set; }

		internal DataIndexToken(int dataIndex)
		{
			DataIndex = dataIndex;
		}
	}

	/// <summary>
	/// An operand that reads a PID given by its unique id; the subclasses say whether it is an SAE
	/// or a user-defined PID.
	/// </summary>
	[Obfuscate]
	internal abstract class ReadPidFunctionToken : IdentifierToken
	{
		private string uniqueId;
		private PID pid;
		protected abstract PIDType PIDType { get; }

		public ReadPidFunctionToken(string uniqueId)
		{
			this.uniqueId = uniqueId;
		}

		public PID PID
		{
			get { return pid; }
		}
	}

	[Obfuscate]
	internal class ReadSAEPidFunctionToken : ReadPidFunctionToken
	{
		public ReadSAEPidFunctionToken(string uniqueId)
			: base(uniqueId)
		{
		}

		protected override PIDType  PIDType
		{
			get { return PIDType.SAE; }
		  }
	  }

	[Obfuscate]
	internal class ReadUserPidFunctionToken : ReadPidFunctionToken
	{
		public ReadUserPidFunctionToken(string uniqueId)
			: base(uniqueId)
		{
		}

		protected override PIDType  PIDType
		{
			get { return PIDType.UserDefined; }
		  }
	  }
}
