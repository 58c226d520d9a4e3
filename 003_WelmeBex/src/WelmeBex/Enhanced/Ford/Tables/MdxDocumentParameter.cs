namespace WelmeBex.Enhanced.Ford.Tables
{
/// <summary>
/// Link row between a document and a parameter; it has no key of its own, so a pair can appear more
/// than once.
/// </summary>
public class MdxDocumentParameter
{
#region Fields

private int _mdxDocumentId;

private int _parameterMdxId;

#endregion

#region Properties

/// <summary>
/// Identifier for a MDX document the target parameter is defined in.
/// </summary>
[Preserve(Conditional = true)]
public int MdxDocumentId { get; set; }

/// <summary>
/// Identifier for the target parameter defined in an mdx document.
/// </summary>
[Preserve(Conditional = true)]
public int ParameterMdxId { get; set; }

#endregion
}
}
