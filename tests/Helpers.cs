using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SolteRia.BLL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolteRia.Tests
{
    /// <summary>The database in the program's folder, under the name the settings give it.</summary>
    static class TestDb
    {
        public static readonly string Path = System.IO.Path.Combine(Application.StartupPath, "QSB.db");

        /// <summary>A new empty database built from the program's schema.</summary>
        public static string Fresh()
        {
            SqliteConnection.ClearAllPools();
            File.Delete(Path);
            Exec(File.ReadAllText(System.IO.Path.Combine(Application.StartupPath, "Database", "schema.sql")));
            return Path;
        }

        public static void Exec(string sql)
        {
            using (var conn = new SqliteConnection("Data Source=" + Path))
            {
                conn.Open();
                using (var cmd = new SqliteCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        public static long Count(string sql)
        {
            using (var conn = new SqliteConnection("Data Source=" + Path))
            {
                conn.Open();
                using (var cmd = new SqliteCommand(sql, conn)) return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>A fresh database holding one set made as NewReviewscreen makes it.</summary>
        public static BusinessLogicLayer NewSet(string title, int sscr = 3, int cuto = 1)
        {
            Fresh();
            var dataLayer = new BusinessLogicLayer("Access", Path);
            AddSet(dataLayer, title, sscr, cuto);
            return dataLayer;
        }

        public static void AddSet(BusinessLogicLayer dataLayer, string title, int sscr = 3, int cuto = 1)
        {
            DataTable tblQS = dataLayer.get_table("tblQS", "SELECT * FROM TBLQS WHERE 1=0");
            DataRow row = tblQS.NewRow();
            row["qsdes"] = title;
            row["sscr"] = sscr;
            row["cuto"] = cuto;
            row["active"] = true;
            row["protect"] = false;
            tblQS.Rows.Add(row);
            dataLayer.newReview(tblQS);
        }

        /// <summary>Adds an area, a category, a question and a rule with negative ids, and saves.</summary>
        public static void AddContent(BusinessLogicLayer dataLayer)
        {
            DataSet ds = dataLayer.reviewData;
            object qs_id = ds.Tables["tblqs"].Rows[0]["qs_id"];
            ds.Tables["tblarea"].Rows.Add(-1, qs_id, "Area one", 1);
            ds.Tables["tblcategory"].Rows.Add(-1, qs_id, -1, "Category one", 1, 1);
            ds.Tables["tblquestion"].Rows.Add(-1, -1, "Question one", 1, "Check it", "Need it", 1);
            ds.Tables["tblrule"].Rows.Add(-1, -1, 1, "score 1");
            ds.Tables["tblaction"].Rows.Add(-1, -1, "Act on it");
            dataLayer.saveReview();
        }
    }

    /// <summary>Answers the modal windows that an action opens, and reaches private members.</summary>
    static class UI
    {
        /// <summary>
        /// Runs action; each modal window that opens meanwhile is handed in turn to the next handler,
        /// which must close it. A handler runs from the message loop, so a window that it opens is
        /// answered too. Fails unless every handler was used, or with the first handler's failure.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] handlers)
        {
            var seen = new HashSet<Form>();
            int next = 0;
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Modal && form.Visible && seen.Add(form))
                    {
                        Action<Form> handler = next < handlers.Length ? handlers[next] : f => Assert.Fail("unexpected window: " + Text(f));
                        next++;
                        form.BeginInvoke((MethodInvoker)(() =>
                        {
                            try { handler(form); }
                            catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                        }));
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw failure;
            Assert.Equal(handlers.Length, next);
        }

        /// <summary>The message of a message box, or else the text of every control on the window.</summary>
        public static string Text(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null) return form.Text + ": " + message.GetValue(form);
            return form.Text + ": " + string.Join(" | ", All(form).Select(c => c.Text));
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)All(root).First(c => c.Name == name);
        }

        /// <summary>Clicks the button whose text, without its access key mark, is given.</summary>
        public static void Click(Control root, string text)
        {
            All(root).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static Action<Form> Press(string text, Action<string> check = null)
        {
            return form => { check?.Invoke(Text(form)); Click(form, text); };
        }

        /// <summary>Answers a file dialog with the given file.</summary>
        public static Action<Form> FileName(string path, string button)
        {
            return form =>
            {
                All(form).Last(c => c.GetType().Name == "ComboBox").Text = path;
                Click(form, button);
            };
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Shows a control in a window, so that its Load runs.</summary>
        public static Form Host(Control control)
        {
            var form = new Form { Size = new System.Drawing.Size(1000, 700) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
