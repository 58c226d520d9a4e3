/*
 * Code-behind of a XAML resource dictionary; its constructor loads the entries its markup
 * declares.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace OBDFusion;

public sealed partial class BrandColors : ResourceDictionary
{
    public BrandColors()
    {
        InitializeComponent();
    }
}
