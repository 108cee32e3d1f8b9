/*
 * Drives Main_screen through its buttons as a user would, after choosing the trial in the Register
 * wizard. Each test checks both the visible list or tree and the rows in the database. Modal
 * dialogs and message boxes are answered by UI.Answer handlers, given in the order the windows
 * open. Tests that open the main window close it at the end, so the next test starts without it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _Mod_Registration;
using SolteRia.BLL;
using SolteRia.Dialogues.License;
using SolteRia.Dialogues.New;
using SolteRia.Review;
using Xunit;

namespace SolteRia.Tests
{
    public class MainScreenTests
    {
        /// <summary>Starts as Program.Main does: the licence wizard's trial, then the main window.</summary>
        static Main_screen Open()
        {
            var register = new Register { LFile1 = new SKCLNET.LFile() };
            // Show followed by DoEvents lets the wizard's load run and build its panels before a
            // button is looked up.
            register.Show();
            Application.DoEvents();
            UI.Click(UI.All(register).OfType<PurchaseOptions>().Single(), "Continue the trial");
            // The trial choice must set _startApp before the main window is created.
            Assert.True(register._startApp);
            var main = new Main_screen();
            main.Show();
            Application.DoEvents();
            return main;
        }

        static ListBox List(Main_screen main) { return UI.Find<ListBox>(main, "lbReviews"); }

        static string[] Titles(Main_screen main)
        {
            // The list is bound to rows, so each item is a DataRowView and the title comes from
            // qsdes.
            return List(main).Items.Cast<DataRowView>().Select(r => r["qsdes"].ToString()).ToArray();
        }

        static string Label(Main_screen main, string name) { return UI.Find<Label>(main, name).Text; }

        static Action<Form> FillNewSet(string title, string range, string cutoff, string button = "Create Question set")
        {
            // The handler fills the new-set dialog and clicks a button. It can answer the dialog
            // on its own or be called several times inside one handler, as the validation test
            // does.
            return form =>
            {
                UI.Find<TextBox>(form, "tbReviewName").Text = title;
                UI.Find<TextBox>(form, "tbScoringRange").Text = range;
                UI.Find<TextBox>(form, "tbCutoff").Text = cutoff;
                UI.Click(form, button);
            };
        }

        [Fact]
        public void NewCreatesTheSetAndOpensItInTheEditor()
        {
            TestDb.Fresh();
            Main_screen main = Open();
            UI.Answer(() => UI.Click(main, "New"), FillNewSet("Ward round", "4", "2"));

            // The new set appears in the list, its numbers are stored as sscr and cuto, and the
            // editor is hosted inside the main window.
            Assert.Equal(new[] { "Ward round" }, Titles(main));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblqs WHERE qsdes = 'Ward round' AND sscr = 4 AND cuto = 2"));
            Assert.NotNull(UI.All(main).OfType<Review_screen>().SingleOrDefault());
            main.Close();
        }

        [Fact]
        public void NewRefusesAnEmptyFieldANonNumberACutoffNotBelowTheRangeAndATitleThatExists()
        {
            TestDb.NewSet("Ward round");
            Main_screen main = Open();
            // One handler makes four bad attempts on the same dialog. Each attempt opens a message
            // box that the next handler answers in turn, which works because handlers run from the
            // message loop. The dialog stays open through every refusal until Cancel.
            UI.Answer(() => UI.Click(main, "New"),
                form =>
                {
                    FillNewSet("", "4", "2")(form);
                    FillNewSet("Night round", "four", "2")(form);
                    // A cutoff equal to the range is refused, so the cutoff must be strictly below
                    // it.
                    FillNewSet("Night round", "4", "4")(form);
                    // The existing title typed in capitals is refused, so the title comparison
                    // ignores case.
                    FillNewSet("WARD ROUND", "4", "2")(form);
                    UI.Click(form, "Cancel");
                },
                UI.Press("OK", text => Assert.Contains("not entered", text)),
                UI.Press("OK", text => Assert.Contains("whole numbers", text)),
                UI.Press("OK", text => Assert.Contains("less than the scoring range", text)),
                UI.Press("OK", text => Assert.Contains("review exists", text)));

            // After four refusals and a Cancel, the list still shows only the original title.
            Assert.Equal(new[] { "Ward round" }, Titles(main));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblqs"));
            main.Close();
        }

        [Fact]
        public void OpenShowsTheTreeAndSaveWritesTheEdits()
        {
            TestDb.AddContent(TestDb.NewSet("Ward round"));
            Main_screen main = Open();
            // Open loads the set into the editor, whose tree nests area, category and question by
            // name.
            UI.Click(main, "Open");

            TreeView tree = UI.Find<TreeView>(main, "tvQSoverview");
            Assert.Equal("Area one", tree.Nodes[0].Text);
            Assert.Equal("Category one", tree.Nodes[0].Nodes[0].Text);
            Assert.Equal("Question one", tree.Nodes[0].Nodes[0].Nodes[0].Text);

            // Selecting the question node binds the text box to that question's row, so the edit
            // is what Save writes.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            UI.Find<RichTextBox>(main, "rtbQuestionText").Text = "Is the ward clean?";
            UI.Click(main, "Save");
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE quest = 'Is the ward clean?'"));
            main.Close();
        }

        [Fact]
        public void DeleteAfterConfirmationRemovesTheChosenSet()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            TestDb.AddSet(dataLayer, "Night round");
            Main_screen main = Open();
            // Index 0 is Ward round, the set that the confirmed delete must remove.
            List(main).SelectedIndex = 0;

            // Answering No leaves both sets in place; answering Yes deletes the set and refreshes
            // the list.
            UI.Answer(() => UI.Click(main, "Delete"), UI.Press("No"));
            Assert.Equal(2, Titles(main).Length);
            UI.Answer(() => UI.Click(main, "Delete"), UI.Press("Yes"));

            Assert.Equal(new[] { "Night round" }, Titles(main));
            Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM tblqs WHERE qsdes = 'Ward round'"));
            main.Close();
        }

        [Fact]
        public void AnExportedSetImportsBackAsANewSet()
        {
            TestDb.AddContent(TestDb.NewSet("Ward round"));
            Main_screen main = Open();
            string file = Path.Combine(Path.GetTempPath(), "Ward round.xml");
            // Deleting the file first keeps the save dialog from asking to overwrite, which would
            // be an unexpected window and fail UI.Answer.
            File.Delete(file);
            // FileName types the path into the dialog's last combo box and presses Save or Open.
            UI.Answer(() => UI.Click(main, "Export"), UI.FileName(file, "Save"));
            UI.Answer(() => UI.Click(main, "Import"), UI.FileName(file, "Open"));

            // The import adds a second set with the same title; nothing blocks the duplicate
            // title.
            Assert.Equal(new[] { "Ward round", "Ward round" }, Titles(main));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE quest = 'Question one'"));
            main.Close();
        }

        [Fact]
        public void CopyMakesASecondSetWithTheSameContentAndLoadsIt()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            TestDb.AddContent(dataLayer);
            // The screen takes the layer by reference. After Copy, the layer holds the new set 2
            // loaded with the copied content.
            var copy = new CopyReviewScreen(ref dataLayer);
            UI.Answer(() => copy.ShowDialog(), UI.Press("Copy"));

            Assert.True(copy.reviewSelected);
            Assert.Equal(2, dataLayer.reviewData.Tables["tblqs"].Rows[0]["qs_id"]);
            Assert.Equal("Question one", dataLayer.reviewData.Tables["tblquestion"].Rows[0]["quest"]);
            foreach (string table in new[] { "tblarea", "tblcategory", "tblquestion", "tblrule", "tblaction" })
            {
                // Every content table now holds the original row and its copy.
                Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM " + table));
            }
        }

        [Fact]
        public void TheDashboardShowsTheCounts()
        {
            TestDb.NewSet("Ward round");
            // Three reviews in all, two of them on set 1, and one score row, for review 6, marking
            // a completed review.
            TestDb.Exec("INSERT INTO tbldoneqs VALUES (5, 1); INSERT INTO tbldoneqs VALUES (6, 1); INSERT INTO tbldoneqs VALUES (7, 2);" +
                        "INSERT INTO tblsesscore VALUES (6, 0)");
            Main_screen main = Open();
            UI.Click(main, "Open");

            // After Open loads the set, each dashboard label ends with its count.
            Assert.EndsWith(": 3", Label(main, "lblTotalReviews"));
            Assert.EndsWith(": 2", Label(main, "lblReviewsUsingQS"));
            Assert.EndsWith(": 1", Label(main, "lblCompletedReviews"));
            main.Close();
        }
    }
}
