/*
 * Same shape as ReferenceLabels: four strings read once in a static constructor, with only
 * FirstText visible outside the class.
 */
namespace Entities;

using App.Core;

internal class CodeLabels : StorageBase
{
    internal static readonly string FirstText;

    private static readonly string secondText;

    private static readonly string thirdText;

    private static readonly string fourthText;

    internal CodeLabels(string text) : base(text)
    {
    }

    static CodeLabels()
    {
        FirstText = (string)ResourceLookup.aguk();
        // aluv and aluw are also the calls SchemaNames uses for name105 and name110.
        secondText = (string)ResourceLookup.aluv();
        thirdText = (string)ResourceLookup.aluw();
        fourthText = (string)ResourceLookup.akkj();
    }
}
