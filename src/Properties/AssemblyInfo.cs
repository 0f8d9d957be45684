// BrasaRoWindow and BrasaRoTabControl take their styles from Themes/Generic.xaml.
// Built only on Windows, where WPF runs: Mono has no PresentationFramework, and it reads every
// assembly attribute when it checks InternalsVisibleTo for the tests, so this one would stop it.
#if !NO_WPF_RUNTIME
[assembly: System.Windows.ThemeInfo(System.Windows.ResourceDictionaryLocation.None, System.Windows.ResourceDictionaryLocation.SourceAssembly)]
#endif
