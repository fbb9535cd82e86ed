/*
 * Part of a Windows Forms window that turns X12 837 5010X223A2 EDI files into database rows.
 * InitializeComponent builds the controls and wires each button to its click handler. The text box
 * holds the current path. The "..." handler fills it and enables single-file translation, while
 * the folder handler uses it as the starting folder. Both translate handlers create a new
 * ediDocument for each file and pass it, with the path, to Proc_Translate_837X223_To_Database.
 * Other buttons open frmViewTables or empty the inbound tables through the form's oConnection and
 * sConnection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using Edidev.FrameworkEDIx64;

namespace Tran837X223A2
{
    public partial class TranslationForm : Form
    {
        #region WindowsControle

        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnTranslate;
        private System.Windows.Forms.TextBox txtEdiFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEdifile;
        private System.Windows.Forms.Button btnViewTables;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDelRec;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnTranFolder;

        /// <summary>
        /// Once the controls are built, Translate stays disabled until the "..." button puts a
        /// non-blank path in the text box.
        /// </summary>
        public TranslationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owned components are released only when disposing is true; the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout is suspended while properties are set, so the controls are laid out once at the
        /// end; label1 and label2 start with no text and zero width.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTranslate = new System.Windows.Forms.Button();
            this.txtEdiFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEdifile = new System.Windows.Forms.Button();
            this.btnViewTables = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDelRec = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnTranFolder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTranslate
            // 
            this.btnTranslate.Enabled = false;
            this.btnTranslate.Location = new System.Drawing.Point(87, 129);
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new System.Drawing.Size(130, 47);
            this.btnTranslate.TabIndex = 1;
            this.btnTranslate.Text = "Translate";
            this.btnTranslate.UseVisualStyleBackColor = true;
            this.btnTranslate.Click += new System.EventHandler(this.btnTranslate_Click);
            // 
            // txtEdiFile
            // 
            this.txtEdiFile.Location = new System.Drawing.Point(50, 61);
            this.txtEdiFile.Name = "txtEdiFile";
            this.txtEdiFile.Size = new System.Drawing.Size(673, 20);
            this.txtEdiFile.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 3;
            // 
            // btnEdifile
            // 
            this.btnEdifile.Location = new System.Drawing.Point(729, 59);
            this.btnEdifile.Name = "btnEdifile";
            this.btnEdifile.Size = new System.Drawing.Size(58, 23);
            this.btnEdifile.TabIndex = 4;
            this.btnEdifile.Text = "...";
            this.btnEdifile.UseVisualStyleBackColor = true;
            this.btnEdifile.Click += new System.EventHandler(this.btnEdifile_Click);
            // 
            // btnViewTables
            // 
            this.btnViewTables.Location = new System.Drawing.Point(416, 129);
            this.btnViewTables.Name = "btnViewTables";
            this.btnViewTables.Size = new System.Drawing.Size(121, 47);
            this.btnViewTables.TabIndex = 5;
            this.btnViewTables.Text = "View Tables";
            this.btnViewTables.UseVisualStyleBackColor = true;
            this.btnViewTables.Click += new System.EventHandler(this.btnViewTables_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 6;
            // 
            // btnDelRec
            // 
            this.btnDelRec.Location = new System.Drawing.Point(572, 129);
            this.btnDelRec.Name = "btnDelRec";
            this.btnDelRec.Size = new System.Drawing.Size(121, 47);
            this.btnDelRec.TabIndex = 8;
            this.btnDelRec.Text = "Delete Records";
            this.btnDelRec.UseVisualStyleBackColor = true;
            this.btnDelRec.Click += new System.EventHandler(this.btnDelRec_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "837 5010X223A2 EDI file:";
            //
            // btnTranFolder
            //
            this.btnTranFolder.Location = new System.Drawing.Point(254, 129);
            this.btnTranFolder.Name = "btnTranFolder";
            this.btnTranFolder.Size = new System.Drawing.Size(130, 47);
            this.btnTranFolder.TabIndex = 16;
            this.btnTranFolder.Text = "Translate from folder";
            this.btnTranFolder.UseVisualStyleBackColor = true;
            this.btnTranFolder.Click += new System.EventHandler(this.btnTranFolder_Click);
            // 
            // TranslationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 231);
            this.Controls.Add(this.btnTranFolder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDelRec);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnViewTables);
            this.Controls.Add(this.btnEdifile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEdiFile);
            this.Controls.Add(this.btnTranslate);
            this.Name = "frmTran837X223A2";
            this.Text = "Translates an X12 837 5010X223A2 EDI file into a SQL Database";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




        #region ButtonEvents

        private void btnEdifile_Click(object sender, EventArgs e)
        {
            OpenFileDialog oOpenFileDialog = new OpenFileDialog();
            oOpenFileDialog.Filter = "EDI Files|*.X12;*.edi;*.txt;*.dat";
            oOpenFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The dialog opens on the path already in the text box.
            oOpenFileDialog.FileName = txtEdiFile.Text;
            oOpenFileDialog.ShowDialog();
            // The dialog's result isn't checked, so whatever FileName holds after the dialog
            // closes is copied back.
            txtEdiFile.Text = oOpenFileDialog.FileName;

            // A non-blank path enables Translate and disables folder translation; a blank one
            // leaves both buttons as they were.
            if (txtEdiFile.Text.Trim().Length > 0)
            {
                btnTranslate.Enabled = true;
                btnTranFolder.Enabled = false;
            }
        }

        /// <summary>
        /// Translates the file named in the text box, then reports "Done".
        /// </summary>
        private void btnTranslate_Click(object sender, EventArgs e)
        {
            ediDocument oEdiDoc = new ediDocument();
            // The path is taken as typed, so an edited or empty text box is passed on unchanged.
            Proc_Translate_837X223_To_Database(ref oEdiDoc, txtEdiFile.Text);

            MessageBox.Show("Done");
        }

        /// <summary>
        /// Lets the user pick a folder, starting from the path in the text box, and translates
        /// each EDI file in it (the kinds the file dialog lists), then reports "Done". A cancelled
        /// dialog translates nothing.
        /// </summary>
        private void btnTranFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog oFolderBrowserDialog = new FolderBrowserDialog();
            oFolderBrowserDialog.SelectedPath = txtEdiFile.Text;
            if (oFolderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Only the top level of the folder is listed; subfolders are not searched.
            foreach (string sEdiPathFile in Directory.GetFiles(oFolderBrowserDialog.SelectedPath))
            {
                // The extension is upper-cased before the compare, so "claims.Dat" gives ".DAT"
                // and is translated.
                string sExtension = Path.GetExtension(sEdiPathFile).ToUpper();
                if (sExtension == ".X12" || sExtension == ".EDI" || sExtension == ".TXT" || sExtension == ".DAT")
                {
                    // Each file gets its own ediDocument instance.
                    ediDocument oEdiDoc = new ediDocument();
                    Proc_Translate_837X223_To_Database(ref oEdiDoc, sEdiPathFile);
                }
            }

            MessageBox.Show("Done");
        }

        /// <summary>
        /// The view window opens modelessly, so each click opens another one.
        /// </summary>
        private void btnViewTables_Click(object sender, EventArgs e)
        {
            frmViewTables oViewTables = new frmViewTables();
            oViewTables.Show();
        }

        /// <summary>
        /// Deletes every row from the detail tables first, then header, functional-group and
        /// interchange tables, one statement at a time with no transaction.
        /// </summary>
        private void btnDelRec_Click(object sender, EventArgs e)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            // Replaces the form's oConnection; Open runs before the try, so if it throws, the
            // finally block is skipped.
            oConnection = new SqlConnection(sConnection);
            oConnection.Open();
            // If any delete throws, the remaining ones are skipped and "Done" is not shown, but
            // tables already emptied stay empty; finally still closes the connection.
            try
            {
                String sCmd = "delete [In_837X223_ServiceLineAdj]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_ServiceLine]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_OtherSubscriberInfo]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_Claims_HI]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_Claims]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_Dependent]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_Subscriber]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_InfoSource]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [In_837X223_Header]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete[FunctionalGroupInbound]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();

                sCmd = "delete [InterchangeInbound]";
                da.DeleteCommand = new SqlCommand(sCmd, oConnection);
                da.DeleteCommand.ExecuteNonQuery();
            }
            finally
            {
                da.Dispose();
                oConnection.Close();
            }

            MessageBox.Show("Done");
        }

        #endregion

    }

}
