/*
 * Reads and writes the review-builder tables in an Access database through one shared OleDb
 * connection. The load methods run a SELECT, usually filtered by a questionnaire id, and fill a
 * DataTable through an adapter. Each result is named after its source table so the caller can
 * gather the results into one DataSet. The save methods take that DataSet back and give new rows
 * ids one above each table's current maximum, because the keys are not AutoNumber. They then push
 * the changes table by table with command builders, parent tables before child tables. The count
 * methods return scalar totals of the reviews recorded in tbldoneqs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace SolteRia.DAL
{
    class DALMSAccess : DataAccessLayer
    {
        /// <summary>
        /// The one connection every command in this class runs on. Only the second constructor sets
        /// it; the parameterless constructor leaves it null.
        /// </summary>
        private OleDbConnection conn;
   		public DALMSAccess(){}
		
        /// <summary>
        /// The caller's connection is cast to OleDbConnection, so passing any other IDbConnection
        /// implementation throws InvalidCastException here.
        /// </summary>
        public DALMSAccess(ref IDbConnection connection){
			conn = (OleDbConnection)connection;
		}
        
        /// <summary>
        /// Returns the schema of the named table, not its data. The schema table has one row per
        /// column, describing its name, type and key flags. The table name is concatenated into the
        /// SQL text, so it must be a plain table name.
        /// </summary>
        public DataTable newTable(String tablename)
        {
            String newSql;
            newSql = "SELECT * FROM " + tablename;
            OleDbCommand cmd1 = new OleDbCommand();
            cmd1.Connection = conn;
            cmd1.CommandText = newSql;
            // KeyInfo makes the provider report primary-key columns, so the schema rows carry
            // correct IsKey values.
            OleDbDataReader dr1 = cmd1.ExecuteReader(CommandBehavior.KeyInfo);
            DataTable schematable = dr1.GetSchemaTable();
            dr1.Close();
            return schematable;
        }

        /// <summary>
        /// Runs argument as the full SQL text; tableName is used only to name the returned
        /// DataTable.
        /// </summary>
        public DataTable loadTableFromQuery(String tableName, String argument)
        {
            String strSql = argument;
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            // An adapter built from a connection string creates its own connection, opening it for
            // Fill and closing it afterwards, so it does not depend on conn being free.
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);

            DataTable newTable = new DataTable();
            try
            {
                OleDA.Fill(newTable);
                newTable.TableName = tableName;
            }
            finally
            {
                // The reader opened on conn is closed even when Fill throws, so later commands on
                // conn can run.
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Assigns the next qs_id to new questionnaire rows and writes the tblqs table of dataIn
        /// back to the database.
        /// </summary>
        public void saveTBLQSEntry(ref DataSet dataIn)
        {
            int newqsid;
            String strSql;
            strSql = "SELECT max(qs_id) FROM tblqs ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            // An empty table's max is DBNull, whose empty text int.Parse rejects, so the catch
            // starts numbering at 1. Example: a highest qs_id of 41 gives 42 for the new row.
            try
            {
                newqsid = int.Parse(cmd.ExecuteScalar().ToString()) ;
            }
            catch
            {
                newqsid = 0;
            }
            newqsid ++;
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblqs"].Rows)
            {
                // Deleted rows are skipped because reading a field of a deleted row throws. Every
                // row whose qs_id is empty receives this same single value.
                if (theRow.RowState != DataRowState.Deleted && String.IsNullOrEmpty(theRow["qs_id"].ToString()))
                {
                    theRow["qs_id"] = newqsid;
                }
            }

            // Reconstruct the cmnd. Else the Insert command ignores the DataRow that has
            // a primary key value that is not null.
            strSql = "SELECT * FROM tblqs ";
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            // The builder attaches to the adapter and derives INSERT, UPDATE and DELETE commands
            // from the SELECT * and the table's primary key when Update runs.
            OleDbCommandBuilder OleCB = new OleDbCommandBuilder(OleDA);
            // Writes the generated INSERT statement to the console output.
            Console.WriteLine(OleCB.GetInsertCommand().CommandText);
            // Update sends one command per changed row according to its RowState, then accepts the
            // changes on the rows it saved.
            OleDA.Update(dataIn, "tblqs");
        }

        /// <summary>
        /// Loads the tblqs row for one questionnaire id.
        /// </summary>
        public DataTable loadTblqs(String qs_id)
        {
            String strSql = "SELECT * FROM tblqs WHERE [qs_id] = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn; 
            cmd.CommandText = strSql;
            // OleDb binds ? placeholders by position and ignores the parameter name, so the order
            // in which parameters are added is what counts.
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            // The adapter's SelectCommand is a separate command object, so it needs its own copy
            // of the parameter.
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                // Makes sure conn is open before the fill.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblqs";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Loads the areas of one questionnaire.
        /// </summary>
        public DataTable loadTblarea(String qs_id)
        {
            String strSql = "SELECT * FROM tblarea WHERE [qs_id] = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblarea";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Loads the categories of one questionnaire.
        /// </summary>
        public DataTable loadTblcategory(String qs_id)
        {
            String strSql = "SELECT tblcategory.* FROM tblcategory WHERE tblcategory.qs_id = "
                            + "?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblcategory";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Questions carry no qs_id, so they are reached through their category. Example:
        /// categories 7 and 8 in questionnaire 3 return every question whose cat_id is 7 or 8.
        /// </summary>
        public DataTable loadTblquestion(String qs_id)
        {
            String strSql = "SELECT tblquestion.* FROM tblquestion,tblcategory WHERE tblquestion.cat_id = "
                            + "tblcategory.cat_id and tblcategory.qs_id = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblquestion";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Rules hang off questions, so the filter chains rule to question, question to category,
        /// and category to qs_id.
        /// </summary>
        public DataTable loadTblrule(String qs_id)
        {
            String strSql = "SELECT tblrule.* FROM tblrule,tblquestion,tblcategory "
                            + " WHERE tblrule.question_id = tblquestion.question_id "
                            + " and tblquestion.cat_id = tblcategory.cat_id "
                            + " and tblcategory.qs_id = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblrule";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Actions use the same question-to-category chain as rules to reach the questionnaire id.
        /// </summary>
        public DataTable loadTblaction(String qs_id)
        {
            String strSql = "SELECT tblaction.* FROM tblaction,tblquestion,tblcategory "
                            + " WHERE tblaction.question_id = tblquestion.question_id "
                            + " and tblquestion.cat_id = tblcategory.cat_id "
                            + " and tblcategory.qs_id = "
                            + "?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qs_id);
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDA.SelectCommand.Parameters.AddWithValue("@qs_id", qs_id);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblaction";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Loads the whole question bank with no filter.
        /// </summary>
        public DataTable loadTblquestionbank()
        {
            String strSql = "SELECT * FROM tblquestionbank ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                // The name differs in case from the key that save_questionBank uses. DataSet table
                // lookup falls back to a case-insensitive match when no table differs only by
                // case, so both names reach the same table.
                newTable.TableName = "tblquestionBank";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Loads every rule of the question bank with no filter.
        /// </summary>
        public DataTable loadTblquestionbankrule()
        {
            String strSql = "SELECT * FROM tblquestionbankrule ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "tblquestionBankRule";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Loads every question-bank group.
        /// </summary>
        public DataTable loadlookup_QuestionCategories()
        {
            String strSql = "SELECT * FROM lookup_questionBankGroup ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);

            DataTable newTable = new DataTable();
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDA.Fill(newTable);
                newTable.TableName = "lookup_questionBankGroup";
            }
            finally
            {
                dr.Close();
            }
            return newTable;
        }

        /// <summary>
        /// Saves the question bank, its rules and its groups in that order, so that rule rows
        /// reference a bank id that has already been inserted.
        /// </summary>
        public void save_questionBank(ref DataSet dataIn)
        {
            conn.Close();
            // Closing and reopening leaves conn open for the scalar queries that follow.
            conn.Open();

            String strSql;
            // Both helpers return the next free id (maximum plus one), or 1 when the table is
            // empty.
            int newqbankid = this.get_maxid_tblquestionBank();
            int newruleid = this.get_maxid_tblquestionBankRule();

            //Insert rows in the right order:
            //tblquestionbank tblquestionbankrule

            //First the questionbank table

            foreach (DataRow theRow in dataIn.Tables["tblquestionbank"].Rows)
            {
                if (theRow.RowState != DataRowState.Deleted && String.IsNullOrEmpty(theRow["qbank_id"].ToString()))
                {
                    // All new bank rows receive the same id, which matches one new bank question
                    // per save.
                    theRow["qbank_id"] = newqbankid;
                }
            }

            strSql = "SELECT * FROM tblquestionbank ";
            OleDbDataAdapter OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleDbCommandBuilder OleCB = new OleDbCommandBuilder(OleDA);
            OleDA.Update(dataIn, "tblquestionbank");

            //Now the questionbank rule table

            foreach (DataRow theRow in dataIn.Tables["tblquestionbankrule"].Rows)
            {
                if (theRow.RowState != DataRowState.Deleted)
                {
                    if (String.IsNullOrEmpty(theRow["qbank_id"].ToString()))
                    {
                        // A new rule row with an empty qbank_id is linked to the bank question
                        // just numbered above.
                        theRow["qbank_id"] = newqbankid;
                    }
                    if (String.IsNullOrEmpty(theRow["rule_id"].ToString()))
                    {
                        // Example: with a highest rule_id of 30, two new rules become 31 and 32.
                        theRow["rule_id"] = newruleid;
                        newruleid++; // This table can  have multiple entries
                    }
                }
            }
            strSql = "SELECT * FROM tblquestionbankrule ";
            OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleCB = new OleDbCommandBuilder(OleDA);
            OleDA.Update(dataIn, "tblquestionbankrule");

            // Finally update the question categories
           
            strSql = "SELECT max(id) FROM lookup_questionBankGroup ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            // As in the helper methods, an empty lookup_questionBankGroup starts numbering at 1.
            int id;
            try
            {
                id = int.Parse(cmd.ExecuteScalar().ToString()) ;
            }
            catch
            {
                id = 0;
            }
            id++;
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["lookup_questionBankGroup"].Rows)
            {
                if (theRow.RowState != DataRowState.Deleted && String.IsNullOrEmpty(theRow["id"].ToString()))
                {
                    // Each new group gets its own id. Example: a highest id of 5 numbers two new
                    // groups 6 and 7.
                    theRow["id"] = id;
                    id++;
                }
            }
            strSql = "SELECT * FROM lookup_questionBankGroup ";
            OleDA = new OleDbDataAdapter(strSql, conn.ConnectionString);
            OleCB = new OleDbCommandBuilder(OleDA);
            OleDA.Update(dataIn, "lookup_questionBankGroup");
            
        }

        /// <summary>
        /// Saves a whole review: the questionnaire, areas, categories, questions, rules and
        /// actions. New rows must carry negative placeholder ids, and each one is replaced by the
        /// next real id just before its table is updated.
        /// </summary>
        public void save_review(ref DataSet dataIn)
        {
            conn.Close();
            // The connection is reset to a known open state before the max queries and the
            // transaction.
            conn.Open();

            String strSql;
            strSql = "SELECT max(area_id) FROM tblarea ";
            OleDbCommand cmd;
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newareaid;
            try
            {
                // On an empty table max returns DBNull, whose empty text makes int.Parse throw, so
                // the catch starts numbering at 1.
                newareaid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newareaid = 1;
            }
            strSql = "SELECT max(cat_id) FROM tblcategory ";
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newcatid;
            try
            {
                newcatid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newcatid = 1;
            }
            strSql = "SELECT max(question_id) FROM tblquestion ";
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newqid;
            try
            {
                newqid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newqid = 1;
            }
            strSql = "SELECT max(rule_id) FROM tblrule ";
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newruleid;
            try
            {
                newruleid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newruleid = 1;
            }
            strSql = "SELECT max(action_id) FROM tblaction ";
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newactid;
            try
            {
                newactid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newactid = 1;
            }



            // The transaction is begun on conn, and every adapter below runs on conn inside it.
            // The rows are accepted only after the commit, so a failed save leaves them all to be
            // written again.
            OleDbTransaction trans = conn.BeginTransaction();
            try
            {
             
                //Update the table
                //NO NEED TO SET THE ID FOR TABLEQS -IT IS ALREADY SET IN PANEL 4 WIZARD
                strSql = "SELECT * FROM tblqs";
                OleDbDataAdapter OleDATblqs = new OleDbDataAdapter(strSql, conn);
                OleDATblqs.SelectCommand.Transaction = trans;
                OleDATblqs.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblqs = new OleDbCommandBuilder(OleDATblqs);
                // The tblqs rows are written as they are, because their qs_id is assigned before
                // this method is called.
                OleDATblqs.Update(dataIn, "tblqs");



                //The primary key for this table is NOT AutoNumber
                foreach (DataRow theRow in dataIn.Tables["tblarea"].Rows)
                {
                    if (theRow.RowState != DataRowState.Deleted)
                    {
                        // The cast requires area_id to hold an int. A null id here throws
                        // InvalidCastException, which the catch below reports. Rows with zero or
                        // positive ids are kept unchanged.
                        if ((int)(theRow["area_id"]) < 0)
                        {
                            // Example: with a highest area_id of 12, rows marked -1 and -2 become
                            // 13 and 14, in row order.
                            theRow["area_id"] = newareaid;
                            newareaid++;
                        }
                    }
                }



                strSql = "SELECT * FROM tblarea";
                OleDbDataAdapter OleDATblarea = new OleDbDataAdapter(strSql, conn);
                OleDATblarea.SelectCommand.Transaction = trans;
                OleDATblarea.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblarea = new OleDbCommandBuilder(OleDATblarea);
                // Areas are written before categories, and each later table follows its parent, so
                // parent rows exist before the child rows that point to them.
                OleDATblarea.Update(dataIn, "tblarea");






                foreach (DataRow theRow in dataIn.Tables["tblcategory"].Rows)
                {
                    if (theRow.RowState != DataRowState.Deleted)
                    {
                        if ((int)(theRow["cat_id"]) < 0)
                        {
                            // Categories are renumbered with the same negative-placeholder rule as
                            // areas.
                            theRow["cat_id"] = newcatid;
                            newcatid++;
                        }
                    }
                }


                strSql = "SELECT * FROM tblcategory";
                 OleDbDataAdapter OleDATblCat = new OleDbDataAdapter(strSql, conn);
                OleDATblCat.SelectCommand.Transaction = trans;
                OleDATblCat.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblCat = new OleDbCommandBuilder(OleDATblCat);
                OleDATblCat.Update(dataIn, "tblcategory");



                foreach (DataRow theRow in dataIn.Tables["tblquestion"].Rows)
                {
                    if (theRow.RowState != DataRowState.Deleted)
                    {
                        if ((int)(theRow["question_id"]) < 0)
                        {
                            // Questions are renumbered with the same rule.
                            theRow["question_id"] = newqid;
                            newqid++;
                        }
                    }
                }


                strSql = "SELECT * FROM tblquestion";
                OleDbDataAdapter OleDATblQ = new OleDbDataAdapter(strSql, conn);
                OleDATblQ.SelectCommand.Transaction = trans;
                OleDATblQ.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblQ = new OleDbCommandBuilder(OleDATblQ);
                OleDATblQ.Update(dataIn, "tblquestion");

                //Rule Table
                foreach (DataRow theRow in dataIn.Tables["tblrule"].Rows)
                {
                    if (theRow.RowState != DataRowState.Deleted)
                    {
                        if ((int)(theRow["rule_id"]) < 0)
                        {
                            // Rules are renumbered with the same rule.
                            theRow["rule_id"] = newruleid;
                            newruleid++;
                        }
                    }
                }
                
                strSql = "SELECT * FROM tblrule";
                OleDbDataAdapter OleDATblR = new OleDbDataAdapter(strSql, conn);
                OleDATblR.SelectCommand.Transaction = trans;
                OleDATblR.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblR = new OleDbCommandBuilder(OleDATblR);
                OleDATblR.Update(dataIn, "tblrule");


                //Action Table
                foreach (DataRow theRow in dataIn.Tables["tblaction"].Rows)
                {
                    if (theRow.RowState != DataRowState.Deleted)
                    {
                        if ((int)(theRow["action_id"]) < 0)
                        {
                            // Actions are renumbered with the same rule.
                            theRow["action_id"] = newactid;
                            newactid++;
                        }
                    }
                }
                
                strSql = "SELECT * FROM tblaction";
               OleDbDataAdapter OleDATblA = new OleDbDataAdapter(strSql, conn);
                OleDATblA.SelectCommand.Transaction = trans;
                OleDATblA.AcceptChangesDuringUpdate = false;
                OleDbCommandBuilder OleCBTblA = new OleDbCommandBuilder(OleDATblA);
                OleDATblA.Update(dataIn, "tblaction");

                trans.Commit();
                dataIn.AcceptChanges();
            }
            catch (Exception e) {
                // Any failure undoes the whole save and is shown to the user in a message box. It
                // is not rethrown, so the caller sees the save return normally.
                trans.Rollback();
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Renumbers every row of an imported review so that its ids follow the current database
        /// maximums. It changes only the rows of dataIn and sends no update to the database.
        /// </summary>
        public void update_import_review(ref DataSet dataIn)
        {
            conn.Close();
            conn.Open();

            String strSql  ;
            strSql = "SELECT max(qs_id) FROM tblqs ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newqsid;
                try
                {
                    // Each max query falls back to 1 on an empty table, as in save_review.
                    newqsid = int.Parse(cmd.ExecuteScalar().ToString()) +1;
                }
                catch
                {
                    newqsid = 1;
                }
            strSql = "SELECT max(area_id) FROM tblarea ";
             cmd= new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newareaid;
            try
            {
                newareaid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newareaid = 1;
            }

            strSql = "SELECT max(cat_id) FROM tblcategory ";
            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newcatid;
            try
            {
                newcatid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newcatid = 1;
            }
             strSql = "SELECT max(question_id) FROM tblquestion ";

            


            cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newqid;
            try
            {
                newqid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newqid = 1;
            }

            strSql = "SELECT max(rule_id) FROM tblrule ";
             cmd= new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newruleid;
            try
            {
                newruleid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newruleid = 1;
            }
            strSql = "SELECT max(action_id) FROM tblaction ";
             cmd= new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            int newactid;
            try
            {
                newactid = int.Parse(cmd.ExecuteScalar().ToString()) + 1;
            }
            catch
            {
                newactid = 1;
            }


             int negvalue = -1;
             //tblqs
             foreach (DataRow theRow in dataIn.Tables["tblqs"].Rows)
             {
                  // Every tblqs row, not only new ones, receives the single next qs_id.
                  theRow["qs_id"] = newqsid;
             }
             //tblArea
             negvalue = -1;
             foreach (DataRow theRow in dataIn.Tables["tblarea"].Rows)
             {

                 // The first pass numbers the rows -1, -2, and so on in row order. The second pass
                 // then overwrites them with real ids starting at newareaid.
                 theRow["area_id"] = negvalue;
                 negvalue--;
             }
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblarea"].Rows)
            {

                // Example: with a highest area_id of 12, three imported areas end as 13, 14 and 15
                // whatever ids they had before.
                theRow["area_id"] = newareaid;
                newareaid++;
            }

            //tblCategory
            negvalue = -1;
            foreach (DataRow theRow in dataIn.Tables["tblcategory"].Rows)
            {

                // Categories get the same two passes, starting at newcatid.
                theRow["cat_id"] = negvalue;
                negvalue--;
            }
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblcategory"].Rows)
            {

                theRow["cat_id"] = newcatid;
                newcatid++;
            }
              //tblquestion
            negvalue = -1;
            foreach (DataRow theRow in dataIn.Tables["tblquestion"].Rows)
            {

                // Questions get the same two passes, starting at newqid.
                theRow["question_id"] = negvalue;
                negvalue--;
            }
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblquestion"].Rows)
            {

                theRow["question_id"] = newqid;
                newqid++;
            }
             //tblrule
            negvalue = -1;
            foreach (DataRow theRow in dataIn.Tables["tblrule"].Rows)
            {

                // Rules get the same two passes, starting at newruleid.
                theRow["rule_id"] = negvalue;
                negvalue--;
            }
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblrule"].Rows)
            {

                theRow["rule_id"] = newruleid;
                newruleid++;
            }
            //tblaction
            negvalue = -1;
            foreach (DataRow theRow in dataIn.Tables["tblaction"].Rows)
            {

                // Actions get the same two passes, starting at newactid.
                theRow["action_id"] = negvalue;
                negvalue--;
            }
            //The primary key for this table is NOT AutoNumber
            foreach (DataRow theRow in dataIn.Tables["tblaction"].Rows)
            {

                theRow["action_id"] = newactid;
                newactid++;
            }
        }

        /// <summary>
        /// Returns the next free rule id in tblquestionbankrule, which is the maximum plus one, not
        /// the maximum itself.
        /// </summary>
        public int get_maxid_tblquestionBankRule()
        {
            int newruleid;
            String strSql;
            strSql = "SELECT max(rule_id) FROM tblquestionbankrule ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            try
            {
                // An empty table yields DBNull, whose empty text fails to parse, so the catch
                // returns 1.
                newruleid = int.Parse(cmd.ExecuteScalar().ToString());
                return newruleid + 1;
            }
            catch
            {
                return 1;
            }
        }
        /// <summary>
        /// Returns true when at least one questionnaire has a qsdes equal to the given name.
        /// </summary>
        public bool reviewExists(String reviewName)
        {
            String strSql;
            strSql = "SELECT count(*) FROM tblqs WHERE [qsdes] = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            // A null name is sent as an empty string, so the query always has a concrete value to
            // compare.
            cmd.Parameters.AddWithValue("@qsdes", reviewName ?? String.Empty);
            int count = int.Parse(cmd.ExecuteScalar().ToString());
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the next free qbank_id, or 1 when the bank is empty.
        /// </summary>
        public int get_maxid_tblquestionBank()
        {
            int newruleid;
            String strSql;
            strSql = "SELECT max(qbank_id) FROM tblquestionbank ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            try
            {
                newruleid = int.Parse(cmd.ExecuteScalar().ToString());
                return newruleid + 1;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Counts every row in tbldoneqs, across all questionnaires.
        /// </summary>
        public int getTotalReviewsOnDB()
        {
            int totalReviews;
            String strSql;
            strSql = "SELECT COUNT(*) FROM tbldoneqs ";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            totalReviews = int.Parse(cmd.ExecuteScalar().ToString());
            return totalReviews;
        }

        /// <summary>
        /// Counts the tbldoneqs rows recorded against one questionnaire id.
        /// </summary>
        public int getReviewsUsingQS(String qsID)
        {
            int totalReviews;
            String strSql;
            strSql = "SELECT COUNT(*) FROM tbldoneqs WHERE QS_ID = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qsID);
            totalReviews = int.Parse(cmd.ExecuteScalar().ToString());
            return totalReviews;
        }

        public int getCompletedReviewsUsingQS(String qsID)
        {
            int totalReviews;
            String strSql;
            // A review counts as completed when no tblsesscore row for its done_id has a score of
            // 0. Example: done_ids 5, 6 and 7 in questionnaire 3, where 6 has a zero score, give
            // 2.
            strSql = "SELECT COUNT(d.done_id) FROM tbldoneqs d " +
                        "WHERE (d.done_id not in (select done_id from tblsesscore where score = 0)) and "+
                        "d.qs_id = ?";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
            cmd.Parameters.AddWithValue("@qs_id", qsID);
            totalReviews = int.Parse(cmd.ExecuteScalar().ToString());
            return totalReviews;
        }
    }
}
