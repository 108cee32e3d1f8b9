using SolteRia.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SolteRia.Review
{
    partial class Review_screen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Review_screen));
            kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            rtbChecklist = new SearchableControls.SearchableRichTextBox();
            kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lblQuestion = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            btnActionSuggestions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            tvQSoverview = new System.Windows.Forms.TreeView();
            ilTreeViewImages = new System.Windows.Forms.ImageList(components);
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbtnAddArea = new System.Windows.Forms.ToolStripButton();
            tsbtnAddCategory = new System.Windows.Forms.ToolStripButton();
            tsbtnAddQuestion = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsbtnProperties = new System.Windows.Forms.ToolStripButton();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            addAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            dgvQuestionGuidelines = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            scMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            kryptonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btnAddToBank = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btnQuestBank = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            cbRole = new System.Windows.Forms.ComboBox();
            rtbNeedTo = new SearchableControls.SearchableRichTextBox();
            kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            rtbQuestionText = new SearchableControls.SearchableRichTextBox();
            spellChecker = new NetSpell.SpellChecker.Spelling(components);
            spellCheckDictionary = new NetSpell.SpellChecker.Dictionary.WordDictionary(components);
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblQuestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnActionSuggestions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup3.Panel)).BeginInit();
            kryptonHeaderGroup3.Panel.SuspendLayout();
            kryptonHeaderGroup3.SuspendLayout();
            toolStrip1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvQuestionGuidelines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scMain.Panel1).BeginInit();
            scMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scMain.Panel2).BeginInit();
            scMain.Panel2.SuspendLayout();
            scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup1.Panel)).BeginInit();
            kryptonHeaderGroup1.Panel.SuspendLayout();
            kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonPanel1)).BeginInit();
            kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnAddToBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnQuestBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel3)).BeginInit();
            SuspendLayout();
            // 
            // kryptonLabel4
            // 
            kryptonLabel4.Location = new System.Drawing.Point(5, 338);
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.Size = new System.Drawing.Size(64, 16);
            kryptonLabel4.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            kryptonLabel4.TabIndex = 17;
            kryptonLabel4.Text = "Guidelines";
            kryptonLabel4.Values.ExtraText = "";
            kryptonLabel4.Values.Image = null;
            kryptonLabel4.Values.Text = "Guidelines";
            // 
            // rtbChecklist
            // 
            rtbChecklist.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtbChecklist.Location = new System.Drawing.Point(5, 132);
            rtbChecklist.Name = "rtbChecklist";
            rtbChecklist.Size = new System.Drawing.Size(429, 84);
            rtbChecklist.TabIndex = 2;
            rtbChecklist.Text = "";
            rtbChecklist.checkSpelling += checkSpelling;
            // 
            // kryptonLabel2
            // 
            kryptonLabel2.Location = new System.Drawing.Point(5, 110);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Size = new System.Drawing.Size(56, 16);
            kryptonLabel2.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            kryptonLabel2.TabIndex = 14;
            kryptonLabel2.Text = "Checklist";
            kryptonLabel2.Values.ExtraText = "";
            kryptonLabel2.Values.Image = null;
            kryptonLabel2.Values.Text = "Checklist";
            // 
            // lblQuestion
            // 
            lblQuestion.Location = new System.Drawing.Point(5, 25);
            lblQuestion.Name = "lblQuestion";
            lblQuestion.Size = new System.Drawing.Size(56, 16);
            lblQuestion.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblQuestion.TabIndex = 9;
            lblQuestion.Text = "Question";
            lblQuestion.Values.ExtraText = "";
            lblQuestion.Values.Image = null;
            lblQuestion.Values.Text = "Question";
            // 
            // btnActionSuggestions
            // 
            btnActionSuggestions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnActionSuggestions.Location = new System.Drawing.Point(280, 490);
            btnActionSuggestions.Name = "btnActionSuggestions";
            btnActionSuggestions.Size = new System.Drawing.Size(154, 64);
            btnActionSuggestions.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnActionSuggestions.TabIndex = 9;
            btnActionSuggestions.Text = "Suggested Actions";
            btnActionSuggestions.Values.ExtraText = "";
            btnActionSuggestions.Values.Image = Resources.actions;
            btnActionSuggestions.Values.ImageStates.ImageCheckedNormal = null;
            btnActionSuggestions.Values.ImageStates.ImageCheckedPressed = null;
            btnActionSuggestions.Values.ImageStates.ImageCheckedTracking = null;
            btnActionSuggestions.Values.Text = "Suggested Actions";
            btnActionSuggestions.Click += btnActionSuggestions_Click;
            // 
            // kryptonHeaderGroup3
            // 
            kryptonHeaderGroup3.Dock = System.Windows.Forms.DockStyle.Fill;
            kryptonHeaderGroup3.HeaderVisibleSecondary = false;
            kryptonHeaderGroup3.Location = new System.Drawing.Point(0, 0);
            kryptonHeaderGroup3.Name = "kryptonHeaderGroup3";
            // 
            // kryptonHeaderGroup3.Panel
            // 
            kryptonHeaderGroup3.Panel.Controls.Add(tvQSoverview);
            kryptonHeaderGroup3.Panel.Controls.Add(toolStrip1);
            kryptonHeaderGroup3.Size = new System.Drawing.Size(375, 586);
            kryptonHeaderGroup3.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            kryptonHeaderGroup3.TabIndex = 0;
            kryptonHeaderGroup3.Text = "Question set overview";
            // 
            // kryptonHeaderGroup3.ValuesPrimary
            // 
            kryptonHeaderGroup3.ValuesPrimary.Description = "";
            kryptonHeaderGroup3.ValuesPrimary.Heading = "Question set overview";
            kryptonHeaderGroup3.ValuesPrimary.Image = null;
            // 
            // kryptonHeaderGroup3.ValuesSecondary
            // 
            kryptonHeaderGroup3.ValuesSecondary.Description = "";
            kryptonHeaderGroup3.ValuesSecondary.Heading = "Description";
            kryptonHeaderGroup3.ValuesSecondary.Image = null;
            // 
            // tvQSoverview
            // 
            tvQSoverview.AllowDrop = true;
            tvQSoverview.Dock = System.Windows.Forms.DockStyle.Fill;
            tvQSoverview.FullRowSelect = true;
            tvQSoverview.HideSelection = false;
            tvQSoverview.ImageIndex = 0;
            tvQSoverview.ImageList = ilTreeViewImages;
            tvQSoverview.Location = new System.Drawing.Point(0, 25);
            tvQSoverview.Name = "tvQSoverview";
            tvQSoverview.SelectedImageIndex = 0;
            tvQSoverview.ShowPlusMinus = false;
            tvQSoverview.Size = new System.Drawing.Size(373, 532);
            tvQSoverview.TabIndex = 1;
            tvQSoverview.NodeMouseDoubleClick += tvQSoverview_NodeMouseDoubleClick;
            tvQSoverview.AfterLabelEdit += tvQSoverview_AfterLabelEdit;
            tvQSoverview.BeforeCollapse += tvQSoverview_BeforeCollapse;
            tvQSoverview.MouseUp += tvQSoverview_MouseUp;
            tvQSoverview.DragDrop += tvQSoverview_DragDrop;
            tvQSoverview.AfterSelect += tvQSoverview_AfterSelect;
            tvQSoverview.MouseMove += tvQSoverview_MouseMove;
            tvQSoverview.MouseDown += tvQSoverview_MouseDown;
            tvQSoverview.DragOver += tvQSoverview_DragOver;
            // 
            // ilTreeViewImages
            // 
            ilTreeViewImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ilTreeViewImages.ImageStream");
            ilTreeViewImages.TransparentColor = System.Drawing.Color.Transparent;
            ilTreeViewImages.Images.SetKeyName(0, "QSB_Area.png");
            ilTreeViewImages.Images.SetKeyName(1, "QSB_Category.png");
            ilTreeViewImages.Images.SetKeyName(2, "QSB_Question.png");
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbtnAddArea, tsbtnAddCategory, tsbtnAddQuestion, toolStripSeparator1, tsbtnDelete, toolStripSeparator2, tsbtnProperties });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(373, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnAddArea
            // 
            tsbtnAddArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnAddArea.Image = Resources.QSB_Area;
            tsbtnAddArea.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbtnAddArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnAddArea.Name = "tsbtnAddArea";
            tsbtnAddArea.Size = new System.Drawing.Size(23, 22);
            tsbtnAddArea.Text = "tsbtnAddArea";
            tsbtnAddArea.ToolTipText = "Add Area";
            tsbtnAddArea.Click += addAreaToolStripMenuItem_Click;
            // 
            // tsbtnAddCategory
            // 
            tsbtnAddCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnAddCategory.Image = Resources.QSB_Category;
            tsbtnAddCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnAddCategory.Name = "tsbtnAddCategory";
            tsbtnAddCategory.Size = new System.Drawing.Size(23, 22);
            tsbtnAddCategory.Text = "tsbtnAddCategory";
            tsbtnAddCategory.ToolTipText = "Add Category";
            tsbtnAddCategory.Click += addCategoryToolStripMenuItem_Click;
            // 
            // tsbtnAddQuestion
            // 
            tsbtnAddQuestion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnAddQuestion.Image = Resources.QSB_Question;
            tsbtnAddQuestion.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnAddQuestion.Name = "tsbtnAddQuestion";
            tsbtnAddQuestion.Size = new System.Drawing.Size(23, 22);
            tsbtnAddQuestion.Text = "tsbtnAddQuestion";
            tsbtnAddQuestion.ToolTipText = "Add Question";
            tsbtnAddQuestion.Click += selectQuestionFromBankionToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnDelete
            // 
            tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnDelete.Margin = new System.Windows.Forms.Padding(20, 1, 20, 2);
            tsbtnDelete.Name = "tsbtnDelete";
            tsbtnDelete.Size = new System.Drawing.Size(23, 22);
            tsbtnDelete.Text = "tsbtnDelete";
            tsbtnDelete.ToolTipText = "Delete Selected";
            tsbtnDelete.Click += deleteToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnProperties
            // 
            tsbtnProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnProperties.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnProperties.Image")));
            tsbtnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnProperties.Name = "tsbtnProperties";
            tsbtnProperties.Size = new System.Drawing.Size(23, 22);
            tsbtnProperties.Text = "toolStripButton1";
            tsbtnProperties.ToolTipText = "Question set properties";
            tsbtnProperties.Click += tsbtnProperties_Click;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addAreaToolStripMenuItem, addCategoryToolStripMenuItem, addQuestionToolStripMenuItem, editToolStripMenuItem, deleteToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(154, 114);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;
            // 
            // addAreaToolStripMenuItem
            // 
            addAreaToolStripMenuItem.Name = "addAreaToolStripMenuItem";
            addAreaToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            addAreaToolStripMenuItem.Text = "Add Area";
            addAreaToolStripMenuItem.Click += addAreaToolStripMenuItem_Click;
            // 
            // addCategoryToolStripMenuItem
            // 
            addCategoryToolStripMenuItem.Name = "addCategoryToolStripMenuItem";
            addCategoryToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            addCategoryToolStripMenuItem.Text = "Add Category";
            addCategoryToolStripMenuItem.Click += addCategoryToolStripMenuItem_Click;
            // 
            // addQuestionToolStripMenuItem
            // 
            addQuestionToolStripMenuItem.Name = "addQuestionToolStripMenuItem";
            addQuestionToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            addQuestionToolStripMenuItem.Text = "Add Question";
            addQuestionToolStripMenuItem.Click += selectQuestionFromBankionToolStripMenuItem_Click;
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            editToolStripMenuItem.Text = "Edit";
            editToolStripMenuItem.DoubleClick += editToolStripMenuItem_DoubleClick;
            editToolStripMenuItem.Click += editToolStripMenuItem_Click;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
            // 
            // dgvQuestionGuidelines
            // 
            dgvQuestionGuidelines.AllowDrop = true;
            dgvQuestionGuidelines.AllowUserToAddRows = false;
            dgvQuestionGuidelines.AllowUserToDeleteRows = false;
            dgvQuestionGuidelines.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvQuestionGuidelines.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgvQuestionGuidelines.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
            dgvQuestionGuidelines.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            dgvQuestionGuidelines.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            dgvQuestionGuidelines.Location = new System.Drawing.Point(5, 360);
            dgvQuestionGuidelines.MultiSelect = false;
            dgvQuestionGuidelines.Name = "dgvQuestionGuidelines";
            dgvQuestionGuidelines.RowHeadersVisible = false;
            dgvQuestionGuidelines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvQuestionGuidelines.Size = new System.Drawing.Size(429, 124);
            dgvQuestionGuidelines.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            dgvQuestionGuidelines.TabIndex = 7;
            dgvQuestionGuidelines.MouseDown += dgvGuidelines_MouseDown;
            dgvQuestionGuidelines.MouseMove += dgvGuidelines_MouseMove;
            dgvQuestionGuidelines.DragOver += dgvGuidelines_DragOver;
            dgvQuestionGuidelines.DragDrop += dgvGuidelines_DragDrop;
            // 
            // scMain
            // 
            scMain.Cursor = Cursors.Default;
            scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            scMain.Location = new System.Drawing.Point(0, 0);
            scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            scMain.Panel1.Controls.Add(kryptonHeaderGroup3);
            // 
            // scMain.Panel2
            // 
            scMain.Panel2.Controls.Add(kryptonHeaderGroup1);
            scMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            scMain.Size = new System.Drawing.Size(830, 586);
            scMain.SplitterDistance = 375;
            scMain.TabIndex = 28;
            // 
            // kryptonHeaderGroup1
            // 
            kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            kryptonHeaderGroup1.Location = new System.Drawing.Point(0, 0);
            kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            // 
            // kryptonHeaderGroup1.Panel
            // 
            kryptonHeaderGroup1.Panel.Controls.Add(kryptonPanel1);
            kryptonHeaderGroup1.Size = new System.Drawing.Size(450, 586);
            kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            kryptonHeaderGroup1.TabIndex = 28;
            kryptonHeaderGroup1.Text = "Question editor";
            // 
            // kryptonHeaderGroup1.ValuesPrimary
            // 
            kryptonHeaderGroup1.ValuesPrimary.Description = "";
            kryptonHeaderGroup1.ValuesPrimary.Heading = "Question editor";
            kryptonHeaderGroup1.ValuesPrimary.Image = null;
            // 
            // kryptonHeaderGroup1.ValuesSecondary
            // 
            kryptonHeaderGroup1.ValuesSecondary.Description = "";
            kryptonHeaderGroup1.ValuesSecondary.Heading = "Description";
            kryptonHeaderGroup1.ValuesSecondary.Image = null;
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.Controls.Add(kryptonButton3);
            kryptonPanel1.Controls.Add(kryptonButton2);
            kryptonPanel1.Controls.Add(btnAddToBank);
            kryptonPanel1.Controls.Add(btnQuestBank);
            kryptonPanel1.Controls.Add(kryptonButton1);
            kryptonPanel1.Controls.Add(kryptonLabel5);
            kryptonPanel1.Controls.Add(cbRole);
            kryptonPanel1.Controls.Add(rtbNeedTo);
            kryptonPanel1.Controls.Add(kryptonLabel3);
            kryptonPanel1.Controls.Add(rtbQuestionText);
            kryptonPanel1.Controls.Add(kryptonLabel2);
            kryptonPanel1.Controls.Add(btnActionSuggestions);
            kryptonPanel1.Controls.Add(dgvQuestionGuidelines);
            kryptonPanel1.Controls.Add(rtbChecklist);
            kryptonPanel1.Controls.Add(kryptonLabel4);
            kryptonPanel1.Controls.Add(lblQuestion);
            kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.Size = new System.Drawing.Size(448, 557);
            kryptonPanel1.TabIndex = 0;
            // 
            // kryptonButton3
            // 
            kryptonButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            kryptonButton3.Location = new System.Drawing.Point(5, 490);
            kryptonButton3.Name = "kryptonButton3";
            kryptonButton3.Size = new System.Drawing.Size(269, 32);
            kryptonButton3.TabIndex = 33;
            kryptonButton3.Text = "Use these guidelines for existing questions";
            kryptonButton3.Values.ExtraText = "";
            kryptonButton3.Values.Image = null;
            kryptonButton3.Values.ImageStates.ImageCheckedNormal = null;
            kryptonButton3.Values.ImageStates.ImageCheckedPressed = null;
            kryptonButton3.Values.ImageStates.ImageCheckedTracking = null;
            kryptonButton3.Values.Text = "Use these guidelines for existing questions";
            kryptonButton3.Click += kryptonButton3_Click;
            // 
            // kryptonButton2
            // 
            kryptonButton2.Location = new System.Drawing.Point(235, 310);
            kryptonButton2.Name = "kryptonButton2";
            kryptonButton2.Size = new System.Drawing.Size(22, 22);
            kryptonButton2.TabIndex = 6;
            kryptonButton2.Values.ExtraText = "";
            kryptonButton2.Values.Image = Resources.DeleteHS;
            kryptonButton2.Values.ImageStates.ImageCheckedNormal = null;
            kryptonButton2.Values.ImageStates.ImageCheckedPressed = null;
            kryptonButton2.Values.ImageStates.ImageCheckedTracking = null;
            kryptonButton2.Values.Text = "";
            kryptonButton2.Click += kryptonButton2_Click;
            // 
            // btnAddToBank
            // 
            btnAddToBank.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnAddToBank.Location = new System.Drawing.Point(5, 523);
            btnAddToBank.Name = "btnAddToBank";
            btnAddToBank.Size = new System.Drawing.Size(269, 32);
            btnAddToBank.TabIndex = 8;
            btnAddToBank.Text = "Add question to bank";
            btnAddToBank.Values.ExtraText = "";
            btnAddToBank.Values.Image = null;
            btnAddToBank.Values.ImageStates.ImageCheckedNormal = null;
            btnAddToBank.Values.ImageStates.ImageCheckedPressed = null;
            btnAddToBank.Values.ImageStates.ImageCheckedTracking = null;
            btnAddToBank.Values.Text = "Add question to bank";
            btnAddToBank.Click += btnAddToBank_Click;
            // 
            // btnQuestBank
            // 
            btnQuestBank.Location = new System.Drawing.Point(99, 13);
            btnQuestBank.Name = "btnQuestBank";
            btnQuestBank.Size = new System.Drawing.Size(175, 28);
            btnQuestBank.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnQuestBank.TabIndex = 0;
            btnQuestBank.Text = "Choose question from bank";
            btnQuestBank.Values.ExtraText = "";
            btnQuestBank.Values.Image = null;
            btnQuestBank.Values.ImageStates.ImageCheckedNormal = null;
            btnQuestBank.Values.ImageStates.ImageCheckedPressed = null;
            btnQuestBank.Values.ImageStates.ImageCheckedTracking = null;
            btnQuestBank.Values.Text = "Choose question from bank";
            btnQuestBank.Click += btnQuestBank_Click;
            // 
            // kryptonButton1
            // 
            kryptonButton1.Location = new System.Drawing.Point(113, 222);
            kryptonButton1.Name = "kryptonButton1";
            kryptonButton1.Size = new System.Drawing.Size(144, 25);
            kryptonButton1.TabIndex = 3;
            kryptonButton1.Text = "Copy text from question";
            kryptonButton1.Values.ExtraText = "";
            kryptonButton1.Values.Image = null;
            kryptonButton1.Values.ImageStates.ImageCheckedNormal = null;
            kryptonButton1.Values.ImageStates.ImageCheckedPressed = null;
            kryptonButton1.Values.ImageStates.ImageCheckedTracking = null;
            kryptonButton1.Values.Text = "Copy text from question";
            kryptonButton1.Click += kryptonButton1_Click;
            // 
            // kryptonLabel5
            // 
            kryptonLabel5.Location = new System.Drawing.Point(5, 289);
            kryptonLabel5.Name = "kryptonLabel5";
            kryptonLabel5.Size = new System.Drawing.Size(34, 16);
            kryptonLabel5.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            kryptonLabel5.TabIndex = 32;
            kryptonLabel5.Text = "Role";
            kryptonLabel5.Values.ExtraText = "";
            kryptonLabel5.Values.Image = null;
            kryptonLabel5.Values.Text = "Role";
            // 
            // cbRole
            // 
            cbRole.FormattingEnabled = true;
            cbRole.Location = new System.Drawing.Point(5, 311);
            cbRole.Name = "cbRole";
            cbRole.Size = new System.Drawing.Size(226, 21);
            cbRole.TabIndex = 5;
            // 
            // rtbNeedTo
            // 
            rtbNeedTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtbNeedTo.Location = new System.Drawing.Point(5, 253);
            rtbNeedTo.Name = "rtbNeedTo";
            rtbNeedTo.Size = new System.Drawing.Size(429, 30);
            rtbNeedTo.TabIndex = 4;
            rtbNeedTo.Text = "";
            rtbNeedTo.checkSpelling += checkSpelling;
            // 
            // kryptonLabel3
            // 
            kryptonLabel3.Location = new System.Drawing.Point(5, 231);
            kryptonLabel3.Name = "kryptonLabel3";
            kryptonLabel3.Size = new System.Drawing.Size(102, 16);
            kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            kryptonLabel3.TabIndex = 29;
            kryptonLabel3.Text = "Need to statement";
            kryptonLabel3.Values.ExtraText = "";
            kryptonLabel3.Values.Image = null;
            kryptonLabel3.Values.Text = "Need to statement";
            // 
            // rtbQuestionText
            // 
            rtbQuestionText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtbQuestionText.Location = new System.Drawing.Point(5, 47);
            rtbQuestionText.Name = "rtbQuestionText";
            rtbQuestionText.Size = new System.Drawing.Size(429, 57);
            rtbQuestionText.TabIndex = 1;
            rtbQuestionText.Text = "";
            rtbQuestionText.Validating += rtbQuestionText_Validating;
            rtbQuestionText.Validated += rtbQuestionText_Validated;
            rtbQuestionText.checkSpelling += checkSpelling;
            // 
            // spellChecker
            // 
            spellChecker.Dictionary = spellCheckDictionary;
            // 
            // spellCheckDictionary
            // 
            spellCheckDictionary.DictionaryFile = "en-GB.dic";
            // 
            // Review_screen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(scMain);
            Name = "Review_screen";
            Size = new System.Drawing.Size(830, 586);
            Load += Review_screen_Load;
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblQuestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnActionSuggestions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup3.Panel)).EndInit();
            kryptonHeaderGroup3.Panel.ResumeLayout(false);
            kryptonHeaderGroup3.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup3)).EndInit();
            kryptonHeaderGroup3.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvQuestionGuidelines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)scMain.Panel1).EndInit();
            scMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scMain.Panel2).EndInit();
            scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scMain).EndInit();
            scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup1.Panel)).EndInit();
            kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonHeaderGroup1)).EndInit();
            kryptonHeaderGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonPanel1)).EndInit();
            kryptonPanel1.ResumeLayout(false);
            kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnAddToBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnQuestBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonLabel3)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private SearchableControls.SearchableRichTextBox rtbChecklist;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblQuestion;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnActionSuggestions;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvQuestionGuidelines;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer scMain;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private SearchableControls.SearchableRichTextBox rtbNeedTo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private SearchableControls.SearchableRichTextBox rtbQuestionText;
        private System.Windows.Forms.TreeView tvQSoverview;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCategoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addQuestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnAddArea;
        private System.Windows.Forms.ToolStripButton tsbtnAddCategory;
        private System.Windows.Forms.ToolStripButton tsbtnAddQuestion;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnProperties;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private System.Windows.Forms.ComboBox cbRole;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private System.Windows.Forms.ImageList ilTreeViewImages;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddToBank;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnQuestBank;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton3;
        private NetSpell.SpellChecker.Spelling spellChecker;
        private NetSpell.SpellChecker.Dictionary.WordDictionary spellCheckDictionary;

    }
}
