using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("ReSharper", "ArrangeThisQualifier")]
