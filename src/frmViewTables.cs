/*
 * Shows a read-only grid of all rows of whichever inbound table is picked from a fixed list of
 * eleven names, queried through the Tran837X223A2 connection string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Tran837X223A2
{
    /// <summary>
    /// Shows the stored rows of one inbound table at a time, read-only.
    /// </summary>
    public class frmViewTables : Form
    {
        #region WindowsControle

        private System.Windows.Forms.ComboBox cboTables;
        private System.Windows.Forms.DataGridView dgvRows;

        /// <summary>
        /// Read when the form is built; a missing Tran837X223A2 entry makes the constructor throw
        /// NullReferenceException.
        /// </summary>
        private string sConnection = ConfigurationManager.ConnectionStrings["Tran837X223A2"].ConnectionString;

        public frmViewTables()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cboTables = new System.Windows.Forms.ComboBox();
            this.dgvRows = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // cboTables
            // 
            this.cboTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTables.Items.AddRange(new object[] {
            "InterchangeInbound",
            "FunctionalGroupInbound",
            "In_837X223_Header",
            "In_837X223_InfoSource",
            "In_837X223_Subscriber",
            "In_837X223_Dependent",
            "In_837X223_Claims",
            "In_837X223_Claims_HI",
            "In_837X223_OtherSubscriberInfo",
            "In_837X223_ServiceLine",
            "In_837X223_ServiceLineAdj"});
            this.cboTables.Location = new System.Drawing.Point(12, 12);
            this.cboTables.Name = "cboTables";
            this.cboTables.Size = new System.Drawing.Size(300, 21);
            this.cboTables.TabIndex = 0;
            this.cboTables.SelectedIndexChanged += new System.EventHandler(this.cboTables_SelectedIndexChanged);
            // 
            // dgvRows
            // 
            this.dgvRows.AllowUserToAddRows = false;
            this.dgvRows.AllowUserToDeleteRows = false;
            this.dgvRows.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvRows.Location = new System.Drawing.Point(12, 45);
            this.dgvRows.Name = "dgvRows";
            this.dgvRows.ReadOnly = true;
            this.dgvRows.Size = new System.Drawing.Size(776, 393);
            this.dgvRows.TabIndex = 1;
            // 
            // frmViewTables
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dgvRows);
            this.Controls.Add(this.cboTables);
            this.Name = "frmViewTables";
            this.Text = "View Tables";
            this.ResumeLayout(false);
        }

        #endregion

        #region ButtonEvents

        /// <summary>
        /// Reads every row of the chosen table into the grid.
        /// </summary>
        private void cboTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable oTable = new DataTable();
            // The list style allows only the listed names, which the brackets quote as one
            // identifier.
            using (SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM [" + cboTables.Text + "]", sConnection))
            {
                da.Fill(oTable);
            }
            dgvRows.DataSource = oTable;
        }

        #endregion
    }
}
