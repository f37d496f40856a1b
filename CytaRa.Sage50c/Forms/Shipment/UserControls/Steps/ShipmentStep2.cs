/*
 * Turns the sales documents chosen in an earlier step into one grid row per customer, each holding
 * its documents and their lines, and lets the user adjust them before shipping. LoadDataAsync
 * reads the transactions and items through ExtensibilityHelper, groups them by party, and adds up
 * weights, measures, totals and freight charges on a background task. It then fills configured
 * dynamic columns by running SQL queries, binds the list and shows columns according to the
 * selected provider, and finally raises IsFinished. SmartApp and App must be set before loading,
 * since data access, configuration and logging all go through them. Edits on a customer row are
 * spread evenly over its documents, and edits in the detail grid are summed back into the
 * customer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Utilities;
using CytaRa.Helpers;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using S50cSys22;
using SmartFramework.Core.Helpers;

namespace CytaRa.Sage50c.Forms.Shipment.UserControls.Steps
{
    public partial class ShipmentStep2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Column names used to find grid cells: the attachment click handler writes the full
        /// chosen path into the AttachmentName column and the bare file name into the FileName
        /// column. The Anexo button column is created in ConfigureDataGridView when the grid does
        /// not already have it.
        /// </summary>
        public const string _columnNameAttachmentName = "AttachmentName";
        public const string _columnNameAttachmentNameFile = "FileName";
        public const string _columnNameAttachmentButton = "Anexo";
        
        /// <summary>
        /// Button column whose click passes the row's object to ShowDocumentDetails, registered
        /// through DataGridViewColumnButtonEvents.
        /// </summary>
        public const string _columnNameDocumentDetailButton = "Detalhes";
        
        public delegate void IsFinishedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by LoadDataAsync only after the data source is bound and the columns are
        /// configured. It is the only way a caller learns that the async void load has completed.
        /// </summary>
        public event IsFinishedEventHandler IsFinished;

        public ShipmentStep2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public backing field. Assigning it directly skips the setter below, so SQLUtility is not
        /// rebuilt.
        /// </summary>
        public ISmartApp smartApp;

        public ISmartApp SmartApp
        {
            get => smartApp;
            set
            {
                smartApp = value;
                // A new SQLUtility is created on every assignment, so it always wraps the current
                // app instance.
                SQLUtility = new SQLUtility(smartApp);
            }
        }

        public App App { get; set; }
        /// <summary>
        /// Casts the grid's data source. It is null until LoadDataAsync has bound the list.
        /// </summary>
        public List<Customer> Clients => (List<Customer>)DgvClients.DataSource;
        public IProvider ProviderSelected { get; set; }
        public SQLUtility SQLUtility { get; set; }

        /// <summary>
        /// async void, so callers cannot await it. Configuration objects are assigned before the
        /// data source, and ConfigureDataGridView runs only after binding so that the bound columns
        /// exist when their visibility and ReadOnly are set.
        /// </summary>
        public async void LoadDataAsync(IProvider providerSelected, List<DocumentSelected> documentSelecteds)
        {
            ProviderSelected = providerSelected;

            DgvClients.DefaultDataGridViewConfiguration = App.DataGridViewConfigurationShipmentCustomers;
            DgvClients.DefaultDataGridViewConfigurationDetail = App.DataGridViewConfigurationShipmentDocuments;
            // Without ConfigureAwait, the await resumes on the WinForms UI context, so the binding
            // happens on the UI thread.
            DgvClients.DataSource = await GetData(documentSelecteds);
            ConfigureDataGridView();
            
            OnIsFinished(new EventArgs());
        }

        public void LoadForm()
        {
        }

        /// <summary>
        /// Expects the bound columns Email, FileName, ChargesCollectDestination,
        /// ChargesCollectDestinationValue, SendSms, SendPredict and CountryID to exist. The name
        /// indexer returns null for an absent column, and setting Visible or ReadOnly on that would
        /// throw.
        /// </summary>
        private void ConfigureDataGridView()
        {

            // Clicking a cell in the Detalhes column calls ShowDocumentDetails. The header text is
            // blank, so only the button itself shows.
            DgvClients.DataGridViewColumnButtonEvents = new List<CustomDataGridView.Lib.Models.DataGridViewColumnButtonEvent>
            {
                new CustomDataGridView.Lib.Models.DataGridViewColumnButtonEvent
                {
                    ColumnName = _columnNameDocumentDetailButton,
                    HeaderText = string.Empty,
                    Action = ShowDocumentDetails
                }
            };

            DgvClients.InitializeDataGridView();

            // The guard prevents a second Anexo column when the column is already there, for
            // example on a repeated load.
            if (DgvClients.Columns[_columnNameAttachmentButton] == null)
            {
                // UseColumnTextForButtonValue makes every button show the "Anexo" text instead of
                // the cell's value.
                DataGridViewButtonColumn newColumn =
                    new DataGridViewButtonColumn
                    {
                        Name = _columnNameAttachmentButton,
                        Text = _columnNameAttachmentButton,
                        HeaderText = string.Empty,
                        UseColumnTextForButtonValue = true
                    };
                DgvClients.Columns.Add(newColumn);
            }

            new ExtensibilityHelper((ISmartApp)null).SetDataGridViewColumnHeadersHeight(DgvClients, 40);

            // Capability flags of the chosen provider decide visibility: Email shows only when it
            // can send emails, and both attachment columns show only when it can attach documents.
            DgvClients.Columns["Email"].Visible = ProviderSelected.CanSendEmails;
            DgvClients.Columns[_columnNameAttachmentNameFile].Visible = ProviderSelected.CanAttachDocuments;
            DgvClients.Columns[_columnNameAttachmentButton].Visible = ProviderSelected.CanAttachDocuments;

            // These columns become editable. A numeric edit in them reaches
            // DgvClients_CellEndEdit, which spreads the value over the customer's documents.
            DgvClients.Columns["ChargesCollectDestination"].ReadOnly = false;
            DgvClients.Columns["ChargesCollectDestinationValue"].ReadOnly = false;
            DgvClients.Columns["SendSms"].ReadOnly = false;
            DgvClients.Columns["SendPredict"].ReadOnly = false;
            DgvClients.Columns["CountryID"].ReadOnly = false;

            // Charges-collect columns stay visible only for DPDNetherlands and FedexBenelux,
            // SendSms only for DPDNetherlands, and SendPredict only for FedexBenelux. For
            // FedexBenelux, for example, both charges columns and SendPredict show and SendSms is
            // hidden.
            if (ProviderSelected.ShipType != ShipType.DPDNetherlands && ProviderSelected.ShipType != ShipType.FedexBenelux)
            {
                DgvClients.Columns["ChargesCollectDestination"].Visible = false;
                DgvClients.Columns["ChargesCollectDestinationValue"].Visible = false;
            }

            if (ProviderSelected.ShipType != ShipType.DPDNetherlands)
            {
                DgvClients.Columns["SendSms"].Visible = false;
            }
            if (ProviderSelected.ShipType != ShipType.FedexBenelux)
            {
                DgvClients.Columns["SendPredict"].Visible = false;
            }
        }

        /// <summary>
        /// Builds the customer list. Transactions and items are loaded first on the calling thread,
        /// the object building runs inside Task.Run, and the dynamic queries run after the await on
        /// the caller's context.
        /// </summary>
        private async Task<List<Customer>> GetData(List<DocumentSelected> documentSelecteds)
        {

            List<S50cBO22.ItemTransaction> itemTransactionList = new ExtensibilityHelper(SmartApp).GetItemTransactionList(documentSelecteds);

            // Item IDs from every line of every transaction are collected and de-duplicated, so
            // each item is fetched once. Lines with ItemID "=" are still included here and only
            // dropped later.
            List<S50cBO22.Item> itemList = new ExtensibilityHelper(SmartApp).GetItemList((from s in itemTransactionList from sDetail in ((S50cBO22._ItemTransaction)s).Details.Cast<S50cBO22.ItemTransactionDetail>() select ((S50cBO22._ItemTransactionDetail)sDetail).ItemID).Distinct().ToList());

            // Grouped by the double PartyID. Each group becomes one Customer, in order of each
            // party's first transaction.
            List<IGrouping<double, S50cBO22.ItemTransaction>> itemTransactionListGroupedByClient = itemTransactionList.GroupBy(gb => ((S50cBO22._ItemTransaction)gb).PartyID).ToList();

            List<Customer> clients = new List<Customer>();

            // The clients list is filled only inside this task and read after it completes, so it
            // is not shared between threads while being built.
            await Task.Run(() => {
                itemTransactionListGroupedByClient.ForEach(feClient =>
                {

                    // Every transaction in a group has the same PartyID, so the first one stands
                    // for the party. Groups are never empty, so FirstOrDefault returns a
                    // transaction here.
                    Party party = Party.GeneratePartyFromSageParty(((S50cBO22._ItemTransaction)feClient.FirstOrDefault()).Party);

                    // AddressHelper splits the stored postal code into a code and an extension.
                    // The extension fills both County and District below.
                    string postalcode = AddressHelper.GetPostalCode(party.PostalCode);
                    string postalCodeExtension = AddressHelper.GetPostalCodeExtension(party.PostalCode);

                    // PhoneNumber falls back to the mobile number when Telephone1 is null or
                    // empty.
                    Customer client = new Customer
                    {
                        CustomerID = party.PartyID,
                        OrganizationName = party.OrganizationName,
                        Email = party.Email,
                        MobileNumber = party.MobileTelephone1,
                        PhoneNumber = string.IsNullOrEmpty(party.Telephone1) ? party.MobileTelephone1 : party.Telephone1,
                        Address1 = party.AddressLine1,
                        Address2 = party.AddressLine2,
                        PostCode = postalcode,
                        County = postalCodeExtension,
                        District = postalCodeExtension,
                        CountryID = party.CountryID
                    };

                    feClient.ToList().ForEach(feClientDocument =>
                    {
                        // Lines whose ItemID is "=" are left out, so they add nothing to NumLines,
                        // weights or measures.
                        List<S50cBO22.ItemTransactionDetail> itemTransactionDetails = ((S50cBO22._ItemTransaction)feClientDocument).Details.Cast<S50cBO22.ItemTransactionDetail>().Where(w => ((S50cBO22._ItemTransactionDetail)w).ItemID != "=").ToList();

                        // DocumentName is built as "document serial/number", e.g. "FT A/12" for
                        // document FT, serial A, number 12.
                        Document document = new Document
                        {
                            CustomerID = party.PartyID,
                            TransDocument = ((S50cBO22._ItemTransaction)feClientDocument).TransDocument,
                            TransSerial = ((S50cBO22._ItemTransaction)feClientDocument).TransSerial,
                            TransDocNumber = ((S50cBO22._ItemTransaction)feClientDocument).TransDocNumber,
                            DocumentName = string.Format("{0} {1}/{2}", ((S50cBO22._ItemTransaction)feClientDocument).TransDocument, ((S50cBO22._ItemTransaction)feClientDocument).TransSerial, ((S50cBO22._ItemTransaction)feClientDocument).TransDocNumber),
                            Total = ((S50cBO22._ItemTransaction)feClientDocument).TotalTransactionAmount,
                            TotalTaxAmount = ((S50cBO22._ItemTransaction)feClientDocument).TotalTaxAmount,
                            CarrierPort = ((S50cSys22._Carrier)((S50cBO22._ItemTransaction)feClientDocument).Carrier).SaleFreightChargeLimit > 0 ? ((S50cBO22._ItemTransaction)feClientDocument).TotalNetAmount <= ((S50cSys22._Carrier)((S50cBO22._ItemTransaction)feClientDocument).Carrier).SaleFreightChargeLimit ? ((S50cSys22._Carrier)((S50cBO22._ItemTransaction)feClientDocument).Carrier).DefaultSaleFreightCharge : 0 : ((S50cSys22._Carrier)((S50cBO22._ItemTransaction)feClientDocument).Carrier).DefaultSaleFreightCharge,
                            Carrier = ((S50cSys22._Carrier)((S50cBO22._ItemTransaction)feClientDocument).Carrier).Name,
                            OrganizationName = party.OrganizationName,
                            ATDocCodeID = ((S50cBO22._ItemTransaction)feClientDocument).ATDocCodeId
                        };

                        // Each kept line is copied into a DocumentDetail. Weight and measures come
                        // from the matching item, or 0 when no item with that ID was loaded.
                        itemTransactionDetails.ForEach(feClientDocumentDetail =>
                        {
                            // The null-conditional f?.ItemID tolerates null entries in itemList.
                            S50cBO22.Item item = itemList.FirstOrDefault(f => f?.ItemID == ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).ItemID);

                            document.Details.Add(new DocumentDetail
                            {
                                TransDocument = ((S50cBO22._ItemTransaction)feClientDocument).TransDocument,
                                TransSerial = ((S50cBO22._ItemTransaction)feClientDocument).TransSerial,
                                TransDocNumber = ((S50cBO22._ItemTransaction)feClientDocument).TransDocNumber,
                                ItemID = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).ItemID,
                                Quantity = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).Quantity,
                                UnitPrice = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).UnitPrice, //Pvps Not Included
                                LineItemID = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).LineItemID,
                                LineItemSubID = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).LineItemSubID,
                                TaxIncludedPrice = ((S50cBO22._ItemTransactionDetail)feClientDocumentDetail).TaxIncludedPrice, //Pvps Included
                                GrossWeightTotal = ((S50cBO22._Item)item)?.GrossWeight ?? 0,
                                MeasureLengthTotal = ((S50cBO22._Item)item)?.MeasureLength ?? 0,
                                MeasureWidthTotal = ((S50cBO22._Item)item)?.MeasureWidth ?? 0,
                                MeasureDepthTotal = ((S50cBO22._Item)item)?.MeasureDepth ?? 0
                            });
                        });

                        // Document totals are the sums over its kept lines. For example, line
                        // weights 1.5 and 2 give GrossWeightTotal 3.5.
                        document.NumLines = document.Details.Count;
                        document.GrossWeightTotal = document.Details.Sum(s => s.GrossWeightTotal);
                        document.MeasureLengthTotal = document.Details.Sum(s => s.MeasureLengthTotal);
                        document.MeasureWidthTotal = document.Details.Sum(s => s.MeasureWidthTotal);
                        document.MeasureDepthTotal = document.Details.Sum(s => s.MeasureDepthTotal);

                        client.Documents.Add(document);

                    });

                    // Customer weight and measure totals are assigned only when the sum is above
                    // 0. A zero sum leaves the Customer's own initial value in place.
                    double grossWeightTotal = client.Documents.Sum(s => s.GrossWeightTotal);
                    double measureLengthTotal = client.Documents.Sum(s => s.MeasureLengthTotal);
                    double measureWidthTotal = client.Documents.Sum(s => s.MeasureWidthTotal);
                    double measureDepthTotal = client.Documents.Sum(s => s.MeasureDepthTotal);

                    if (grossWeightTotal > 0)
                    {
                        client.GrossWeightTotal = grossWeightTotal;
                    }

                    if (measureLengthTotal > 0)
                    {
                        client.MeasureLengthTotal = measureLengthTotal;
                    }

                    if (measureWidthTotal > 0)
                    {
                        client.MeasureWidthTotal = measureWidthTotal;
                    }

                    if (measureDepthTotal > 0)
                    {
                        client.MeasureDepthTotal = measureDepthTotal;
                    }

                    // CustomerReference joins the document names with commas, e.g. "FT A/12,FT
                    // A/13".
                    client.NumDocuments = client.Documents.Count;
                    client.Total = client.Documents.Sum(s => s.Total);
                    client.TotalTaxAmount = client.Documents.Sum(s => s.TotalTaxAmount);
                    client.CarrierPort = client.Documents.Sum(s => s.CarrierPort);
                    client.CustomerReference = string.Join(",", client.Documents.Select(s => string.Format("{0} {1}/{2}", s.TransDocument, s.TransSerial, s.TransDocNumber)));
                    clients.Add(client);
                });
            });

            // Runs after the customers are complete, because the queries read values from
            // documents and lines and write into customers, documents and lines.
            RunDynamicQueries(clients); //Run Previous Dynamic Queries available

            return clients;

        }
        
        /// <summary>
        /// Turns a value into SQL text for substitution. Invariant culture keeps 1.5 as "1.5"
        /// rather than a comma form, and string values have single quotes doubled, so O'Neil
        /// becomes O''Neil. Values of other types are inserted unquoted.
        /// </summary>
        private static string ToSqlValueText(object value)
        {
            string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            return value is string ? text.Replace("'", "''") : text;
        }

        /// <summary>
        /// For each active dynamic column in the shipment settings, replaces each variable in the
        /// query with a value, runs the query, and writes the first cell of the first row into the
        /// property named ColumnName. If App, Settings, Shipment or DynamicColumns is null, nothing
        /// runs.
        /// </summary>
        private void RunDynamicQueries(List<Customer> clients)
        {

            App?.Settings?.Shipment?.DynamicColumns?
                .Where(w => w.Active)
                .ToList()
                .ForEach(feDynamicQuery =>
                {
                    switch (feDynamicQuery.ColumnType)
                    {
                        // Default type: variables are read from the customer's first document, and
                        // the result string is stored on the customer.
                        case DynamicColumnType.Default:
                            clients.ForEach(feClient =>
                            {
                                string query = feDynamicQuery.Query;
                                Document firstDocument = feClient.Documents.FirstOrDefault();
                                App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                                {
                                    // The property name is the variable name with "@" removed, so
                                    // a variable "@TransSerial" reads the TransSerial property.
                                    object value = ExtensibilityHelper.GetPropertyValue(firstDocument, feDynamicColumnVarable.Item1.Replace("@",string.Empty));
                                    if (value != null && !string.IsNullOrEmpty(query))
                                    {
                                        // The lookarounds require the placeholder not to touch
                                        // word characters on either side. So "@TransDoc" is not
                                        // replaced inside "@TransDocNumber", because there it is
                                        // followed by "N".
                                        string wordMatchPattern = @"(?<!\w)" + Regex.Escape(feDynamicColumnVarable.Item1) + @"(?!\w)";
                                        query = Regex.Replace(query, wordMatchPattern, ToSqlValueText(value));
                                    }
                                });

                                if (!string.IsNullOrEmpty(query))
                                {
                                    try
                                    {
                                        using (DataTable data = SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                        {
                                            // No rows, a null cell or an empty string leaves the
                                            // customer's property unchanged.
                                            string dataResult = data?.Rows?.Cast<DataRow>()?.FirstOrDefault()?[0]?.ToString();
                                            if (!string.IsNullOrEmpty(dataResult))
                                            {
                                                ExtensibilityHelper.SetPropertyValue(feClient, feDynamicQuery.ColumnName, dataResult);
                                            }
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                         // A failing query is logged with its substituted text,
                                         // and processing continues with the next customer.
                                         this.SmartApp.Logger.Error(ex, $"Query: {query}");
                                    }
                                }

                            });
                            break;
                        // Boolean type: same substitution as Default, but the result goes through
                        // Convert.ToByte, so "1" becomes true and "0" becomes false. A non-numeric
                        // result such as "true" throws inside the try and is logged.
                        case DynamicColumnType.Boolean:
                            clients.ForEach(feClient =>
                            {
                                string query = feDynamicQuery.Query;
                                Document firstDocument = feClient.Documents.FirstOrDefault();
                                App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                                {
                                    object value = ExtensibilityHelper.GetPropertyValue(firstDocument, feDynamicColumnVarable.Item1.Replace("@",string.Empty));
                                    if (value != null && !string.IsNullOrEmpty(query))
                                    {
                                        string wordMatchPattern = @"(?<!\w)" + Regex.Escape(feDynamicColumnVarable.Item1) + @"(?!\w)";
                                        query = Regex.Replace(query, wordMatchPattern, ToSqlValueText(value));
                                    }
                                });

                                if (!string.IsNullOrEmpty(query))
                                {
                                    try
                                    {
                                        using (DataTable data = SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                        {
                                            string dataResult = data?.Rows?.Cast<DataRow>()?.FirstOrDefault()?[0]?.ToString();
                                            if (!string.IsNullOrEmpty(dataResult))
                                            {
                                                ExtensibilityHelper.SetPropertyValue(feClient, feDynamicQuery.ColumnName, Convert.ToBoolean(Convert.ToByte(dataResult)));
                                            }
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                        this.SmartApp.Logger.Error(ex, $"Query: {query}");
                                    }
                                }

                            });
                            break;
                        // Both sum types run the query once per document line, reading variables
                        // from the line. Substitution here is a plain substring Replace with no
                        // word boundaries, so the order of DynamicColumnsListVariables decides
                        // which placeholder is replaced first.
                        case DynamicColumnType.SumBasic:
                        case DynamicColumnType.SumAdvanced:
                            clients.ForEach(feClient =>
                            {
                                decimal valueToSet = 0;
                                feClient.Documents.ForEach(feDocument =>
                                {
                                    decimal valueToSetParsed = 0, documentValue = 0;
                                    feDocument.Details.ForEach(feDocumentDetail =>
                                    {
                                        string query = feDynamicQuery.Query;

                                        App.DynamicColumnsListVariables.ForEach(feDynamicColumnVarable =>
                                        {
                                            object value = ExtensibilityHelper.GetPropertyValue(feDocumentDetail, feDynamicColumnVarable.Item1.Replace("@", string.Empty));
                                            if (value != null)
                                            {
                                                query = query.Replace(feDynamicColumnVarable.Item1 ?? "", ToSqlValueText(value));
                                            }
                                        });

                                        try
                                        {
                                            using (DataTable data = SmartApp.SageControllers.Query.DynamicSqlQueryV2(query, 15))
                                            {
                                                string dataResult = data?.Rows?.Cast<DataRow>()?.FirstOrDefault()?[0]?.ToString();

                                                // The result is parsed with the current culture and
                                                // added to both the document and customer running
                                                // sums. The line's own property is set only for a
                                                // positive value. For example, lines returning 2 and
                                                // 3 give the document 5, and documents of 5 and 4
                                                // give the customer 9.
                                                if (decimal.TryParse(dataResult, out valueToSetParsed))
                                                {
                                                    valueToSet += valueToSetParsed;
                                                    documentValue += valueToSetParsed;
                                                    if (valueToSetParsed > 0)
                                                    {
                                                        ExtensibilityHelper.SetPropertyValue(feDocumentDetail, feDynamicQuery.ColumnName, valueToSetParsed);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                           this.SmartApp.Logger.Error(ex, $"Query: {query}");
                                        }
                                    });

                                    // The document and customer properties are written only when
                                    // their sum is non-zero. Zero sums leave existing values as
                                    // they are.
                                    if (documentValue != 0)
                                    {
                                        ExtensibilityHelper.SetPropertyValue(feDocument, feDynamicQuery.ColumnName, documentValue);
                                    }

                                });

                                if (valueToSet != 0)
                                {
                                    ExtensibilityHelper.SetPropertyValue(feClient, feDynamicQuery.ColumnName, valueToSet);
                                }
                            });
                            break;
                    }

                });
        }

        /// <summary>
        /// Opens the shipment generation progress dialog modally with the provider, the current
        /// customers and the label folder, and returns true once it closes.
        /// </summary>
        public bool CheckIfIsFinished(bool showMessages = false, bool throwEvent = true)
        {
            using (var f = new FormProgressBarGenerateShipment
            {
                App = App,
                Provider = ProviderSelected,
                Customers = Clients,
                FolderLabels = App.FolderLabels
            })
            {
                f.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// The grid button action passes the row's bound object, which must be a Document for this
        /// cast to succeed. Its details list is shown in a modal dialog.
        /// </summary>
        private void ShowDocumentDetails(object selectedDocument)
        {
            Document document = (Document)selectedDocument;

            using (var f = new FormDocumentDetails
            {
                DefaultDataGridViewConfiguration = App.DataGridViewConfigurationShipmentDocumentsDetails,
                DocumentDetails = document.Details
            })
            {
                f.ShowDialog();
            }
        }

        protected virtual void OnIsFinished(EventArgs e)
        {
            // The null-conditional invoke makes raising the event safe when no handler is
            // subscribed.
            IsFinished?.Invoke(this, e);
        }

        private void DgvClients_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Reacts only to the Anexo column and ignores header clicks, where RowIndex is -1.
            if (e.ColumnIndex == dgv.Columns[_columnNameAttachmentButton].Index && e.RowIndex >= 0)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {

                    string pathAttachment = string.Empty;
                    string pathAttachmentFile = string.Empty;

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = openFileDialog.FileName;
                        pathAttachmentFile = Path.GetFileName(filePath);
                        pathAttachment = filePath;
                    }

                    // These run even when the dialog is cancelled. Both cells then get empty
                    // strings, which clears any earlier attachment for that row.
                    dgv[_columnNameAttachmentName, e.RowIndex].Value = pathAttachment;
                    dgv[_columnNameAttachmentNameFile, e.RowIndex].Value = pathAttachmentFile;

                }
            }

        }

        /// <summary>
        /// Spreads a numeric edit on a customer row evenly over its documents, into the Document
        /// property with the same name as the column. Entering 10 for a customer with 4 documents
        /// sets 2.5 on each. Text that does not parse as a double changes nothing.
        /// </summary>
        private async void DgvClients_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Cell, row and value are read on the UI thread before Task.Run, because WinForms
                // controls must not be accessed from a worker thread.
                string columnName = DgvClients[e.ColumnIndex, e.RowIndex].OwningColumn.Name;
                Customer client = (Customer)DgvClients[e.ColumnIndex, e.RowIndex].OwningRow.DataBoundItem;
                string cellValue = DgvClients.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
                await Task.Run(() =>
                {
                    if (double.TryParse(cellValue, out double currentValueToDistribute))
                    {
                        // With no documents the division yields Infinity, but ForEach then has
                        // nothing to update.
                        currentValueToDistribute = (currentValueToDistribute / client.Documents.Count);
                        client.Documents.ForEach(fe =>
                        {
                            PropertyInfo prop = fe.GetType().GetProperty(columnName);
                            if (prop != null)
                            {
                                prop.SetValue(fe, currentValueToDistribute, null);
                            }

                        });
                    }
                });
                // After the await the code is back on the UI thread, so refreshing the detail grid
                // here is valid and shows the new document values.
                this.DgvClients.CustomDataGridViewDetail?.Refresh();
            }
        }

        /// <summary>
        /// Reverse of CellEndEdit: the edited column is summed over every row currently in the
        /// detail grid, and the total is stored in the same-named property of the customer whose
        /// CustomerID matches the edited document. Documents holding 2.5, 2.5 and 5 give the
        /// customer 10.
        /// </summary>
        private async void DgvClients_DetailCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var dgvDetail = DgvClients.CustomDataGridViewDetail;

                var columnName = dgvDetail[e.ColumnIndex, e.RowIndex].OwningColumn.Name;
                var document = (Document)dgvDetail[e.ColumnIndex, e.RowIndex].OwningRow.DataBoundItem;
                var client = ((List<Customer>)(DgvClients.DataSource)).FirstOrDefault(fod => fod.CustomerID == document.CustomerID);
                var currentValueToDistribute = dgvDetail.Rows.Cast<DataGridViewRow>().ToList().Sum(fe => Convert.ToDouble(fe.Cells[columnName].Value));
                await Task.Run(() =>
                {
                    var prop = client.GetType().GetProperty(columnName);

                    if (prop != null)
                    {
                        prop.SetValue(client, currentValueToDistribute, null);
                    }
                });

                // Redraws the master grid so the customer row shows the new total.
                DgvClients.Refresh();
            }
        }
    }
}
