using System.Windows;

// BrasaRoWindow and BrasaRoTabControl take their styles from Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
