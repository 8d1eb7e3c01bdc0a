/*
 * Copies a fixed list of tables from one database to another, in the direction picked by two radio
 * buttons, with the CS ID text box naming the user on the CS side. Two DbWorker objects are
 * created on load (index 0 is the source, index 1 the target); IsValid initializes and opens them,
 * and they are closed after every start or estimate and again when the form closes. A run goes
 * DoStart → IsValid → GetTotalCount on the source → GetRequiredTime → user confirmation →
 * DbConvertWork.Start → recount of the target → CompTotalCount. Per-table row counts are stored on
 * the TableListItem2 entries in lstTables, and per-side totals in m_totalCount. Log lines collect
 * in txtLog and are appended to a per-run file in the Log folder when the text grows too long,
 * when a run finishes, before the next run and on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using MjLibWinform.DB;
using MjLibWinform;

namespace Jego3DbConvert
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Index 0 is always the source side and index 1 the target side; IsValid, GetTotalCount
        /// and DoStart all rely on this order.
        /// </summary>
        private DbWorker[] m_dbWork;
        /// <summary>
        /// Holds only txtFromID; IsValid walks this array, so another ID box would be validated
        /// once it is added here.
        /// </summary>
        private TextBox[] m_txtIDs;
        private RadioButton[] m_optConvKinds;
        /// <summary>
        /// Total row counts per side, indexed like m_dbWork; a value of 0 means not yet counted,
        /// and GetRequiredTime then counts the source again.
        /// </summary>
        private int[] m_totalCount = new int[2];
        /// <summary>
        /// Path of the current run's log file; it stays empty until DoStart passes its confirmation
        /// prompt, and while it is empty WriteLogToFile writes nothing.
        /// </summary>
        private string m_sLogFileName = string.Empty;
        /// <summary>
        /// True while many list items are being checked in a loop, so the ItemCheck handler skips
        /// the label update for each item and the caller refreshes the label once at the end.
        /// </summary>
        private bool m_bAllChecking = false;
        /// <summary>
        /// Stays false through Load and becomes true in Shown, so restoring the saved ID in Load
        /// does not trigger the count reset in txtFromID_TextChanged.
        /// </summary>
        private bool m_isLoaded = false;            // from/to의 변경사항을 무시함

        public FrmMain()
        {
            InitializeComponent();
        }
        private void DisplayHelp()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("모든 자료가 100% 전환됩니다.");
            txtHelp.Text = sb.ToString();
        }
        //-----------------------------------------------------------
        // Form Event
        //-----------------------------------------------------------
        private void FrmMain_Load(object sender, EventArgs e)
        {
            m_isLoaded = false;

            this.Text += " Ver." + GMod.GetProductVersion();

            // 로그폴더 초기화
            string logPath =AppDomain.CurrentDomain.BaseDirectory + @"\Log";
            // The Log folder must exist before any run, because File.AppendAllText creates files
            // but not folders.
            if (!System.IO.Directory.Exists(logPath))
            {
                System.IO.Directory.CreateDirectory(logPath);
            }

            // Set through the class name, so it is static and applies to both workers created on
            // the next line.
            DbWorker.IsJ2J3Convert = false;
            // Each worker gets this form as an argument, alongside its side.
            m_dbWork = new DbWorker[2] { new DbWorker(WorkSides.From, this), new DbWorker(WorkSides.To, this) };
            m_txtIDs = new TextBox[1] { txtFromID };
            m_optConvKinds = new RadioButton[2] { optConvKind1, optConvKind2 };

            // 최근값
            txtFromID.Text = Properties.Settings.Default.RecentCsID1;
            // The saved index matches the order of m_optConvKinds and is written back at close by
            // GetRadioButtonCheckedIndex over the same array.
            m_optConvKinds[Properties.Settings.Default.RecentConvKind].Checked = true;

            // Fills lstTables and ends with every table checked, so a fresh start converts all
            // tables.
            FillTableList();

            DisplayHelp();
        }
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // From here on, editing the ID clears the cached row totals.
            m_isLoaded = true;
            txtFromID.Focus();
        }
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 미처 저장되지 않은 로그는 저장처리..
            if (m_sLogFileName != string.Empty)
            {
                // The name is cleared after writing so the same text is not appended a second
                // time.
                WriteLogToFile(m_sLogFileName, txtLog.Text);
                m_sLogFileName = string.Empty;
            }

            // Both workers are closed even if no run happened; only a null element is skipped.
            if (m_dbWork[0] != null)
            {
                m_dbWork[0].Close();
            }
            if (m_dbWork[1] != null)
            {
                m_dbWork[1].Close();
            }

            // The ID and direction are saved so FrmMain_Load can restore them next time.
            Properties.Settings.Default.RecentCsID1 = txtFromID.Text;
            Properties.Settings.Default.RecentConvKind = GMod.GetRadioButtonCheckedIndex(m_optConvKinds);
            Properties.Settings.Default.Save();
        }

        //-----------------------------------------------------------
        // 일반 Event
        //-----------------------------------------------------------
        private void btnStart_Click(object sender, EventArgs e)
        {
            // DoStart returns false both when the user cancels and when a step fails, so both
            // cases show the same error box.
            if (!DoStart())
            {
                MsgBox.ShowError("자료 전환을 취소 또는 실패했습니다!", "전환 실패");
            } 
            // The connections are closed after every attempt, whatever the result, so each later
            // run reopens them through IsValid.
            if (m_dbWork[0] != null)
            {
                m_dbWork[0].Close();
            }
            if (m_dbWork[1] != null)
            {
                m_dbWork[1].Close();
            }
        }
        private void btnEstimatedTime_Click(object sender, EventArgs e)
        {
            if(MsgBox.ShowYesNo("정말 자료전환 예상시간을 산출하시겠습니까?", "예상시간", false) == DialogResult.No)
            {
                return;
            }

            txtLog.Clear();
            AddLog("=== 예상시간 산출 ===");

            // Estimate mode opens both databases but skips the IsReady check, so a time can be
            // estimated even when the target is not ready for a real conversion.
            if (!IsValid(true))
            {
                AddLog("유효성 검사 실패!");
                m_dbWork[0].Close();
                m_dbWork[1].Close();
                return;
            }

            AddLog("유효성 검사 완료");

            // Counts every table in the list, checked or not, so the estimate covers the full
            // table set.
            GetTotalCount(0, true);
            TimeSpan ts = GetRequiredTime();

            if (m_dbWork[0] != null)
            {
                m_dbWork[0].Close();
            }
            if (m_dbWork[1] != null)
            {
                m_dbWork[1].Close();
            }

            string tsMsg;
            // Example: 93,784 seconds gives Days = 1 and is shown as "1일 02:03:04초"; below one day
            // only hours, minutes and seconds appear.
            if (ts.Days > 0)
            {
                tsMsg = string.Format("{0}일 {1:D2}:{2:D2}:{3:D2}초", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }
            else
            {
                tsMsg = string.Format("{0:D2}:{1:D2}:{2:D2}초", ts.Hours, ts.Minutes, ts.Seconds);
            }

            string msg = string.Format("예상시간은 {0} 입니다. (자료 총건수: {1:n0})\n\n" +
                "※ 개발자도 동일한 방법으로 처리하기 때문에 이 시간을 단축하기 어렵습니다.",
                tsMsg, m_totalCount[0]);
                
            MsgBox.ShowInformation(msg, "예상시간");
        }
        private void txtFromID_TextChanged(object sender, EventArgs e)
        {
            // Ignores the assignment made during Load; see m_isLoaded.
            if (!m_isLoaded)
            {
                return;
            }
            // 미리 데이터 총건수 항목을 눌러 놓은 것을 무효화함.
            m_totalCount[0] = 0;
            // Both totals are cleared because a new ID may point at a different database, which
            // makes earlier counts stale.
            m_totalCount[1] = 0;
        }
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // During this loop each SetItemChecked raises ItemCheck, and the flag stops that
            // handler from updating the label with a partial count.
            m_bAllChecking = true;
            for (int i = 0; i < lstTables.Items.Count; i++)
            {
                lstTables.SetItemChecked(i, chkAll.Checked); 
            }
            m_bAllChecking = false;

            // After the loop CheckedItems is up to date, so no adjustment is passed.
            DispTablesCount(0);
        }
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            m_bAllChecking = true;

            // The four buttons act around the selected item and never change the selected item
            // itself: 1 unchecks everything above it, 2 everything below, 3 checks everything
            // above, 4 everything below.
            if (sender == btnCheckAll1)
            {
                // When nothing is selected, SelectedIndex is -1, so this loop and the one for
                // button 3 do not run at all.
                for (int i = 0; i < lstTables.SelectedIndex; i++)
                {
                    lstTables.SetItemChecked(i, false);
                }
            }
            else if (sender == btnCheckAll2)
            {
                // When nothing is selected, this loop and the one for button 4 start at 0 and
                // cover the whole list.
                for (int i = lstTables.SelectedIndex + 1; i < lstTables.Items.Count; i++)
                {
                    lstTables.SetItemChecked(i, false);
                }
            }
            else if (sender == btnCheckAll3)
            {
                for (int i = 0; i < lstTables.SelectedIndex; i++)
                {
                    lstTables.SetItemChecked(i, true);
                }
            }
            else if (sender == btnCheckAll4)
            {
                for (int i = lstTables.SelectedIndex + 1; i < lstTables.Items.Count; i++)
                {
                    lstTables.SetItemChecked(i, true);
                }
            }

            m_bAllChecking = false;
            DispTablesCount(0);
        }
        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFind.Text))
            {
                return;
            }

            // FindStringExact matches the whole item text without regard to case and returns -1
            // when nothing matches.
            int index = lstTables.FindStringExact(txtFind.Text);
            if (index == -1)
            {
                MessageBox.Show("[" + txtFind.Text + "] 테이블을 찾을 수 없습니다.");
                return;
            }

            lstTables.SelectedIndex = index;
        }
        private void lstTables_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the item's state changes, so CheckedItems still holds the
            // old count; +1 or -1 gives the label the count it will have. Example: 10 checked and
            // one more being checked shows 11.
            DispTablesCount(e.NewValue == CheckState.Checked ? 1 : -1);
        }
        private bool IsValid(bool isEstimateMode)
        {
            AddLogSpliter();
            AddLog("■ 유효성 검사");

            // ID 체크
            for (int i = 0; i < m_txtIDs.Length; i++)
            {
                // Only visible ID boxes are required.
                if (m_txtIDs[i].Visible && string.IsNullOrWhiteSpace(m_txtIDs[i].Text))
                {
                    MessageBox.Show("CS ID를 입력하세요.");
                    m_txtIDs[i].Focus();
                    return false;
                }
            }

            // dbWork Init
            MjApps[] apps = new MjApps[2];
            string[] userIDs = new string[2];

            // The first option copies to the CS side and the second copies from it; in both cases
            // only the CS side gets the typed ID and the other side gets an empty ID.
            if (optConvKind1.Checked)
            {   // 로컬 -> 서버
                apps[0] = MjApps.천년경영3;
                apps[1] = MjApps.천년경영3CS;

                userIDs[0] = string.Empty;
                userIDs[1] = m_txtIDs[0].Text;
            }
            else
            {   // 서버 -> 로컬
                apps[0] = MjApps.천년경영3CS;
                apps[1] = MjApps.천년경영3;

                userIDs[0] = m_txtIDs[0].Text;
                userIDs[1] = string.Empty;
            }
            for (int i = 0; i < m_dbWork.Length; i++)
            {
                // On a failed Init this returns at once without closing anything; every caller
                // closes both workers afterwards.
                if (!m_dbWork[i].Init(userIDs[i], apps[i], chkLocalhost.Checked))
                {
                    return false;
                }

                if (userIDs[i] != string.Empty)
                {
                    // Shows the address of the side that has an ID, which is the CS side in either
                    // direction.
                    lblFromIP.Text = m_dbWork[i].DbIP;
                }
            }
            // 전체가 아닌 일부만 체크되면 부분선택 방식으로 동작하도록.
            if (lstTables.CheckedItems.Count < lstTables.Items.Count)
            {
                // The target is told it is a partial run whenever at least one table is unchecked.
                m_dbWork[1].IsPartSelected = true;
            }
            else
            {
                m_dbWork[1].IsPartSelected = false;
            }

            // 작업 DB오픈
            for (int i = 0; i < m_dbWork.Length; i++)
            {
                // A worker that fails to open is left for the caller to close.
                if (!m_dbWork[i].OpenDB())
                {
                    return false;
                }
                // In a real run the worker that is not ready is closed here; the other worker is
                // closed by the caller.
                if (!isEstimateMode && !m_dbWork[i].IsReady())
                {
                    m_dbWork[i].Close();
                    return false;
                }
            }

            return true;
        }
        public void AddLog(string _msg)
        {
            // Every line gets an HH:mm:ss prefix, e.g. "14:05:09 유효성 검사 완료".
            txtLog.AppendText(string.Format("{0} {1}\r\n", DateTime.Now.ToString("HH:mm:ss"), _msg));
            
            // 로그가 너무 많아지면 파일로 저장하고 화면에서는 클리어하여 컨트롤이 느려지지 않도록 함.
            if (txtLog.TextLength > 60000)
            {
                // Past 60,000 characters the text is appended to the run's log file and the box is
                // cleared; if no run file is set yet, WriteLogToFile skips the write and the text
                // is only cleared.
                MsgBox.ShowInformation("Log내용이 너무 깁니다. 로그파일(" + m_sLogFileName + ")에 저장후 화면상의 로그를 클리어하고 계속 진행합니다.", "");
                WriteLogToFile(m_sLogFileName, txtLog.Text);
                txtLog.Clear();
            }
        }
        private void WriteLogToFile(string _logFilePath, string _logmsg)
        {
            // An empty path means no run is active, so nothing is written.
            if (_logFilePath == string.Empty)
            {
                return;
            }
            // Appends, so several flushes in one run build up a single file.
            File.AppendAllText(_logFilePath, _logmsg);
        }
        public void AddLogNewLine()
        {
            // Writes a line that holds only the timestamp.
            txtLog.AppendText(string.Format("{0}\r\n", DateTime.Now.ToString("HH:mm:ss")));
        }
        public void AddLogSpliter()
        {
            // Separator line: a timestamp followed by 50 dashes.
            txtLog.AppendText(string.Format("{0} {1}\r\n",
                DateTime.Now.ToString("HH:mm:ss"),
                new string('-', 50)));
        }
        private bool DoStart()
        {
            // 미처 저장되지 않은 로그는 저장처리..
            if (m_sLogFileName != string.Empty && txtLog.Text != string.Empty)
            {
                // Any unsaved text from an earlier run goes to that run's file before the box is
                // cleared for this run.
                WriteLogToFile(m_sLogFileName, txtLog.Text);
                m_sLogFileName = string.Empty;
            }

            txtLog.Clear();

            AddLog("=== START ===");

            if (!IsValid(false))
            {
                AddLog("유효성 검사 실패!");
                return false;
            }

            AddLog("유효성 검사 완료");

            // 예상시간 찾기
            GetTotalCount(0, true);
            // GetTotalCount just filled m_totalCount[0], so GetRequiredTime uses that value and
            // does not count again.
            TimeSpan ts = GetRequiredTime();

            string tsMsg;
            if (ts.Days > 0)
            {
                tsMsg = string.Format("{0}일 {1:D2}:{2:D2}:{3:D2}초", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }
            else
            {
                tsMsg = string.Format("{0:D2}:{1:D2}:{2:D2}초", ts.Hours, ts.Minutes, ts.Seconds);
            }

            string msg = string.Format("예상시간이 {0} 입니다.(자료 총건수: {1:n0})\n\n" +
                "정말 시작하시겠습니까?", tsMsg, m_totalCount[0]);
            
            // Choosing No leaves m_sLogFileName empty, so this cancelled attempt is never written
            // to a file.
            if (MsgBox.ShowYesNo(msg, "예상시간 확인", false) == DialogResult.No)
            {
                AddLog("예상시간 확인 후 작업취소!");
                return false;
            }

            // The name is the base folder, Log, a time stamp in yyyy-MM-dd_HH-mm-ss_ form, then
            // the typed ID and ".log", so each run gets its own file.
            m_sLogFileName = AppDomain.CurrentDomain.BaseDirectory + @"\Log\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss_");
            m_sLogFileName += m_txtIDs[0].Text;
            m_sLogFileName += ".log";

            AddLogSpliter();
            AddLog("* 전환방향: " + m_dbWork[0].AppID + " -> " + m_dbWork[1].AppID);
            AddLog("* ID: " + m_dbWork[0].UserID + " -> " + m_dbWork[1].UserID);
            AddLog("* DB명: " + m_dbWork[0].DbName + " -> " + m_dbWork[1].DbName);
            AddLog("* HOST: " + m_dbWork[0].DbIP + " -> " + m_dbWork[1].DbIP);

            // Stores the target's row counts before conversion without writing them to the log;
            // they are replaced by the recount after conversion.
            GetTotalCount(1, false);

            // The converter gets the two opened workers, both progress bars and the table list, so
            // it can read the checked tables and report progress.
            DbConvertWork dbConv = new DbConvertWork(m_dbWork[0], m_dbWork[1], this);
            dbConv.Progress1 = progressBar1;
            dbConv.Progress2 = progressBar2;
            dbConv.ListBox1 = lstTables;
            dbConv.UseMultiInsert = chkMultiInsert.Checked;

            if (!dbConv.Start())
            {
                AddLog("작업중단!");
                return false;
            }

            // Recounts the target after conversion and logs it, so CompTotalCount compares it with
            // the source counts from before the run.
            GetTotalCount(1, true);
            if (!CompTotalCount())
            {
                AddLog("작업중단!");
                return false;
            }

            AddLogSpliter();
            AddLog("=== 작업완료 ===");

            // 마지막 남은 로그저장.
            WriteLogToFile(m_sLogFileName, txtLog.Text);
            m_sLogFileName = "";

            // For an Access target, the target's DbIP value is handed to Process.Start after the
            // message box.
            if (m_dbWork[1].DbKind == Database.DbTypes.MSAccess)
            {
                MessageBox.Show("전환작업이 완료되었습니다.\n\n엑세스에서 [압축 및 복구]를 해야 안정적으로 사용 할 수 있습니다.", "작업완료");

                // 엑세스파일 열기
                Process.Start(m_dbWork[1].DbIP); 
            }
            else
            {
                MessageBox.Show("전환작업이 완료되었습니다.", "작업완료");
            }

            return true;
        }

        //-----------------------------------------------------------
        // 기타 Function
        //-----------------------------------------------------------
        private void FillTableList()
        {
            // Clearing chkAll first makes the later assignment of true a real change, so
            // CheckedChanged fires and checks every item just added.
            lstTables.Items.Clear();
            chkAll.Checked = false;

            // Every item must be a TableListItem2, because GetTotalCount and CompTotalCount cast
            // list items to that type.
            lstTables.Items.Add(new TableListItem2("db_version"));
            lstTables.Items.Add(new TableListItem2("db_version_history"));
            lstTables.Items.Add(new TableListItem2("options"));

            lstTables.Items.Add(new TableListItem2("code_dict_category"));
            lstTables.Items.Add(new TableListItem2("code_dictionary"));

            lstTables.Items.Add(new TableListItem2("authority_category"));
            lstTables.Items.Add(new TableListItem2("authority_item"));
            lstTables.Items.Add(new TableListItem2("authority_user_group"));
            lstTables.Items.Add(new TableListItem2("authority_set"));

            lstTables.Items.Add(new TableListItem2("account_category"));
            lstTables.Items.Add(new TableListItem2("accounts"));
            lstTables.Items.Add(new TableListItem2("account_briefs"));
            lstTables.Items.Add(new TableListItem2("account_yearly_bs"));
            lstTables.Items.Add(new TableListItem2("account_yearly_is"));
            lstTables.Items.Add(new TableListItem2("account_yearly_salecost"));

            lstTables.Items.Add(new TableListItem2("office_category"));
            lstTables.Items.Add(new TableListItem2("offices"));
            lstTables.Items.Add(new TableListItem2("storehouses"));
            lstTables.Items.Add(new TableListItem2("office_x_storehouse"));

            lstTables.Items.Add(new TableListItem2("depart"));
            lstTables.Items.Add(new TableListItem2("employees"));
            lstTables.Items.Add(new TableListItem2("user_config"));
            lstTables.Items.Add(new TableListItem2("user_grid_config"));

            lstTables.Items.Add(new TableListItem2("bank"));
            lstTables.Items.Add(new TableListItem2("bankbook"));
            lstTables.Items.Add(new TableListItem2("bankbook_begin"));

            lstTables.Items.Add(new TableListItem2("customer_category"));
            lstTables.Items.Add(new TableListItem2("customer_category2"));
            lstTables.Items.Add(new TableListItem2("customer_category3"));
            lstTables.Items.Add(new TableListItem2("customers"));
            lstTables.Items.Add(new TableListItem2("customer_begin_balance"));
            lstTables.Items.Add(new TableListItem2("customer_contact"));

            lstTables.Items.Add(new TableListItem2("product_maker"));
            lstTables.Items.Add(new TableListItem2("product_category"));
            lstTables.Items.Add(new TableListItem2("product_category2"));
            lstTables.Items.Add(new TableListItem2("product_category3"));
            lstTables.Items.Add(new TableListItem2("product_category_dc"));

            lstTables.Items.Add(new TableListItem2("product_m"));
            lstTables.Items.Add(new TableListItem2("product_d"));
            lstTables.Items.Add(new TableListItem2("office_x_product_category"));
            lstTables.Items.Add(new TableListItem2("product_set"));
            lstTables.Items.Add(new TableListItem2("product_buy"));
            lstTables.Items.Add(new TableListItem2("product_loadplace"));

            lstTables.Items.Add(new TableListItem2("stock_begin"));
            lstTables.Items.Add(new TableListItem2("stock_current"));

            lstTables.Items.Add(new TableListItem2("multi_price"));
            lstTables.Items.Add(new TableListItem2("multi_price_name"));
            lstTables.Items.Add(new TableListItem2("special_dc"));
            lstTables.Items.Add(new TableListItem2("special_price"));
            lstTables.Items.Add(new TableListItem2("credit_card"));

            lstTables.Items.Add(new TableListItem2("billnote"));
            lstTables.Items.Add(new TableListItem2("billnote_begin"));

            lstTables.Items.Add(new TableListItem2("customer_x_product"));
            lstTables.Items.Add(new TableListItem2("customer_x_product_category"));

            lstTables.Items.Add(new TableListItem2("sale_m"));
            lstTables.Items.Add(new TableListItem2("sale_d"));
            lstTables.Items.Add(new TableListItem2("sale_d_set"));
            lstTables.Items.Add(new TableListItem2("sale_log"));

            lstTables.Items.Add(new TableListItem2("buy_m"));
            lstTables.Items.Add(new TableListItem2("buy_d"));
            lstTables.Items.Add(new TableListItem2("buy_d_set"));
            lstTables.Items.Add(new TableListItem2("buy_log"));

            lstTables.Items.Add(new TableListItem2("receive"));
            lstTables.Items.Add(new TableListItem2("payment"));
            lstTables.Items.Add(new TableListItem2("receive_log"));
            lstTables.Items.Add(new TableListItem2("payment_log"));

            lstTables.Items.Add(new TableListItem2("estimate_m"));
            lstTables.Items.Add(new TableListItem2("estimate_d"));

            lstTables.Items.Add(new TableListItem2("sale_ord_m"));
            lstTables.Items.Add(new TableListItem2("sale_ord_d"));
            lstTables.Items.Add(new TableListItem2("sale_ord_sd"));
            lstTables.Items.Add(new TableListItem2("buy_ord_m"));
            lstTables.Items.Add(new TableListItem2("buy_ord_d"));
            lstTables.Items.Add(new TableListItem2("buy_ord_sd"));

            lstTables.Items.Add(new TableListItem2("stock_edit"));
            lstTables.Items.Add(new TableListItem2("stock_check"));
            lstTables.Items.Add(new TableListItem2("stock_move"));
            lstTables.Items.Add(new TableListItem2("stock_move_plan"));

            lstTables.Items.Add(new TableListItem2("sale_tax_m"));
            lstTables.Items.Add(new TableListItem2("sale_tax_d"));
            lstTables.Items.Add(new TableListItem2("sale_tax_dumy"));
            lstTables.Items.Add(new TableListItem2("buy_tax_m"));
            lstTables.Items.Add(new TableListItem2("buy_tax_d"));

            lstTables.Items.Add(new TableListItem2("schedules"));

            lstTables.Items.Add(new TableListItem2("constrt"));
            lstTables.Items.Add(new TableListItem2("customer_x_constrt"));
            lstTables.Items.Add(new TableListItem2("constrt_begin_balance"));

            lstTables.Items.Add(new TableListItem2("point_edit"));
            lstTables.Items.Add(new TableListItem2("account_cust"));
            lstTables.Items.Add(new TableListItem2("account_yearly_cust"));
            lstTables.Items.Add(new TableListItem2("accountbook_m"));
            lstTables.Items.Add(new TableListItem2("accountbook_d"));

            lstTables.Items.Add(new TableListItem2("pda_regist"));
            lstTables.Items.Add(new TableListItem2("pda_regist_history"));

            lstTables.Items.Add(new TableListItem2("cashbook_accounts"));
            lstTables.Items.Add(new TableListItem2("cashbook"));

            lstTables.Items.Add(new TableListItem2("receipt_base"));
            lstTables.Items.Add(new TableListItem2("receipt_m"));
            lstTables.Items.Add(new TableListItem2("receipt_d"));

            lstTables.Items.Add(new TableListItem2("vanindata"));
            lstTables.Items.Add(new TableListItem2("vanoutdata"));
            lstTables.Items.Add(new TableListItem2("workshift"));
            lstTables.Items.Add(new TableListItem2("posmoney"));
            lstTables.Items.Add(new TableListItem2("salehold"));

            lstTables.Items.Add(new TableListItem2("ordnotice"));

            lstTables.Items.Add(new TableListItem2("ocustlink"));

            // 이벤트
            lstTables.Items.Add(new TableListItem2("event_price"));
            lstTables.Items.Add(new TableListItem2("event_x_customer"));
            lstTables.Items.Add(new TableListItem2("event_x_product"));

            // Shows the count while nothing is checked yet; the next line checks every item and
            // updates the label again.
            DispTablesCount(0);
            chkAll.Checked = true;

            // 입력보조(자동완성) --------------------
            string[] tnames = new string[lstTables.Items.Count];
            // The find box suggests the items' ToString text, which is the same text
            // FindStringExact matches in txtFind_KeyDown.
            for (int i = 0; i < lstTables.Items.Count; i++)
            {
                tnames[i] = lstTables.Items[i].ToString();
            }

            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            acsc.AddRange(tnames);
            
            txtFind.AutoCompleteCustomSource = acsc;
        }
        private void DispTablesCount(int _newSelected)
        {
            // Suppressed during bulk checking; the bulk caller refreshes the label itself
            // afterwards.
            if (m_bAllChecking)
            {
                return;
            }
            // _newSelected corrects for ItemCheck firing before the change. Example: 50 items, 49
            // checked and one being checked gives "(50/50 tables)".
            lblTablesCount.Text = string.Format("({0}/{1} tables)", lstTables.CheckedItems.Count + _newSelected, lstTables.Items.Count);
        }
        /// <summary>
        /// 테이블별 데이터 갯수를 구해 m_totalCount에 적재.
        /// </summary>
        /// <param name="_idx"></param>
        private void GetTotalCount(int _idx, bool _isAddLog)
        {
            // Counts the rows of every listed table on the chosen side, stores each count on its
            // list item and the sum in m_totalCount, and logs the counts only when asked.
            int cnt, totCnt = 0;

            if (_isAddLog)
            {
                AddLogSpliter();
                // A worker without a database name is logged by address alone.
                if (m_dbWork[_idx].DbName != string.Empty)
                {
                    AddLog(string.Format("■ 데이터 총건수({0} {1})", m_dbWork[_idx].DbName, m_dbWork[_idx].DbIP));
                }
                else
                {
                    AddLog(string.Format("■ 데이터 총건수({0})", m_dbWork[_idx].DbIP));
                }
            }
            for (int i = 0; i < lstTables.Items.Count; i++)
            {
                TableListItem2 item = (TableListItem2)lstTables.Items[i];
                string tname = item.TableName;

                cnt = m_dbWork[_idx].Conn.GetRowCount(tname, "");
                // Source counts and target counts are kept in separate fields so CompTotalCount
                // can compare them per table.
                if (_idx == 0)
                {
                    item.FromDataCount = cnt;
                }
                else
                {
                    item.ToDataCount = cnt;
                }
                totCnt += cnt;
                if (_isAddLog)
                {
                    // Table names are padded with dots to 30 characters and counts to 10, e.g.
                    // "sale_m" followed by dots and then "...1,234건", so the numbers line up.
                    AddLog(string.Format("{0}{1}건", tname.PadRight(30, '.'), cnt.ToString("n0").PadLeft(10, '.')));
                }
            }
            if (_isAddLog)
            {
                AddLogSpliter();
                AddLog(string.Format("{0}{1}건", "Total Count".PadRight(30, '.'), totCnt.ToString("n0").PadLeft(10, '.')));
            }

            // Overwrites any earlier total for this side, including the silent pre-conversion
            // count.
            m_totalCount[_idx] = totCnt;
        }
        private bool CompTotalCount()
        {
            int fromRowCount = 0;

            AddLogSpliter();
            AddLog("■ 데이터 건수 비교");

            // Matching grand totals end the check at once, without comparing tables one by one.
            if (m_totalCount[0] == m_totalCount[1])
            {
                AddLog(string.Format("  ===> 데이터 총건수 동일함({0:n0}건)", m_totalCount[0]));
                return true;
            }

            TableListItem2 item;
            bool isCountDiffer = false;
            // Only checked tables are compared, so unchecked tables whose counts differ are not
            // reported when only part of the list was converted.
            for (int i = 0; i < lstTables.CheckedItems.Count; i++)
            {
                item = (TableListItem2)lstTables.CheckedItems[i];
                fromRowCount += item.FromDataCount;

                if (item.FromDataCount != item.ToDataCount)
                {
                    AddLog(string.Format(
                        "[ERR] 건수다름: {0} ({1:n0} ---> {2:n0}) (차이:{3:n0})",
                        item.TableName, item.FromDataCount, item.ToDataCount, item.FromDataCount - item.ToDataCount));
                    isCountDiffer = true;
                }
            }

            if (isCountDiffer)
            {
                MsgBox.ShowError("전환완료된 DB의 자료건수가 다릅니다.", "");
                return false;
            }

            // The total reported here is the sum of the checked tables' source counts, not the
            // grand total.
            AddLog(string.Format("  ===> 데이터 총건수 동일함({0:n0}건)", fromRowCount));
            return true;
        }
        private TimeSpan GetRequiredTime()
        {
            int cntPerSec;

            // Fixed rows-per-second rates: 2,000 for the first direction and 2,500 for the second.
            if (optConvKind1.Checked)
            {
                // [로컬 -> cs] 기준
                cntPerSec = 2000;
            }
            else
            {
                // [cs -> 로컬] 기준
                cntPerSec = 2500;
            }

            // A zero total is treated as not yet counted and triggers a full count.
            if (m_totalCount[0] == 0)
            {   // 건수 확인 안되어 있으면 체크해서 집어넣음.
                GetTotalCount(0, true);
            }

            // Integer division plus a fixed 30 seconds. Example: 125,000 rows at 2,000 per second
            // gives 62 + 30 = 92 seconds, shown as "00:01:32초".
            int s = m_totalCount[0] / cntPerSec + 30;        // +30초는 사이사이 걸리는 시간을 참작.
            TimeSpan ts = TimeSpan.FromSeconds(s);

            string tsMsg;
            if (ts.Days > 0)
            {
                tsMsg = string.Format("{0}일 {1:D2}:{2:D2}:{3:D2}초", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }
            else
            {
                tsMsg = string.Format("{0:D2}:{1:D2}:{2:D2}초", ts.Hours, ts.Minutes, ts.Seconds);
            }
            string log = string.Format("■ 예상시간(초당 {0}건): {1}", cntPerSec, tsMsg);

            AddLogSpliter();
            AddLog(log);

            return ts;
        }

        private void optConvKind1_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; it resets both styles and then makes only the
            // checked one bold and blue, so it gives the same result whichever button raised it.
            optConvKind1.Font = new Font(optConvKind1.Font, FontStyle.Regular);
            optConvKind1.ForeColor = SystemColors.ControlText;
            optConvKind2.Font = new Font(optConvKind2.Font, FontStyle.Regular);
            optConvKind2.ForeColor = SystemColors.ControlText;
            if (optConvKind1.Checked)
            {
                optConvKind1.Font = new Font(optConvKind1.Font, FontStyle.Bold);
                optConvKind1.ForeColor = Color.Blue;
            }
            else
            {
                optConvKind2.Font = new Font(optConvKind2.Font, FontStyle.Bold);
                optConvKind2.ForeColor = Color.Blue;
            }
        }
        /// <summary>
        /// Returns a fixed file path for two enum values and an empty string for any other value or
        /// a missing file; only a missing file shows a message.
        /// </summary>
        private string GetMdbPath(MjApps _app)
        {
            string path;
            if (_app == MjApps.천년경영2)
            {
                path = @"C:\천년경영II\DBS\dbMain.mdb";
            }
            else if (_app == MjApps.천년경영3)
            {
                path = @"C:\천년경영3\DBS\dbMain.mdb";
            }
            else
            {
                return string.Empty;
            }
            
            if (!File.Exists(path))
            {
                MessageBox.Show("DB파일이 존재하지 않습니다.\n\n" + path);
                return string.Empty;
            }
            return path;
        }
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            MjApps app;
            if (sender == btnOpenFolderLeft2)
            {
                app = MjApps.천년경영3;
            }
            else
            {
                return;
            }

            string path = GetMdbPath(app);

            if (path == string.Empty)
            {
                return;
            }

            // The /select switch makes Explorer open the folder with the file highlighted; the
            // path is quoted because it may contain spaces.
            string argument = "/select, \"" + path + "\"";

            Process.Start("explorer.exe", argument);
        }
        private void btnOpenDbFile_Click(object sender, EventArgs e)
        {
            MjApps app;
            if (sender == btnOpenMDbLeft2)
            {
                app = MjApps.천년경영3;
            }
            else
            {
                return;
            }

            string path = GetMdbPath(app);

            if (path == string.Empty)
            {
                return;
            }

            // Passes the database file path straight to Process.Start.
            Process.Start(path);
        }

        private void chkLocalhost_CheckedChanged(object sender, EventArgs e)
        {
            // Bold blue text marks when localhost mode is on, because that setting changes where
            // IsValid's Init connects.
            if (chkLocalhost.Checked)
            {
                chkLocalhost.Font = new Font(chkLocalhost.Font, FontStyle.Bold);
                chkLocalhost.ForeColor = Color.Blue;
            }
            else
            {
                chkLocalhost.Font = new Font(chkLocalhost.Font, FontStyle.Regular);
                chkLocalhost.ForeColor = SystemColors.ControlText;
            }
        }

        private void btnHelpLocalhost_Click(object sender, EventArgs e)
        {
            // With no ID typed, a placeholder user name is used so the sample script is still
            // complete.
            string userId = txtFromID.Text;
            if (userId == string.Empty)
            {
                userId = "user1";
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("- localhost는 내컴퓨터에 설치된 DB를 사용하는 개발자전용 기능입니다.");
            sb.AppendLine("- localhost에 DB와 user는 미리 생성되어 있어야 합니다.");
            sb.AppendLine();
            sb.AppendLine(" 생성 스크립트( '***' 부분을 실제 암호로 바꾼후 실행하세요):");
            // The database name is "j3_" plus the user ID, and the same ID is used as the account
            // name in both GRANT lines; the password stays masked for the user to replace.
            sb.AppendFormat("  CREATE DATABASE `j3_{0}` COLLATE 'utf8_general_ci';", userId);
            sb.AppendLine();
            sb.AppendFormat("  GRANT ALL ON j3_{0}.* TO '{0}'@'%' IDENTIFIED BY '********';", userId);
            sb.AppendLine();
            sb.AppendFormat("  GRANT ALL ON j3_{0}.* TO '{0}'@'localhost' IDENTIFIED BY '********';", userId);
            sb.AppendLine();

            MessageBox.Show(sb.ToString(), "localhost?");
        }
    }
}
