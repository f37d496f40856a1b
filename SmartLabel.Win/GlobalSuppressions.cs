using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Design", "CA1031:Do not catch general exception types")]
[assembly: SuppressMessage("Design", "CA1034:Nested types should not be visible")]
[assembly: SuppressMessage("Design", "CA1051:Do not declare visible instance fields")]
[assembly: SuppressMessage("Design", "CA1064:Exceptions should be public")]
[assembly: SuppressMessage("Design", "CA1708:Identifiers should differ by more than case")]
[assembly: SuppressMessage("Globalization", "CA1303:Call an overload that takes an IFormatProvider", Justification = "<Pending>")]
[assembly: SuppressMessage("Interoperability", "CA1407:Set SetLastError to 'true' in 'DllImportAttribute' only when the callee uses Marshal.GetLastWin32Error() to retrieve system error information.", Justification = "<Pending>")]
[assembly: SuppressMessage("Interoperability", "CA1403:Auto-Layout types are not supported in 'DllImportAttribute'", Justification = "<Pending>")]
[assembly: SuppressMessage("Interoperability", "CA1404:Call GetLastWin32Error to set the last system error immediately after the call to the PInvoke method", Justification = "<Pending>")]
[assembly: SuppressMessage("Interoperability", "CA1401:P/Invokes must not be visible", Justification = "<Pending>")]
[assembly: SuppressMessage("Interoperability", "CA1416:Validate platform compatibility")]
[assembly: SuppressMessage("Globalization", "CA1300:The parameter name is a compiler generated name and cannot be localized")]
[assembly: SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
[assembly: SuppressMessage("Design", "CA1028:Use byte as the underlying type of enum 'SmartLabel.Win.AIConnectionType'")]
[assembly: SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA2215:Dispose methods should call base class dispose", Justification = "MenuStripEx")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA1001:TypesThatOwnDisposableFieldsShould be disposable", Justification = "FormContainer")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA1001:TypesThatOwnDisposableFieldsShould be disposable", Justification = "<Pending>", Scope = "member", Target = "~F:SmartLabel.Win.ImportForm.buttonForward")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA1001:TypesThatOwnDisposableFieldsShould be disposable", Justification = "<Pending>", Scope = "member", Target = "~F:SmartLabel.Win.ImportForm.buttonBackward")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA1001:TypesThatOwnDisposableFieldsShould be disposable", Justification = "<Pending>", Scope = "member", Target = "~F:SmartLabel.Win.CultureIDItem.format")]
[assembly: SuppressMessage(
    "Microsoft.Design",
    "CA1001:TypesThatOwnDisposableFieldsShould be disposable", Justification = "<Pending>", Scope = "member", Target = "~F:SmartLabel.Win.AIConnectionType.Neural")]

[assembly: SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "All bogus cases", Scope = "type", Target = "~T:SmartLabel.Win.MainForm.DocUpdater")]
[assembly: SuppressMessage("Interoperability", "CA1401:P/Invokes must not be visible", Justification = "Extensions hook into CAPI")]
[assembly: SuppressMessage("Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Console.WriteLine(System.String)")]
[assembly: SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>", Scope = "member", Target = "~M:SmartLabel.Win.Program.AssemblyResolve(System.Object,System.ResolveEventArgs)~System.Reflection.Assembly")]
