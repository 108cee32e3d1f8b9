/*
 * Copies the current question and its guidelines into the question bank under the group the user
 * chooses, then saves the bank. The new rows leave their ids empty: save_questionBank numbers the
 * bank question and its rules, and links the rules to it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SolteRia.BLL;

namespace SolteRia.Review
{
    public class AddQuestionToBank : KryptonForm
    {
        private BusinessLogicLayer dataLayer;
        /// <summary>
        /// Its current question is the one copied, and every row the guidelines source lists
        /// becomes a bank rule.
        /// </summary>
        private BindingSource questionsBindingSource;
        private BindingSource guidelinesBindingSource;

        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonLabel lblQuestion;
        private KryptonLabel kryptonLabel1;
        private ComboBox cbGroup;
        private KryptonButton btnAdd;
        private KryptonButton btnCancel;

        public AddQuestionToBank(ref BusinessLogicLayer dataIn, ref BindingSource questions, ref BindingSource guidelines)
        {
            dataLayer = dataIn;
            questionsBindingSource = questions;
            guidelinesBindingSource = guidelines;
            InitializeComponent();

            // Needs a current question: with none, Current is null and reading quest throws.
            lblQuestion.Values.Text = ((DataRowView)questionsBindingSource.Current)["quest"].ToString();
            cbGroup.DisplayMember = "DisplayValue";
            // With ValueMember set to id, SelectedValue in btnAdd_Click is the chosen group's id
            // and not its row.
            cbGroup.ValueMember = "id";
            cbGroup.DataSource = dataLayer.questionData.Tables["lookup_questionBankGroup"];
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DataRowView question = (DataRowView)questionsBindingSource.Current;
            DataTable bank = dataLayer.questionData.Tables["tblquestionbank"];
            // NewRow fills the column defaults but leaves the row detached until Rows.Add.
            DataRow bankRow = bank.NewRow();
            bankRow["group_id"] = cbGroup.SelectedValue;
            bankRow["quest"] = question["quest"];
            bankRow["advice"] = question["advice"];
            bankRow["need"] = question["need"];
            bank.Rows.Add(bankRow);

            DataTable bankRules = dataLayer.questionData.Tables["tblquestionbankrule"];
            // Reads the guidelines in the order the source shows them and copies only rule number
            // and text. With no guidelines, only the bank question is added.
            for (int t = 0; t < guidelinesBindingSource.Count; t++)
            {
                DataRowView guideline = (DataRowView)guidelinesBindingSource[t];
                DataRow ruleRow = bankRules.NewRow();
                ruleRow["ruleno"] = guideline["ruleno"];
                ruleRow["rool"] = guideline["rool"];
                bankRules.Rows.Add(ruleRow);
            }
            // Saves and then closes. Cancel closes without adding or saving anything.
            dataLayer.saveQuestionBank();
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
            this.lblQuestion = new KryptonLabel();
            this.kryptonLabel1 = new KryptonLabel();
            this.cbGroup = new ComboBox();
            this.btnAdd = new KryptonButton();
            this.btnCancel = new KryptonButton();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.lblQuestion);
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.cbGroup);
            this.kryptonPanel.Controls.Add(this.btnAdd);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = false;
            this.lblQuestion.Location = new Point(10, 10);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new Size(360, 40);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(10, 63);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.Text = "Question bank group";
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGroup.Location = new Point(140, 60);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new Size(230, 21);
            this.cbGroup.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(184, 100);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(90, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Values.Text = "&Add to bank";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(280, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // AddQuestionToBank
            // 
            this.ClientSize = new Size(380, 135);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddQuestionToBank";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add question to the question bank";
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
