/*
 * Shows company-wide document transfer options as eleven checkboxes and stores each one as a
 * boolean in the database registry. A host calls LoadData once to fill the boxes from DBRegistry,
 * gets the panel through OptionPanel, and later calls SaveData. Each Load helper has a matching
 * Save helper that builds the same registry ID classes, reading with GetBoolean and writing
 * through NewValue and SetValue. The Modified handler raises a shared dirty flag, and SaveData
 * writes only when that flag is set.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Option
{
    using Misc = CYDETOR.TelroNex.RegistryID.Misc;
    using DocumentTransferControl = CYDETOR.TelroNex.RegistryID.DocumentTransferControl;
    public partial class FormOptionDocumentTransfer : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed to DBRegistry.Create, which each load and save helper calls
        /// to get its own registry object.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Dirty flag. Any CheckedChanged sets it, LoadData clears it, and SaveData checks it.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData run only once per form instance, so calling it again never overwrites the
        /// user's unsaved edits.
        /// </summary>
        private bool myLoaded = false;

        public FormOptionDocumentTransfer(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Always true, because every combination of checkbox states is accepted.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        public bool IsModified
        {
            get { return myModified; }
        }
        
        public void LoadData()
        {
            if (!myLoaded)
            {
                this.LoadDocumentTransferControl();
                this.LoadPaymentNoFollowCashSaleNo();
                this.LoadCopyNote();
                myLoaded = true;
                // Setting Checked in the loaders fires CheckedChanged, which calls Modified
                // whenever a stored value differs from the box's current state. Clearing the flag
                // here means only the user's own edits count as changes.
                myModified = false;
            }
        }

        /// <summary>
        /// Does nothing unless some box was toggled after loading. If even one was toggled, all
        /// eleven values are written, including the unchanged ones.
        /// </summary>
        public void SaveData()
        {
            if (myModified)
            {
                this.SaveDocumentTransferControl();
                this.SavePaymentNoFollowCashSaleNo();
                this.SaveCopyNote();
            }
        }

        /// <summary>
        /// The panel that holds every checkbox, including the group box.
        /// </summary>
        public Panel OptionPanel
        {
            get { return pnlMisc; }
        }

        /// <summary>
        /// Reads three DocumentTransferControl keys and two Misc keys. An unchecked box can mean a
        /// stored false or whatever GetBoolean returns for an unset key.
        /// </summary>
        private void LoadDocumentTransferControl()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new DocumentTransferControl.UseTransferedDocumentDate();
            ckEdtUseTransferredDocumentDate.Checked = dbReg.GetBoolean(regId);

            regId = new DocumentTransferControl.UseTransferedDODate();
            ckEdtUseTransferredDODate.Checked = dbReg.GetBoolean(regId);

            regId = new DocumentTransferControl.TransferDONoToInvoiceNo();
            ckEdtUseTransferDONoToInvoiceNo.Checked = dbReg.GetBoolean(regId);

            regId = new Misc.AutoUpdateCostInGR();
            ckEdtAutoUpdateCostInGR.Checked = dbReg.GetBoolean(regId);

            regId = new Misc.EnforceReturnedItemSalesLocationMatchInSerialNumber();
            ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Checked = dbReg.GetBoolean(regId);


        }
        
        /// <summary>
        /// Writes the same five keys read by LoadDocumentTransferControl. To add an option, update
        /// both methods and attach the new checkbox's CheckedChanged to Modified.
        /// </summary>
        private void SaveDocumentTransferControl()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new DocumentTransferControl.UseTransferedDocumentDate();
            regId.NewValue = ckEdtUseTransferredDocumentDate.Checked;
            dbReg.SetValue(regId);

            regId = new DocumentTransferControl.UseTransferedDODate();
            regId.NewValue = ckEdtUseTransferredDODate.Checked;
            dbReg.SetValue(regId);

            regId = new DocumentTransferControl.TransferDONoToInvoiceNo();
            regId.NewValue = ckEdtUseTransferDONoToInvoiceNo.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.AutoUpdateCostInGR();
            regId.NewValue = ckEdtAutoUpdateCostInGR.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.EnforceReturnedItemSalesLocationMatchInSerialNumber();
            regId.NewValue = ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Checked;
            dbReg.SetValue(regId);

        }

        /// <summary>
        /// Reads the four Misc keys about payment numbering into their checkboxes.
        /// </summary>
        private void LoadPaymentNoFollowCashSaleNo()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new Misc.CashSaleORNoFollowCSNo();
            ckEdtCashSaleORFollowCSNo.Checked = dbReg.GetBoolean(regId);

            regId = new Misc.InvoiceORNoFollowIVNo();
            ckEdtInvoiceORFollowIVNo.Checked = dbReg.GetBoolean(regId);

            regId = new Misc.CashPurchasePVNoFollowCPNo();
            ckEdtCashPurchasePVFollowCPNo.Checked = dbReg.GetBoolean(regId);

            regId = new Misc.PurhcaseInvoicePVNoFollowPINo();
            ckEdtPurchaseInvoicePVFollowPINo.Checked = dbReg.GetBoolean(regId);
        }

        /// <summary>
        /// Writes back the four keys read by LoadPaymentNoFollowCashSaleNo, using the same ID
        /// classes.
        /// </summary>
        private void SavePaymentNoFollowCashSaleNo()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new Misc.CashSaleORNoFollowCSNo();
            regId.NewValue = ckEdtCashSaleORFollowCSNo.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.InvoiceORNoFollowIVNo();
            regId.NewValue = ckEdtInvoiceORFollowIVNo.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.CashPurchasePVNoFollowCPNo();
            regId.NewValue = ckEdtCashPurchasePVFollowCPNo.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.PurhcaseInvoicePVNoFollowPINo();
            regId.NewValue = ckEdtPurchaseInvoicePVFollowPINo.Checked;
            dbReg.SetValue(regId);
        }

        /// <summary>
        /// Reads the two note-copy flags.
        /// </summary>
        private void LoadCopyNote()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new Misc.CopyDebtorNoteToDocumentNote();
            ckEdtCopyDebtorNoteToDocumentNote.Checked = dbReg.GetBoolean(regId);
            
            regId = new Misc.CopyCreditorNoteToDocumentNote();
            ckEdtCopyCreditorNoteToDocumentNote.Checked = dbReg.GetBoolean(regId);
        }

        /// <summary>
        /// Writes the two note-copy flags read by LoadCopyNote.
        /// </summary>
        private void SaveCopyNote()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regId;

            regId = new Misc.CopyDebtorNoteToDocumentNote();
            regId.NewValue = ckEdtCopyDebtorNoteToDocumentNote.Checked;
            dbReg.SetValue(regId);

            regId = new Misc.CopyCreditorNoteToDocumentNote();
            regId.NewValue = ckEdtCopyCreditorNoteToDocumentNote.Checked;
            dbReg.SetValue(regId);
        }

        /// <summary>
        /// Attached to the CheckedChanged event of all eleven checkboxes in InitializeComponent.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
