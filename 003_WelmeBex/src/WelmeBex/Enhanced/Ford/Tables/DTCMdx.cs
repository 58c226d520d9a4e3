/*
 * A sqlite-net row that ties an integer Code to an MdxDocumentId and a DescriptionId. Description
 * is marked Ignore, so it is not a table column and has to be filled in after loading.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class DTCMdx
{
#region Fields

private int _id;

private int _mdxDocumentId;

private int _code;

private int _descriptionId;

private string _description;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public int MdxDocumentId { get; set; }

[Preserve(Conditional = true)]
public int Code { get; set; }

[Preserve(Conditional = true)]
public int DescriptionId { get; set; }

[Ignore]
public string Description { get; set; }

#endregion
}
}
