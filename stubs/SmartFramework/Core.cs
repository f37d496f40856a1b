// Stand-in for SmartFramework.Core helpers: constants, XML conversion, string extensions and the grid attributes of models.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace SmartFramework.Core.Enums
{
    public static class Enums
    {
        public const string METHOD_POST = "POST";
        public const string CONTENT_TYPE_JSON = "application/json";
        public const string CONTENT_TYPE_URLENCONDED = "application/x-www-form-urlencoded";
    }
}

namespace SmartFramework.Core.Converters
{
    public static class XmlConverter
    {
        public static T DeserializeXml<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}

namespace SmartFramework.Core.Utilities
{
    public static class StringExtensions
    {
        /// <summary>The text without diacritics ("Évora" gives "Evora").</summary>
        public static string RemoveAccents(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var result = new StringBuilder(text.Length);
            foreach (char c in text.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            return result.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}

namespace SmartFramework.Core.CustomAttributes
{
    /// <summary>Whether a grid shows the property's column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VisibleAttribute : Attribute
    {
        public VisibleAttribute(bool visible) { Visible = visible; }
        public bool Visible { get; }
    }

    /// <summary>Whether a grid shows the property as an amount of money.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CurrencyAttribute : Attribute
    {
        public CurrencyAttribute(bool currency) { Currency = currency; }
        public bool Currency { get; }
    }

    /// <summary>The format string a grid shows the property with.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FormatAttribute : Attribute
    {
        public FormatAttribute(string format) { Format = format; }
        public string Format { get; }
    }
}

namespace SmartFramework.Sage50c.CustomAttributes
{
    /// <summary>How a grid aligns the property's cells.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataGridViewContentAlignmentAttribute : Attribute
    {
        public DataGridViewContentAlignmentAttribute(System.Windows.Forms.DataGridViewContentAlignment alignment) { Alignment = alignment; }
        public System.Windows.Forms.DataGridViewContentAlignment Alignment { get; }
    }
}

namespace SmartFramework.Core
{
    /// <summary>The kinds of Sage document the framework works with.</summary>
    public enum DocumentTypeEnum
    {
        SaleOrder
    }
}
