/*
 * Issues carrier shipping labels for a list of customers as a background job and reports progress
 * through the inherited progress bar control. For each customer it first gathers supporting PDFs
 * as Base64 strings: an attached file, customs declarations, or, failing both, printed sales
 * documents. It then builds a shipment from the customer, sends it to the provider, and saves the
 * label record, label file and manifest file. The outcome is written back onto each customer. The
 * overall result and an error summary are set in the finally block, after which process-finished
 * is raised. App, Provider, FolderLabels and Customers must be set before ExecuteFunction runs.
 */
using PdfSharp.Pdf;
using SmartFramework.Core.Models;
using SmartFramework.Core.Utilities;
using SmartFramework.Sage50c.Controllers.Sage;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Helpers;
using CytaRa.Models;
using CytaRa.Models.Wizard;
using CytaRa.Sage50c.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;

namespace CytaRa.Sage50c.Forms.Shipment.UserControls
{
    public class UserControlProgressBarGenerateShipment : UserControlProgressBarFinal
    {
        private const string _columnDetailTransDocument = "ColumnDetailTransDocument";
        private const string _columnDetailTransSerial = "ColumnDetailTransSerial";
        private const string _columnDetailTransDocumentNumber = "ColumnDetailTransDocumentNumber";
        private const string _columnDetailLineItemID = "Linha";

        private IContainer components;

        #region public properties
        public App App { get; set; }
        public CytaRa.Interfaces.IProvider Provider { get; set; }
        /// <summary>
        /// Folder where labels and manifests are saved; the customer's result paths are built by
        /// combining it with the file names the provider returns.
        /// </summary>
        public string FolderLabels { get; set; }
        /// <summary>
        /// Customers to ship; each one's Documents list also drives the progress maximum and the
        /// per-document printing.
        /// </summary>
        public List<Customer> Customers { get; set; }
        #endregion

        public UserControlProgressBarGenerateShipment()
        {
            InitializeComponent();
        }

        private void CopyPDFPages(PdfDocument from, PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }

        /// <summary>
        /// Cancellation is checked only at the start of each customer, so a customer already in
        /// progress runs to the end. Any exception stops the loop, and the remaining customers are
        /// not processed.
        /// </summary>
        public override void ExecuteFunction(CancellationToken cancellationToken)
        {
            // Becomes false as soon as any customer fails and is never set back, so one failure
            // marks the whole run as failed.
            var success = true;
            var errorMessages = new List<string>();
            var extensibilityHelper = new ExtensibilityHelper(this.SmartApp);
            var labelsToDelete = new List<string>();

            //Procuramos a pasta de destino de ficheiros PDF
            var itemTransactionControllerPrint = new ItemTransactionController(this.SmartApp);
            // Folder where Sage writes printed PDFs, used to locate the printed documents. It is
            // read before the try block, so an exception here bypasses the catch and finally
            // clauses below.
            var pdfDestinationFolder = ((S50cSys22._ConfWorkstation)((S50cSys22._SystemSettings)SmartApp.Engine.SystemSettings).WorkstationInfo).PDFDestinationFolder;

            try
            {
                //Culture of the Main UI Thread.
                Thread.CurrentThread.CurrentUICulture = CurrentUICulture;

                //Definimos como máximo de progresso o número de documentos necessários processar
                ProgressBarMaximum = Customers.Count + Customers.Sum(s => s.Documents.Count) + 1;
                // Progress maximum is customers plus documents plus one; for 2 customers with 3
                // and 1 documents that is 2 + 4 + 1 = 7.
                InvokeAction(() =>
                {
                    progressBarUserControl1.ProgressBarSetMaximum(ProgressBarMaximum);
                    progressBarUserControl1.LabelStatusProcessMessage("Processo iniciado.");
                });


                //Clientes serão processados em separado
                int currentItem = 1;
                // currentItem starts at 1 and is incremented only after the documents are
                // gathered, so the status reads "item 1 of N" for the first customer.
                Customers.ToList().ForEach(feCustomer =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Base64 contents of every PDF to attach to this customer's shipment, in the
                    // order they are collected.
                    List<string> generatedDocuments = new List<string>();
                    this.InvokeAction(() =>
                    {
                        progressBarUserControl1.LabelStatusProcessMessage(
                            string.Format("A processar item {0} de {1}.", currentItem, Customers.Count));
                    });

                    //Temos que imprimir a documentaçao associada à expedição, por forma a ser adicionada ao PDF da etiqueta
                    if (!string.IsNullOrEmpty(feCustomer.AttachmentName) && System.IO.File.Exists(feCustomer.AttachmentName))
                    {
                        // The whole attachment file is read and encoded, and only when the path is
                        // non-empty and exists.
                        generatedDocuments.Add(Convert.ToBase64String(System.IO.File.ReadAllBytes(feCustomer.AttachmentName)));
                    }

                    //4CE
                    if (feCustomer.CustomsDeclaration)
                    {
                        // Prints one customs declaration per document. A null Authentication
                        // passes a null declaration ID through.
                        feCustomer.Documents.ForEach((Document feCustomerDocument) =>
                        {
                            var customsExtensibilityHelper = new ExtensibilityHelper(SmartApp);
                            var task = customsExtensibilityHelper.PrintCustomsDeclaration(
                                            Provider.Authentication?.CustomsDeclarationID,
                                            feCustomerDocument.CustomerID.ToString(),
                                            feCustomerDocument.TransDocument,
                                            feCustomerDocument.TransSerial,
                                            feCustomerDocument.TransDocNumber,
                                            feCustomerDocument.LineItemID,
                                            feCustomerDocument.LineItemSubID
                                            );
                            // Blocks until the declaration is printed; a failure surfaces as an
                            // AggregateException and is handled by the general catch, ending the
                            // run.
                            task.Wait();
                            var labelResponse = task.Result;
                            // Code 0 is treated as success, with Message holding the path of the
                            // generated file; the file is attached only if it exists on disk.
                            if (labelResponse?.Code == 0)
                            {
                                if (!string.IsNullOrEmpty(labelResponse?.Message))
                                {
                                    if (System.IO.File.Exists(labelResponse?.Message))
                                    {
                                        generatedDocuments.Add(Convert.ToBase64String(System.IO.File.ReadAllBytes(labelResponse.Message)));
                                    }
                                }
                            }
                        });
                    }
                    //SmartResponse.Data: { GetListFileExportDocResult: null, FileName: "c:\\Sage50c\\Temp\\2022-05-12 13-13-16_20SAL_S19_NS_0_2.pdf" }
                    if (generatedDocuments?.Count == 0 && Provider.CanAttachDocumentsSage)
                    {
                        // Documents are printed only when nothing was collected above and the
                        // provider accepts Sage documents. Only this branch advances the progress
                        // bar per document; otherwise the bar jumps to the maximum in finally.
                        feCustomer.Documents.ForEach((feCustomerDocument) =>
                        {
                            SmartResponse printResult = itemTransactionControllerPrint.Print(
                                feCustomerDocument.TransDocument
                                , feCustomerDocument.TransSerial
                                , feCustomerDocument.TransDocNumber
                                , "");

                            if (printResult.Status == HttpStatusCode.OK)
                            {
                                // Print returns the generated file name in Data.FileName.
                                var originalFileName = printResult.Data?.FileName?.ToString();
                                // If FileName is already a rooted path, Path.Combine returns it
                                // unchanged; otherwise it is resolved inside the workstation PDF
                                // folder. A null name makes Path.Combine throw, which ends the
                                // run.
                                var destFile = System.IO.Path.Combine(pdfDestinationFolder, originalFileName);
                                if (System.IO.File.Exists(destFile))
                                {
                                    generatedDocuments.Add(Convert.ToBase64String(System.IO.File.ReadAllBytes(destFile)));
                                }
                            }
                            InvokeAction(() => { progressBarUserControl1.ProgressBarStepIncrement(); });
                        });
                    }

                    currentItem++;

                    //Geração das etiquetas de envio
                    var expedition = extensibilityHelper.GetExpeditionFromCustomer(Provider, feCustomer);

                    //Caso seja um envio De mercadorias perigosas adiciona ValueAdded 'SD'
                    if (feCustomer.IsDangerousShipment)
                    {
                        // Replaces any existing value-added services with a single "SD" entry.
                        expedition.Package.ValueAddedServices = new List<ValueAddedService>()
                        {
                            new ValueAddedService() { ServiceCode = "SD" }
                        };
                    }

                    //Caso existam documentos para adicionar os enviamos para a etiqueta
                    expedition?.Attachments?.AddRange(generatedDocuments);

                    this.InvokeAction(() =>
                    {
                        progressBarUserControl1.LabelStatusProcessMessage(Global.InfoConnectionWithProvider);
                    });
                    // Sends the shipment to the provider for the company configured in the app's
                    // shipment settings.
                    var shipmentResponse = Provider.Issue(expedition, App.Settings.Shipment.Company);

                    // Cleared before the outcome is known, so a customer that fails here carries
                    // no stale paths from an earlier run.
                    var message = string.Empty;
                    feCustomer.GenaratedShipment = string.Empty;
                    feCustomer.GenaratedShipmentTrackingLink = string.Empty;
                    feCustomer.GeneratedManifest = string.Empty;
                    if (shipmentResponse != null && shipmentResponse.Success)
                    {
                        //Determinamos o nome do ficheiro PDF
                        if (!string.IsNullOrEmpty(feCustomer.FileName))
                        {
                            // The customer's chosen name overrides the provider's: FileName "ABC"
                            // with an empty extension gives "ABC.pdf", and with extension "zpl"
                            // gives "ABC.zpl".
                            shipmentResponse.FileName = $"{feCustomer.FileName}.{(string.IsNullOrEmpty(shipmentResponse.FileNameExtension) ? "pdf" : shipmentResponse.FileNameExtension)}";
                        }

                        this.InvokeAction(() => { progressBarUserControl1.LabelStatusProcessMessage(Global.InfoSavingInfo); });
                        // The saves short-circuit in order: database record, then label file, then
                        // manifest file. If the database save fails, nothing is written to disk.
                        // Any false result falls through to the single disk-error message below.
                        if (extensibilityHelper.SaveLabelToDatabase(expedition, shipmentResponse, feCustomer, expedition.Carrier.ShipType) && extensibilityHelper.SaveLabelToDisk(shipmentResponse, FolderLabels) && extensibilityHelper.SaveManifestToDisk(shipmentResponse, FolderLabels))
                        {
                            // Full path of the saved label, built from FolderLabels and the
                            // possibly renamed file name.
                            feCustomer.GenaratedShipment = System.IO.Path.Combine(FolderLabels, shipmentResponse.FileName);
                            // Holds the provider's tracking ID, not a URL built from it.
                            feCustomer.GenaratedShipmentTrackingLink = shipmentResponse.TrackingID;
                            if (!string.IsNullOrEmpty(shipmentResponse.ManifestFileName))
                            {
                                // Set only when the provider returned a manifest file name;
                                // otherwise it stays empty from the reset above.
                                feCustomer.GeneratedManifest = System.IO.Path.Combine(FolderLabels, shipmentResponse.ManifestFileName);
                            }

                            message = $"File generated with success: {feCustomer.GenaratedShipment}";
                            feCustomer.Errors = string.Empty;

                        }
                        else
                        {
                            // Records the failure both in the run summary and on the customer, so
                            // the caller can show errors per customer.
                            success = false;
                            message = Global.ErrorSavingLabelToDisk;
                            errorMessages.Add(message);
                            feCustomer.Errors = message;
                        }
                    }
                    else
                    {
                        success = false;
                        // Joins the provider's return messages with "; ", so ["A","B"] becomes "A;
                        // B".
                        message = shipmentResponse == null ? Global.ErrorGeneratingShipment : string.Join("; ", shipmentResponse?.ReturnMessages?.Select(s => s)?.ToArray());

                        errorMessages.Add(message);
                        feCustomer.Errors = $"{message}";
                    }
                });
            }
            catch (OperationCanceledException)
            {
                // Thread was cancelled.
                success = false;
                // Reached through ThrowIfCancellationRequested at the start of a customer loop.
                InvokeAction(() =>
                {
                    progressBarUserControl1.LabelStatusProcessMessage("Process cancelled.");
                });
            }
            catch (Exception ex)
            {
                success = false;
                // Logs the message, the inner exception's message and the stack trace together in
                // one line.
                string errorMessage = "ExecuteFunction Message: " + ex.Message + ". InnerException: " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + ". StackTrace: " + ex.StackTrace + ".";
                this.SmartApp.Logger.Error(errorMessage);
                InvokeAction(() =>
                {
                    progressBarUserControl1.LabelStatusProcessMessage(errorMessage);
                });
            }
            finally
            {
                // Exposes the outcome to the base class after every path, whether completed,
                // cancelled or faulted.
                Success = success;
                // Always starts with the provider-request error header, even on success, followed
                // by one line per failed customer.
                SuccessMessage = Global.ErrorShipProviderRequest + Environment.NewLine + string.Join(Environment.NewLine, errorMessages.ToArray());

                if (!success)
                {
                    InvokeAction(() => { progressBarUserControl1.LabelStatusProcessMessage("Occorreu um erro no processamento."); });
                }

                //Removemos as etiquetas guardadas temporariamente
                labelsToDelete.ForEach(fe =>
                {
                    try { System.IO.File.Delete(fe); }
                    catch (Exception) { }
                });

                this.InvokeAction(() =>
                {
                    // Forces the bar to full, because the per-document steps do not reach the
                    // maximum.
                    progressBarUserControl1.ProgressBarSetValue(ProgressBarMaximum);
                    progressBarUserControl1.LabelStatusProcessMessage("Processo terminado.");
                });

                this.InvokeAction(() =>
                {
                    // Raised last, after the final status updates, so listeners see the finished
                    // state.
                    this.RaiseProcessFinished();
                });
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlProgressBarGenerateShipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UserControlProgressBarGenerateShipment";
            this.Size = new System.Drawing.Size(618, 89);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
