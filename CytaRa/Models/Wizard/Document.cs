/*
 * Defines plain data models for a wizard that shows documents and their lines in data grids. The
 * attributes on each property set its column caption, whether it can be edited, whether it is
 * shown, its currency formatting and its alignment. Document holds document-level totals and a
 * list of DocumentDetail rows for the detail grid. DocumentSelected names a single document by its
 * type and its document/serial/number triple. That triple (TransDocument, TransSerial,
 * TransDocNumber) appears in all three classes and ties a line or a selection back to its
 * document. There is no logic here: callers fill every value.
 */
using S50cSys22;
using S50cData22;
using S50cDL22;
using SmartFramework.Core;
using DocumentTypeEnum = SmartFramework.Core.DocumentTypeEnum;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SmartFramework.Core.CustomAttributes;
using SmartFramework.Sage50c.CustomAttributes;

namespace CytaRa.Models.Wizard
{
    /// <summary>
    /// One line of a document. TransDocument, TransSerial and TransDocNumber point back to the
    /// owning Document, and LineItemID with LineItemSubID identify the line within it. Every
    /// property is marked read-only, and only the quantity, price, weight and measure properties
    /// carry a display caption.
    /// </summary>
    public class DocumentDetail
    {
        private string _itemId;

        /// <summary>
        /// Código do artigo
        /// </summary>
        [ReadOnly(true)]
        public string ItemID
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// Numeric keys in these models are stored as double, so matching them against integer
        /// identifiers needs a conversion.
        /// </summary>
        private double _lineItemId;

        /// <summary>
        /// Numero da linha do artigo no carrinho
        /// </summary>
        [ReadOnly(true)]
        public double LineItemID
        {
            get { return _lineItemId; }
            set { _lineItemId = value; }
        }

        private double _lineItemSubId;

        /// <summary>
        /// Numero de linhas do mesmo artigo
        /// </summary>
        [ReadOnly(true)]
        public double LineItemSubID
        {
            get { return _lineItemSubId; }
            set { _lineItemSubId = value; }
        }

        private string _transDocument;

        /// <summary>
        /// Tipo de documento do carrinho
        /// </summary>
        [ReadOnly(true)]
        public string TransDocument
        {
            get { return _transDocument; }
            set { _transDocument = value; }
        }

        private string _transSerial;

        /// <summary>
        /// Série do carrinho
        /// </summary>
        [ReadOnly(true)]
        public string TransSerial
        {
            get { return _transSerial; }
            set { _transSerial = value; }
        }

        private double _transDocNumber;

        /// <summary>
        /// Numero do carrinho
        /// </summary>
        [ReadOnly(true)]
        public double TransDocNumber
        {
            get { return _transDocNumber; }
            set { _transDocNumber = value; }
        }

        /// <summary>
        /// Ordered quantity for this line, right-aligned with the other numeric columns.
        /// </summary>
        private double _quantity;

        /// <summary>
        /// Quantidade de artigo encomendada
        /// </summary>
        [DisplayName("Quantidade"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// The unit price excludes tax while TaxIncludedPrice includes it. Both are marked as
        /// currency so the grid formats them as money.
        /// </summary>
        private double _unitPrice;

        /// <summary>
        /// Preço unitário sem IVA
        /// </summary>
        [DisplayName("Preço Unitário"), ReadOnly(true), Currency(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight), Format("")]
        public double UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        private double _taxIncludedPrice;

        /// <summary>
        /// Preço incluindo IVA
        /// </summary>
        [DisplayName("Preço"), ReadOnly(true), Currency(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight), Format("")]
        public double TaxIncludedPrice
        {
            get { return _taxIncludedPrice; }
            set { _taxIncludedPrice = value; }
        }

        /// <summary>
        /// These totals belong to this line. Document has same-named totals for the whole document,
        /// and nothing in these classes keeps the two levels in step.
        /// </summary>
        private double _grossWeightTotal;

        /// <summary>
        /// Peso bruto total da linha
        /// </summary>
        [DisplayName("Peso Bruto"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double GrossWeightTotal
        {
            get { return _grossWeightTotal; }
            set { _grossWeightTotal = value; }
        }

        private double _measureLengthTotal;

        /// <summary>
        /// Comprimento total da linha
        /// </summary>
        [DisplayName("Valor Mínimo"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureLengthTotal
        {
            get { return _measureLengthTotal; }
            set { _measureLengthTotal = value; }
        }

        /// <summary>
        /// The field is named _widthTotal but backs MeasureWidthTotal. Keep the field and the
        /// property paired if either is renamed.
        /// </summary>
        private double _widthTotal;

        /// <summary>
        /// Largura total da linha
        /// </summary>
        [DisplayName("Largura"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureWidthTotal
        {
            get { return _widthTotal; }
            set { _widthTotal = value; }
        }

        private double _depthTotal;

        /// <summary>
        /// Profundidade total da linha
        /// </summary>
        [DisplayName("Profundidade"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureDepthTotal
        {
            get { return _depthTotal; }
            set { _depthTotal = value; }
        }
    }

    /// <summary>
    /// One row of the main document grid. The identifying fields are hidden and read-only, while
    /// the totals are visible. Details carries the line rows shown in the detail grid when this
    /// document is chosen.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Hidden read-only key that links the row to its customer without showing it as a column.
        /// </summary>
        private double _customerID;

        /// <summary>
        /// Número de organização
        /// </summary> 
        [ReadOnly(true), Visible(false), DisplayName("CustomerID")]
        public double CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }

        private string _transDocument;

        /// <summary>
        /// Tipo de documento
        /// </summary>
        [DisplayName("Doc."), Visible(false), ReadOnly(true)]
        public string TransDocument
        {
            get { return _transDocument; }
            set { _transDocument = value; }
        }

        private string _transSerial;

        /// <summary>
        /// Série de documento
        /// </summary>
        [DisplayName("Serie"), ReadOnly(true), Visible(false)]
        public string TransSerial
        {
            get { return _transSerial; }
            set { _transSerial = value; }
        }

        private double _transDocNumber;

        /// <summary>
        /// Número de documento
        /// </summary>
        [DisplayName("Número"), ReadOnly(true), Visible(false)]
        public double TransDocNumber
        {
            get { return _transDocNumber; }
            set { _transDocNumber = value; }
        }

        /// <summary>
        /// A stored value, not computed from TransDocument, TransSerial and TransDocNumber, so
        /// whoever sets those three must also set this one or the grid shows a stale or empty name.
        /// </summary>
        private string _documentName;

        /// <summary>
        /// Composição dos campos TransDocument + TransSerial + TransDocNumber.
        /// Utilizado para exibição em um datagridview
        /// </summary>
        [DisplayName("Doc."), ReadOnly(true)]
        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        private string _carrier;

        /// <summary>
        /// Transporte
        /// </summary>
        [DisplayName("Transporte"), ReadOnly(true)]
        public string Carrier
        {
            get { return _carrier; }
            set { _carrier = value; }
        }

        private string _organizationName;

        /// <summary>
        /// Nome do cliente
        /// </summary>
        [DisplayName("Cliente"), ReadOnly(true), Visible(false)]
        public string OrganizationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }

        /// <summary>
        /// Stored separately from Details, so it is not updated when lines are added to or removed
        /// from the list.
        /// </summary>
        private int _numLines;

        /// <summary>
        /// Quantidade de artigos na encomenda
        /// </summary>
        [DisplayName("Nº Linhas"), ReadOnly(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public int NumLines
        {
            get { return _numLines; }
            set { _numLines = value; }
        }

        /// <summary>
        /// Unlike the other visible fields, the weight and measure totals carry no ReadOnly
        /// attribute, so they are the columns a user can edit when the grid honours that attribute.
        /// </summary>
        private double _grossWeightTotal;

        /// <summary>
        /// Peso bruto total do documento
        /// </summary>
        [DisplayName("Peso Bruto Total"), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double GrossWeightTotal
        {
            get { return _grossWeightTotal; }
            set { _grossWeightTotal = value; }
        }

        private double _measureLengthTotal;

        /// <summary>
        /// Comprimento total do documento
        /// </summary>
        [DisplayName("Valor Mínimo Total"), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureLengthTotal
        {
            get { return _measureLengthTotal; }
            set { _measureLengthTotal = value; }
        }

        /// <summary>
        /// Backs MeasureWidthTotal despite the field name. The same pairing applies to _depthTotal
        /// below.
        /// </summary>
        private double _widthTotal;

        /// <summary>
        /// Largura total do documento
        /// </summary>
        [DisplayName("Largura Total"), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureWidthTotal
        {
            get { return _widthTotal; }
            set { _widthTotal = value; }
        }

        private double _depthTotal;

        /// <summary>
        /// Profundidade total do documento
        /// </summary>
        [DisplayName("Profundidade Total"), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        public double MeasureDepthTotal
        {
            get { return _depthTotal; }
            set { _depthTotal = value; }
        }

        /// <summary>
        /// Read-only currency column with the document total.
        /// </summary>
        private double _total;

        /// <summary>
        /// Total do documento
        /// </summary>
        [DisplayName("Total"), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight), Currency(true), Format(""), ReadOnly(true)]
        public double Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// Hidden read-only currency value, kept with Total so both amounts travel with the row.
        /// </summary>
        private double _totalTaxAmount;

        /// <summary>
        /// Total de IVA da encomenda
        /// </summary>
        [DisplayName("TotalTaxAmount"), Format(""), Currency(true), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight), Visible(false), ReadOnly(true)]
        public double TotalTaxAmount
        {
            get { return _totalTaxAmount; }
            set { _totalTaxAmount = value; }
        }

        /// <summary>
        /// Hidden read-only currency value with no caption beyond its own name.
        /// </summary>
        private double _carrierPort;
        
        [Currency(true), DisplayName("CarrierPort"), Format(""), DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight), Visible(false), ReadOnly(true)]
        public double CarrierPort
        {
            get { return _carrierPort; }
            set { _carrierPort = value; }
        }

        /// <summary>
        /// Hidden line keys that are kept on the document row itself, separate from the keys inside
        /// Details.
        /// </summary>
        private double _lineItemId;

        /// <summary>
        /// TransportLineItem.lineitemID
        /// </summary>
        [ReadOnly(true), Visible(false)]
        public double LineItemID
        {
            get { return _lineItemId; }
            set { _lineItemId = value; }
        }

        private double _lineItemSubId;

        /// <summary>
        /// TransportLineItem.lineitemSubID
        /// </summary>
        [ReadOnly(true), Visible(false)]
        public double LineItemSubID
        {
            get { return _lineItemSubId; }
            set { _lineItemSubId = value; }
        }

        /// <summary>
        /// Hidden string code, kept so it stays with the row without being shown.
        /// </summary>
        private string _ATDocCodeID;

        /// <summary>
        /// Campo Document.AT_DocCodeID
        /// </summary>
        [ReadOnly(true), Visible(false)]
        public string ATDocCodeID
        {
            get { return _ATDocCodeID; }
            set { _ATDocCodeID = value; }
        }

        /// <summary>
        /// Starts empty, so Details can be iterated without a null check unless a caller assigns
        /// null through the setter.
        /// </summary>
        private List<DocumentDetail> _details = new List<DocumentDetail>();

        /// <summary>
        /// lista que contém os itens de uma encomenda. 
        /// Utilizado para mostrar os itens no datagridview de detalhe do formulário de envio
        /// </summary>
        [DisplayName("Details"), Visible(false)]
        public List<DocumentDetail> Details
        {
            get { return _details; }
           set { _details = value; }
        }
    }

    /// <summary>
    /// Identifies one chosen document by its type plus the document, serial and number triple, with
    /// no totals or lines.
    /// </summary>
    public class DocumentSelected
    {
        /// <summary>
        /// Defaults to SaleOrder, so a selection whose type is never set is treated as a sale
        /// order.
        /// </summary>
        private DocumentTypeEnum _documentType = DocumentTypeEnum.SaleOrder;

        public DocumentTypeEnum TransDocType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        private string _transDocument;

        public string TransDocument
        {
            get { return _transDocument; }
            set { _transDocument = value; }
        }

        private string _transSerial;

        public string TransSerial
        {
            get { return _transSerial; }
            set { _transSerial = value; }
        }

        /// <summary>
        /// Stored as double to match TransDocNumber on Document and DocumentDetail, so the triple
        /// compares directly across the three classes.
        /// </summary>
        private double _transDocNumber;

        public double TransDocNumber
        {
            get { return _transDocNumber; }
            set { _transDocNumber = value; }
        }
    }
}
