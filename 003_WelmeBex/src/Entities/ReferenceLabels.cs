/*
 * Holds four label strings read once from ResourceLookup in a static constructor, with PrimaryText
 * the only one visible outside the class; instances pass their text to StorageBase.
 */
namespace Entities;

using App.Core;

internal class ReferenceLabels : StorageBase
{
    internal static readonly string PrimaryText;

    private static readonly string secondText;

    private static readonly string thirdText;

    private static readonly string fourthText;

    internal ReferenceLabels(string text) : base(text)
    {
    }

    static ReferenceLabels()
    {
        // Uses the same lookup call as CodeLabels.FirstText.
        PrimaryText = (string)ResourceLookup.aguk();
        secondText = (string)ResourceLookup.akjv();
        thirdText = (string)ResourceLookup.alvg();
        fourthText = (string)ResourceLookup.alvh();
    }
}
