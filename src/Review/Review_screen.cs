/*
 * Runs the question-set editor: a tree of areas, categories and questions on the left and, on the
 * right, an edit panel bound to the current question and its guidelines. After Load builds a chain
 * of BindingSources that follows the DataSet relations, every tree action works through those
 * sources. A node's Name holds its row id, and AfterSelect uses it with Find to move each source's
 * Position onto that row. Handlers then edit, add, delete or renumber through the sources' Current
 * rows. Moves and inserts change the tree first, and the reorder methods then write the tree's
 * order back into the areaorder, catorder and questorder columns. The lockEdit flag, set when the
 * set is protected or already used by reviews, switches off dropping, the toolbar, the context
 * menu and label editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SolteRia.BLL;
using SolteRia.Properties;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace SolteRia.Review
{
    public partial class Review_screen : UserControl
    {
        #region Local variables
        /// <summary>
        /// Set when the set is protected or in use by reviews; set_toolstrip_buttons, edit_node and
        /// the context menu check it, and lockEditing disables the controls that ignore it.
        /// </summary>
        bool lockEdit;
        /// <summary>
        /// Holds the set's own protect flag as read at load, kept apart from lockEdit so the
        /// properties dialog can tell a protected set from one that is only in use.
        /// </summary>
        bool protectQS;
        bool _showQuestionEdit;	// Is the question edit panel expanded
        int _cacheWidthSCMain;		// Cache width of question edit panel when hiding
        /// <summary>
        /// Shared with the host and the child dialogs, which all receive it by ref; it holds the
        /// reviewData DataSet that every binding here reads and writes.
        /// </summary>
        SolteRia.BLL.BusinessLogicLayer dataLayer;
        /// <summary>
        /// View over tblarea that is the root data source of the binding chain.
        /// </summary>
        DataView _revDV;
        /// <summary>
        /// The next four sources form a chain: each child source lists only the rows related to its
        /// parent's Current row, so positions must be set from area downwards.
        /// </summary>
        BindingSource areaBindingSource;
        BindingSource categoryBindingSource;
        BindingSource questionsBindingSource;
        BindingSource actionBindingSource;
        BindingSource guidelinesBindingSource;
        DataTable roles;
        /// <summary>
        /// Scratch property set reused before each Find; it is refilled from the source being
        /// searched each time.
        /// </summary>
        PropertyDescriptorCollection pdc;
        /// <summary>
        /// The node last hit by the mouse or set by a handler; drag, delete, add and label code all
        /// act on it rather than reading SelectedNode.
        /// </summary>
        TreeNode mySelectedNode; 

        /// <summary>
        /// Rectangle around the guideline-grid mouse-down point; a drag starts only once the
        /// pointer leaves it, and Rectangle.Empty means no drag may start.
        /// </summary>
        Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Grid row index under the mouse-down, or -1 when the press was off the rows.
        /// </summary>
        int rowIndexFromMouseDown;
        int rowIndexOfItemUnderMouseToDrop;

        /// <summary>
        /// Counters for new row ids; Load sets them to -1 and each add moves them down, so new
        /// areas get -2, -3, ... and no two new rows of a table share an id.
        /// </summary>
        int _tmpAreaID;
        int _tmpCatID;
        int _tmpQuestionID;
        int _tmpRuleID;

        /// <summary>
        /// Same role as dragBoxFromMouseDown, but for dragging tree nodes.
        /// </summary>
        Rectangle treeviewDragBoxFromMouseDown; 

        #endregion

        #region Constructors
        public Review_screen()
        {
            InitializeComponent();
        }
		/// <summary>
		/// The data layer must be set before InitializeComponent wires the Load handler, since Load
		/// reads reviewData straight away.
		/// </summary>
		public Review_screen( ref BusinessLogicLayer dataIn)
		{
		    dataLayer = dataIn;
		    InitializeComponent();
		    
		}
		#endregion

		#region Form handlers
		private void Review_screen_Load(object sender, EventArgs e)
		{
			//Question edit panel
			ToolTip tltActionSuggestions = new ToolTip();
			tltActionSuggestions.AutoPopDelay = 2000;
			tltActionSuggestions.InitialDelay = 1000;
			tltActionSuggestions.ReshowDelay = 500;
			tltActionSuggestions.ShowAlways = true;
			tltActionSuggestions.SetToolTip(this.btnActionSuggestions,"Suggested Actions");
			// Set to true first so that the following call sees a change and really collapses the
			// edit panel; displayQuestionEdit does nothing when the state already matches.
			_showQuestionEdit = true;
			tsbtnAddCategory.Enabled = false;
			tsbtnAddQuestion.Enabled = false;
			tsbtnDelete.Enabled = false;
			this.displayQuestionEdit(false);

			protectQS = false;
			lockEdit = false;
			// Reads the first tblqs row, so the DataSet must already hold the question set row
			// before the control loads.
			if((bool)(dataLayer.reviewData.Tables["tblqs"].Rows[0]["protect"])==true)
			{
				this.lockEditing();
				lockEdit  = true;
				protectQS = true;
			}

			// The bindings must exist before the tree is built, because set_overviewTree walks the
			// binding sources to create the nodes.
			set_databindings();
			this.set_overviewTree();
			tvQSoverview.ExpandAll();
		
			this._tmpAreaID = -1;
			this._tmpCatID = -1;
			this._tmpQuestionID = -1;
			this._tmpRuleID = -1;

			if (tvQSoverview.Nodes.Count > 0)
			{
				// Selecting the first node fires AfterSelect, which positions the binding sources
				// and sets the toolbar buttons.
				tvQSoverview.SelectedNode = tvQSoverview.Nodes[0];
			}

			int qsUsed;
			// Runs after the initial selection so that lockEditing disables any buttons that
			// AfterSelect has just enabled.
			qsUsed = dataLayer.getReviewsUsingQS(dataLayer.reviewData.Tables["tblqs"].Rows[0]["qs_id"].ToString());
			if(qsUsed > 0)
			{
				lockEdit=true;
				this.lockEditing();
			}

		}
		#endregion

		#region Show,Hide question edit
		/// <summary>
		/// Only turns controls off; callers set lockEdit themselves so that later handlers keep the
		/// lock.
		/// </summary>
		private void lockEditing()
		{
			this.dgvQuestionGuidelines.AllowDrop = false;
			this.tvQSoverview.AllowDrop = false;
			tsbtnDelete.Enabled = false;
			tsbtnAddQuestion.Enabled = false;
			tsbtnAddCategory.Enabled = false;
			tsbtnAddArea.Enabled = false;
		}
		#endregion

		#region Create datebindings to database
		private void set_databindings()
		{
			//  Bind the edit panels to the relevant data tables
			_revDV = new DataView(dataLayer.reviewData.Tables["tblarea"]);

			areaBindingSource = new BindingSource();
			areaBindingSource.DataSource = _revDV;

			categoryBindingSource = new BindingSource();
			categoryBindingSource.DataSource=areaBindingSource;
			categoryBindingSource.DataMember = "FK_tblarea_tblcategory";


			questionsBindingSource = new BindingSource();
			questionsBindingSource.DataSource=categoryBindingSource;
			questionsBindingSource.DataMember = "FK_tblcategory_tblquestion";

			guidelinesBindingSource = new BindingSource();
			guidelinesBindingSource.DataSource=questionsBindingSource;
			guidelinesBindingSource.DataMember = "FK_tblquestion_tblrule";

			actionBindingSource = new BindingSource();
			actionBindingSource.DataSource=questionsBindingSource;
			actionBindingSource.DataMember = "FK_tblquestion_tblaction";


			// These sorts give the order the tree shows; questions are sorted by questorder in
			// set_overviewTree.
			areaBindingSource.Sort="areaorder";
			categoryBindingSource.Sort="catorder";

			// Sorting by ruleno makes grid index i the rule numbered i+1, which the guideline
			// drag-drop code relies on.
			guidelinesBindingSource.Sort="ruleno";


			// OnPropertyChanged writes each keystroke straight into the current question row, so
			// the row holds the text even before the box loses focus.
			rtbQuestionText.DataBindings.Add("Text",questionsBindingSource,"quest",true,DataSourceUpdateMode.OnPropertyChanged);
			rtbChecklist.DataBindings.Add("Text",questionsBindingSource,"advice",true,DataSourceUpdateMode.OnPropertyChanged);
			rtbNeedTo.DataBindings.Add("Text",questionsBindingSource,"need",true,DataSourceUpdateMode.OnPropertyChanged);

			roles = new DataTable();
			roles = dataLayer.get_table("tblroles","SELECT * FROM LOOKUP_MNGROLE WHERE DEACTIVATE = FALSE");
			roles.DefaultView.Sort="DisplayValue";

			this.cbRole.DisplayMember="displayValue";
			this.cbRole.ValueMember="ID";
			this.cbRole.DataSource=roles;

			// The role combo writes the selected role ID into the question's role column; a DBNull
			// role shows as no selection.
			cbRole.DataBindings.Add("SelectedValue",questionsBindingSource,"role",true,DataSourceUpdateMode.OnPropertyChanged);

			dgvQuestionGuidelines.DataSource=guidelinesBindingSource;
			dgvQuestionGuidelines.Columns["rule_id"].Visible = false;
			dgvQuestionGuidelines.Columns["ruleno"].Width = 40;
			dgvQuestionGuidelines.Columns["ruleno"].HeaderText="Order";
			dgvQuestionGuidelines.Columns["ruleno"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvQuestionGuidelines.Columns["ruleno"].DisplayIndex = 0;
			// The order column is read-only and not sortable, so rule order changes only by
			// dragging rows.
			dgvQuestionGuidelines.Columns["ruleno"].ReadOnly = true;
			dgvQuestionGuidelines.Columns["rool"].HeaderText="Guidelines";
			dgvQuestionGuidelines.Columns["rool"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvQuestionGuidelines.Columns["rool"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvQuestionGuidelines.Columns["question_id"].Visible = false;
		}
		#endregion

		#region Actions suggestions button
		private void btnActionSuggestions_Click(object sender, EventArgs e)
		{
			// The dialog receives the question source itself and works on its Current question.
			ActionSuggestions frmActionSuggestions = new ActionSuggestions(ref dataLayer,ref questionsBindingSource);
			frmActionSuggestions.ShowDialog();
		}
		#endregion

		#region Dragndrop - Guidelines
		/// <summary>
		/// Commits pending edits on all four edited sources so values still being typed reach the
		/// DataSet rows.
		/// </summary>
		public void end_edit()
		{
			categoryBindingSource.EndEdit();
			questionsBindingSource.EndEdit();
			guidelinesBindingSource.EndEdit();
			areaBindingSource.EndEdit();

		}
		
		private void dgvGuidelines_MouseMove(object sender, MouseEventArgs e)
		{
			// A drag starts only while the left button is held and the pointer has left the box
			// set on mouse-down.
			if((e.Button & MouseButtons.Left) ==  MouseButtons.Left)
			{
				if (dragBoxFromMouseDown != Rectangle.Empty &&
					!dragBoxFromMouseDown.Contains(e.X,e.Y))
				{
					// The DataGridViewRow is the drag payload, but the drop code works from
					// rowIndexFromMouseDown instead of this object.
					dgvQuestionGuidelines.DoDragDrop(
					 dgvQuestionGuidelines.Rows[rowIndexFromMouseDown],
					 DragDropEffects.Move);
				}
			}

		}

		private void dgvGuidelines_MouseDown(object sender, MouseEventArgs e)
		{
			rowIndexFromMouseDown = dgvQuestionGuidelines.HitTest(e.X,e.Y ).RowIndex;
			if (rowIndexFromMouseDown != -1)
			{
				// Remember the point where the mouse down occurred.
				// The DragSize indicates the size * that the mouse can move
				// before a drag event should be started.                
				Size dragSize = SystemInformation.DragSize;				
				// Centres a DragSize box on the press point; for example a 4×4 drag size and a
				// press at (100,50) give the rectangle (98,48,4,4).
				dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width /2),
								 e.Y - (dragSize.Height /2)),dragSize);        
			}
			else	// Reset the rectangle if the mouse is not over a row.
				dragBoxFromMouseDown = Rectangle.Empty;	       
		}

		private void dgvGuidelines_DragOver(object sender, DragEventArgs e)
		{
			// Any drag over the grid is shown as a move; DragDrop checks the target row itself.
			e.Effect = DragDropEffects.Move;			
		}
		/// <summary>
		/// Moves one guideline by renumbering ruleno, assuming the rules are numbered 1..n in grid
		/// order. The dragged row is first marked with 0, and the rows between the old and new
		/// positions shift by one. Dragging row 4 onto row 2 gives rowDragFrom 4 and rowDropTo 2,
		/// so rules 2 and 3 become 3 and 4 and the marked row becomes 2. Dragging row 1 onto row 3
		/// turns rules 2 and 3 into 1 and 2 and the marked row into 3.
		/// </summary>
		private void dgvGuidelines_DragDrop(object sender, DragEventArgs e)
		{
			// Drag events give screen coordinates, so the point is converted before the hit test.
			Point clientPoint = dgvQuestionGuidelines.PointToClient(new  Point(e.X,e.Y));
			rowIndexOfItemUnderMouseToDrop = dgvQuestionGuidelines.HitTest(clientPoint.X,clientPoint.Y).RowIndex;

			if(rowIndexOfItemUnderMouseToDrop !=-1 && rowIndexFromMouseDown != -1)
			{
				if (e.Effect == DragDropEffects.Move)
				{
					DataGridViewRow myDGVR = (DataGridViewRow) e.Data.GetData(typeof(DataGridViewRow));
					
					DataRowView dr1=(DataRowView)guidelinesBindingSource[rowIndexFromMouseDown];
					dr1["ruleno"] = 0;

					int rowDropTo = rowIndexOfItemUnderMouseToDrop+1;
					int rowDragFrom = rowIndexFromMouseDown+1;


					//foreach Rule , if ruleno = old then  old = new
					guidelinesBindingSource.RemoveSort(); 
					
					for(int dri = 0 ; dri < guidelinesBindingSource.Count ; dri++ )
					{
						DataRowView dr=(DataRowView)guidelinesBindingSource[dri];
						int curRow = int.Parse(dr["ruleno"].ToString());

						if(curRow == 0)
						{
							dr["ruleno"] = rowDropTo;
						}
						// The marked row (0) matches neither range, so it is renumbered only once
						// by the branch above.
						if(curRow > rowDragFrom && curRow <= rowDropTo)
						{
							dr["ruleno"] = curRow-1;
						}
						else if(curRow < rowDragFrom && curRow >= rowDropTo)
						{
							dr["ruleno"] = curRow+1;
						}

					}
					guidelinesBindingSource.EndEdit();
					// Sorting again shows the new order, and Position follows the moved row to its
					// new place.
					guidelinesBindingSource.Sort="ruleno";
					guidelinesBindingSource.Position = rowDropTo-1;
					guidelinesBindingSource.EndEdit();
					// Rebinding the grid refreshes it against the re-sorted source.
					dgvQuestionGuidelines.DataBindings.Clear();
					dgvQuestionGuidelines.DataSource=guidelinesBindingSource;

				}
			}
		}
		#endregion

		#region Overview tree
		/// <summary>
		/// Builds the tree by stepping the binding sources through every row. Moving the area
		/// position changes which categories the category source lists, and the same holds for
		/// questions, so the nesting follows the data relations. Each node's Name is the row id,
		/// which the selection, move and delete code later parses with int.Parse. Image indices 0,
		/// 1 and 2 are the area, category and question images of the image list.
		/// </summary>
		private void set_overviewTree()
		{
			tvQSoverview.Nodes.Clear();

			this.SuspendLayout();

			if (areaBindingSource != null)
			{
				areaBindingSource.Sort = "areaorder";
				areaBindingSource.MoveFirst();

				for (int areaPosition = 0; areaPosition < areaBindingSource.Count; areaPosition++)
				{
					DataRowView drowAreaView = (DataRowView)areaBindingSource.Current;

					TreeNode tnAreaNode = new TreeNode();
					tnAreaNode.Text = drowAreaView["areaname"].ToString();
					tnAreaNode.Name = drowAreaView["area_id"].ToString();
					tnAreaNode.SelectedImageIndex = 0;
					tnAreaNode.ImageIndex = 0;

					categoryBindingSource.Sort = "catorder";
					categoryBindingSource.MoveFirst();

					for (int catPosition = 0; catPosition < categoryBindingSource.Count; catPosition++)
					{
						DataRowView drowCatView = (DataRowView)categoryBindingSource.Current;

						TreeNode tnCatNode = new TreeNode();
						tnCatNode.Text = drowCatView["catname"].ToString();
						tnCatNode.Name = drowCatView["cat_id"].ToString();
						tnCatNode.SelectedImageIndex = 1;
						tnCatNode.ImageIndex = 1;

						questionsBindingSource.Sort = "questorder";
						questionsBindingSource.MoveFirst();

						for (int questPosition = 0; questPosition < questionsBindingSource.Count; questPosition++)
						{
							DataRowView drowQuestView = (DataRowView)questionsBindingSource.Current;

							TreeNode tnQuestNode = new TreeNode();
							tnQuestNode.Text = drowQuestView["quest"].ToString();
							tnQuestNode.Name = drowQuestView["question_id"].ToString();
							tnQuestNode.SelectedImageIndex = 2;
							tnQuestNode.ImageIndex = 2;
							tnCatNode.Nodes.Add(tnQuestNode);
							questionsBindingSource.MoveNext();
						}
						tnAreaNode.Nodes.Add(tnCatNode);
						categoryBindingSource.MoveNext();
					}
					tvQSoverview.Nodes.Add(tnAreaNode);
					areaBindingSource.MoveNext();
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// e.Label is null when the edit is cancelled or left unchanged, so nothing is written in
		/// that case. The new text goes into the Current row of the level's source, which
		/// AfterSelect placed on this node's row.
		/// </summary>
		private void tvQSoverview_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				if (e.Label.Length == 0)
				{
					// Cancel the label edit action, inform the user, and
					// place the node in edit mode again.
					e.CancelEdit = true;
					MessageBox.Show("Invalid tree node label.\nThe label cannot be blank",
					   "Node Label Edit");
					e.Node.BeginEdit();
				}
				else if (e.Node.Level == 0)
				{
					DataRowView drowAreaView = (DataRowView)areaBindingSource.Current;
					if (e.Label != null)
					{
						drowAreaView["areaname"] = e.Label;
					}
					else
					{
						drowAreaView["areaname"] = "New Area";
					}
					areaBindingSource.EndEdit();

				}
				else if (e.Node.Level == 1)
				{
					DataRowView drowCatView = (DataRowView)categoryBindingSource.Current;
					drowCatView["catname"] = e.Label;
					categoryBindingSource.EndEdit();
				}
				else if (e.Node.Level == 2)
				{
					DataRowView drowQuestView = (DataRowView)questionsBindingSource.Current;
					drowQuestView["quest"] = e.Label;
					questionsBindingSource.EndEdit();

				}
			}
		 
			// Label editing stays off except while edit_node or an add handler has just started an
			// edit.
			tvQSoverview.LabelEdit = false;

		}

		/// <summary>
		/// Sets the toolbar from the selected node's level: a category can be added anywhere, a
		/// question only under a category or beside a question, and delete only with a node
		/// selected. The edit panel opens only for questions. With lockEdit set the buttons stay as
		/// lockEditing left them, and the panel still opens or closes.
		/// </summary>
		private void set_toolstrip_buttons()
		{
			if (mySelectedNode == null)
			{
				if (lockEdit == false)
				{
					tsbtnAddCategory.Enabled = true;
					tsbtnAddQuestion.Enabled = false;
					tsbtnDelete.Enabled = false;
				}
				displayQuestionEdit(false);
			}
			else
			{
				if (mySelectedNode.Level == 0)
				{
					if (lockEdit == false)
					{
						tsbtnAddCategory.Enabled = true;
						tsbtnAddQuestion.Enabled = false;
						tsbtnDelete.Enabled = true;
					}
					displayQuestionEdit(false);
				}
				else if (mySelectedNode.Level == 1)
				{
					displayQuestionEdit(false);
					if (lockEdit == false)
					{
						tsbtnAddCategory.Enabled = true;
						tsbtnAddQuestion.Enabled = true;
						tsbtnDelete.Enabled = true;
					}
				}
				else if (mySelectedNode.Level == 2)
				{
					displayQuestionEdit(true);
					if (lockEdit == false)
					{
						tsbtnAddCategory.Enabled = true;
						tsbtnAddQuestion.Enabled = true;
						tsbtnDelete.Enabled = true;
					}
				}

			}
		}

		//Handles the display of the question edit panel
		private void displayQuestionEdit(bool ExpandScreen)
		{
			if (ExpandScreen != this._showQuestionEdit)
			{
				scMain.SuspendLayout();

				if (ExpandScreen == false)
				{
					//Collapse window
					scMain.IsSplitterFixed = true;

					// Cache visual state - we do not want some of them changed
					this._cacheWidthSCMain = scMain.SplitterDistance;

					int hdrPrefHeight = kryptonHeaderGroup1.PreferredSize.Height;

					scMain.Panel2MinSize = hdrPrefHeight;

					scMain.SplitterDistance = scMain.Width - hdrPrefHeight;

					kryptonHeaderGroup1.HeaderPositionPrimary = VisualOrientation.Right;
				}
				else
				{
					//Expand window
					scMain.IsSplitterFixed = false;

					scMain.Panel2MinSize = 25;

					scMain.SplitterDistance = this._cacheWidthSCMain;

					kryptonHeaderGroup1.HeaderPositionPrimary = VisualOrientation.Top;
				}
				this._showQuestionEdit = ExpandScreen;

				scMain.ResumeLayout();
			}
		}

		private void showQuestionEdit()
		{

			
		}


		#endregion

		#region Overview tree event handlers
		private void tvQSoverview_AfterSelect(object sender, TreeViewEventArgs e)
		{

			// Pending edits are committed first so they land on the old rows before the positions
			// move.
			areaBindingSource.EndEdit();
			categoryBindingSource.EndEdit();
			questionsBindingSource.EndEdit();

			mySelectedNode = tvQSoverview.SelectedNode;

			if (tvQSoverview.SelectedNode == null)
			{
				// With no node selected, the area source is moved off every row, which leaves the
				// child sources empty.
				areaBindingSource.Position = -1;
			}
			else if (tvQSoverview.SelectedNode.Level == 0)
			{
				pdc = areaBindingSource.CurrencyManager.GetItemProperties();
				// Parents are positioned before children because each child source lists only the
				// current parent's rows, so Find on a child needs its parent set first.
				areaBindingSource.Position = areaBindingSource.Find(pdc["area_id"], int.Parse(mySelectedNode.Name));
				categoryBindingSource.Position = -1;
			}
			else if (tvQSoverview.SelectedNode.Level == 1)
			{
				pdc = areaBindingSource.CurrencyManager.GetItemProperties();
				areaBindingSource.Position = areaBindingSource.Find(pdc["area_id"], int.Parse(mySelectedNode.Parent.Name));
				pdc = categoryBindingSource.CurrencyManager.GetItemProperties();
				categoryBindingSource.Position = categoryBindingSource.Find(pdc["cat_id"], int.Parse(mySelectedNode.Name));
				questionsBindingSource.Position = -1;
			}
			else if (tvQSoverview.SelectedNode.Level == 2)
			{
				pdc = areaBindingSource.CurrencyManager.GetItemProperties();
				areaBindingSource.Position = areaBindingSource.Find(pdc["area_id"], int.Parse(mySelectedNode.Parent.Parent.Name));
				pdc = categoryBindingSource.CurrencyManager.GetItemProperties();
				categoryBindingSource.Position = categoryBindingSource.Find(pdc["cat_id"], int.Parse(mySelectedNode.Parent.Name));
				pdc = questionsBindingSource.CurrencyManager.GetItemProperties();
				questionsBindingSource.Position = questionsBindingSource.Find(pdc["question_id"], int.Parse(mySelectedNode.Name));
				// Only question nodes get a number in the edit panel's label.
				update_question_label();
			}

			set_toolstrip_buttons();
		}

		/// <summary>
		/// Selects the node under the pointer at once, for right clicks too, so that the context
		/// menu and a drag act on that node. Clicking empty space clears the selection and the drag
		/// box.
		/// </summary>
		private void tvQSoverview_MouseDown(object sender, MouseEventArgs e)
		{
			mySelectedNode = tvQSoverview.GetNodeAt(e.X, e.Y);
			tvQSoverview.SelectedNode = mySelectedNode;
			set_toolstrip_buttons();

			if (mySelectedNode != null)
			{
				Size dragSize = SystemInformation.DragSize;
				treeviewDragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
			}
			else // Reset the rectangle if the mouse is not over a node.
				treeviewDragBoxFromMouseDown = Rectangle.Empty;

		}
		private void tvQSoverview_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) ==  MouseButtons.Left)
			{
				// The & evaluates both sides; with an empty box Contains is false and the first
				// test already blocks the drag.
				if (treeviewDragBoxFromMouseDown != Rectangle.Empty & !treeviewDragBoxFromMouseDown.Contains(e.X, e.Y))
				{
					this.tvQSoverview.DoDragDrop(mySelectedNode, DragDropEffects.Move);
				}
			}
		}
		/// <summary>
		/// The dragged node is mySelectedNode, taken from the mouse-down, rather than the drag
		/// payload. The node's level chooses the move routine, and destinationNode is null when the
		/// drop lands on empty space.
		/// </summary>
		private void tvQSoverview_DragDrop(object sender, DragEventArgs e)	//treeview
		{
			Point clientPoint = tvQSoverview.PointToClient(new Point(e.X, e.Y));
			TreeNode destinationNode = this.tvQSoverview.HitTest(clientPoint.X, clientPoint.Y).Node;
			
			if (mySelectedNode != null)
			{
				if (e.Effect == DragDropEffects.Move)
				{
					if (mySelectedNode.Level == 0)
					{
						this.SuspendLayout();
						move_area(destinationNode);
						this.ResumeLayout();
	
					}
					else if (mySelectedNode.Level == 1)
					{
						this.SuspendLayout();
						move_category(destinationNode);
						this.ResumeLayout();
					}
					else if (mySelectedNode.Level == 2)
					{
						this.SuspendLayout();
						move_question(destinationNode);
						this.ResumeLayout();
					}

				}
				// The tree is expanded again so that moved subtrees show their children.
				tvQSoverview.ExpandAll();
				set_toolstrip_buttons();
			}
		}


		[DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

		private void tvQSoverview_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;

			// The edge check uses the current cursor position, not the event's coordinates.
			Point clientPoint = tvQSoverview.PointToClient(Cursor.Position);

			// Messages are sent only while the cursor is within 20 pixels of the bottom edge (with
			// 1) or of the top edge (with 0).
			if ((clientPoint.Y + 20) > tvQSoverview.Height)
			{
				SendMessage(tvQSoverview.Handle, 0x115, 1, 0);
			}
			else if (clientPoint.Y < 20)
			{
				SendMessage(tvQSoverview.Handle, 0x115, 0, 0);
			}
		}

		/// <summary>
		/// Renumbers catorder for every category row of the area so it matches the child order
		/// under tnd, for example children Z, X, Y give Z=1, X=2, Y=3. Each row is first set to -1,
		/// -2, ..., so no row keeps an old positive order while the second pass runs. Every
		/// category row of that area must have a child node under tnd whose Name is its cat_id, or
		/// the search loop runs past the children.
		/// </summary>
		private void reorder_category(string area_id, TreeNode tnd)
		{
			int i = -1;
			DataView _dv = new DataView(dataLayer.reviewData.Tables["tblcategory"]);
			_dv.RowFilter = "area_id = " + area_id.ToString();

			foreach (DataRowView dr in _dv)
			{
				dr["catorder"] = i;
				i--;
			}

			foreach (DataRowView dr in _dv)
			{
				int counter = 0;
				while(tnd.Nodes[counter].Name != dr["cat_id"].ToString())
				{
					counter++;
				}
				dr["catorder"] = counter + 1;
			}
			this.ResumeLayout();
		}
		/// <summary>
		/// Renumbers questorder for every question row of the category so it matches the child order
		/// under tnd, in the same two passes as reorder_category. Afterwards the question source is
		/// put back on the selected question.
		/// </summary>
		private void reorder_question(string cat_id, TreeNode tnd)
		{
			int i = -1;
			DataView _dv = new DataView(dataLayer.reviewData.Tables["tblquestion"]);
			_dv.RowFilter = "cat_id = " + cat_id;

			foreach (DataRowView dr in _dv)
			{
				dr["questorder"] = i--;
			}

			foreach (DataRowView dr in _dv)
			{
				int counter = 0;
				while(tnd.Nodes[counter].Name != dr["question_id"].ToString())
				{
					counter++;
				}
				dr["questorder"] = counter + 1;
			}
			this.pdc = questionsBindingSource.CurrencyManager.GetItemProperties();
			this.questionsBindingSource.Position = questionsBindingSource.Find(pdc["question_id"], int.Parse(mySelectedNode.Name));

			this.ResumeLayout();
		}

		/// <summary>
		/// Moves an area to just after the area it was dropped on. A drop on empty space means
		/// after the last area, and a drop on a category or question means after its area. A clone
		/// of the node and its subtree is inserted before the original is removed. For areas A, B,
		/// C with A dropped on C, the clone goes in at index 3, removing A leaves B, C, A, and
		/// areaorder becomes B=1, C=2, A=3.
		/// </summary>
		private void move_area(TreeNode moveToNode)
		{
			if (moveToNode == null)
			{
				moveToNode = tvQSoverview.Nodes[tvQSoverview.Nodes.Count - 1];
			}
			else if (moveToNode.Level != 0)
			{
				if (moveToNode.Level == 1)
				{
					moveToNode = moveToNode.Parent;
				}
				else
				{
					moveToNode = moveToNode.Parent.Parent;
				}
			}

			tvQSoverview.Nodes.Insert(moveToNode.Index + 1, (TreeNode)mySelectedNode.Clone());
			// The clone is read back by index before Remove, while that index still points to it.
			TreeNode clonedNode = tvQSoverview.Nodes[moveToNode.Index + 1];
			mySelectedNode.Remove();
			mySelectedNode = clonedNode;
			tvQSoverview.SelectedNode = mySelectedNode;
			set_toolstrip_buttons();

			// Negative orders come first so that every area row is rewritten from the tree in the
			// second pass; each row needs a top-level node named with its area_id.
			int i = -1;
			foreach (DataRow dr in dataLayer.reviewData.Tables["tblarea"].Rows)
			{
				dr["areaorder"] = i;
				i--;
			}

			foreach (DataRow dr in dataLayer.reviewData.Tables["tblarea"].Rows)
			{
				int counter = 0;
				while(tvQSoverview.Nodes[counter].Name != dr["area_id"].ToString())
				{
					counter++;
				}
				dr["areaorder"] = counter + 1;
			}			
		}

		/// <summary>
		/// Moves a category. A drop on an area puts it first in that area, a drop on a category
		/// puts it at that category's index in the same area, and a drop on a question puts it
		/// first in the question's area. For X, Y, Z with X dropped on Z, the clone is inserted at
		/// index 2, so removing X gives Y, X, Z. A drop on empty space does nothing.
		/// </summary>
		private void move_category(TreeNode moveToNode)
		{
			if (moveToNode != null)
			{
				TreeNode categoryToSwitchNode;
				int insertPos;

				if (moveToNode.Level == 0)
				{
					categoryToSwitchNode = moveToNode;
					insertPos = 0;
				}
				else if (moveToNode.Level == 1)
				{
					//Same area
					categoryToSwitchNode = moveToNode.Parent;
					insertPos = moveToNode.Index;
				}
				else
				{
					//new area
					categoryToSwitchNode = moveToNode.Parent.Parent;
					insertPos = 0;
				}

				categoryToSwitchNode.Nodes.Insert(insertPos, (TreeNode)mySelectedNode.Clone());
				TreeNode clonedNode = categoryToSwitchNode.Nodes[insertPos];
 
				int area_id = int.Parse(categoryToSwitchNode.Name);
				int cat_id = int.Parse(mySelectedNode.Name);
				// Relies on categoryBindingSource.Current still being the dragged category, which
				// the mouse-down selection set.
				DataRowView drow = (DataRowView)categoryBindingSource.Current;
				drow["area_id"] = area_id;
				this.categoryBindingSource.EndEdit();

				TreeNode tnOldParent = mySelectedNode.Parent;

				mySelectedNode.Remove();

				// Both the receiving area and, when it differs, the old area are renumbered so
				// that neither has a gap in its orders.
				reorder_category(clonedNode.Parent.Name, clonedNode.Parent);

				//old parent
				if (categoryToSwitchNode != tnOldParent)
				{
					reorder_category(tnOldParent.Name, tnOldParent);
				}

				mySelectedNode = clonedNode;
				tvQSoverview.SelectedNode = mySelectedNode;
				set_toolstrip_buttons();
			}
		}

		/// <summary>
		/// Moves a question. A drop on a category puts it first there, and a drop on a question
		/// puts it at that question's index in that question's category. A drop on an area or on
		/// empty space does nothing. The question's cat_id is changed on the current question row
		/// before both categories are renumbered.
		/// </summary>
		private void move_question(TreeNode moveToNode)
		{
			if (moveToNode != null && moveToNode.Level != 0)
			{
				TreeNode categoryToSwitchNode;
				int insertPos;

				if(moveToNode.Level == 1)
				{
					categoryToSwitchNode = moveToNode;
					insertPos = 0;
				}
				else
				{
					categoryToSwitchNode = moveToNode.Parent;
					insertPos = moveToNode.Index;
				}

				categoryToSwitchNode.Nodes.Insert(insertPos, (TreeNode)mySelectedNode.Clone());
				TreeNode clonedNode = categoryToSwitchNode.Nodes[insertPos];

				int catID = int.Parse(categoryToSwitchNode.Name);
				int questID = int.Parse(mySelectedNode.Name);
				DataRowView drow = (DataRowView)questionsBindingSource.Current;
				drow["cat_id"] = catID;
				this.questionsBindingSource.EndEdit();
				
				TreeNode tnOldParent = mySelectedNode.Parent;
				mySelectedNode.Remove();

				reorder_question(clonedNode.Parent.Name, clonedNode.Parent);

				//old parent
				if (categoryToSwitchNode != tnOldParent)
				{
					reorder_question(tnOldParent.Name, tnOldParent);
				}

				mySelectedNode = clonedNode;
				tvQSoverview.SelectedNode = mySelectedNode;
				set_toolstrip_buttons();

			}
		}

		private void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			edit_node();
		}

		/// <summary>
		/// Question text is edited in the panel's text box; areas and categories are renamed in
		/// place in the tree. Nothing happens while the set is locked or with no node selected.
		/// </summary>
		private void edit_node()
		{
			if(lockEdit==false && mySelectedNode!=null)
			{
				if (mySelectedNode.Level == 2)
				{
					this.rtbQuestionText.Focus();
					this.rtbQuestionText.SelectAll();
				}
				else
				{
					tvQSoverview.SelectedNode = mySelectedNode;
					tvQSoverview.LabelEdit = true;
					mySelectedNode.BeginEdit();
				}
			}
		}
		/// <summary>
		/// Each branch removes the Current row of the matching source, which AfterSelect set to
		/// this node's row, and then removes the node.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mySelectedNode.Level == 0)
			{
				if (MessageBox.Show("Deleting the Area will remove all assigned categories and questions. Continue?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					//delete item
					this.areaBindingSource.RemoveCurrent();
					this.areaBindingSource.EndEdit();

					mySelectedNode.Remove();
				}
			}
			else if (mySelectedNode.Level == 1)
			{
				if (MessageBox.Show("Deleting the Category will remove all assigned questions. Continue?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.categoryBindingSource.RemoveCurrent();
					this.categoryBindingSource.EndEdit();

					mySelectedNode.Remove();
				}
			}
			else if (mySelectedNode.Level == 2)
			{
				if (MessageBox.Show("Delete the question?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.questionsBindingSource.RemoveCurrent();
					this.questionsBindingSource.EndEdit();

					mySelectedNode.Remove();
				}
			}
		}
		/// <summary>
		/// Shows the add items that fit the selected node's level: area and category for an area,
		/// and question for a category or a question. Delete is always visible.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			if(lockEdit==true)
			{
				e.Cancel=true;
			}
			if (tvQSoverview.SelectedNode == null)
			{
				this.addAreaToolStripMenuItem.Visible = true;
				this.addCategoryToolStripMenuItem.Visible = false;
				this.addQuestionToolStripMenuItem.Visible = false;
				this.editToolStripMenuItem.Visible = false;
			}
			else
			{
				this.editToolStripMenuItem.Visible = true;
				if (tvQSoverview.SelectedNode.Level == 0)
				{
					//Area
					this.addAreaToolStripMenuItem.Visible = true;
					this.addCategoryToolStripMenuItem.Visible = true;
					this.addQuestionToolStripMenuItem.Visible = false;
				}
				else if (tvQSoverview.SelectedNode.Level == 1)
				{
					//Category
					this.addAreaToolStripMenuItem.Visible = false;
					this.addCategoryToolStripMenuItem.Visible = false;
					this.addQuestionToolStripMenuItem.Visible = true;
				}
				else
				{
					//Question
					this.addAreaToolStripMenuItem.Visible = false;
					this.addCategoryToolStripMenuItem.Visible = false;
					this.addQuestionToolStripMenuItem.Visible = true;
				}
			}
		}
		/// <summary>
		/// The new area is given the next negative id, and areaorder is the node count plus one, so
		/// it goes last. After saving, a node keyed by the id is added and put into label edit.
		/// </summary>
		private void addAreaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this._tmpAreaID--;
			this.areaBindingSource.AddNew();
			DataRowView drow = (DataRowView)areaBindingSource.Current;
			drow["qs_id"] = dataLayer.reviewData.Tables["tblqs"].Rows[0]["qs_id"];
			drow["area_id"] = this._tmpAreaID;
			drow["areaname"] = "New Area";
			drow["areaorder"] = tvQSoverview.Nodes.Count + 1;
			this.areaBindingSource.EndEdit();

			this.dataLayer.saveReview();
			mySelectedNode = tvQSoverview.Nodes.Add(drow["area_id"].ToString() ,"New Area");
			mySelectedNode.SelectedImageIndex = 0;
			mySelectedNode.ImageIndex = 0;
			this.areaBindingSource.EndEdit();


			tvQSoverview.SelectedNode = mySelectedNode;
			tvQSoverview.LabelEdit = true;
			mySelectedNode.BeginEdit();
			set_toolstrip_buttons();
		}

		private void addCategoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The id counter moves down even when nothing is selected, which only skips an id.
			this._tmpCatID--;
			if (this.mySelectedNode != null)
			{
				// AddNew on the relation's child source creates the row under the current area;
				// cutoff is copied from the set's cuto value.
				this.categoryBindingSource.AddNew();
				DataRowView drow = (DataRowView)categoryBindingSource.Current;
				drow["qs_id"] = dataLayer.reviewData.Tables["tblqs"].Rows[0]["qs_id"];
				drow["cat_id"] = this._tmpCatID;
				drow["catorder"] = mySelectedNode.Index + 1;
				drow["catname"] = "New Category";
				drow["cutoff"] = dataLayer.reviewData.Tables["tblqs"].Rows[0]["cuto"];
				this.categoryBindingSource.EndEdit();
				dataLayer.saveReview();

				if (mySelectedNode.Level == 0)
				{
					mySelectedNode = mySelectedNode.Nodes.Add(drow["cat_id"].ToString() ,"New Category");
				}
				else if (mySelectedNode.Level == 1)
				{
					mySelectedNode = mySelectedNode.Parent.Nodes.Add(drow["cat_id"].ToString() ,"New Category");
				}
				else if (mySelectedNode.Level == 2)
				{
					mySelectedNode = mySelectedNode.Parent.Parent.Nodes.Add(drow["cat_id"].ToString() ,"New Category");
				}
				mySelectedNode.SelectedImageIndex = 1;
				mySelectedNode.ImageIndex = 1;

				tvQSoverview.SelectedNode = mySelectedNode;
				// The catorder set above is provisional; this call rewrites the area's orders from
				// the tree, where the new node was appended last.
				this.reorder_category(mySelectedNode.Parent.Name, mySelectedNode.Parent);
				tvQSoverview.LabelEdit = true;
				mySelectedNode.BeginEdit();
				set_toolstrip_buttons();
			}
		}

		/// <summary>
		/// Adds a question to the selected category, or beside the selected question, with
		/// questorder 0 as a placeholder that reorder_question later replaces. It then adds as many
		/// guidelines as the set's sscr value, numbered from 1. For example, sscr 4 gives rules 1
		/// to 4 with texts "score 1" to "score 4" and rule ids counting down from _tmpRuleID.
		/// </summary>
		private void selectQuestionFromBankionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this._tmpQuestionID--;
			if(this.mySelectedNode!=null)
			{
				//New question
				DataRowView drowcat=(DataRowView)categoryBindingSource.Current;
				this.questionsBindingSource.EndEdit();

				DataRowView drowq = (DataRowView) this.questionsBindingSource.AddNew();

				drowq["question_id"] = this._tmpQuestionID;
				drowq["questorder"] = 0;
				drowq["quest"] = "New Question";
				this.questionsBindingSource.EndEdit();
				dataLayer.saveReview();
				
				this.pdc = questionsBindingSource.CurrencyManager.GetItemProperties();
				// The new row is found again by its id, because the sort on questorder can place
				// it away from where AddNew left it.
				this.questionsBindingSource.Position = questionsBindingSource.Find(pdc["question_id"], int.Parse(drowq["question_id"].ToString()));
				

				if (mySelectedNode.Level == 1)
				{
					mySelectedNode = mySelectedNode.Nodes.Add(drowq["question_id"].ToString() ,"New Question");
				}
				else if (mySelectedNode.Level == 2)
				{
					mySelectedNode = mySelectedNode.Parent.Nodes.Add(drowq["question_id"].ToString() ,"New Question");
				}
				mySelectedNode.SelectedImageIndex = 2;
				mySelectedNode.ImageIndex = 2;
				tvQSoverview.SelectedNode = mySelectedNode;

				//Add guidelines
				int gls = int.Parse(dataLayer.reviewData.Tables["tblqs"].Rows[0]["sscr"].ToString());

				for ( int t = 0 ; t < gls ; t++)
				{
					DataRowView dr=(DataRowView)guidelinesBindingSource.AddNew();
					int ruleU = t+1;
					dr["ruleno"] = ruleU;
					dr["rule_id"] = this._tmpRuleID--;
					dr["question_id"] = drowq["question_id"];
					dr["rool"] =  "score " + ruleU.ToString();

					dr.EndEdit();

				}
				guidelinesBindingSource.EndEdit();

				this.reorder_question(mySelectedNode.Parent.Name, mySelectedNode.Parent);

				// All three sources are positioned again from the tree so that the edit panel
				// shows the new question.
				this.pdc = areaBindingSource.CurrencyManager.GetItemProperties();
				this.areaBindingSource.Position = areaBindingSource.Find(pdc["area_id"], int.Parse(mySelectedNode.Parent.Parent.Name));
				
				this.pdc = categoryBindingSource.CurrencyManager.GetItemProperties();
				this.categoryBindingSource.Position = categoryBindingSource.Find(pdc["cat_id"], int.Parse(mySelectedNode.Parent.Name));
				this.pdc = questionsBindingSource.CurrencyManager.GetItemProperties();
				this.questionsBindingSource.Position = questionsBindingSource.Find(pdc["question_id"], int.Parse(mySelectedNode.Name));

				this.rtbQuestionText.Focus();
				this.rtbQuestionText.SelectAll();

				set_toolstrip_buttons();
				dataLayer.saveReview();
			}
		}

		/// <summary>
		/// Validating trims the text first, so the node gets the trimmed question text.
		/// </summary>
		private void rtbQuestionText_Validated(object sender, EventArgs e)
		{
			if (mySelectedNode != null && mySelectedNode.Level == 2)
			{
				mySelectedNode.Text = rtbQuestionText.Text;
			}
		}

		private void tsbtnProperties_Click(object sender, EventArgs e)
		{
			// The dialog gets both lock flags; after it closes, guideline edits are committed and
			// the whole review is saved.
			QS_properties frmqsProperties = new QS_properties(ref dataLayer,lockEdit,protectQS);
			frmqsProperties.ShowDialog();
			this.guidelinesBindingSource.EndEdit();
			this.dataLayer.saveReview();
		}

		#endregion

		/// <summary>
		/// Copies the question text into the need statement of the current question.
		/// </summary>
		private void kryptonButton1_Click(object sender, EventArgs e)
		{
			DataRowView drq=(DataRowView)this.questionsBindingSource.Current;
			drq["need"] = this.rtbQuestionText.Text;
			questionsBindingSource.EndEdit();
		}

		private void tvQSoverview_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			tvQSoverview.ExpandAll();
			edit_node();
		}

		private void editToolStripMenuItem_DoubleClick(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Collapsing is always cancelled, so the tree stays fully expanded; the plus/minus buttons
		/// are also hidden.
		/// </summary>
		private void tvQSoverview_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}
		private void tvQSoverview_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			if(e.Node.Level==0)
			{
				e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Red, e.Bounds);
			}
			else if(e.Node.Level==1)
			{
				e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Blue, e.Bounds);
			}
			else
			{
				e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Black, e.Bounds);
			}
		}

		/// <summary>
		/// The context menu opens only after a right click that selected a node in MouseDown.
		/// </summary>
		private void tvQSoverview_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (mySelectedNode != null)
				{
					this.contextMenuStrip1.Show(this.tvQSoverview, e.Location);
				}
			}
		}

		private void btnAddToBank_Click(object sender, EventArgs e)
		{
			AddQuestionToBank frmActionSuggestions = new AddQuestionToBank(ref dataLayer,ref questionsBindingSource,ref guidelinesBindingSource);
			frmActionSuggestions.ShowDialog();

		}

		/// <summary>
		/// Asks before overwriting unless the question still has the "New Question" text that new
		/// questions get. After the bank dialog, edits are committed and the node text is taken
		/// from the bound text box.
		/// </summary>
		private void btnQuestBank_Click(object sender, EventArgs e)
		{
			DataRowView questionRow = (DataRowView)questionsBindingSource.Current;
			if((string)questionRow["quest"]!="New Question")
			{
				if(MessageBox.Show("Ok to overwrite question. Continue?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
			}

			selectQuestionFromBank frmSelQuestBank = new selectQuestionFromBank(ref dataLayer,ref questionsBindingSource,ref guidelinesBindingSource);
			frmSelQuestBank.ShowDialog();
			questionsBindingSource.EndEdit();
			guidelinesBindingSource.EndEdit();

			if (mySelectedNode.Level == 2)
			{
				mySelectedNode.Text = rtbQuestionText.Text;
			}
		}

		private void btnClearRole_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Clears the question's role to DBNull, which leaves the role combo with no selection.
		/// </summary>
		private void kryptonButton2_Click(object sender, EventArgs e)
		{
			DataRowView drq=(DataRowView)this.questionsBindingSource.Current;
			drq["role"] = DBNull.Value;
			questionsBindingSource.EndEdit();
		}

		/// <summary>
		/// Copies each guideline of the current question to every row in tblrule with the same
		/// ruleno, across all loaded questions. If the current rule 2 says "Good", every rule
		/// numbered 2 then says "Good". Rule numbers the current question lacks are left as they
		/// are.
		/// </summary>
		private void kryptonButton3_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show("This will overwrite all guidelines with the ones above. Continue?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{

				DataView allGuidelines = new DataView(dataLayer.reviewData.Tables["tblrule"]);

				BindingSource bs = new BindingSource();
				bs.DataSource = allGuidelines;

				for (int t = 0 ; t < guidelinesBindingSource.Count ; t++)
				{
					DataRowView globalgl = (DataRowView)guidelinesBindingSource[t];
					bs.Filter = "ruleno = " + globalgl["ruleno"].ToString();

					for (int q=0 ; q < bs.Count ; q++)
					{
						DataRowView questionGl = (DataRowView)bs[q];
						questionGl["rool"] = globalgl["rool"];
						bs.EndEdit();
					}					
				}
			}
		}

		/// <summary>
		/// Handles the checkSpelling event of the three text boxes. The working directory is set to
		/// the startup path so the relative dictionary folder resolves, and a new dictionary and
		/// checker are built on each call. The sender must be a RichTextBox.
		/// </summary>
		private void checkSpelling(object sender, EventArgs e)
		{
			spellCheckDictionary = new NetSpell.SpellChecker.Dictionary.WordDictionary();
			Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;
			spellCheckDictionary.DictionaryFolder = @".\localisation\dictionary\";

			spellCheckDictionary.DictionaryFile = "en-GB.dic";
			spellChecker = new NetSpell.SpellChecker.Spelling();
			spellChecker.Dictionary = spellCheckDictionary;
			spellChecker.SpellCheck((System.Windows.Forms.RichTextBox)sender);
		}

		/// <summary>
		/// Builds the label from a category number and a letter suffix. pos counts the categories
		/// of all earlier areas plus this category's index plus one, so the second category of the
		/// first area gives 2. The question's index plus one becomes letters: 1→A, 26→Z (remainder
		/// 0 becomes 26 and one is borrowed), 27→AA, 52→AZ. The first question of that category is
		/// therefore labelled "Question 2A".
		/// </summary>
		private void update_question_label()
		{
			int pos = 0 ;

			//Area
			for (int i = 0; i < mySelectedNode.Parent.Parent.Index; i++)
			{
				pos += tvQSoverview.Nodes[i].Nodes.Count;
			}

			pos += mySelectedNode.Parent.Index + 1;
			int isec = mySelectedNode.Index + 1;
			int remnder;
			string sec = "";


			int divres = Math.DivRem(isec,26, out remnder);

			if( remnder == 0 )
			{
				divres--;
				remnder = 26;
			}

			if( divres > 0 )
			{
				// Adding 64 maps 1..26 onto the character codes of the letters A..Z.
				sec += System.Convert.ToChar(divres + 64 );
			}

			sec += System.Convert.ToChar(remnder + 64 );

			lblQuestion.Text = "Question " + pos.ToString() + sec;

		}

		private void rtbQuestionText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			rtbQuestionText.Text = rtbQuestionText.Text.Trim();
		}
	}
}
