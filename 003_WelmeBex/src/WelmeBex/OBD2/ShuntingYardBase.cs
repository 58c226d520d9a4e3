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
	}
}
