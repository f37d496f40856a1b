// Stand-in for combit List & Label (combit.Reporting): the enums the suite's files name.
namespace combit.Reporting
{
    /// <summary>
    /// Only one option exists here, whereas List &amp; Label has many; LlSetOption ignores it
    /// anyway.
    /// </summary>
    public enum LlOption { LL_OPTION_NONE = 0 }

    public enum LlProject
    {
        None = 0, Label = 1, List = 2, Card = 3,
        LL_PROJECT_LABEL = Label, LL_PROJECT_LIST = List, LL_PROJECT_CARD = Card
    }

    public enum LlPrintMode { LL_PRINT_NORMAL = 0, LL_PRINT_PREVIEW = 1, LL_PRINT_FILE = 2, LL_PRINT_EXPORT = 8 }

    public enum LlBoxType { LL_BOXTYPE_NONE = -1, LL_BOXTYPE_NORMALMETER = 0 }

    public enum LlPrintOptionString { LL_PRNOPTSTR_EXPORT = 0 }

    public enum LlExtensionType { LL_EXTENSION_TYPE_EXPORT = 1 }

    public enum LlFieldType { LL_TEXT = 1, LL_NUMERIC = 2, LL_DRAWING = 4 }

    public enum LlParamType { All = 0, String = 1, Double = 2, Date = 3, Bool = 4, Drawing = 5 }

    public enum LlExportTarget { Pdf, Jpeg, Png, Bmp, Tiff, Zpl, Text, Html, Xlsx, Docx }

    public enum LlAutoMasterMode { None, AsFields, AsVariables }

    public enum DataBindingMode { Manual, DelayedAutomatic }
}
