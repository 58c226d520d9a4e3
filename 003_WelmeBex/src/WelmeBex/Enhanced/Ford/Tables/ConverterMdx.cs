/*
 * Empty abstract base that EnumConverterMdx and NumericConverterMdx both derive from.
 */
namespace WelmeBex.Enhanced.Ford.Tables
{
public abstract class ConverterMdx
{
protected ConverterMdx()
{ }
}
}
