/*
 * Tests of BusinessLogicLayer against a SQLite file that most tests rebuild from the schema:
 * creating, loading, listing, saving, deleting, exporting and importing question sets, the
 * dashboard counts, and the question bank save. Rows added with negative or null ids are unsaved
 * rows. The assertions check that a save gives each one a real id and carries that id into its
 * child rows. Results are read back with raw SQL through TestDb, not through the layer, so they
 * show what reached the file.
 */
using System;
using System.Data;
using System.IO;
using SolteRia.BLL;
using Xunit;

namespace SolteRia.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void NewSetIsSavedAndItsNewRowsGetRealIdsThatTheirChildrenFollow()
        {
            // NewSet rebuilds the database and saves one set, so this set is expected to get qs_id
            // 1.
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            Assert.Equal(1, TestDb.Count("SELECT qs_id FROM tblqs WHERE qsdes = 'Ward round'"));
            Assert.True(dataLayer.checkReviewExists("Ward round"));
            Assert.False(dataLayer.checkReviewExists("Night round"));

            // Rows outside the set with ids 7 and 40 move the next area and rule ids away from 1.
            // The checks below can then tell one-past-the-maximum numbering from a plain counter.
            TestDb.Exec("INSERT INTO tblarea VALUES (7, 0, 'other', 1); INSERT INTO tblrule VALUES (40, 0, 1, 'other')");
            TestDb.AddContent(dataLayer);

            // Expected ids: area 8 after the existing 7, rule 41 after 40, and 1 for category,
            // question and action on their empty tables. Each child must point at its parent's new
            // id, not at -1.
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE area_id = 8 AND qs_id = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblcategory WHERE cat_id = 1 AND area_id = 8"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE question_id = 1 AND cat_id = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rule_id = 41 AND question_id = 1"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblaction WHERE action_id = 1 AND question_id = 1"));

            // Reloading by id shows the saved rows come back from the file, not only from the
            // in-memory set.
            dataLayer.loadReview("1");
            Assert.Equal("Question one", dataLayer.reviewData.Tables["tblquestion"].Rows[0]["quest"]);
            Assert.Equal(false, dataLayer.reviewData.Tables["tblqs"].Rows[0]["active"]);
            dataLayer.loadReviewList();
            Assert.Equal(1, dataLayer.listOfReviews.Rows.Count);
        }

        [Fact]
        public void AFailedSaveWritesNothingAndTheNextSaveWritesItAll()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            // A trigger that aborts every category insert makes the save fail partway through.
            TestDb.Exec("CREATE TRIGGER no_room BEFORE INSERT ON tblcategory BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            // The failure is expected as a message box naming the database error, not as an
            // exception, which would end the test.
            UI.Answer(() => TestDb.AddContent(dataLayer), UI.Press("OK", text => Assert.Contains("disk full", text)));
            // No area may remain, so the whole save must be rolled back rather than table by
            // table.
            Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM tblarea"));

            TestDb.Exec("DROP TRIGGER no_room");
            // The retry works only if the failed save left every change pending in reviewData. The
            // join then finds one full chain from area to action, so each child followed its
            // parent's new id.
            dataLayer.saveReview();
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea a JOIN tblcategory c ON c.area_id = a.area_id JOIN tblquestion q ON q.cat_id = c.cat_id " +
                                         "JOIN tblrule r ON r.question_id = q.question_id JOIN tblaction t ON t.question_id = q.question_id"));
        }

        [Fact]
        public void TheFirstSetAndGroupOnEmptyTablesAreNumberedFromOne()
        {
            // The schema's own rows are removed so that tblqs and the group lookup start empty and
            // numbering on empty tables is exercised.
            TestDb.Fresh();
            TestDb.Exec("DELETE FROM tblqs; DELETE FROM lookup_questionBankGroup");
            var dataLayer = new BusinessLogicLayer("Access", TestDb.Path);
            TestDb.AddSet(dataLayer, "Ward round");
            // The group row is added to questionData with a null id before the review save, and
            // the check below expects it written with id 1.
            dataLayer.questionData.Tables["lookup_questionBankGroup"].Rows.Add(DBNull.Value, "Hygiene");
            TestDb.AddContent(dataLayer);

            Assert.Equal(1, TestDb.Count("SELECT qs_id FROM tblqs WHERE qsdes = 'Ward round'"));
            Assert.Equal(1, TestDb.Count("SELECT id FROM lookup_questionBankGroup WHERE DisplayValue = 'Hygiene'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE qs_id = 1"));
        }

        [Fact]
        public void DeleteRemovesTheSetWithItsChildren()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            TestDb.AddContent(dataLayer);
            // AddSet on the same layer switches reviewData to the new set, so the second
            // AddContent fills set 2, as the last check confirms.
            TestDb.AddSet(dataLayer, "Kept");
            TestDb.AddContent(dataLayer);

            // Deleting set 1 must remove its rows from all five child tables while leaving set 2's
            // rows alone.
            dataLayer.deleteReview("1");

            Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM tblqs WHERE qs_id = 1"));
            foreach (string table in new[] { "tblarea", "tblcategory", "tblquestion", "tblrule", "tblaction" })
            {
                Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM " + table));
            }
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE qs_id = 2"));
        }

        [Fact]
        public void ExportThenImportMakesANewSetWithIdsAfterTheCurrentMaxima()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            TestDb.AddContent(dataLayer);
            string file = Path.GetTempFileName();
            // The export is written with its schema so that the read below restores the same
            // tables and column types.
            dataLayer.ExportReviewData("1").WriteXml(file, XmlWriteMode.WriteSchema);

            DataSet imported = new DataSet();
            imported.ReadXml(file, XmlReadMode.ReadSchema);
            // Import is expected to add set 2 and to number every row one past each table's
            // current maximum, which is 1 everywhere after one set.
            dataLayer.ImportReviewData(imported);

            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblqs WHERE qsdes = 'Ward round'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblarea WHERE area_id = 2 AND qs_id = 2"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblcategory WHERE cat_id = 2 AND area_id = 2 AND qs_id = 2"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestion WHERE question_id = 2 AND cat_id = 2 AND quest = 'Question one'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblrule WHERE rule_id = 2 AND question_id = 2"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblaction WHERE action_id = 2 AND question_id = 2"));
        }

        [Fact]
        public void CountsTellReviewsOnTheDatabaseUsingASetAndCompleted()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            // Four tbldoneqs rows, three naming set 1 and one naming set 9. The score rows name
            // reviews 5 and 6, with 6 appearing twice.
            TestDb.Exec("INSERT INTO tbldoneqs VALUES (5, 1); INSERT INTO tbldoneqs VALUES (6, 1); INSERT INTO tbldoneqs VALUES (7, 1);" +
                        "INSERT INTO tbldoneqs VALUES (8, 9); INSERT INTO tblsesscore VALUES (5, 3); INSERT INTO tblsesscore VALUES (6, 0);" +
                        "INSERT INTO tblsesscore VALUES (6, 2)");

            // Expected: 4 rows in all, 3 for set 1, and 2 completed, so review 6's two score rows
            // must count once.
            Assert.Equal(4, dataLayer.getTotalReviewsOnDB());
            Assert.Equal(3, dataLayer.getReviewsUsingQS("1"));
            Assert.Equal(2, dataLayer.getCompletedReviewsUsingQS());
        }

        [Fact]
        public void SavingTheQuestionBankNumbersNewRowsAndLinksTheirRules()
        {
            TestDb.Fresh();
            // An existing bank question 4 and rule 30 put the next ids at 5 and 31.
            TestDb.Exec("INSERT INTO tblquestionbank VALUES (4, 1, 'old', NULL, NULL); INSERT INTO tblquestionbankrule VALUES (30, 4, 1, 'old')");
            var dataLayer = new BusinessLogicLayer("Access", TestDb.Path);
            DataSet bank = dataLayer.questionData;
            bank.Tables["tblquestionbank"].Rows.Add(DBNull.Value, 1, "Is it clean?", null, null);
            // Both new rules have no question id, and the save is expected to link them to the new
            // bank question.
            bank.Tables["tblquestionbankrule"].Rows.Add(DBNull.Value, DBNull.Value, 1, "dirty");
            bank.Tables["tblquestionbankrule"].Rows.Add(DBNull.Value, DBNull.Value, 2, "clean");
            bank.Tables["lookup_questionBankGroup"].Rows.Add(DBNull.Value, "Hygiene");

            dataLayer.saveQuestionBank();

            // Expected: bank question 5, and rules 31 and 32 pointing at it. The group gets id 2
            // here, where the schema's own group rows are kept, against 1 in the empty-tables test
            // that deletes them.
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM tblquestionbank WHERE qbank_id = 5 AND quest = 'Is it clean?'"));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM tblquestionbankrule WHERE qbank_id = 5 AND rule_id IN (31, 32)"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM lookup_questionBankGroup WHERE id = 2 AND DisplayValue = 'Hygiene'"));
        }

        [Fact]
        public void AMissingDatabaseFileIsAnErrorAndNoFileIsMade()
        {
            string missing = Path.Combine(Path.GetTempPath(), "no-such-database.db");
            // Opening SQLite on a missing path would normally create an empty file, so the
            // constructor must fail before that happens, as the next check shows.
            Assert.ThrowsAny<IOException>(() => new BusinessLogicLayer("Access", missing));
            Assert.False(File.Exists(missing));
        }
    }
}
