/*
 * Keeps one open database connection, a data access object, and two in-memory DataSets: the review
 * being edited and the shared question bank. The constructor builds and opens the connection,
 * creates the data access object and loads the question bank, so the other methods can assume all
 * three exist. Loading, creating, exporting and deleting a review each gather the six review
 * tables for one qs_id. Every method except export then links the tables with reviewDataRelations
 * and hands the DataSet to the data access object to read or persist. Deletion removes only the
 * top tblqs row and lets the cascading constraints of those relations mark the child rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteRia.DAL;


namespace SolteRia.BLL
{
    public class BusinessLogicLayer
    {
        //General Objects
        private IDbConnection conn;
        private DataTable reviewList;
        /// <summary>
        /// Replaced by a new DataSet on every loadReview, newReview or newReviewDataSet call. A
        /// caller that kept the object returned by reviewData still holds the old one afterwards.
        /// </summary>
        private DataSet reviewDataSet;
        /// <summary>
        /// Rebuilt by loadQuestionBank. It is written back by saveQuestionBank and also on every
        /// saveReview.
        /// </summary>
        private DataSet questionBankDataSet;
        private DataAccessLayer dataAccess;
        //General Variables
        string databaseType;
        string databaseLocation;

        //Methods
        #region --BLL Properties--
        public DataSet reviewData
        {
            get
            {
                return reviewDataSet;
            }
            set
            {
                reviewDataSet = value;
            }
        }
        public DataSet questionData
        {
            get
            {
                return questionBankDataSet;
            }
            set
            {
                questionBankDataSet = value;
            }
        }
        public DataTable listOfReviews
        {
            get
            {
                return reviewList;
            }
            set
            {
                reviewList = value;
            }
        }
        public string typeOfDatabase
        {
            get { return databaseType; }
            set { databaseType = value; }
        }
        #endregion
        #region --Constructor--
        /// <summary>
        /// The order matters: the connection must exist and be open before the data access object
        /// receives it, and loadQuestionBank goes last because it reads through dataAccess. Only
        /// the "Access" type creates dataAccess, and every action below depends on it.
        /// </summary>
        public BusinessLogicLayer(string dbType,string dbLocation)
        {
            reviewDataSet = new DataSet();
            questionBankDataSet = new DataSet();
            databaseType = dbType;
            databaseLocation = dbLocation;
            //Set the Connection to the database
            setConnection();
            //Open the connection to the database
            openConnection();
            if (databaseType == "Access")
            {
                // Passes the connection built and opened above, so this class and the data access
                // object work over the same connection, and closeConnection closes it for both.
                dataAccess = new DALMSAccess(ref conn);
            }
            loadQuestionBank();
            
        }
        #endregion
        #region --Connection Methods--
        public void setConnection()
        {
            // The comparison is exact and case-sensitive. Any type other than "Access" or
            // "SQLServer" leaves conn as it was.
            if (databaseType.Equals("Access"))
            {
                conn = new System.Data.OleDb.OleDbConnection();
                // For Access, databaseLocation is the file path inside a Jet 4.0 OLE DB string
                // that also carries a fixed database password. For SQL Server, databaseLocation is
                // used as the whole connection string.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source= " + databaseLocation + ";Jet OLEDB:Database Password=" + "DB_PASSWORD";
            }
            else if (databaseType.Equals("SQLServer"))
            {
                conn = new System.Data.SqlClient.SqlConnection();
                conn.ConnectionString = databaseLocation;
            }
        }
        public void openConnection()
        {
            // Builds the connection on demand, so openConnection also works after conn was never
            // set.
            if (conn == null)
            {
                setConnection();
            }
            // ADO.NET throws InvalidOperationException when Open is called on a connection that is
            // already open, and the constructor has already opened it once.
            conn.Open();
        }
        public void closeConnection()
        {
            conn.Close();
        }
        #endregion

        #region --Actions--
        public DataTable get_table(string tableName, string query)
        {
            return dataAccess.loadTableFromQuery(tableName,query);
        }
        public void newReviewDataSet()
        {
            this.reviewDataSet = new DataSet();
        }
        public void loadReviewList()
        {
            this.reviewList = new DataTable();
            //Load the list of Reviews as datatable no relation with the other
            this.reviewList = dataAccess.loadTableFromQuery("reviewList", "SELECT * FROM TBLQS WHERE QS_ID <> 0");
        }
        public void loadQuestionBank()
        {
            questionBankDataSet = new DataSet();
            //First Import the Question bank
            //Questions
            questionBankDataSet.Tables.Add(dataAccess.loadTblquestionbank());
            //Rules
            questionBankDataSet.Tables.Add(dataAccess.loadTblquestionbankrule());
            //Lookup Categories
            questionBankDataSet.Tables.Add(dataAccess.loadlookup_QuestionCategories());


            // Adding this relation also puts a unique constraint on tblquestionbank.qbank_id and a
            // foreign key on the rule table. Add throws if any rule's qbank_id has no matching
            // question, and the table names must match those the data access object gives its
            // tables.
            DataRelation tQB_tQBR = new DataRelation("FK_tblquestionBank_tblquestionbankrule",
                                questionBankDataSet.Tables["tblquestionbank"].Columns["qbank_id"],
                                questionBankDataSet.Tables["tblquestionbankrule"].Columns["qbank_id"]);
            questionBankDataSet.Relations.Add(tQB_tQBR);

        }
        public void saveQuestionBank()
        {
            // From Question Bank TO DATABASE
            dataAccess.save_questionBank(ref questionBankDataSet);
        }
        public void saveReview()
        {
            //From Review to Database
            dataAccess.save_questionBank(ref questionBankDataSet);
            // The question bank is written first, then the review, on every call.
            dataAccess.save_review(ref this.reviewDataSet);
        }
        public void loadReview(string qs_id)
        {
            // A fresh DataSet is needed because reviewDataRelations adds relations under fixed
            // names, and adding the same name twice to one DataSet throws.
            reviewDataSet = new DataSet();
            //Get all the tables individually
            //First QS - Requires the qs_id for the key
            reviewDataSet.Tables.Add(dataAccess.loadTblqs(qs_id));
            //Area Table
            reviewDataSet.Tables.Add(dataAccess.loadTblarea(qs_id));
            //Category Table
            reviewDataSet.Tables.Add(dataAccess.loadTblcategory(qs_id));
            //Question Table
            reviewDataSet.Tables.Add(dataAccess.loadTblquestion(qs_id));
            //Rule Table
            reviewDataSet.Tables.Add(dataAccess.loadTblrule(qs_id));
            //Action Table
            reviewDataSet.Tables.Add(dataAccess.loadTblaction(qs_id));
            //Data Relations
            reviewDataRelations(ref reviewDataSet);
            
        }

        public void newReview(DataTable tblQS)
        {
            reviewDataSet = new DataSet();
            // A DataTable can belong to only one DataSet, so the caller's tblQS must not already
            // sit in another one.
            reviewDataSet.Tables.Add(tblQS);
                dataAccess.saveTBLQSEntry(ref reviewDataSet);
            //Set the QS_ID for this reviewData
            string qs_id = reviewDataSet.Tables["tblqs"].Rows[0]["qs_id"].ToString();
            //Set Active to false
            reviewDataSet.Tables["tblqs"].Rows[0]["active"] = false;
            //Area Table
            reviewDataSet.Tables.Add(dataAccess.loadTblarea(qs_id)); 
            //Category Table
            reviewDataSet.Tables.Add(dataAccess.loadTblcategory(qs_id));
            //Question Table
            reviewDataSet.Tables.Add(dataAccess.loadTblquestion(qs_id));
            //Rule Table
            reviewDataSet.Tables.Add(dataAccess.loadTblrule(qs_id));
            //Action Table
            reviewDataSet.Tables.Add(dataAccess.loadTblaction(qs_id));
            //Data Relations
            reviewDataRelations(ref reviewDataSet);
        }
        /// <summary>
        /// Each relation is created with its default constraints: a unique key on the parent column
        /// and a foreign key with cascading delete on the child. For example, a category row with
        /// area_id 7 when no area 7 is loaded makes Add throw. Call this only once per DataSet.
        /// </summary>
        public void reviewDataRelations(ref DataSet dataIn)
        {
            //Establish the parent-child relationships in the reviewData
            //QS
            //         Area
            //         	    QS_AREA
            DataRelation tQS_tA = new DataRelation("FK_tblqs_tblarea",
            dataIn.Tables["tblqs"].Columns["qs_id"],
            dataIn.Tables["tblarea"].Columns["qs_id"]);
            dataIn.Relations.Add(tQS_tA);
            //                          Category
            //                          	 QS_CATEGORY
            DataRelation tQS_tC = new DataRelation("FK_tblqs_tblcategory",
            dataIn.Tables["tblqs"].Columns["qs_id"],
            dataIn.Tables["tblcategory"].Columns["qs_id"]);
            dataIn.Relations.Add(tQS_tC);
            //Area -> Category
            DataRelation tAREA_tC = new DataRelation("FK_tblarea_tblcategory",
            dataIn.Tables["tblarea"].Columns["area_id"],
            dataIn.Tables["tblcategory"].Columns["area_id"]);
            dataIn.Relations.Add(tAREA_tC);
            //Category
            //            Question
            //            	 QS_CATEGORY_QUESTION
            DataRelation tCAT_tQ = new DataRelation("FK_tblcategory_tblquestion",
            dataIn.Tables["tblcategory"].Columns["cat_id"],
            dataIn.Tables["tblquestion"].Columns["cat_id"]);
            dataIn.Relations.Add(tCAT_tQ);
            //Question
            //           QS_CATEGORY_QUESTION_RULE
            //			 QS_CATEGORY_QUESTION_ACTION

            DataRelation tQ_tR = new DataRelation("FK_tblquestion_tblrule",
            dataIn.Tables["tblquestion"].Columns["question_id"],
            dataIn.Tables["tblrule"].Columns["question_id"]);
            dataIn.Relations.Add(tQ_tR);
            //Question -> Action
            DataRelation tQ_tA = new DataRelation("FK_tblquestion_tblaction",
            dataIn.Tables["tblquestion"].Columns["question_id"],
            dataIn.Tables["tblaction"].Columns["question_id"]);
            dataIn.Relations.Add(tQ_tA);
        }
        public bool checkReviewExists(string reviewName)
        {
            return dataAccess.reviewExists(reviewName);
        }

        public void deleteReview(string qs_id)
        {
            // Works on its own fresh copy loaded from the database, not on reviewDataSet, so
            // unsaved edits to the current review are not touched.
            DataSet reviewToDelete = new DataSet();
                //Get all the tables individually
                //First QS - Requires the qs_id for the key
                reviewToDelete.Tables.Add(dataAccess.loadTblqs(qs_id));
                //Area Table
                reviewToDelete.Tables.Add(dataAccess.loadTblarea(qs_id));
                //Category Table
                reviewToDelete.Tables.Add(dataAccess.loadTblcategory(qs_id));
                //Question Table
                reviewToDelete.Tables.Add(dataAccess.loadTblquestion(qs_id));
                //Rule Table
                reviewToDelete.Tables.Add(dataAccess.loadTblrule(qs_id));
                //Action Table
                reviewToDelete.Tables.Add(dataAccess.loadTblaction(qs_id));
                //Data Relations
                reviewDataRelations(ref reviewToDelete);
            //Binding Sources
            
                BindingSource tblQS = new BindingSource();
                tblQS.DataSource = reviewToDelete;
                tblQS.DataMember = "tblqs";
                tblQS.MoveFirst();
                // The DataMember names must match the relation names set in reviewDataRelations;
                // setting a name that no relation has makes BindingSource throw.
                BindingSource bs_tblArea = new BindingSource();
                bs_tblArea.DataSource = tblQS;
                bs_tblArea.DataMember = "FK_tblqs_tblarea";
                BindingSource bs_tblCategory = new BindingSource();
                bs_tblCategory.DataSource = tblQS;
                bs_tblCategory.DataMember = "FK_tblqs_tblcategory";
                BindingSource bs_tblQuestion = new BindingSource();
                bs_tblQuestion.DataSource = bs_tblCategory;
                bs_tblQuestion.DataMember = "FK_tblcategory_tblquestion";
                BindingSource bs_tblRule = new BindingSource();
                bs_tblRule.DataSource = bs_tblQuestion;
                bs_tblRule.DataMember = "FK_tblquestion_tblrule";
                BindingSource bs_tblAction = new BindingSource();
                bs_tblAction.DataSource = bs_tblQuestion;
                bs_tblAction.DataMember = "FK_tblquestion_tblaction";

            // Deletes the tblqs row at position 0. The cascading foreign keys then mark its areas
            // and categories as Deleted, then the questions of those categories, then their rules
            // and actions. If no tblqs row was found for qs_id, there is no current item and
            // RemoveCurrent throws.
            tblQS.RemoveCurrent();
            //From in-memory to database
            dataAccess.save_review(ref reviewToDelete);
        }


        /// <summary>
        /// Returns the tables without relations, which lets ImportReviewData add them later. A
        /// DataSet that already holds these relation names makes the import throw.
        /// </summary>
        public System.Data.DataSet ExportReviewData(string qs_id)
        {
            System.Data.DataSet tempDS = new System.Data.DataSet();
            //Get all the tables individually
            //First QS - Requires the qs_id for the key
            tempDS.Tables.Add(dataAccess.loadTblqs(qs_id));
            //Area Table
            tempDS.Tables.Add(dataAccess.loadTblarea(qs_id));
            //Category Table
            tempDS.Tables.Add(dataAccess.loadTblcategory(qs_id));
            //Question Table
            tempDS.Tables.Add(dataAccess.loadTblquestion(qs_id));
            //Rule Table
            tempDS.Tables.Add(dataAccess.loadTblrule(qs_id));
            //Action Table
            tempDS.Tables.Add(dataAccess.loadTblaction(qs_id));
            return tempDS;
        }
        public void ImportReviewData(System.Data.DataSet dataIn)
        {
            // Adds the relations and their constraints to the caller's own DataSet, so the
            // caller's object is changed, and the import fails on any child row that has no
            // matching parent.
            reviewDataRelations(ref dataIn);
            BindingSource tblQS = new BindingSource();
            tblQS.DataSource = dataIn;
            tblQS.DataMember = "tblqs";
            tblQS.MoveFirst();
            BindingSource bs_tblArea = new BindingSource();
            bs_tblArea.DataSource = tblQS;
            bs_tblArea.DataMember = "FK_tblqs_tblarea";
            BindingSource bs_tblCategory = new BindingSource();
            bs_tblCategory.DataSource = bs_tblArea;
            bs_tblCategory.DataMember = "FK_tblarea_tblcategory";
            BindingSource bs_tblCategory2 = new BindingSource();
            bs_tblCategory2.DataSource = tblQS;
            bs_tblCategory2.DataMember = "FK_tblqs_tblcategory";
            BindingSource bs_tblQuestion = new BindingSource();
            bs_tblQuestion.DataSource = bs_tblCategory2;
            bs_tblQuestion.DataMember = "FK_tblcategory_tblquestion";
            BindingSource bs_tblRule = new BindingSource();
            bs_tblRule.DataSource = bs_tblQuestion;
            bs_tblRule.DataMember = "FK_tblquestion_tblrule";
            BindingSource bs_tblAction = new BindingSource();
            bs_tblAction.DataSource = bs_tblQuestion; // Questions
            bs_tblAction.DataMember = "FK_tblquestion_tblaction";

            // update_import_review runs on the data before save_review writes it.
            dataAccess.update_import_review(ref dataIn);
            dataAccess.save_review(ref dataIn);
            
        }
        //DASHBOARD
        public int getTotalReviewsOnDB()
        {
            int totalReviewsOnDB = dataAccess.getTotalReviewsOnDB();
            return totalReviewsOnDB;
        }
        public int getReviewsUsingQS(string qsID)
        {
            int reviewsUsingQS = dataAccess.getReviewsUsingQS(qsID);
            return reviewsUsingQS;
        }
        public int getCompletedReviewsUsingQS() 
        {
            // Needs a review loaded by loadReview or newReview. After the constructor or
            // newReviewDataSet, Tables["tblqs"] is null and this line throws.
            int nReviews = dataAccess.getCompletedReviewsUsingQS(this.reviewData.Tables["tblqs"].Rows[0]["qs_id"].ToString());
            return nReviews;

        }

        #endregion 
    }
}
