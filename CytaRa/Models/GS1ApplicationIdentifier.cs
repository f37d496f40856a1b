namespace CytaRa.Models
{
    using HtmlAgilityPack;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// One row of the bundled GS1 application identifier table; Name doubles as a column name in
    /// UX_SD_Ship_SSCC.
    /// </summary>
    public class GS1ApplicationIdentifier
    {
        /// <summary>
        /// Prefixed to the identifier to build Name, e.g. "00" becomes "GS1-00"; the dash is why
        /// the SQL wraps these names in brackets.
        /// </summary>
        public const string _namePrefix = "GS1-";
        /// <summary>
        /// Skips the header row. HtmlAgilityPack does not insert tbody, so the resource must
        /// contain it literally or nothing matches.
        /// </summary>
        private const string _xPathTableElement = "//table[@class='wikitable']/tbody/tr[position() > 1]";
        private const string _xPathChildTableElement = "td";
        /// <summary>
        /// Format given to date identifiers by GetApplicationIdentifiers.
        /// </summary>
        public const string _numberFormat = "N0";

        /// <summary>
        /// IA: Identificador de la aplicación.
        /// Es el código del la columna 1 del tipo de variable del  Identificador de la Aplicación.
        /// Códigos para la tipificación de las variables utilizadas en los sistemas de código de barras y bases de datos de    intercambio electrónico de datos.
        /// http://www.panoramafarmaceutico.com/wp-content/uploads/2013/02/GS1_General_Specifications.pdf
        /// página 46
        /// https://www.gs1.org/standards/barcodes/application-identifiers
        /// </summary>
        private string _iA;
        private string _name;
        private string _description;
        private string _descriptionWithName;
        private string _digitsAndFormat;
        private int _order;
        private Type _type = typeof(string);
        private string _format;
        /// <summary>
        /// Left-aligned unless GetApplicationIdentifiers finds an "N0" format.
        /// </summary>
        private DataGridViewContentAlignment _aligment = DataGridViewContentAlignment.MiddleLeft;

        public GS1ApplicationIdentifier()
        {

        }

        public string IA { get => _iA; set => _iA = value; }
        public string Name { get => _name; set => _name = value; }
        public string Description { get => _description; set => _description = value; }
        public string DescriptionWithName { get => _descriptionWithName; set => _descriptionWithName = value; }
        public string DigitsAndFormat { get => _digitsAndFormat; set => _digitsAndFormat = value; }
        /// <summary>
        /// Case-sensitive: "N0,2" has no lowercase n, so it counts as currency but not numeric.
        /// Throws if DigitsAndFormat is null.
        /// </summary>
        public Boolean IsNumeric { get => this.DigitsAndFormat.Contains("n"); }
        public Boolean IsNumericCurrency { get => this.DigitsAndFormat.Contains("N0,2"); }

        /// <summary>
        /// Se cumple si
        /// (00) SSCC	
        /// </summary>
        public Boolean IsSSCC { get => this.IA == "00"; }

        /// <summary>
        /// Se cumple si
        /// (01) GTIN	
        /// </summary>
        public Boolean IsGTIN { get => this.IA == "01"; }

        /// <summary>
        /// Se cumple si
        /// (02) CONTENT = GTIN de los artículos de transporte contenidos 
        /// </summary>
        public Boolean IsGTINOtherUnits { get => this.IA == "02"; }
        /// <summary>
        /// Se cumple si
        /// (10) BATCH/LOT	Número de lote
        /// </summary>
        public Boolean IsBatchCode { get => this.IA == "10"; }
        /// <summary>
        /// (11) PROD DATE	Fecha de producción
        /// </summary>
        public Boolean IsProductionDate { get => this.IA == "11"; }
        /// <summary>
        /// (13) PACK DATE	Fecha de envasado
        /// </summary>
        public Boolean IsPackagingDate { get => this.IA == "13"; }
        /// <summary>
        /// (15) BEST BEFORE ó BEST BY	Consumir preferentemente o consumir antes del final de
        /// </summary>
        public Boolean IsBestBeforeDate { get => this.IA == "15"; }

        /// <summary>
        /// (16) BEST BEFORE ó BEST BY     Consumir antes del final de
        /// </summary>
        public Boolean IsExpirationDate { get => this.IA == "16"; }

        /// <summary>
        /// Prefix match: any IA that begins with 21 counts. Throws if IA is null, unlike the
        /// equality checks.
        /// </summary>
        public Boolean IsLoteNumber { get => this.IA.StartsWith("21"); }
        /// <summary>
        /// Se cumple si
        /// (30) VAR COUNT	Unidades variables
        /// </summary>        
        public Boolean IsQuatityOfEach { get => this.IA == "30"; }

        /// <summary>
        /// (31-36) VAR. MEASURE Medida variable. Se cumple si el tiene un cero
        /// </summary>
        public Boolean IsNetWeightOfTheProduct { get => this.IA.StartsWith("310"); }

        /// <summary>
        /// (31-36) VAR. MEASURE Medida variable. Se cumple si el tiene un cero
        /// </summary>
        public Boolean IsGroosWeightOfTheProduct { get => this.IA.StartsWith("311"); }

        /// <summary>
        /// Se cumple si (37) COUNT No. de unidades contenidas
        /// </summary>
        public Boolean IsQuantityOfTheTradeItem { get => this.IA == "37"; }

        /// <summary>
        /// Se cumple si (400) ORDER Número de orden de pedido del cliente
        /// </summary>
        public Boolean IsCustomerPurchaseOrderNumber { get => this.IA == "400"; }

        /// <summary>
        /// Se cumple si (410) SHIP TO LOC
        /// </summary>
        public Boolean IsReferenceToSourceEntity { get => this.IA == "410"; }

        /// <summary>
        /// Se cumple si (37) COUNT No. de unidades contenidas
        /// </summary>
        public Boolean IsQuatityOfTheTradeItemContained { get => this.IA == "37"; }

        /// <summary>
        /// Si contiene n ó N0
        /// </summary>
        public Boolean IsToAlignRight
        {
            // True for any format containing a lowercase n or "N0,2".
            get
            {
                return IsNumeric || this.IsNumericCurrency;
            }
        }
        /// <summary>
        /// Si contiene N0,2
        /// </summary>
        public Boolean IsCurrencyFormat { get => this.IsNumericCurrency; }
        /// <summary>
        /// Debido a que es el principal dato para el AIDC (Automatic Idenfitification and Data Collection)
        /// Es el principal dato de muchas aplicaciones
        /// </summary>
        public Boolean IsVisibleByDefault { get => this.IsGTIN || this.IsBatchCode || this.IsBestBeforeDate; }
        /// <summary>
        /// Row position in the source table, starting at 0.
        /// </summary>
        public int OrderBy { get => _order; set => _order = value; }
        public Type Type { get => _type; set => _type = value; }
        public string Format { get => _format; set => _format = value; }
        public DataGridViewContentAlignment Aligment { get => _aligment; set => _aligment = value; }

        /// <summary>
        /// Parses the bundled table on each call and returns a new list in table order. Each row
        /// needs at least three td cells: identifier, description, digits and format.
        /// </summary>
        public static List<GS1ApplicationIdentifier> GetApplicationIdentifiers()
        {
            string gS1Html = Resources.Resources.GS1;
            var htmlDoc = new HtmlAgilityPack.HtmlDocument();
            htmlDoc.LoadHtml(gS1Html);

            // SelectNodes returns null, not an empty collection, when nothing matches, so a
            // missing table makes the loop throw.
            HtmlNodeCollection tableNodes = htmlDoc.DocumentNode.SelectNodes(_xPathTableElement);
            List<GS1ApplicationIdentifier> gS1ApplicationIdentifiers = new List<GS1ApplicationIdentifier>();
            int order = 0;
            foreach (HtmlNode node in tableNodes)
            {
                HtmlNodeCollection childs = node.SelectNodes(_xPathChildTableElement);
                // DescriptionWithName reads like "Description (00)". Formats with neither a
                // lowercase n nor "N0" keep the Decimal type set here; the checks below override
                // the rest.
                GS1ApplicationIdentifier gs1ApplicationIdentifier = new GS1ApplicationIdentifier()
                {
                    IA = childs[0].InnerText.Trim(),
                    Name = _namePrefix + childs[0].InnerText.Trim(),
                    Description = childs[1].InnerText.Trim(),
                    DescriptionWithName = childs[1].InnerText.Trim() + " (" + childs[0].InnerText.Trim() + ")",
                    DigitsAndFormat = childs[2].InnerText.Trim(),
                    Type = !childs[2].InnerText.Trim().Contains("n") ? typeof(Decimal) : typeof(string),
                    OrderBy = order++
                };
                // Dates need an n6 format and a description containing lowercase "date". Otherwise
                // any lowercase n gives text, e.g. "an..20", and "N0" gives a right-aligned
                // decimal.
                if (childs[2].InnerText.Trim().Contains("n6") && childs[1].InnerText.Contains("date"))
                {
                    gs1ApplicationIdentifier.Type = typeof(DateTime);
                    gs1ApplicationIdentifier.Format = _numberFormat;
                }
                else if (childs[2].InnerText.Trim().Contains("n"))
                {
                    gs1ApplicationIdentifier.Type = typeof(string);
                }
                else if (childs[2].InnerText.Trim().Contains("N0"))
                {
                    gs1ApplicationIdentifier.Type = typeof(decimal);
                    gs1ApplicationIdentifier.Aligment = DataGridViewContentAlignment.MiddleRight;
                }
                gS1ApplicationIdentifiers.Add(gs1ApplicationIdentifier);
            }
            return gS1ApplicationIdentifiers;
        }

    }
}
