/*
 * Shows a dialog for a new question set whose four inputs are bound to one new row in an empty
 * table, which the data layer supplies when the form loads. Typing writes straight into that row.
 * Pressing create checks the text boxes in turn, commits the pending edit and passes the whole
 * table to the data layer to save. The copy path instead opens a separate dialog and counts a
 * selection there as a creation. Both successful paths set the created flag before closing, so
 * reviewCreated reads true only after a save or a copy.
 */
namespace SolteRia.Dialogues.New
{
    using SolteRia.BLL;
    using ComponentFactory.Krypton.Toolkit;
    using SearchableControls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The NewReviewscreen.
    /// </summary>
    public class NewReviewscreen : KryptonForm
    {
        /// <summary>
        /// The Components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The kryptonManager.
        /// </summary>
        private KryptonManager kryptonManager;

        /// <summary>
        /// The kryptonSplitContainer1.
        /// </summary>
        private KryptonSplitContainer kryptonSplitContainer1;

        /// <summary>
        /// The btnCancel.
        /// </summary>
        private KryptonButton btnCancel;

        /// <summary>
        /// The btnCreate.
        /// </summary>
        private KryptonButton btnCreate;

        /// <summary>
        /// The kryptonLabel4.
        /// </summary>
        private KryptonLabel kryptonLabel4;

        /// <summary>
        /// The kryptonLabel3.
        /// </summary>
        private KryptonLabel kryptonLabel3;

        /// <summary>
        /// The kryptonLabel2.
        /// </summary>
        private KryptonLabel kryptonLabel2;

        /// <summary>
        /// The kryptonLabel1.
        /// </summary>
        private KryptonLabel kryptonLabel1;

        /// <summary>
        /// The tbQSdesc.
        /// </summary>
        private SearchableRichTextBox tbQSdesc;

        /// <summary>
        /// The tbCutoff.
        /// </summary>
        private SearchableTextBox tbCutoff;

        /// <summary>
        /// The tbScoringRange.
        /// </summary>
        private SearchableTextBox tbScoringRange;

        /// <summary>
        /// The tbReviewName.
        /// </summary>
        private SearchableTextBox tbReviewName;

        /// <summary>
        /// The btnCopy.
        /// </summary>
        private KryptonButton btnCopy;

        /// <summary>
        /// The cbActive.
        /// </summary>
        private KryptonCheckBox cbActive;

        /// <summary>
        /// Defines the _isCreated.
        /// </summary>
        private bool _isCreated;

        /// <summary>
        /// Defines the dataLayer.
        /// </summary>
        private BusinessLogicLayer dataLayer;

        /// <summary>
        /// Defines the newQSBindingSource.
        /// </summary>
        private BindingSource newQSBindingSource;

        /// <summary>
        /// Defines the newQSrow.
        /// </summary>
        private DataRow newQSrow;

        /// <summary>
        /// Defines the tblQS.
        /// </summary>
        private DataTable tblQS;

        /// <summary>
        /// The Dispose.
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the components it was given during initialization, such as the
            // KryptonManager, so they are released together with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager ComponentResourceManager = new ComponentResourceManager(typeof(NewReviewscreen));
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonSplitContainer1 = new KryptonSplitContainer();
            this.cbActive = new KryptonCheckBox();
            this.btnCopy = new KryptonButton();
            this.tbCutoff = new SearchableTextBox();
            this.tbScoringRange = new SearchableTextBox();
            this.tbReviewName = new SearchableTextBox();
            this.tbQSdesc = new SearchableRichTextBox();
            this.kryptonLabel4 = new KryptonLabel();
            this.kryptonLabel3 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonLabel1 = new KryptonLabel();
            this.btnCancel = new KryptonButton();
            this.btnCreate = new KryptonButton();
            this.kryptonSplitContainer1.BeginInit();
            this.kryptonSplitContainer1.Panel1.BeginInit();
            this.kryptonSplitContainer1.Panel1.SuspendLayout();
            this.kryptonSplitContainer1.Panel2.BeginInit();
            this.kryptonSplitContainer1.Panel2.SuspendLayout();
            this.kryptonSplitContainer1.SuspendLayout();
            this.cbActive.BeginInit();
            this.btnCopy.BeginInit();
            this.kryptonLabel4.BeginInit();
            this.kryptonLabel3.BeginInit();
            this.kryptonLabel2.BeginInit();
            this.kryptonLabel1.BeginInit();
            this.btnCancel.BeginInit();
            this.btnCreate.BeginInit();
            this.SuspendLayout();
            //
            // kryptonSplitContainer1
            //
            this.kryptonSplitContainer1.Cursor = Cursors.Default;
            this.kryptonSplitContainer1.Dock = DockStyle.Fill;
            this.kryptonSplitContainer1.FixedPanel = FixedPanel.Panel2;
            this.kryptonSplitContainer1.IsSplitterFixed = true;
            this.kryptonSplitContainer1.Location = new Point(0, 0);
            this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            this.kryptonSplitContainer1.Orientation = Orientation.Horizontal;
            //
            // kryptonSplitContainer1.Panel1
            //
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.cbActive);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.btnCopy);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.tbCutoff);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.tbScoringRange);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.tbReviewName);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.tbQSdesc);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel4);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel3);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel2);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel1);
            this.kryptonSplitContainer1.Panel1.Paint += new PaintEventHandler(this.kryptonSplitContainer1_Panel1_Paint);
            //
            // kryptonSplitContainer1.Panel2
            //
            this.kryptonSplitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.kryptonSplitContainer1.Panel2.Controls.Add(this.btnCreate);
            this.kryptonSplitContainer1.Size = new Size(420, 276);
            this.kryptonSplitContainer1.SplitterDistance = 236;
            this.kryptonSplitContainer1.TabIndex = 0;
            //
            // cbActive
            //
            this.cbActive.Checked = false;
            this.cbActive.CheckState = CheckState.Unchecked;
            this.cbActive.Location = new Point(354, 210);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new Size(54, 19);
            this.cbActive.TabIndex = 6;
            this.cbActive.Text = "Active";
            this.cbActive.Values.ExtraText = "";
            this.cbActive.Values.Image = null;
            this.cbActive.Values.Text = "Active";
            this.cbActive.Visible = false;
            //
            // btnCopy
            //
            this.btnCopy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCopy.Location = new Point(214, 179);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(195, 25);
            this.btnCopy.TabIndex = 5;
            this.btnCopy.Text = "Copy existing question set";
            this.btnCopy.Values.ExtraText = "";
            this.btnCopy.Values.Image = null;
            this.btnCopy.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCopy.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCopy.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCopy.Values.Text = "Copy existing question set";
            this.btnCopy.Visible = false;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            //
            // tbCutoff
            //
            this.tbCutoff.Location = new Point(141, 153);
            this.tbCutoff.Name = "tbCutoff";
            this.tbCutoff.Size = new Size(25, 20);
            this.tbCutoff.TabIndex = 3;
            //
            // tbScoringRange
            //
            this.tbScoringRange.Location = new Point(141, 128);
            this.tbScoringRange.Name = "tbScoringRange";
            this.tbScoringRange.Size = new Size(25, 20);
            this.tbScoringRange.TabIndex = 2;
            //
            // tbReviewName
            //
            this.tbReviewName.Location = new Point(141, 39);
            this.tbReviewName.Name = "tbReviewName";
            this.tbReviewName.Size = new Size(268, 20);
            this.tbReviewName.TabIndex = 0;
            //
            // tbQSdesc
            //
            this.tbQSdesc.Location = new Point(141, 65);
            this.tbQSdesc.Name = "tbQSdesc";
            this.tbQSdesc.Size = new Size(268, 56);
            this.tbQSdesc.TabIndex = 1;
            this.tbQSdesc.Text = "";
            //
            // kryptonLabel4
            //
            this.kryptonLabel4.Location = new Point(61, 154);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new Size(74, 19);
            this.kryptonLabel4.TabIndex = 3;
            this.kryptonLabel4.Text = "Cut off score";
            this.kryptonLabel4.Values.ExtraText = "";
            this.kryptonLabel4.Values.Image = null;
            this.kryptonLabel4.Values.Text = "Cut off score";
            //
            // kryptonLabel3
            //
            this.kryptonLabel3.Location = new Point(30, 129);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new Size(105, 19);
            this.kryptonLabel3.TabIndex = 2;
            this.kryptonLabel3.Text = "Scoring range: 1 to";
            this.kryptonLabel3.Values.ExtraText = "";
            this.kryptonLabel3.Values.Image = null;
            this.kryptonLabel3.Values.Text = "Scoring range: 1 to";
            //
            // kryptonLabel2
            //
            this.kryptonLabel2.Location = new Point(3, 65);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new Size(132, 19);
            this.kryptonLabel2.TabIndex = 1;
            this.kryptonLabel2.Text = "Question set description";
            this.kryptonLabel2.Values.ExtraText = "";
            this.kryptonLabel2.Values.Image = null;
            this.kryptonLabel2.Values.Text = "Question set description";
            //
            // kryptonLabel1
            //
            this.kryptonLabel1.Location = new Point(37, 39);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(95, 19);
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Text = "Question set title";
            this.kryptonLabel1.Values.ExtraText = "";
            this.kryptonLabel1.Values.Image = null;
            this.kryptonLabel1.Values.Text = "Question set title";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new Point(199, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Values.ExtraText = "";
            this.btnCancel.Values.Image = null;
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // btnCreate
            //
            this.btnCreate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCreate.Location = new Point(295, 3);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(122, 25);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create Question set";
            this.btnCreate.Values.ExtraText = "";
            this.btnCreate.Values.Image = null;
            this.btnCreate.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCreate.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCreate.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCreate.Values.Text = "Create Question set";
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            //
            // NewReviewscreen
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 276);
            this.Controls.Add(this.kryptonSplitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)ComponentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewReviewscreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Create question set";
            this.Load += new EventHandler(this.NewReviewscreen_Load);
            this.kryptonSplitContainer1.Panel1.EndInit();
            this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel1.PerformLayout();
            this.kryptonSplitContainer1.Panel2.EndInit();
            this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
            this.kryptonSplitContainer1.EndInit();
            this.kryptonSplitContainer1.ResumeLayout(false);
            this.cbActive.EndInit();
            this.btnCopy.EndInit();
            this.kryptonLabel4.EndInit();
            this.kryptonLabel3.EndInit();
            this.kryptonLabel2.EndInit();
            this.kryptonLabel1.EndInit();
            this.btnCancel.EndInit();
            this.btnCreate.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets a value indicating whether reviewCreated.
        /// </summary>
        public bool reviewCreated
        {
            // Reads and writes the same flag that the create and copy handlers set and that Load
            // resets to false.
            get
            {
                return _isCreated;
            }
            set
            {
                _isCreated = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewReviewscreen"/> class.
        /// </summary>
        public NewReviewscreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewReviewscreen"/> class.
        /// </summary>
        /// <param name="dataIn">The dataIn<see cref="BusinessLogicLayer"/>.</param>
        public NewReviewscreen(ref BusinessLogicLayer dataIn)
        {
            // Builds the controls first; the data layer is used only once Load runs.
            InitializeComponent();
            dataLayer = dataIn;
        }

        /// <summary>
        /// The btnCancel_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The btnCopy_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // dataLayer is passed by reference, so the copy dialog shares this form's field and
            // not just its current value.
            CopyReviewScreen copyReviewScreen = new Dialogues.New.CopyReviewScreen(ref dataLayer);
            copyReviewScreen.ShowDialog();
            // A selection in the copy dialog counts as a completed creation, so this form closes
            // without saving its own row.
            if (copyReviewScreen.reviewSelected)
            {
                _isCreated = true;
                Close();
            }
        }

        /// <summary>
        /// The btnCreate_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Validation reads the text boxes rather than the bound row. The checks run from
            // cheapest to costliest, so the data layer is queried only once the input is complete
            // and well formed.
            if (string.IsNullOrEmpty(tbReviewName.Text) || string.IsNullOrEmpty(tbScoringRange.Text) || string.IsNullOrEmpty(tbCutoff.Text))
            {
                MessageBox.Show("reviewname, range or cutoff not entered");
                return;
            }
            int cutoff;
            int scoringRange;
            // Both values must parse as whole numbers; text such as "7.5" or "ten" fails here.
            if (!int.TryParse(tbCutoff.Text, out cutoff) || !int.TryParse(tbScoringRange.Text, out scoringRange))
            {
                MessageBox.Show("Scoring range and cutoff must be whole numbers");
                return;
            }
            // The range label reads "1 to", so scoringRange is the top score. Cutoff 5 with range
            // 5 is rejected, while cutoff 4 with range 5 passes.
            if (cutoff >= scoringRange)
            {
                MessageBox.Show("Cutoff must be less than the scoring range");
                return;
            }
            // The title is checked against saved sets only after the numeric checks pass; a
            // duplicate title stops the save with the row left as entered.
            if (dataLayer.checkReviewExists(tbReviewName.Text) == true)
            {
                MessageBox.Show("review exists");
                return;
            }
            // Commits any edit the binding source still holds, so the row carries the latest
            // values before the table is saved.
            newQSBindingSource.EndEdit();
            // Sends the whole table, which holds only the single row added in Load.
            dataLayer.newReview(tblQS);
            // Set only after newReview returns; if it throws, the flag stays false and the form
            // stays open.
            _isCreated = true;
            Close();
        }

        /// <summary>
        /// The kryptonSplitContainer1_Panel1_Paint.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="PaintEventArgs"/>.</param>
        private void kryptonSplitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The NewReviewscreen_Load.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void NewReviewscreen_Load(object sender, EventArgs e)
        {
            // Clears the flag on every load, so a reused form starts out as not created.
            _isCreated = false;
            // The WHERE 1=0 condition matches no rows, so this returns an empty table that carries
            // the columns of TBLQS.
            tblQS = dataLayer.get_table("tblQS", "SELECT * FROM TBLQS WHERE 1=0");
            newQSrow = tblQS.NewRow();
            // Defaults are set before binding, so the bound checkbox shows active as checked from
            // the start.
            newQSrow["active"] = true;
            newQSrow["protect"] = false;
            // The row must be in the table before binding, so the binding source has a current
            // item at position 0.
            tblQS.Rows.Add(newQSrow);

            newQSBindingSource = new System.Windows.Forms.BindingSource();
            newQSBindingSource.DataSource = tblQS;

            // Puts the current item on the single new row, which is the one all the bindings below
            // edit.
            newQSBindingSource.MoveFirst();
            // OnPropertyChanged pushes each change into the row as it happens instead of waiting
            // for the control to lose focus.
            tbReviewName.DataBindings.Add("Text", newQSBindingSource, "qsdes", true, DataSourceUpdateMode.OnPropertyChanged);
            tbQSdesc.DataBindings.Add("Text", newQSBindingSource, "qsdesl", true, DataSourceUpdateMode.OnPropertyChanged);
            tbScoringRange.DataBindings.Add("Text", newQSBindingSource, "sscr", true, DataSourceUpdateMode.OnPropertyChanged);
            tbCutoff.DataBindings.Add("Text", newQSBindingSource, "cuto", true, DataSourceUpdateMode.OnPropertyChanged);
            // cbActive is bound here even though the designer hides it, so the row keeps the
            // default set above unless the box is shown and changed.
            cbActive.DataBindings.Add("Checked", newQSBindingSource, "active", true, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
