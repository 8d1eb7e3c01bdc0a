/*
 * Tests the main window that converts data between the CS database and the local file. Each test
 * starts from freshly built databases, a signed-in user and an empty remembered find text. Open
 * sets the remembered CS ID and direction, then creates the window. Click and StartToLocal press a
 * button and answer each message box in turn. AssertSame compares tables row by row across both
 * sides. The tests cover restored settings, list checking, time estimates, copies in both
 * directions, the checks that refuse a run, the log file, and multi-row versus single-row inserts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Jego3DbConvert.Properties;
using MjLibWinform.DB;
using Xunit;
using static Jego3DbConvert.Tests.Ui;

namespace Jego3DbConvert.Tests
{
    /// <summary>
    /// The main window as the program opens it after sign-in, on databases made anew for each test.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Set by Open or by a test itself, and closed by Dispose after each test.
        /// </summary>
        private FrmMain m_frm;
        private readonly Database m_cs;
        private readonly Database m_local;

        /// <summary>
        /// Each connection is closed right after opening: the helpers reopen on demand through
        /// GetDbConnection, and an open CS connection would count as a session in the
        /// connected-users check.
        /// </summary>
        public MainTests()
        {
            Db.Reset();
            m_cs = Db.Cs();
            m_cs.CloseDB();
            m_local = Db.Local();
            m_local.CloseDB();
            GVar.LoginUser = new EmployeeInfo { ID = "kim", Passwd = "kim1234", Name = "김철수", GroupCode = 10 };
            Settings.Default.RecentFindText = string.Empty;
            // As at a new start of the program: no MySQL source remembered from an earlier run.
            typeof(DbConvertWork).GetField("m_sRecentDB", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
        }

        public void Dispose()
        {
            // Closing the window also appends the log box to the log file, as the log test checks
            // at its end.
            m_frm.Close();
        }

        /// <summary>
        /// _convKind 0 is 로컬 → CS, 1 is CS → 로컬.
        /// </summary>
        private void Open(string _csId, int _convKind = 0)
        {
            // The window shows these remembered values when it opens, so they must be set before
            // it is created.
            Settings.Default.RecentCsID1 = _csId;
            Settings.Default.RecentConvKind = _convKind;
            m_frm = new FrmMain();
            m_frm.Show();
            // DoEvents processes the messages queued by Show before the test reads the window.
            Application.DoEvents();
        }

        private List<string> Click(string _button, params string[] _answers)
        {
            return Answer(() => C<Button>(m_frm, _button).PerformClick(), _answers);
        }

        /// <summary>
        /// A CS → 로컬 run that succeeds ends with Access opening the file, which Mono can't do here.
        /// </summary>
        private List<string> StartToLocal(params string[] _answers)
        {
            bool openedInAccess = false;
            List<string> texts = Answer(() =>
            {
                try
                {
                    C<Button>(m_frm, "btnStart").PerformClick();
                }
                catch (Win32Exception)
                {
                    // The run's last step throws Win32Exception when it starts the file's program,
                    // so catching it shows the run reached that step.
                    openedInAccess = true;
                }
            }, _answers);
            Assert.True(openedInAccess);
            return texts;
        }

        private string Log
        {
            get { return C<TextBox>(m_frm, "txtLog").Text; }
        }

        private CheckedListBox Tables
        {
            get { return C<CheckedListBox>(m_frm, "lstTables"); }
        }

        private void AssertSame(params string[] _tables)
        {
            foreach (string table in _tables)
            {
                // Both dumps order rows by the first column and render values the same way, so
                // equal text means equal data.
                Assert.Equal(Db.Dump(m_local, table), Db.Dump(m_cs, table));
            }
        }

        private static void PressEnter(TextBox _box)
        {
            // OnKeyDown is protected, so reflection calls it to deliver an Enter key to the box's
            // KeyDown handlers.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void TheMainWindowRestoresItsIdDirectionAndFindTextAfterARestart()
        {
            Open("user1");
            C<TextBox>(m_frm, "txtFromID").Text = "user2";
            C<RadioButton>(m_frm, "optConvKind2").Checked = true;
            C<TextBox>(m_frm, "txtFind").Text = "sale_m";
            // Closing saves the ID, direction and find text, and Reload then reads back what was
            // stored, as a fresh start would.
            m_frm.Close();

            Settings.Default.Reload();
            m_frm = new FrmMain();
            m_frm.Show();
            Assert.Equal("user2", C<TextBox>(m_frm, "txtFromID").Text);
            Assert.True(C<RadioButton>(m_frm, "optConvKind2").Checked);
            Assert.Equal("sale_m", C<TextBox>(m_frm, "txtFind").Text);
        }

        [Fact]
        public void TheTableListChecksAroundTheSelectedTable_AndFindsATableByItsName()
        {
            Open("user1");
            Label count = C<Label>(m_frm, "lblTablesCount");
            // All 109 tables start checked, unchecking chkAll clears every check, and the label
            // follows each change.
            Assert.Equal("(109/109 tables)", count.Text);
            C<CheckBox>(m_frm, "chkAll").Checked = false;
            Assert.Equal("(0/109 tables)", count.Text);

            // With index 10 selected, btnCheckAll3 checks only indices 0 to 9 and btnCheckAll4
            // every index but 10. btnCheckAll1 checks only the 98 indices after it (11 to 108),
            // and btnCheckAll2 checks none.
            Tables.SelectedIndex = 10;
            Click("btnCheckAll3");
            Assert.Equal(Enumerable.Range(0, 10), Tables.CheckedIndices.Cast<int>());
            Click("btnCheckAll4");
            Assert.Equal("(108/109 tables)", count.Text);
            Click("btnCheckAll1");
            Assert.Equal(Enumerable.Range(11, 98), Tables.CheckedIndices.Cast<int>());
            Click("btnCheckAll2");
            Assert.Equal("(0/109 tables)", count.Text);
            Tables.SetItemChecked(10, true);
            Assert.Equal("(1/109 tables)", count.Text);

            TextBox find = C<TextBox>(m_frm, "txtFind");
            find.Text = "stock_move";
            // Enter selects a table whose name matches exactly. stock is only a prefix of
            // stock_move, so it finds nothing and shows a message.
            PressEnter(find);
            Assert.Equal("stock_move", Tables.SelectedItem.ToString());
            find.Text = "stock";
            Assert.Equal(new[] { "[stock] 테이블을 찾을 수 없습니다." }, Answer(() => PressEnter(find), "OK"));
        }

        [Fact]
        public void TheEstimateCountsEveryListedTableOnTheSource()
        {
            GVar.LoginUser = new EmployeeInfo { ID = "park", Passwd = "park&1+2" };
            Open("user1");
            C<CheckBox>(m_frm, "chkAll").Checked = false;

            // The first box is the Yes/No confirmation and the second the result. The 27 source
            // rows are counted even though no table is checked, and the estimate comes out at 30
            // seconds.
            List<string> texts = Click("btnEstimatedTime", "Yes", "OK");
            Assert.Equal(2, texts.Count);
            Assert.StartsWith("예상시간은 00:00:30초 입니다. (자료 총건수: 27)", texts[1]);
            Assert.Equal("127.0.0.1", C<Label>(m_frm, "lblFromIP").Text);
            // Each table's log line pads its name with dots to 30 characters and its count to 10,
            // then adds 건.
            Assert.Contains("customers".PadRight(30, '.') + "3".PadLeft(10, '.') + "건", Log);
        }

        [Fact]
        public void GetRequiredTime_CopiesToCsAt2000RowsASecond_AndToLocalAt2500()
        {
            // A recursive CTE adds 100,000 rows to the local options table; the CS side gets the
            // same rows from the seq_1_to_100000 sequence table.
            Db.Exec(m_local, "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100000) INSERT INTO options (code, name) SELECT i, 'x' FROM n");
            Db.Exec(m_cs, "INSERT INTO options (code, name) SELECT seq, 'x' FROM seq_1_to_100000");
            Open("user1");
            // Direction 0 counts local rows: 100,027 / 2000 ≈ 50 s, plus the 30 s seen with only
            // 27 rows, gives 00:01:20.
            Assert.StartsWith("예상시간은 00:01:20초 입니다. (자료 총건수: 100,027)", Click("btnEstimatedTime", "Yes", "OK")[1]);

            C<RadioButton>(m_frm, "optConvKind2").Checked = true;
            // Direction 1 counts the CS side's 100,001 rows: 100,001 / 2500 ≈ 40 s plus 30 s gives
            // 00:01:10.
            Assert.StartsWith("예상시간은 00:01:10초 입니다. (자료 총건수: 100,001)", Click("btnEstimatedTime", "Yes", "OK")[1]);
        }

        [Fact]
        public void StartFromLocalToCsCopiesTheTablesIntoMariaDb_KeepingEveryValue()
        {
            Open("user1");
            // After Yes to the confirmation and OK to the end message, every value must arrive
            // unchanged: quotes, a backslash path, negative and fractional numbers, bools and
            // NULLs.
            List<string> texts = Click("btnStart", "Yes", "OK");

            Assert.Equal("전환작업이 완료되었습니다.", texts.Last());
            AssertSame("customers", "db_version", "product_m", "sale_m", "sale_d", "stock_move");
            Assert.Contains("2|C:\\temp\\path|-50.5|3|False|NULL|NULL", Db.Dump(m_cs, "customers"));
            Assert.Contains("1|(주)한빛상사|1234567.89|0.125|True|O'Brien \"quoted\"|2024-01-31 09:15:00", Db.Dump(m_cs, "customers"));
        }

        [Fact]
        public void StartFromCsToLocalRepairsZeroDatesOnTheSource_AndWritesThroughDao()
        {
            // The source gets text with a MySQL-escaped quote and backslash, zero dates in two
            // tables, and a sale_m key of 200000 that sale_d refers to.
            Db.Exec(m_cs, "INSERT INTO customers VALUES (7, 'it\\'s \\\\ 한글', 10.25, 2.5, 1, 'x', '2020-02-29 12:34:56'), (8, NULL, NULL, NULL, 0, NULL, NULL)",
                "INSERT INTO authority_item VALUES (1, 'a', '0000-00-00 00:00:00')",
                "INSERT INTO sale_ord_d VALUES (1, 'b', '0000-00-00 00:00:00')",
                "INSERT INTO sale_m VALUES (0, 'x'), (200000, 'y')",
                "INSERT INTO sale_d VALUES (1, 200000, 'y')");
            Open("user1", 1);
            // The first box warns that the local target already holds 3 customer rows that may be
            // deleted; both Yes answers go on anyway.
            List<string> texts = StartToLocal("Yes", "Yes", "OK");

            Assert.StartsWith("[천년경영3] DB에 [거래처] 자료 3건이 등록되어 있습니다.\n\n기존 자료는 모두 삭제될수 있습니다.", texts[0]);
            Assert.StartsWith("전환작업이 완료되었습니다.", texts.Last());
            // The zero date is rewritten to 2000-01-01 on the source itself, so the source table
            // changes too.
            Assert.Equal("1|a|2000-01-01 00:00:00", Db.Dump(m_cs, "authority_item"));
            AssertSame("customers", "authority_item", "sale_ord_d", "sale_m", "sale_d", "db_version");
            // The escaped source text arrives in the local file as its plain characters.
            Assert.Contains("7|it's \\ 한글|10.25|2.5|True|x|2020-02-29 12:34:56", Db.Dump(m_local, "customers"));
        }

        [Fact]
        public void LocalhostUsesJ3IdOnThisMachineWithoutTheServer_AndShowsTheCreateScript()
        {
            Open("user1");
            // With chkLocalhost on, the CS database is j3_<ID> on this machine, and the estimate
            // still works with the server out of reach.
            C<CheckBox>(m_frm, "chkLocalhost").Checked = true;
            WithServerDown(() => Assert.StartsWith("예상시간은", Click("btnEstimatedTime", "Yes", "OK")[1]));
            Assert.Equal("localhost", C<Label>(m_frm, "lblFromIP").Text);
            Assert.Contains("DB 연결중...MySQL localhost j3_user1", Log);
            Assert.Contains("CREATE DATABASE `j3_user1`", Click("btnHelpLocalhost", "OK").Single());
        }

        [Fact]
        public void TheFolderButtonShowsTheLocalFileInExplorer_AndTheAccessButtonOpensIt()
        {
            Open("user1");
            // The folder button starts explorer.exe with /select and the file path; the loop waits
            // up to 5 s (50 × 100 ms) for that call to show up in explorer.log.
            File.Delete("explorer.log");
            Click("btnOpenFolderLeft2");
            for (int i = 0; i < 50 && !File.Exists("explorer.log"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("explorer.exe /select, " + Db.LocalFile + "\n", File.ReadAllText("explorer.log"));
            Assert.Throws<Win32Exception>(() => C<Button>(m_frm, "btnOpenMDbLeft2").PerformClick());
        }

        [Fact]
        public void TheLogGoesToTheLogFolder_WhenTheBoxPasses60000Characters_AndWhenTheWindowCloses()
        {
            // The trigger adds one depart row for each offices row copied. The count check then
            // sees 0 rows for depart on the source and 1 on the target, a difference of -1.
            Db.Exec(m_cs, "CREATE TRIGGER one_more AFTER INSERT ON offices FOR EACH ROW INSERT INTO depart VALUES (NEW.code, 'extra')");
            Open("user1");
            List<string> texts = Click("btnStart", "Yes", "OK");
            Assert.Equal(new[] { "전환완료된 DB의 자료건수가 다릅니다.", "자료 전환을 취소 또는 실패했습니다!" }, texts.Skip(1));
            Assert.Contains("[ERR] 건수다름: depart (0 ---> 1) (차이:-1)", Log);

            texts = Answer(() =>
            {
                // 600 lines of 100 characters pass 60,000 characters, which moves the box's
                // content to the dated file in the Log folder and shows one message.
                for (int i = 0; i < 600; i++)
                {
                    m_frm.AddLog(new string('x', 100));
                }
            }, "OK");
            Assert.StartsWith("Log내용이 너무 깁니다.", texts.Single());
            Assert.DoesNotContain("건수다름", Log);
            // The file name ends with _user1.log, and the last one by name is the newest.
            FileInfo file = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log")).GetFiles("*_user1.log").OrderBy(f => f.Name).Last();
            Assert.Contains("[ERR] 건수다름: depart", File.ReadAllText(file.FullName));

            m_frm.AddLog("마지막 줄");
            m_frm.Close();
            // Closing the window appends the lines still in the box, each ending in CRLF.
            Assert.EndsWith(" 마지막 줄\r\n", File.ReadAllText(file.FullName));
        }

        [Fact]
        public void StartRefusesAnEmptyCsId_AnIdTheServerDoesNotKnow_AndAMissingLocalFile()
        {
            Open(string.Empty);
            // An empty ID shows two boxes; an unknown ID and a missing local file are checked by
            // their first box only.
            Assert.Equal(new[] { "CS ID를 입력하세요.", "자료 전환을 취소 또는 실패했습니다!" }, Click("btnStart", "OK"));
            C<TextBox>(m_frm, "txtFromID").Text = "nobody";
            Assert.Equal("천년경영3CS DB를 찾을 수 없습니다. (ID: nobody)", Click("btnStart", "OK")[0]);
            File.Delete(Db.LocalFile);
            C<TextBox>(m_frm, "txtFromID").Text = "user1";
            Assert.Equal("천년경영3 DB를 찾을 수 없습니다.\n경로: " + Db.LocalFile, Click("btnStart", "OK")[0]);
        }

        [Fact]
        public void IsReadyRefusesAnOldVersion_ANonEmptyTarget_AnotherSession_AndAnActiveAccount()
        {
            // Version 18 is below the required 19, so the run stops at the version check.
            Db.Exec(m_cs, "UPDATE db_version SET ver = 18");
            Open("user1");
            Assert.StartsWith("[천년경영3CS] DB가 최신버전이 아닙니다.\n현재버전: 18\n최신버전: 19", Click("btnStart", "OK")[0]);

            Db.Exec(m_cs, "UPDATE db_version SET ver = 19", "INSERT INTO customers (code, name) VALUES (1, 'a'), (2, 'b')");
            // Two customer rows in the target refuse the run; with the first listed table
            // unchecked, the same data gives a Yes/No question instead, and No stops the run.
            Assert.Contains("사고방지를 위해 DB가 비어 있는 경우(시스템 기본자료 제외)만 진행가능합니다.", Click("btnStart", "OK")[0]);
            Tables.SetItemChecked(0, false);
            List<string> texts = Click("btnStart", "No", "OK");
            Assert.Equal(2, texts.Count);
            Assert.EndsWith("그래도 진행하시겠습니까?", texts[0]);

            Db.Exec(m_cs, "DELETE FROM customers");
            // A second open CS connection adds a session, which the users check reports; it is
            // closed once the click returns.
            Database other = Db.Cs();
            other.GetDbConnection();
            texts = Click("btnStart", "No", "OK");
            other.CloseDB();
            Assert.StartsWith("현재 [천년경영3CS] DB에 접속된 사용자가 있습니다.", texts[0]);

            // user2's database is not blocked, and answering No must leave its customers and
            // user1's db_version untouched.
            C<TextBox>(m_frm, "txtFromID").Text = "user2";
            Assert.StartsWith("[천년경영3CS] DB가 차단되어 있지 않습니다.", Click("btnStart", "No", "OK")[0]);
            Assert.Equal(string.Empty, Db.Dump(Db.Cs("user2"), "customers"));
            Assert.Equal("main|19", Db.Dump(m_cs, "db_version"));
        }

        [Fact]
        public void CompareDbStopsTheRunBeforeAnyChange_NamingEveryTableWhoseColumnsDiffer()
        {
            // A renamed CS column, an extra local column and a zero date on the source are set up,
            // so the run must stop at the column comparison.
            Db.Exec(m_cs, "INSERT INTO offices VALUES (1, 'o')", "INSERT INTO customers (code) VALUES (1)",
                "ALTER TABLE customers CHANGE memo note TEXT", "INSERT INTO authority_item VALUES (1, 'a', '0000-00-00 00:00:00')");
            Db.Exec(m_local, "ALTER TABLE offices ADD COLUMN extra INT");
            Open("user1", 1);
            Assert.Equal("자료 전환을 취소 또는 실패했습니다!", Click("btnStart", "Yes", "Yes", "OK").Last());

            Assert.Contains(" offices 테이블의 칼럼수 다름: 2 -> 3", Log);
            Assert.Contains(" customers 테이블의 6번째 칼럼명 다름: note -> memo", Log);
            // The zero date is still there and the local file still holds 3 customers, so the run
            // stopped before any repair or copy.
            Assert.Equal(1, Convert.ToInt32(m_cs.ExecuteScalarObject("SELECT COUNT(*) FROM authority_item WHERE data_created = '0000-00-00 00:00:00'")));
            m_cs.CloseDB();
            Assert.Equal(3, m_local.GetRowCount("customers"));
        }

        [Fact]
        public void CvOnceFlushesTheMultiRowInsertPastSqlMaxPacket_AndInsertsRowByRowWithoutIt()
        {
            // 8,000 rows with 100-digit names make a multi-row INSERT too long for one packet, so
            // the copy must send it in several statements.
            Db.Exec(m_local, "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 8000) INSERT INTO options (code, name) SELECT i, printf('%0100d', i) FROM n");
            Open("user1");
            Assert.Equal("전환작업이 완료되었습니다.", Click("btnStart", "Yes", "OK").Last());
            AssertSame("options", "customers");

            C<TextBox>(m_frm, "txtFromID").Text = "user2";
            // With chkMultiInsert off, each row is its own INSERT; the extra Yes answers the
            // question that user2's database is not blocked.
            C<CheckBox>(m_frm, "chkMultiInsert").Checked = false;
            Assert.Equal("전환작업이 완료되었습니다.", Click("btnStart", "Yes", "Yes", "OK").Last());
            Assert.Equal(Db.Dump(m_local, "options"), Db.Dump(Db.Cs("user2"), "options"));
        }

        [Fact]
        public void TruncateAllEmptiesTheCheckedTargetTablesThatHoldRows_OnBothKindsOfTarget()
        {
            // Checked target tables that hold rows are emptied: bank loses its row, while the
            // unchecked depart keeps its row.
            Db.Exec(m_cs, "INSERT INTO bank VALUES (1, 'b')", "INSERT INTO depart VALUES (1, 'cs')");
            Db.Exec(m_local, "INSERT INTO depart VALUES (2, 'local')");
            Open("user1");
            Tables.SetItemChecked(Tables.FindStringExact("depart"), false);
            Assert.Equal("전환작업이 완료되었습니다.", Click("btnStart", "Yes", "OK").Last());
            Assert.Equal(string.Empty, Db.Dump(m_cs, "bank"));
            Assert.Equal("1|cs", Db.Dump(m_cs, "depart"));

            // In the reverse direction the local customers end up empty and the unchecked depart
            // keeps its row, even though the local file refuses TRUNCATE.
            Db.Exec(m_cs, "DELETE FROM customers");
            C<RadioButton>(m_frm, "optConvKind2").Checked = true;
            StartToLocal("Yes", "Yes", "OK");
            Assert.Equal(string.Empty, Db.Dump(m_local, "customers"));
            Assert.Equal("2|local", Db.Dump(m_local, "depart"));
            AssertSame("product_m", "sale_m");
        }
    }
}
