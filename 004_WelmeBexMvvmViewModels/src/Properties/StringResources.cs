/*
 * Fixed English texts for graph configuration prompts and errors, each a read-only property that
 * returns the same literal on every read.
 */
namespace WelmeBex.Mvvm.ViewModels.Properties;

/// <summary>
/// The texts of the graph configuration.
/// </summary>
public static class StringResources
{
    /// <summary>
    /// Formatting fills {1} and {2}, so callers pass at least three arguments; {0} appears nowhere
    /// in the text.
    /// </summary>
    public static string MinOrMaxValueInvalid => "The value must be from {1} to {2}.";
    public static string InvalidMoveBetweenLayouts => "The graph cannot be moved there.";
    public static string GraphTitle => "Graph Title";
    public static string WhatWouldYouLikeToNameGraph => "What would you like to name it on this graph?";
    public static string OK => "OK";
    public static string SkipItem => "Skip";
    public static string UnexpectedError => "Unexpected Error";
    public static string PleaseReportIssue => "Please report this issue.";
}
