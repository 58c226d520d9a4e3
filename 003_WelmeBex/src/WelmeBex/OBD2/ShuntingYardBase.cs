using System;
using System.Collections.Generic;
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	internal abstract class ShuntingYardBase<TInput, TOutput>
	{
		protected internal struct PrecedensAssociativity
		{
			[Obfuscate]
			public enum Asso
			{
				Left,
				Right
			}

			public int Prec;
			public Asso Associativity;
			public PrecedensAssociativity(int p, Asso a)
			{
				Prec = p;
				Associativity = a;
			}
		}
		protected internal abstract bool IsNoise(TInput input);
		protected internal abstract TOutput TypecastIdentifier(TInput input);
		protected internal abstract bool IsIdentifier(TInput input);
		/// <summary>
		/// Positive when opr1 binds tighter than opr2, zero when equal.
		/// </summary>
		protected internal abstract int Precedence(char opr1, char opr2);
		protected internal abstract PrecedensAssociativity.Asso Association(char opr);
		protected internal abstract bool IsOperator(char? Opr);
		protected internal abstract char? TypecastOperator(TInput opr);
		protected internal abstract TOutput ConvertOperator(char oper);
		protected internal abstract bool IsCast(TInput item);
		protected internal abstract TOutput TypecastCast(TInput input);
		protected internal abstract bool IsFunction(TInput item);
		protected internal abstract bool IsFunctionToken(TOutput item);
		protected internal abstract bool IsValidFunctionArgument(TOutput function, TInput argument);
		protected internal abstract TOutput TypecastFunctionArgument(TOutput function, TInput argument);
		protected internal abstract TOutput TypecastFunction(TInput input);
		protected internal abstract bool IsLeftParenthesis(TInput input);
		protected internal abstract bool IsRightParenthesis(TInput input);
		protected internal abstract bool IsArgumentSeparator(TInput input);
		/// <summary>
		/// The item that tells the evaluation how many arguments a function call took; it is put out
		/// just before the function itself.
		/// </summary>
		protected internal abstract TOutput ArgumentCount(TOutput function, int count);

		/// <summary>
		/// One entry of the operator stack: an operator, a cast, a function or a left parenthesis.
		/// </summary>
		private class Pending
		{
			internal char? Operator;
			internal TOutput Output;
			internal bool IsFunction;
			internal bool IsParenthesis;
			internal int Arguments;
		}

		/// <summary>
		/// Orders the input items into postfix (reverse Polish) order by Dijkstra's shunting-yard
		/// algorithm: identifiers go straight out, operators wait on a stack until one of lower
		/// precedence (or equal and left-associative) arrives, and casts and functions wait until
		/// the parenthesis after them closes. A parenthesis without its partner, a separator outside
		/// a function call or an item of no known kind throws FormatException.
		/// </summary>
		protected internal List<TOutput> ToPostfix(IEnumerable<TInput> input)
		{
			var output = new List<TOutput>();
			var stack = new Stack<Pending>();
			foreach (TInput item in input)
			{
				if (IsNoise(item))
					continue;
				// The argument of a function that takes it literally, such as a PID id.
				if (stack.Count > 1 && stack.Peek().IsParenthesis)
				{
					var top = stack.Pop();
					Pending below = stack.Peek();
					stack.Push(top);
					if (below.IsFunction && IsFunctionToken(below.Output) && IsValidFunctionArgument(below.Output, item))
					{
						output.Add(TypecastFunctionArgument(below.Output, item));
						continue;
					}
				}
				char? opr = TypecastOperator(item);
				if (IsIdentifier(item))
				{
					output.Add(TypecastIdentifier(item));
				}
				else if (IsCast(item))
				{
					stack.Push(new Pending { Output = TypecastCast(item), IsFunction = true });
				}
				else if (IsFunction(item))
				{
					stack.Push(new Pending { Output = TypecastFunction(item), IsFunction = true });
				}
				else if (IsOperator(opr))
				{
					while (stack.Count > 0 && stack.Peek().Operator.HasValue)
					{
						char top = stack.Peek().Operator.Value;
						int precedence = Precedence(opr.Value, top);
						if (precedence < 0 || (precedence == 0 && Association(opr.Value) == PrecedensAssociativity.Asso.Left))
							output.Add(ConvertOperator(stack.Pop().Operator.Value));
						else
							break;
					}
					stack.Push(new Pending { Operator = opr });
				}
				else if (IsLeftParenthesis(item))
				{
					stack.Push(new Pending { IsParenthesis = true, Arguments = 1 });
				}
				else if (IsArgumentSeparator(item))
				{
					PopUntilParenthesis(stack, output);
					var parenthesis = stack.Pop();
					if (stack.Count == 0 || !stack.Peek().IsFunction)
						throw new FormatException("An argument separator stands outside a function call.");
					parenthesis.Arguments++;
					stack.Push(parenthesis);
				}
				else if (IsRightParenthesis(item))
				{
					PopUntilParenthesis(stack, output);
					var parenthesis = stack.Pop();
					if (stack.Count > 0 && stack.Peek().IsFunction)
					{
						var function = stack.Pop();
						if (IsFunctionToken(function.Output))
							output.Add(ArgumentCount(function.Output, parenthesis.Arguments));
						output.Add(function.Output);
					}
				}
				else
				{
					throw new FormatException(string.Format("'{0}' is not a number, data byte, operator or function.", item));
				}
			}
			while (stack.Count > 0)
			{
				var pending = stack.Pop();
				if (pending.IsParenthesis)
					throw new FormatException("A parenthesis is not closed.");
				if (pending.IsFunction)
					throw new FormatException("A function or cast is not followed by its parenthesized arguments.");
				output.Add(ConvertOperator(pending.Operator.Value));
			}
			return output;
		}

		private void PopUntilParenthesis(Stack<Pending> stack, List<TOutput> output)
		{
			while (stack.Count > 0 && !stack.Peek().IsParenthesis)
			{
				var pending = stack.Pop();
				if (pending.IsFunction)
					throw new FormatException("A function or cast is not followed by its parenthesized arguments.");
				output.Add(ConvertOperator(pending.Operator.Value));
			}
			if (stack.Count == 0)
				throw new FormatException("A closing parenthesis has no opening one.");
		}
	}
}
