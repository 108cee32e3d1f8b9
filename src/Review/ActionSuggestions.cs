/*
 * Lists the suggested actions (tblaction) of the current question, through the question source's
 * relation, so the user can add, edit and delete them. New rows get negative ids below every id
 * in the table, which save_review replaces with real ones. The review is saved when the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SolteRia.BLL;

namespace SolteRia.Review
{
    /// <summary>
    /// Stays a child list of the caller's questions source through the FK_tblquestion_tblaction
    /// relation, so it shows only the current question's actions and follows that source when it
    /// moves. Rows added through this relation get question_id from the current question, which is
    /// why btnAdd_Click sets none.
    /// </summary>
    public class ActionSuggestions : KryptonForm
    {
        private BusinessLogicLayer dataLayer;
        private BindingSource actionBindingSource;

        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonDataGridView dgvActions;
        private KryptonButton btnAdd;
        private KryptonButton btnDelete;
        private KryptonButton btnClose;

        public ActionSuggestions(ref BusinessLogicLayer dataIn, ref BindingSource questions)
        {
            dataLayer = dataIn;
            InitializeComponent();

            actionBindingSource = new BindingSource();
            actionBindingSource.DataSource = questions;
            actionBindingSource.DataMember = "FK_tblquestion_tblaction";
            dgvActions.DataSource = actionBindingSource;
        }

        /// <summary>The grid makes its columns again when the dialog is shown, so they are set here.</summary>
        private void ActionSuggestions_Load(object sender, EventArgs e)
        {
            // The string indexer gives null for a name the grid lacks, so each column named here
            // must exist in tblaction or the line throws.
            dgvActions.Columns["action_id"].Visible = false;
            dgvActions.Columns["question_id"].Visible = false;
            dgvActions.Columns["suggestion"].HeaderText = "Suggested action";
            dgvActions.Columns["suggestion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DataTable actions = dataLayer.reviewData.Tables["tblaction"];
            // Looks at all of tblaction, not just this question's rows, and skips Deleted rows,
            // whose values can't be read. Ids 3, 7 and 12 give 3, so the new id is min(3, 0) - 1 =
            // -1. With -1 and -2 already added it gives -3, and an empty table gives 0 and so -1.
            int newID = actions.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                               .Select(r => (int)r["action_id"]).DefaultIfEmpty(0).Min();
            DataRowView drow = (DataRowView)actionBindingSource.AddNew();
            drow["action_id"] = Math.Min(newID, 0) - 1;
            drow["suggestion"] = "New action";
            // Commits the new row to the table, so the next Add counts its id and picks one lower.
            actionBindingSource.EndEdit();
            // Position now points at the new row. BeginEdit(true) selects the cell's text, so
            // typing replaces "New action".
            dgvActions.CurrentCell = dgvActions.Rows[actionBindingSource.Position].Cells["suggestion"];
            dgvActions.BeginEdit(true);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (actionBindingSource.Current != null)
            {
                // The row leaves the grid only once the grid has stopped editing it.
                dgvActions.EndEdit();
                // Deletes the row. One added since the last save leaves the table, while a saved
                // one stays in it marked Deleted.
                actionBindingSource.RemoveCurrent();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close, the title bar's included. The grid's EndEdit first pushes a cell
        /// still being typed into its row, the binding source's EndEdit then commits that row, and
        /// only then is the review saved; in any other order the last typed text would miss the
        /// save.
        /// </summary>
        private void ActionSuggestions_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgvActions.EndEdit();
            actionBindingSource.EndEdit();
            dataLayer.saveReview();
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonPanel = new KryptonPanel();
            this.dgvActions = new KryptonDataGridView();
            this.btnAdd = new KryptonButton();
            this.btnDelete = new KryptonButton();
            this.btnClose = new KryptonButton();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.dgvActions);
            this.kryptonPanel.Controls.Add(this.btnAdd);
            this.kryptonPanel.Controls.Add(this.btnDelete);
            this.kryptonPanel.Controls.Add(this.btnClose);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new Size(420, 255);
            // 
            // dgvActions
            // 
            this.dgvActions.AllowUserToAddRows = false;
            this.dgvActions.AllowUserToDeleteRows = false;
            this.dgvActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvActions.Location = new Point(10, 10);
            this.dgvActions.MultiSelect = false;
            this.dgvActions.Name = "dgvActions";
            this.dgvActions.RowHeadersVisible = false;
            this.dgvActions.Size = new Size(400, 200);
            this.dgvActions.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdd.Location = new Point(10, 220);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(90, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Values.Text = "&Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Location = new Point(106, 220);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(90, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Values.Text = "&Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(320, 220);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Values.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // ActionSuggestions
            // 
            this.ClientSize = new Size(420, 255);
            this.Controls.Add(this.kryptonPanel);
            this.Name = "ActionSuggestions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Suggested Actions";
            this.FormClosing += new FormClosingEventHandler(this.ActionSuggestions_FormClosing);
            this.Load += new EventHandler(this.ActionSuggestions_Load);
            this.kryptonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
