/*
 * What the business logic layer asks of a database: the review tables loaded by questionnaire id,
 * the question bank, saving both, the review name check, the renumbering of an imported review
 * and the dashboard counts. DALMSAccess implements it for an Access database.
 */
using System;
using System.Data;

namespace SolteRia.DAL
{
    interface DataAccessLayer
    {
        DataTable loadTableFromQuery(String tableName, String argument);
        void saveTBLQSEntry(ref DataSet dataIn);
        DataTable loadTblqs(String qs_id);
        DataTable loadTblarea(String qs_id);
        DataTable loadTblcategory(String qs_id);
        DataTable loadTblquestion(String qs_id);
        DataTable loadTblrule(String qs_id);
        DataTable loadTblaction(String qs_id);
        DataTable loadTblquestionbank();
        DataTable loadTblquestionbankrule();
        DataTable loadlookup_QuestionCategories();
        void save_questionBank(ref DataSet dataIn);
        void save_review(ref DataSet dataIn);
        void update_import_review(ref DataSet dataIn);
        bool reviewExists(String reviewName);
        int getTotalReviewsOnDB();
        int getReviewsUsingQS(String qsID);
        int getCompletedReviewsUsingQS(String qsID);
    }
}
