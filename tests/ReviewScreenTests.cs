/*
 * Tests the Review_screen editor hosted in a window. It covers adding, renaming and deleting tree
 * nodes; dragging questions, categories, areas and guideline rows; locking; the properties and
 * suggested-actions dialogs; the question bank; and field edits. Private event handlers are
 * invoked by reflection with built event arguments in place of real mouse input. Tests then call
 * saveReview on the shared layer and check the database with raw SQL, so edits made in the screen
 * must already be in the layer's DataSet.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolteRia.BLL;
using SolteRia.Review;
using Xunit;

namespace SolteRia.Tests
{
    public class ReviewScreenTests
    {
        static Review_screen Open(BusinessLogicLayer dataLayer)
        {
            // The screen and the test share one layer, so saveReview in the test writes what the
            // screen changed.
            var screen = new Review_screen(ref dataLayer);
            UI.Host(screen);
            return screen;
        }

        static TreeView Tree(Review_screen screen) { return UI.Find<TreeView>(screen, "tvQSoverview"); }

        static ToolStripItem Tool(Review_screen screen, string name)
        {
            // Toolbar items are looked up by item name, not by their text.
            return UI.Find<ToolStrip>(screen, "toolStrip1").Items[name];
        }

        static TreeNode Select(Review_screen screen, params int[] path)
        {
            TreeNodeCollection nodes = Tree(screen).Nodes;
            TreeNode node = null;
            // Each index picks a child of the previous node; for example, (0, 1, 0) is the first
            // question of the second category of the first area.
            foreach (int i in path) { node = nodes[i]; nodes = node.Nodes; }
            Tree(screen).SelectedNode = node;
            return node;
        }

        /// <summary>Two categories in one area: A with questions q1, q2 and B with q3, each with rules 1 to 3.</summary>
        static BusinessLogicLayer TwoCategories()
        {
            // A scoring range of 3 matches the three rules each question gets below.
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round", 3);
            DataSet ds = dataLayer.reviewData;
            ds.Tables["tblarea"].Rows.Add(-1, 1, "Area", 1);
            ds.Tables["tblcategory"].Rows.Add(-1, 1, -1, "A", 1, 1);
            ds.Tables["tblcategory"].Rows.Add(-2, 1, -1, "B", 2, 1);
            // Rule ids count down from -1 so that every unsaved rule has its own id: q1 gets -1 to
            // -3, q2 -4 to -6 and q3 -7 to -9.
            int rule = -1;
            foreach (object[] q in new[] { new object[] { -1, -1, "q1", 1 }, new object[] { -2, -1, "q2", 2 }, new object[] { -3, -2, "q3", 1 } })
            {
                ds.Tables["tblquestion"].Rows.Add(q[0], q[1], q[2], q[3], null, null, null);
                for (int r = 1; r <= 3; r++) ds.Tables["tblrule"].Rows.Add(rule--, q[0], r, q[2] + " rule " + r);
            }
            dataLayer.saveReview();
            return dataLayer;
        }

        static DragEventArgs DropOn(Control control, Point client, object data)
        {
            // DragEventArgs carries screen coordinates, so the point inside the control is
            // converted; the handler maps it back to the node or row under it.
            Point screen = control.PointToScreen(client);
            return new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
        }

        [Fact]
        public void AddAreasCategoriesAndQuestionsWithAGuidelineForEachScore()
        {
            // A range of 4 is expected to give each new question four guideline rows.
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round", 4);
            Review_screen screen = Open(dataLayer);
            Tool(screen, "tsbtnAddArea").PerformClick();
            Tool(screen, "tsbtnAddArea").PerformClick();
            for (int i = 0; i < 2; i++)
            {
                // Area 0 is selected before each add, so both categories go into the same area.
                Select(screen, 0);
                Tool(screen, "tsbtnAddCategory").PerformClick();
            }
            Select(screen, 0, 0);
            Tool(screen, "tsbtnAddQuestion").PerformClick();
            Tool(screen, "tsbtnAddQuestion").PerformClick();
            // The grid shows the last added question's guidelines, one row per score.
            Assert.Equal(4, UI.Find<DataGridView>(screen, "dgvQuestionGuidelines").Rows.Count);
            // end_edit commits pending edits to the rows before the save.
            screen.end_edit();
            dataLayer.saveReview();

            Assert.Equal(new[] { "New Question", "New Question" }, Tree(screen).Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE areaorder IN (1, 2)"));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblcategory c JOIN tblarea a ON a.area_id = c.area_id WHERE areaorder = 1 AND catorder IN (1, 2)"));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblquestion q JOIN tblcategory c ON c.cat_id = q.cat_id WHERE catorder = 1 AND questorder IN (1, 2)"));
            // Eight rules for two questions with a range of 4, each defaulting to 'score '
            // followed by its number.
            Assert.Equal(8, TestDb.Count("SELECT COUNT(*) FROM tblrule r JOIN tblquestion q ON q.question_id = r.question_id WHERE r.rool = 'score ' || r.ruleno"));
        }

        [Fact]
        public void RenameThenDeleteAnAreaWithItsChildren()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            TreeNode area = Select(screen, 0);
            // Calling the AfterLabelEdit handler directly takes the place of the user finishing an
            // in-place edit.
            UI.Call(screen, "tvQSoverview_AfterLabelEdit", Tree(screen), new NodeLabelEditEventArgs(area, "Wards"));
            TreeNode category = Select(screen, 0, 0);
            // edit_node starts label editing on the selected category before a blank label is
            // submitted.
            UI.Call(screen, "edit_node");
            // A blank name is refused with a message, and the category keeps its name A.
            UI.Answer(() => UI.Call(screen, "tvQSoverview_AfterLabelEdit", Tree(screen), new NodeLabelEditEventArgs(category, "")),
                UI.Press("OK", text => Assert.Contains("cannot be blank", text)));
            dataLayer.saveReview();
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE areaname = 'Wards'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblcategory WHERE catname = 'A'"));

            Select(screen, 0);
            // Deleting an area after confirmation also removes its categories, questions and
            // rules, so all four tables end empty.
            UI.Answer(() => Tool(screen, "tsbtnDelete").PerformClick(), UI.Press("Yes"));
            dataLayer.saveReview();
            Assert.Empty(Tree(screen).Nodes);
            foreach (string table in new[] { "tblarea", "tblcategory", "tblquestion", "tblrule" })
            {
                Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM " + table));
            }
        }

        [Fact]
        public void ADraggedQuestionMovesToTheOtherCategoryAndBothAreRenumbered()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            TreeView tree = Tree(screen);
            Select(screen, 0, 0, 0);
            TreeNode target = tree.Nodes[0].Nodes[1].Nodes[0];
            // q1 is selected and dropped on q3, so it moves into category B ahead of q3.
            UI.Call(screen, "tvQSoverview_DragDrop", tree, DropOn(tree, new Point(target.Bounds.X + 2, target.Bounds.Y + 2), "q1"));
            Select(screen, 0, 0, 0);
            // q2, now the first question of A, is dropped on the area node. It is expected to stay
            // in A and be renumbered to 1 now that q1 has left.
            UI.Call(screen, "tvQSoverview_DragDrop", tree, DropOn(tree, new Point(tree.Nodes[0].Bounds.X + 2, tree.Nodes[0].Bounds.Y + 2), "q2"));
            dataLayer.saveReview();

            Assert.Equal(new[] { "q1", "q3" }, tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Orders in both categories are renumbered: q1 is 1 and q3 is 2 in B, and q2 is 1 in
            // A.
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion q JOIN tblcategory c ON c.cat_id = q.cat_id WHERE quest = 'q1' AND catname = 'B' AND questorder = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE quest = 'q3' AND questorder = 2"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion q JOIN tblcategory c ON c.cat_id = q.cat_id WHERE quest = 'q2' AND catname = 'A' AND questorder = 1"));
        }

        [Fact]
        public void DraggedAreasAndCategoriesAreRenumbered()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            // The id -1 can be reused because the earlier rows were saved and now hold real ids.
            dataLayer.reviewData.Tables["tblarea"].Rows.Add(-1, 1, "Other", 2);
            dataLayer.saveReview();
            Review_screen screen = Open(dataLayer);
            TreeView tree = Tree(screen);
            Select(screen, 0, 1);
            TreeNode other = tree.Nodes[1];
            // Category B is dropped on area Other and becomes its first category, while A stays
            // first in its own area.
            UI.Call(screen, "tvQSoverview_DragDrop", tree, DropOn(tree, new Point(other.Bounds.X + 2, other.Bounds.Y + 2), "B"));
            Select(screen, 0);
            // Dropping Area on Other puts Area after Other, so Other becomes areaorder 1.
            UI.Call(screen, "tvQSoverview_DragDrop", tree, DropOn(tree, new Point(other.Bounds.X + 2, other.Bounds.Y + 2), "Area"));
            dataLayer.saveReview();

            Assert.Equal(new[] { "Other", "Area" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE areaname = 'Other' AND areaorder = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblcategory c JOIN tblarea a ON a.area_id = c.area_id WHERE catname = 'B' AND areaname = 'Other' AND catorder = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblcategory WHERE catname = 'A' AND catorder = 1"));
        }

        [Fact]
        public void ADraggedGuidelineTakesItsNewPlaceAndTheOthersShift()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            Select(screen, 0, 0, 0);
            DataGridView grid = UI.Find<DataGridView>(screen, "dgvQuestionGuidelines");
            Assert.True(grid.AllowDrop);
            // Rows 2 and 0 of q1's guidelines: rule 3 is dragged to the top.
            Rectangle from = grid.GetRowDisplayRectangle(2, false), to = grid.GetRowDisplayRectangle(0, false);
            // MouseDown on the source row comes before the drop, as it does when a real drag
            // starts.
            UI.Call(screen, "dgvGuidelines_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, from.X + 5, from.Y + 5, 0));
            UI.Call(screen, "dgvGuidelines_DragDrop", grid, DropOn(grid, new Point(to.X + 5, to.Y + 5), grid.Rows[2]));
            dataLayer.saveReview();

            // Dropping rule 3 on row 0 gives it ruleno 1 and shifts rules 1 and 2 down to 2 and 3.
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool = 'q1 rule 3' AND ruleno = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool = 'q1 rule 1' AND ruleno = 2"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool = 'q1 rule 2' AND ruleno = 3"));
        }

        [Fact]
        public void GuidelinesOfOneQuestionCanBeUsedForAllQuestions()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            // q3, the only question in category B, supplies the guidelines.
            Select(screen, 0, 1, 0);
            UI.Answer(() => UI.Click(screen, "Use these guidelines for existing questions"), UI.Press("Yes"));
            dataLayer.saveReview();

            // All three questions now hold q3's rule 2 at ruleno 2 and no q1 rule remains, so the
            // other questions' guidelines are replaced rather than added to.
            Assert.Equal(3, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool = 'q3 rule 2' AND ruleno = 2"));
            Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool LIKE 'q1%'"));
        }

        [Fact]
        public void AProtectedSetAndASetInUseAreLocked()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            // Protection is set only in memory; the screen reads the lock when it is opened.
            dataLayer.reviewData.Tables["tblqs"].Rows[0]["protect"] = true;
            Review_screen screen = Open(dataLayer);
            Assert.False(Tool(screen, "tsbtnAddArea").Enabled);
            Assert.False(Tree(screen).AllowDrop);
            Assert.False(UI.Find<DataGridView>(screen, "dgvQuestionGuidelines").AllowDrop);
            // The properties dialog explains the lock and makes its numbers read-only.
            UI.Answer(() => Tool(screen, "tsbtnProperties").PerformClick(), form =>
            {
                Assert.Contains("protected", UI.Text(form));
                Assert.True(UI.Find<TextBox>(form, "tbScoringRange").ReadOnly);
                UI.Click(form, "OK");
            });

            dataLayer.reviewData.Tables["tblqs"].Rows[0]["protect"] = false;
            dataLayer.saveReview();
            // With protection cleared, one review using set 1 locks the set again; after that
            // review is deleted, a newly opened screen is unlocked.
            TestDb.Exec("INSERT INTO tbldoneqs VALUES (1, 1)");
            screen = Open(dataLayer);
            Assert.False(Tool(screen, "tsbtnAddArea").Enabled);
            UI.Answer(() => Tool(screen, "tsbtnProperties").PerformClick(), form =>
            {
                Assert.Contains("Reviews use", UI.Text(form));
                Assert.True(UI.Find<TextBox>(form, "tbCutoff").ReadOnly);
                UI.Click(form, "OK");
            });

            TestDb.Exec("DELETE FROM tbldoneqs");
            screen = Open(dataLayer);
            Assert.True(Tool(screen, "tsbtnAddArea").Enabled);
        }

        [Fact]
        public void PropertiesAndSuggestedActionsAreSaved()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            UI.Answer(() => Tool(screen, "tsbtnProperties").PerformClick(), form =>
            {
                UI.Find<TextBox>(form, "tbTitle").Text = "Night round";
                UI.Find<TextBox>(form, "tbScoringRange").Text = "5";
                UI.Click(form, "OK");
            });
            // No saveReview was called before this check, so the properties dialog wrote the
            // change to the file itself.
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblqs WHERE qsdes = 'Night round' AND sscr = 5"));

            // Path (0, 0, 1) is q2 in category A.
            Select(screen, 0, 0, 1);
            UI.Answer(() => UI.Click(screen, "Suggested Actions"), form =>
            {
                DataGridView grid = UI.Find<DataGridView>(form, "dgvActions");
                // Only the suggestion column is visible, and the Close button must sit fully
                // inside the window's client area.
                Assert.Equal(new[] { "Suggested action" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.True(UI.Find<Button>(form, "btnClose").Bottom < form.ClientSize.Height);
                foreach (string action in new[] { "Clean the ward", "Open the windows", "Mop the floor" })
                {
                    UI.Click(form, "Add");
                    grid.EditingControl.Text = action;
                }
                // Row 0 is renamed, and row 2, 'Mop the floor', is made current and deleted.
                grid.CurrentCell = grid.Rows[0].Cells["suggestion"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Empty the bins";
                grid.CurrentCell = grid.Rows[2].Cells["suggestion"];
                grid.BeginEdit(true);
                UI.Click(form, "Delete");
                UI.Click(form, "Close");
            });
            // The rows are read from the database with no saveReview after the dialog, so closing
            // it must have written them. Sorted, the survivors are the renamed row and 'Open the
            // windows'.
            Assert.Equal("Empty the bins;Open the windows", string.Join(";", dataLayer.get_table("a", "SELECT suggestion FROM tblaction a JOIN tblquestion q ON q.question_id = a.question_id WHERE quest = 'q2' AND action_id > 0 ORDER BY suggestion").Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void AQuestionGoesToTheBankAndComesBackIntoAnotherQuestion()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            Select(screen, 0, 1, 0);
            // Adding q3 to the bank copies it, with its three rules, into group 1.
            UI.Answer(() => UI.Click(screen, "Add question to bank"), UI.Press("Add to bank"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestionbank WHERE quest = 'q3' AND group_id = 1"));
            Assert.Equal(3, TestDb.Count("SELECT COUNT(*) FROM tblquestionbankrule r JOIN tblquestionbank b ON b.qbank_id = r.qbank_id WHERE rool = 'q3 rule ' || ruleno"));

            Select(screen, 0, 0, 0);
            // Choosing from the bank for q1 asks for confirmation first; the chosen question then
            // replaces q1's text and rules.
            UI.Answer(() => UI.Click(screen, "Choose question from bank"), UI.Press("Yes"), UI.Press("Use question"));
            dataLayer.saveReview();
            Assert.Equal("q3", Tree(screen).Nodes[0].Nodes[0].Nodes[0].Text);
            // 'q3 rule 3' now exists both for q3 and for the replaced q1.
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rool = 'q3 rule 3'"));
        }

        [Fact]
        public void QuestionEditsReachTheQuestionRow()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            Select(screen, 0, 0, 1);
            UI.Find<RichTextBox>(screen, "rtbQuestionText").Text = "Is it clean?";
            UI.Find<RichTextBox>(screen, "rtbChecklist").Text = "Floors";
            // The copy button fills the need box from the question text, which gives need = quest
            // below.
            UI.Click(screen, "Copy text from question");
            Assert.Equal("Is it clean?", UI.Find<RichTextBox>(screen, "rtbNeedTo").Text);
            ListControl role = UI.Find<ListControl>(screen, "cbRole");
            // SelectedValue 2 is stored in the question's role column.
            role.SelectedValue = 2;
            dataLayer.saveReview();
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE quest = 'Is it clean?' AND advice = 'Floors' AND need = quest AND role = 2"));

            // kryptonButton2 clears the role: nothing is selected, and role is saved as NULL.
            UI.Find<Button>(screen, "kryptonButton2").PerformClick();
            Assert.Equal(-1, role.SelectedIndex);
            dataLayer.saveReview();
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE quest = 'Is it clean?' AND role IS NULL"));
        }

        [Fact]
        public void TheSpellCheckKeyReportsAMisspeltWordAndNotACorrectOne()
        {
            BusinessLogicLayer dataLayer = TwoCategories();
            Review_screen screen = Open(dataLayer);
            Select(screen, 0, 0, 0);
            RichTextBox question = UI.Find<RichTextBox>(screen, "rtbQuestionText");
            question.Text = "Is the wrad clean";
            // OnKeyDown is protected, so it is called by reflection to send F7. The message must
            // name the misspelt word and not the correct one.
            UI.Answer(() => UI.Call(question, "OnKeyDown", new KeyEventArgs(Keys.F7)), UI.Press("OK", text =>
            {
                Assert.Contains("wrad", text);
                Assert.DoesNotContain("clean", text);
            }));
        }
    }
}
