using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MjLibWinform.DB;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Jego3DbConvert.Tests
{
    /// <summary>
    /// Drives the program's forms under Xvfb. Message boxes are modal, so they are answered from a
    /// timer on the same thread, by the text of their buttons.
    /// </summary>
    static class Ui
    {
        public static T C<T>(Form _form, string _name) where T : Control
        {
            return (T)_form.Controls.Find(_name, true).Single();
        }

        /// <summary>
        /// Runs _action; every 100 ms _onTick runs on the same thread, inside any modal loop. After a
        /// minute every form is closed, so a test that waits on a form that never comes fails.
        /// </summary>
        public static void WithTimer(Action _action, Action _onTick)
        {
            DateTime until = DateTime.Now.AddMinutes(1);
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (DateTime.Now < until)
                    {
                        _onTick();
                        return;
                    }
                    timer.Stop();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    {
                        form.Close();
                    }
                };
                timer.Start();
                _action();
            }
        }

        /// <summary>
        /// Runs _action with the sign-in server out of reach: the HTTP proxy points at a closed port.
        /// </summary>
        public static void WithServerDown(Action _action)
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                _action();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        /// <summary>
        /// The texts of the message boxes shown while _action runs; each is answered with the next
        /// of _answers, the last one repeating.
        /// </summary>
        public static List<string> Answer(Action _action, params string[] _answers)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            WithTimer(_action, () =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    string answer = _answers[Math.Min(texts.Count, _answers.Length) - 1];
                    box.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                }
            });
            return texts;
        }
    }

    /// <summary>
    /// Both databases, made anew from stubs/ by its setup script: the CS side j3_&lt;ID&gt; in MariaDB and
    /// the local file in the current folder.
    /// </summary>
    static class Db
    {
        public const string LocalFile = "C:\\천년경영3\\DBS\\dbMain.mdb";

        public static void Reset()
        {
            string setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "setup.py");
            using (Process p = Process.Start(new ProcessStartInfo("python3", "\"" + setup + "\" .") { UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("setup.py failed");
                }
            }
        }

        public static Database Cs(string _id = "user1")
        {
            Database db = new DbMySQL();
            db.OpenDB("127.0.0.1", "j3_" + _id, _id, string.Empty);
            return db;
        }

        public static Database Local()
        {
            Database db = new DbMDB();
            db.OpenDB(LocalFile, string.Empty, "MDB", string.Empty);
            return db;
        }

        /// <summary>
        /// Runs the statements and closes the connection, so it is no session on the server.
        /// </summary>
        public static void Exec(Database _db, params string[] _sqls)
        {
            foreach (string sql in _sqls)
            {
                if (_db.ExecuteNonQuery(sql) < 0)
                {
                    throw new InvalidOperationException(sql);
                }
            }
            _db.CloseDB();
        }

        /// <summary>
        /// The rows as text, so both sides compare: numbers by value, dates to the second.
        /// </summary>
        public static string Dump(Database _db, string _table)
        {
            DataTable table = _db.GetDataTable("SELECT * FROM " + _table + " ORDER BY 1");
            _db.CloseDB();
            return string.Join("\n", table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v =>
                v == DBNull.Value ? "NULL"
                : v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss")
                : v is string || v is bool ? v.ToString()
                : Convert.ToDouble(v).ToString("R", CultureInfo.InvariantCulture)))));
        }
    }
}
