using System.Windows;

// The looks of ToolWindow and MainWindow, found through their DefaultStyleKey, are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Elterix.UXLibrary.Tests")]
