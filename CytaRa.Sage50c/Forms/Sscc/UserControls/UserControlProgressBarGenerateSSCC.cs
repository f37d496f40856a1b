/*
 * Regenerates SSCC labels for the document lines listed in DataTable and writes them back into the
 * Sage 50c sale documents, showing progress in a progress bar control. ExecuteFunction first
 * deletes the stored SSCCs of each distinct document line. It then turns every row into a Label
 * through PrepareLabel and stores it with UpdateSSCC. Finally it groups the collected labels by
 * document, strips earlier SSCC component lines, adds one component line per label and saves each
 * document. App and DataTable must be set before ExecuteFunction runs; a failure or cancellation
 * ends the run with Success false, and ProcessFinished is raised at the end of each run.
 */
using Newtonsoft.Json;
using SmartFramework.Core.Interfaces.BSO;
using SmartFramework.Sage50c.Extensions;
using SmartFramework.Sage50c.Views.UserControls;
using CytaRa.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Label = CytaRa.Models.Label;

namespace CytaRa.Sage50c.Forms.Sscc.UserControls
{
    public class UserControlProgressBarGenerateSSCC : UserControlProgressBarFinal
    {
        #region Constants & Readonly
        const string _messageSaveSscc = "A gravar SSCC.";
        const string _messageSsccDocumentRevert = "A reverter SSCC.";
        const string _messageSaveSsccRevert = "A reverter gravação SSCC.";
        /// <summary>
        /// These four column names together identify one detail line of a document; PrepareLabel
        /// and the delete step both read them.
        /// </summary>
        const string _columnDetailTransDocument = "ColumnDetailTransDocument";
        const string _columnDetailTransSerial = "ColumnDetailTransSerial";
        const string _columnDetailTransDocumentNumber = "ColumnDetailTransDocumentNumber";
        const string _columnDetailLineItemID = "Linha";
        #endregion constants & readonly 

        private System.ComponentModel.IContainer components;

        #region Properties

        /// <summary>
        /// Supplies the SmartSscc service and the settings holding the company SSCC prefix and the
        /// optional item ID used for the SSCC component lines.
        /// </summary>
        public App App { get; set; }
        /// <summary>
        /// Besides the detail-line columns, each row must have the type, item, description,
        /// quantity, price, ColumnDetailID and NumPalete columns, plus one column per GS1
        /// application identifier name.
        /// </summary>
        public DataTable DataTable { get; set; }

        #endregion Properties

        #region Constructors

        public UserControlProgressBarGenerateSSCC()
        {
            this.InitializeComponent();
        }
        #endregion constructors

        /// <summary>
        /// Builds a Label from one row; a missing column throws, and the exception reaches the
        /// catch in ExecuteFunction through the caller.
        /// </summary>
        Label PrepareLabel(DataRow fe)
        {
            // Numeric columns go through Convert, so a DBNull in any of them throws, except
            // NumPalete, which falls back to 1 pallet when empty.
            var label = new Label
            {
                TransDocument = fe[_columnDetailTransDocument].ToString(),
                TransSerial = fe[_columnDetailTransSerial].ToString(),
                TransDocNumber = Convert.ToDouble(fe[_columnDetailTransDocumentNumber]),
                LineItemID = Convert.ToDouble(fe[_columnDetailLineItemID]),
                CompanyPrefix = App.Settings?.Sscc?.Authentications?.SSCCPrefix,
                LabelType = (LabelType)Convert.ToInt16(fe["UX_SD_Ship_SSCC_Type_ID"]),
                ItemID = fe["Refª"].ToString(),
                Description = fe["Descrição"].ToString(),
                Quantity = Convert.ToDouble(fe["Quant."]),
                UnitPrice = Convert.ToDouble(fe["Preço Unit."]),
                TaxIncludedPrice = Convert.ToDouble(fe["Preço"]),
                Guid = fe["ColumnDetailID"].ToString(),
                NumPalete = fe["NumPalete"] == DBNull.Value ? 1 : Convert.ToInt32(fe["NumPalete"]),
            };
            // Copies one GS1 field per known application identifier, read from the row column
            // named after that identifier, so the label carries the GS1-00 value used later for
            // the component description.
            GS1ApplicationIdentifier.GetApplicationIdentifiers().ForEach(feApp => label.GS1Fields.Add(new GS1Fields { Name = feApp.Name, Value = fe[feApp.Name].ToString() }));

            return label;
        }

        public override void ExecuteFunction(CancellationToken cancellationToken)
        {
            var success = true;
            var listOfLabels = new List<Label>();

            try
            {
                // One step per row plus one extra step; with 3 rows the maximum is 4.
                ProgressBarMaximum = DataTable.Rows.Count + 1;

                InvokeAction(() =>
                {
                    progressBarUserControl1.ProgressBarSetMaximum(ProgressBarMaximum);
                    progressBarUserControl1.LabelStatusProcessMessage("Processo iniciado.");
                });

                var currentItem = 1;
                //Apagar SSCC
                InvokeAction(() =>
                {
                    // Anonymous types compare by value, so Distinct collapses rows of the same
                    // document line and DeleteSSCC runs once per line, clearing old SSCCs before
                    // the new ones are stored.
                    Enumerable.Cast<DataRow>(DataTable.Rows).Select(row => new { TransDoc = row.Field<string>(_columnDetailTransDocument), TransSerial = row.Field<string>(_columnDetailTransSerial), TransDocNumber = row.Field<string>(_columnDetailTransDocumentNumber), LineItemID = row.Field<string>(_columnDetailLineItemID) }).Distinct().ToList().ForEach(fe =>
                    {
                        App.SmartSscc.DeleteSSCC(fe.TransDoc, fe.TransSerial, Convert.ToDouble(fe.TransDocNumber), Convert.ToDouble(fe.LineItemID));
                    });

                    progressBarUserControl1.ProgressBarStepIncrement();
                });

                // The rows are snapshotted into a list; currentItem counts them from 1 for the
                // status text.
                Enumerable.Cast<DataRow>(DataTable.Rows).ToList().ForEach(fe =>
                {
                    // Checked once per row before its work starts, so on cancellation the rows
                    // already handled stay updated and no document is saved.
                    cancellationToken.ThrowIfCancellationRequested();

                    InvokeAction(() => progressBarUserControl1.LabelStatusProcessMessage(string.Format("A processar item {0} de {1}.", currentItem, DataTable.Rows.Count)));

                    //Prepare Label and Update on DB
                    InvokeAction(() =>
                    {
                        // Labels are collected in row order; the document phase below only uses
                        // labels that UpdateSSCC accepted without throwing.
                        var label = PrepareLabel(fe);
                        App.SmartSscc.UpdateSSCC(label);
                        listOfLabels.Add(label);
                    }); //Might throw exceptions catched below

                    InvokeAction(() => progressBarUserControl1.ProgressBarStepIncrement());

                    currentItem++;
                });
                InvokeAction(() =>
                {
                    progressBarUserControl1.LabelStatusProcessMessage(_messageSaveSscc);

                    //Grupo os Documentos
                    var groupDetailByDocuments = listOfLabels.GroupBy(item => new { item.TransDocument, item.TransSerial, item.TransDocNumber });
                    // Read without null checks, unlike the prefix in PrepareLabel, so missing
                    // settings throw here.
                    var itemToUse = App.Settings.Sscc.Authentications.ItemID;

                    //Adiciona SSCC, por documento
                    foreach (var document in groupDetailByDocuments)
                    {
                        #region Documento de Inventario
                        S50cSys22.DocumentTypeEnum docType = S50cSys22.DocumentTypeEnum.dcTypeSale;
                        bool getItemTransactionFirstOption = true;
                        bool getItemTransactionSecondOption = false;
                        // Every document is loaded as a sale document, using the serial, type and
                        // number from the group key.
                        S50cBO22.ItemTransaction doc = SmartApp.Engine.DSOCache.ItemTransactionProvider.GetItemTransaction(docType, document.Key.TransSerial, document.Key.TransDocument, document.Key.TransDocNumber, ref getItemTransactionFirstOption, ref getItemTransactionSecondOption);
                        var detailListofThisDocument = doc.Details.Cast<S50cBO22.ItemTransactionDetail>().ToList();

                        //Remove SSCC Linhas de detalhe previamente criadas pela CytaRa
                        detailListofThisDocument.ForEach(fe =>
                        {
                            var itemTransactionDetailsFound = detailListofThisDocument.Find(f => f.LineItemID == fe.LineItemID);

                            // Collects the indexes of components whose description contains
                            // "SSCC", which is the prefix the add step below writes.
                            var positionsToSearch = itemTransactionDetailsFound.ComponentList
                                            .Cast<S50cBO22.ItemTransactionDetail>()
                                            .Select((item, index) => new { item, index })
                                            .Where(x => x.item.Description.Contains("SSCC"))
                                            .Select(x => x.index).ToList();

                            // Removal runs from the highest index down so that each removal leaves
                            // the positions still to be removed unchanged.
                            for (int i = positionsToSearch.Count - 1; i >= 0; i--)
                            {
                                //Area de memória começa em 0
                                int pos = positionsToSearch[i] + 1;

                                // Remove takes a 1-based position, hence the +1 on the 0-based
                                // index.
                                itemTransactionDetailsFound.ComponentList.Remove(ref pos, true);
                            }
                        });

                        //Grupo Linhas detalhe do documento
                        var groupItemDetailByLineItemIDs = listOfLabels.GroupBy(item => new { item.LineItemID });

                        // Groups the labels of all documents by line ID; the filter on labels
                        // below keeps only the current document's labels, so a group with none
                        // does nothing here.
                        groupItemDetailByLineItemIDs.ToList().ForEach(documentItem =>
                        {
                            // Starts at 0 and becomes the highest sub-ID seen, so each new
                            // component gets the next free sub-ID.
                            var lineItemSubID = new short();

                            //Adiciono o SSCC como linha de componente da linha de detalhe
                            var componentListRecordSet = detailListofThisDocument.Where(w => w.LineItemID == documentItem.Key.LineItemID).ToList();
                            var itemTransactionDetailsFound = detailListofThisDocument.Find(f => f.LineItemID == documentItem.Key.LineItemID);

                            if (componentListRecordSet.Any())
                            {
                                // The highest sub-ID among the detail lines that carry this line
                                // ID.
                                lineItemSubID = (short)componentListRecordSet.Max(m => m.LineItemSubID);
                            }

                            var labels = listOfLabels.Where(w =>
                              w.TransDocument == document.Key.TransDocument
                              && w.TransSerial == document.Key.TransSerial
                              && w.TransDocNumber == document.Key.TransDocNumber
                              && w.LineItemID == documentItem.Key.LineItemID).ToList();

                            labels.ForEach(fe =>
                            {
                                // Each label becomes a copy of the detail line whose component
                                // list is replaced by an empty one before it is added as a
                                // component of that line.
                                var itemTransactionDetailsComponent = itemTransactionDetailsFound.Clone();

                                //Kill componentes e coloca SSCC é linha
                                //Vou matar o que existe para poder ter muitos SSCC numa linha apenas

                                itemTransactionDetailsComponent.ComponentList = new S50cBO22.ItemTransactionDetailListClass();

                                // Also counts the components left after removal and those added
                                // for earlier labels; for example, remaining sub-IDs 1 and 2 make
                                // the next labels get 3, then 4.
                                if (itemTransactionDetailsFound.HasComponents)
                                {
                                    lineItemSubID = Math.Max(lineItemSubID, itemTransactionDetailsFound.ComponentList
                                        .Cast<S50cBO22.ItemTransactionDetail>().Max(s => s.LineItemSubID));
                                }

                                // An empty configured item ID keeps the item of the copied line.
                                itemTransactionDetailsComponent.ItemID = String.IsNullOrEmpty(itemToUse) ? itemTransactionDetailsComponent.ItemID : itemToUse;
                                itemTransactionDetailsComponent.Quantity = fe.Quantity;
                                // The description becomes "SSCC - " followed by the GS1-00 value,
                                // or "SSCC - " alone when the label has no GS1-00 field.
                                itemTransactionDetailsComponent.Description = "SSCC - " + fe.GS1Fields.Cast<GS1Fields>().FirstOrDefault(fod => fod.Name == "GS1-00")?.Value;
                                itemTransactionDetailsComponent.LineItemSubID = ++lineItemSubID;

                                itemTransactionDetailsFound.ComponentList.Add(itemTransactionDetailsComponent);

                            });
                        });
                        // The document is saved once, after all of its lines have their new SSCC
                        // components.
                        SmartApp.Engine.DSOCache.ItemTransactionProvider.Save(doc, false, false, true, false, true, false, true, false);
                        #endregion
                    }
                });
                InvokeAction(() => progressBarUserControl1.ProgressBarStepIncrement());
            }
            catch (OperationCanceledException)
            {
                success = false;

                InvokeAction(() =>
                {
                    progressBarUserControl1.LabelStatusProcessMessage("Process cancelled.");
                });
            }
            catch (Exception ex)
            {
                success = false;
                // Logs the message, the inner exception message and the stack trace as one line.
                var errorMessage = "ExecuteFunction Message: " + ex.Message + ". InnerException: " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + ". StackTrace: " + ex.StackTrace + ".";
                SmartApp.Logger.Error(errorMessage);

                InvokeAction(() => progressBarUserControl1.LabelStatusProcessMessage(errorMessage));
                string nextSscc = string.Empty;
                // Looks up the next valid SSCC for the prefix to show the user; any failure of
                // this lookup is ignored and the message then omits it.
                try { nextSscc = App.SmartSscc.GetSyncedNextSSCC(App.Settings?.Sscc?.Authentications?.SSCCPrefix); } catch { }
                var userMessage = string.IsNullOrEmpty(nextSscc)
                                  ? "Erro ao gerar SSCC:\n" + ex.Message
                                  : "Erro ao gerar SSCC:\n" + ex.Message + "\n\nO próximo SSCC válido disponível é:\n" + nextSscc;
                InvokeAction(() => System.Windows.Forms.MessageBox.Show(userMessage, "Erro SSCC", MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            finally
            {
                // Success is set in every outcome, before the final status text and the
                // ProcessFinished event.
                Success = success;

                if (!success)
                {
                    //Caso exista um erro
                    InvokeAction(() => progressBarUserControl1.LabelStatusProcessMessage("Occorreu um erro no processamento."));
                }
                else
                {
                    InvokeAction(() =>
                    {
                        //Set progress bar to Maximum
                        progressBarUserControl1.ProgressBarSetValue(ProgressBarMaximum);
                        //Complete the sage progresss window update
                        progressBarUserControl1.LabelStatusProcessMessage("Processo terminado.");
                    });
                }

                // Raised after success and after failure, so listeners are notified either way.
                InvokeAction(() => RaiseProcessFinished());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlProgressBarGenerateSSCC";
            this.Size = new System.Drawing.Size(618, 89);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Class that stores the DataRow that was clicked
    /// </summary>
    public class UserRowEventArgs
    {
        /// <summary>
        /// Holds the given row unchanged in the read-only Value property.
        /// </summary>
        public UserRowEventArgs(DataRow value)
        {
            Value = value;
        }

        public DataRow Value { get; }
    }
}
