namespace Cydenia
{
    /// <summary>
    /// The application answers the XAML parser's questions about the program's own types (and
    /// the library types its XAML uses) through the generated type info.
    /// </summary>
    public partial class App : global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider
    {
        private global::Cydenia.Cydenia_WinUI_XamlTypeInfo.XamlTypeInfoProvider _appProvider;

        private global::Cydenia.Cydenia_WinUI_XamlTypeInfo.XamlTypeInfoProvider AppProvider
        {
            get
            {
                return _appProvider ??= new global::Cydenia.Cydenia_WinUI_XamlTypeInfo.XamlTypeInfoProvider();
            }
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlType(global::System.Type type)
        {
            return AppProvider.GetXamlTypeByType(type);
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlType(string fullName)
        {
            return AppProvider.GetXamlTypeByName(fullName);
        }

        public global::Microsoft.UI.Xaml.Markup.XmlnsDefinition[] GetXmlnsDefinitions()
        {
            return new global::Microsoft.UI.Xaml.Markup.XmlnsDefinition[0];
        }
    }
}
