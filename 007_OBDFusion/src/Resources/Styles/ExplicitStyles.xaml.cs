/*
 * Code-behind of a XAML resource dictionary; InitializeComponent in its constructor loads the
 * resources its markup declares.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace OBDFusion.Resources.Styles;

public sealed partial class ExplicitStyles : ResourceDictionary
{
    public ExplicitStyles()
    {
        InitializeComponent();
    }
}
