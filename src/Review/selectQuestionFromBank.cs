/*
 * Lists the question bank's questions of the chosen group and copies the one the user picks into
 * the current question: its texts, and its guidelines by rule number. A rule number the question
 * lacks is added as a new guideline with a negative id, which save_review replaces.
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
    public class selectQuestionFromBank : KryptonForm
    {
        private BusinessLogicLayer dataLayer;
        private BindingSource questionsBindingSource;
        private BindingSource guidelinesBindingSource;
        /// <summary>
        /// Filtered view of tblquestionbank that the list box shows; cbGroup_SelectedIndexChanged
        /// changes its filter.
        /// </summary>
        private DataView bankQuestions;

        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonLabel kryptonLabel1;
        private ComboBox cbGroup;
        private ListBox lbQuestions;
        private KryptonButton btnSelect;
        private KryptonButton btnCancel;

        public selectQuestionFromBank(ref BusinessLogicLayer dataIn, ref BindingSource questions, ref BindingSource guidelines)
        {
            dataLayer = dataIn;
            questionsBindingSource = questions;
            guidelinesBindingSource = guidelines;
            InitializeComponent();

            // Made before the combo is bound, because binding can raise SelectedIndexChanged and
            // the handler does nothing while this is null.
            bankQuestions = new DataView(dataLayer.questionData.Tables["tblquestionbank"]);
            // Until a group applies, only rows whose group_id is 0 are listed.
            bankQuestions.RowFilter = "group_id = 0";
            lbQuestions.DisplayMember = "quest";
            lbQuestions.ValueMember = "qbank_id";
            lbQuestions.DataSource = bankQuestions;
            cbGroup.DisplayMember = "DisplayValue";
            cbGroup.ValueMember = "id";
            cbGroup.DataSource = dataLayer.questionData.Tables["lookup_questionBankGroup"];
            // Applies the filter for the group the combo selects once binding is done.
            cbGroup_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only an Int32 value filters. Null (no selection) or a value of another type leaves
            // the last filter in place. Group id 4 gives "group_id = 4".
            if (bankQuestions != null && cbGroup.SelectedValue is int)
            {
                bankQuestions.RowFilter = "group_id = " + cbGroup.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Runs both for the button and for a double-click on the list.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            DataRowView bankQuestion = (DataRowView)lbQuestions.SelectedItem;
            if (bankQuestion == null)
            {
                // With an empty list nothing is selected, and the dialog stays open.
                return;
            }
            DataRowView question = (DataRowView)questionsBindingSource.Current;
            question["quest"] = bankQuestion["quest"];
            question["advice"] = bankQuestion["advice"];
            question["need"] = bankQuestion["need"];
            questionsBindingSource.EndEdit();

            DataTable rules = dataLayer.reviewData.Tables["tblrule"];
            foreach (DataRow bankRule in dataLayer.questionData.Tables["tblquestionbankrule"].Select("qbank_id = " + bankQuestion["qbank_id"]))
            {
                // Matches with boxed Equals, so both ruleno columns must hold the same type: Int32
                // 3 matches Int32 3 but not Int16 3. Only the guidelines in the caller's source
                // are searched.
                DataRowView guideline = guidelinesBindingSource.Cast<DataRowView>().FirstOrDefault(g => g["ruleno"].Equals(bankRule["ruleno"]));
                if (guideline == null)
                {
                    // Same numbering as in ActionSuggestions, over all of tblrule: ids 4 and 9
                    // give -1. The EndEdit below commits each new row, so a second new rule sees
                    // -1 and gets -2.
                    int newID = rules.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                                     .Select(r => (int)r["rule_id"]).DefaultIfEmpty(0).Min();
                    guideline = (DataRowView)guidelinesBindingSource.AddNew();
                    guideline["rule_id"] = Math.Min(newID, 0) - 1;
                    guideline["question_id"] = question["question_id"];
                    guideline["ruleno"] = bankRule["ruleno"];
                }
                // Guidelines whose rule number the bank question lacks are left as they are.
                guideline["rool"] = bankRule["rool"];
                guidelinesBindingSource.EndEdit();
            }
            // Nothing is saved here; the edits stay in reviewData.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.kryptonLabel1 = new KryptonLabel();
            this.cbGroup = new ComboBox();
            this.lbQuestions = new ListBox();
            this.btnSelect = new KryptonButton();
            this.btnCancel = new KryptonButton();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.cbGroup);
            this.kryptonPanel.Controls.Add(this.lbQuestions);
            this.kryptonPanel.Controls.Add(this.btnSelect);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(10, 13);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.Text = "Question bank group";
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGroup.Location = new Point(140, 10);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new Size(270, 21);
            this.cbGroup.TabIndex = 0;
            this.cbGroup.SelectedIndexChanged += new EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // lbQuestions
            // 
            this.lbQuestions.Location = new Point(10, 40);
            this.lbQuestions.Name = "lbQuestions";
            this.lbQuestions.Size = new Size(400, 160);
            this.lbQuestions.TabIndex = 1;
            this.lbQuestions.DoubleClick += new EventHandler(this.btnSelect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(224, 210);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(90, 25);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Values.Text = "&Use question";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(320, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // selectQuestionFromBank
            // 
            this.ClientSize = new Size(420, 245);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectQuestionFromBank";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a question from the question bank";
            this.kryptonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
