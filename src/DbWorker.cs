/*
 * Holds the connection settings and the open connection for one side of a database conversion, and
 * checks whether that side may be used. Init clears the state, maps the app ID to MySQL or MS
 * Access, and fills the user, password, host or file path and DB name; for MySQL these come either
 * from local defaults or from a web lookup. OpenDB then creates or reuses the Conn object and
 * opens it with those values. IsReady must run after a successful OpenDB because it queries Conn:
 * it asks about an unblocked or in-use MySQL DB, requires the latest schema version, and on the
 * target side requires a nearly empty DB. Progress goes to the main form's log.
 */
using MjLibWinform;
using MjLibWinform.DB;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Jego3DbConvert
{
    class DbWorker
    {
        /// <summary>
        /// Main form used for AddLog, so it must be non-null before Init (for known kinds), OpenDB
        /// or IsReady run, since all of them log through it.
        /// </summary>
        private FrmMain m_frmMain = null;
        /// <summary>
        /// Static, so it is shared by every instance; IsEmptyDB reads it to set the category
        /// allowance and to choose how an Access target with data is handled.
        /// </summary>
        public static bool IsJ2J3Convert { get; set; }

        /// <summary>
        /// Only WorkSides.To triggers the emptiness check in IsReady.
        /// </summary>
        public WorkSides WorkSide { get; private set; }
        /// <summary>
        /// Set by Init; it chooses the connection class, the open options, and which branch
        /// GetAppDbInfo runs.
        /// </summary>
        public MjLibWinform.DB.Database.DbTypes DbKind { get; private set; }
        /// <summary>
        /// Null until the first OpenDB.
        /// </summary>
        public MjLibWinform.DB.Database Conn { get; private set; }
        public MjApps AppID { get; private set; }
        public string UserID { get; private set; }
        public string Passwd { get; private set; }
        public string DbIP { get; private set; }
        public string DbName { get; private set; }
        /// <summary>
        /// True only for a remote MySQL DB whose lookup returned active = 1; it is false for
        /// localhost and Access, so the unblocked-DB warning in IsReady applies only to remote
        /// MySQL.
        /// </summary>
        public bool IsActive { get; private set; }
        /// <summary>
        /// Set by the caller; when true, IsEmptyDB lets the user override a non-empty table instead
        /// of refusing.
        /// </summary>
        public bool IsPartSelected { get; set; }

        public DbWorker(WorkSides _workSide, FrmMain _frm)
        {
            this.WorkSide = _workSide;
            m_frmMain = _frm;
        }

        /// <summary>
        /// Resets the lookup results but leaves DbKind, Conn and WorkSide untouched.
        /// </summary>
        public void Clear()
        {
            this.AppID = MjApps.미지정;
            this.UserID = string.Empty;
            this.Passwd = string.Empty;
            this.DbIP = string.Empty;
            this.DbName = string.Empty;
            this.IsActive = false;
            this.IsPartSelected = false;
        }

        /// <summary>
        /// Clear runs first so values from an earlier Init don't survive; an app ID not in the
        /// switch gives Unspecified, which GetAppDbInfo rejects with false.
        /// </summary>
        public bool Init(string _userID, MjApps _mjAppId, bool _isLocalhost)
        {
            this.Clear();

            // The two CS app IDs use MySQL and the other two use MS Access.
            switch (_mjAppId)
            {
                case MjApps.천년경영CS: this.DbKind = MjLibWinform.DB.Database.DbTypes.MySQL; break;
                case MjApps.천년경영3CS: this.DbKind = MjLibWinform.DB.Database.DbTypes.MySQL; break;
                case MjApps.천년경영2: this.DbKind = MjLibWinform.DB.Database.DbTypes.MSAccess; break;
                case MjApps.천년경영3: this.DbKind = MjLibWinform.DB.Database.DbTypes.MSAccess; break;
                default: this.DbKind = MjLibWinform.DB.Database.DbTypes.Unspecified; break;
            }

            return GetAppDbInfo(this.DbKind, _userID, _mjAppId, _isLocalhost);
        }

        /// <summary>
        /// Closes the connection but keeps the Conn object, so a later OpenDB can reuse it.
        /// </summary>
        public void Close()
        {
            if (Conn != null)
            {
                Conn.CloseDB();
            }
        }

        /// <summary>
        /// Closes any existing connection first; if its kind still matches DbKind, the object is
        /// kept for reopening, otherwise it is replaced. Every kind other than MySQL, Unspecified
        /// included, gets an MS Access object.
        /// </summary>
        private void CreateDbConnection()
        {
            if (Conn != null)
            {
                Conn.CloseDB();

                if (Conn.DataBaseKind == this.DbKind)
                    return;                
            }

            if (this.DbKind == MjLibWinform.DB.Database.DbTypes.MySQL)
                Conn = new MjLibWinform.DB.DbMySQL();
            else
                Conn = new MjLibWinform.DB.DbMDB();
        }

        /// <summary>
        /// Init should have succeeded first, since the host, name and credentials come from it;
        /// returns whatever Conn.OpenDB reports.
        /// </summary>
        public bool OpenDB()
        {
            CreateDbConnection();

            if (Conn == null)
                return false;

            m_frmMain.AddLog(string.Format("DB 연결중...{0} {1} {2}", this.DbKind.ToString(), DbIP, DbName));

            bool isOpen = false;

            // Only MySQL gets the extra connection-string option that sets the default command
            // timeout to 0.
            if (Conn.DataBaseKind == Database.DbTypes.MySQL)
                isOpen = Conn.OpenDB(DbIP, DbName, UserID, Passwd, ";default command timeout=0");
            else
                isOpen = Conn.OpenDB(DbIP, DbName, UserID, Passwd);

            return isOpen;
        }

        /// <summary>
        /// 앱 DB 접속정보 구하기
        /// </summary>
        private bool GetAppDbInfo(MjLibWinform.DB.Database.DbTypes _dbKind, string _userID, MjApps _csAppId, bool _isLocalhost)
        {                
            // Returns true once the fields are filled; a failed web lookup returns false with
            // AppID, UserID and Passwd already set but DbIP and DbName still empty.
            string webResult;
            int iResult;

            if (_dbKind == Database.DbTypes.MySQL)
            {
                ///////////////////////////////////////////////////////////////
                // MySQL DB 정보 구하기
                m_frmMain.AddLog(string.Format("{0} DB정보 구하는 중...({1})", _csAppId.ToString(), _userID));

                this.AppID = _csAppId;
                this.UserID = _userID;
                // The MySQL password is a fixed encrypted value decrypted with the shared key, not
                // one passed in by the caller.
                this.Passwd = Crypto.DecryptDES("<ENCRYPTED_DB_PASSWORD>", GVar.CRYPT_KEY);

                // Localhost skips the web lookup and builds the DB name from the prefix j3_ and
                // the user ID, so user abc gives j3_abc; IsActive stays false.
                if (_isLocalhost)
                {
                    this.DbIP = "localhost";
                    this.DbName = "j3_" + _userID;
                    this.IsActive = false;
                }
                else
                {
                    // The logged-in user's own ID and password from GVar.LoginUser authenticate
                    // the request, uid names the DB owner to look up, and appcode sends the enum's
                    // numeric value. Each value is URL-escaped so that characters such as & cannot
                    // break the form fields.
                    string postData = string.Format("&mj_uid={0}&mj_passwd={1}&uid={2}&appcode={3}", Uri.EscapeDataString(GVar.LoginUser.ID), Uri.EscapeDataString(GVar.LoginUser.Passwd), Uri.EscapeDataString(_userID), (int)_csAppId);

                    if (NetUtil.GetWebPostResult2("http://server.example/login/cs_user_info.php", postData, out webResult, out iResult) == false)
                    {
                        // Error code 21 shows a not-found message; any other failure returns false
                        // without a message.
                        if (iResult == 21)
                        {
                            MessageBox.Show(this.AppID.ToString() + " DB를 찾을 수 없습니다. (ID: " + _userID + ")");
                        }

                        return false;
                    }

                    // The response fields dbip, db and active give the host, the DB name and the
                    // active flag, which is true only for the exact text 1.
                    this.DbIP = NetUtil.WebResultParseData(webResult, "dbip");
                    this.DbName = NetUtil.WebResultParseData(webResult, "db");
                    this.IsActive = NetUtil.WebResultParseData(webResult, "active") == "1" ? true : false;
                }
            }
            else if(_dbKind == Database.DbTypes.MSAccess)
            {
                ///////////////////////////////////////////////////////////////
                // MSAccess DB 정보 구하기
                m_frmMain.AddLog(string.Format("{0} DB정보 구하는 중...", _csAppId.ToString()));

                // Only the two Access app IDs map to a fixed file path; any other ID leaves db
                // empty, and so does a file missing from disk; both fail below.
                string db = string.Empty;

                switch(_csAppId)
                {
                    case MjApps.천년경영2: db = "C:\\천년경영II\\DBS\\dbMain.mdb"; break;
                    case MjApps.천년경영3: db = "C:\\천년경영3\\DBS\\dbMain.mdb"; break;
                }
                
                if (db == string.Empty || System.IO.File.Exists(db) == false)
                {
                    MessageBox.Show(_csAppId.ToString() + " DB를 찾을 수 없습니다.\n경로: " + db);
                    return false;
                }

                this.AppID = _csAppId;
                // UserID becomes the fixed value MDB and DbIP carries the file path, not a host;
                // because of this, IsReady never treats an Access side as one of the dev users.
                this.UserID = "MDB";
                this.Passwd = Crypto.DecryptDES("<ENCRYPTED_MDB_PASSWORD>", GVar.CRYPT_KEY);
                this.DbIP = db;
                this.DbName = string.Empty;
                this.IsActive = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false as soon as a check fails or the user declines, and every question dialog
        /// defaults to No.
        /// </summary>
        public bool IsReady()
        {
            if (DbKind == Database.DbTypes.MySQL && IsActive)
            {
                // IsActive set means the lookup reported the DB as not blocked; going on needs an
                // explicit Yes, which is then logged.
                DialogResult dr = MessageBox.Show("[" + AppID.ToString() + "] DB가 차단되어 있지 않습니다.\n차단하지 않고 진행할 경우 자료가 틀어질 수 있기 때문에\nCS관리자에서 [차단]후 진행해야 됩니다.\n\n그래도, 강제로 진행하시겠습니까?",
                    "DB차단확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == System.Windows.Forms.DialogResult.No)
                    return false;

                this.m_frmMain.AddLog("[" + AppID.ToString() + "] DB 미차단 강제진행!");
            }

            if (DbKind == MjLibWinform.DB.Database.DbTypes.MySQL)
            {
                // One connection, this one, is subtracted, so 0 means nobody else is connected.
                int conUser = this.Conn.GetConnectUsersCount() - 1;
                if (conUser > 0)
                {
                    DialogResult dr = System.Windows.Forms.MessageBox.Show("현재 [" + AppID.ToString() + "] DB에 접속된 사용자가 있습니다.\n\n모든 클라이언트의 사용을 종료해야 합니다. (프로세스 리스트 확인)\n\n그래도, 강제로 진행하시겠습니까?",
                    "접속자 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (dr == System.Windows.Forms.DialogResult.No)
                        return false;
                    
                    this.m_frmMain.AddLog("[" + AppID.ToString() + "] DB 접속자(" + conUser + "건) 있지만 강제진행!");
                }
            }

            // The version check applies to both sides; the emptiness check after it runs only for
            // the To side and is skipped for the two dev user IDs.
            if (IsLastDbVersion() == false)
                return false;

            // devuser, devuser2는 몽땅 초기화 시킨다.
            if (UserID != "devuser2" && UserID != "devuser" && this.WorkSide == WorkSides.To && IsEmptyDB() == false)
                return false;

            return true;
        }

        /// <summary>
        /// Compares the stored main schema version with the minimum this converter requires: 130
        /// for the first app-ID pair and 19 for the second, so a stored 18 against 19 fails. A
        /// missing version row returns false without a message; an unspecified app ID keeps both
        /// versions at -1 and is reported as outdated.
        /// </summary>
        private bool IsLastDbVersion()
        {
            string logMsg, sqlQuery = string.Empty;
            int lastVer = -1, curVer = -1;

            switch (AppID)
            {
                case MjApps.천년경영CS: 
                case MjApps.천년경영2: sqlQuery = "SELECT ver FROM dbversion WHERE dbid = 'main'"; lastVer = 130; break;
                case MjApps.천년경영3CS: 
                case MjApps.천년경영3: sqlQuery = "SELECT ver FROM db_version WHERE code = 'main'"; lastVer = 19; break;
                case MjApps.미지정: break; 
            }

            bool isLastVer = false;

            if (lastVer > -1 && sqlQuery != string.Empty)
            {
                object curVerObj = Conn.ExecuteScalarObject(sqlQuery);
                if (curVerObj == null)
                {
                    return false;
                }

                // A non-numeric stored value makes Convert.ToInt32 throw instead of returning
                // false.
                curVer = Convert.ToInt32(curVerObj);

                if (curVer >= lastVer)
                {
                    isLastVer = true;
                }
            }

            if (isLastVer == false)
            {
                logMsg = "[" + AppID.ToString() + "] DB가 최신버전이 아닙니다.\n현재버전: " + curVer + "\n최신버전: " + lastVer;
                this.m_frmMain.AddLog(logMsg);
                MessageBox.Show(logMsg + "\n최신버전으로 업데이트해야 전환가능합니다.", "DB버전확인");
            }

            return isLastVer;
        }
        
        /// <summary>
        /// Counts rows in six master tables and compares each count with an allowance for default
        /// rows; the first table over its allowance, or whose count is -1, decides the outcome.
        /// Returns true when every table is within its allowance or the user forces continuation.
        /// </summary>
        private bool IsEmptyDB()
        {
            // logTitle supplies the display names; tableNames and rowCountAllow are filled index
            // by index in step with it.
            string[] logTitle = { "거래처", "상품", "사업장", "창고", "직원", "상품분류" }, tableNames = new string[logTitle.Length];
            int[] rowCountAllow = new int[logTitle.Length];
            // By default each table may hold one row.
            for (int i = 0; i < rowCountAllow.Length; i++)
            {
                rowCountAllow[i] = 1;
            }

            // 시스템사용자(로컬무시)01 직원은 무시 가능
            rowCountAllow[4] = 2;
            
            // For the MjApps.천년경영3 target with IsJ2J3Convert set, no category rows are allowed, so
            // any existing category leads to the automatic delete below; in every other case up to
            // 3 are allowed.
            if (AppID == MjApps.천년경영3 && IsJ2J3Convert)
            {
                // 제고2 -> 제고3 전환에서 상품분류는 상관없음
                rowCountAllow[5] = 0;
            }
            else
            {
                // 5가지 이상도 허용? 비우기 100% 안된다는 전제하에서
                rowCountAllow[5] = 3;
            }

            // The two app-ID pairs use different table names for the same six entities; any other
            // ID leaves every name null.
            switch (AppID)
            {
                case MjApps.천년경영CS:
                case MjApps.천년경영2:
                    tableNames[0] = "customer";
                    tableNames[1] = "product_m";
                    tableNames[2] = "office";
                    tableNames[3] = "storehouse";
                    tableNames[4] = "local_user";
                    tableNames[5] = "pclass";
                    break;
                case MjApps.천년경영3CS:
                case MjApps.천년경영3:
                    tableNames[0] = "customers";
                    tableNames[1] = "product_m";
                    tableNames[2] = "offices";
                    tableNames[3] = "storehouses";
                    tableNames[4] = "employees";
                    tableNames[5] = "product_category";
                    break;
                default:
                    // 미지정
                    break;
            }

            // 테이블명 구하지 못함.
            if (string.IsNullOrEmpty(tableNames[0]))
            {
                // Reached for an unspecified app ID, since the switch set no names.
                MessageBox.Show("[" + AppID.ToString() + "] DB가 비었는지 판단할 수 없습니다.", "빈DB 확인");
                return false;
            }

            for (int i = 0; i < logTitle.Length; i++)
            {
                // A result of -1 is treated the same as too many rows.
                int rowCount = Conn.GetRowCount(tableNames[i]);

                if (rowCount > rowCountAllow[i] || 
                    rowCount == -1)
                {
                    // An Access side returns false after handling its first offending table,
                    // unless the user forces continuation, which returns true at once without
                    // checking the remaining tables.
                    if (DbKind == Database.DbTypes.MSAccess)
                    {
                        // 상품분류는 자동삭제
                        if (tableNames[i] == "product_category" &&
                            IsJ2J3Convert == true)
                        {
                            // 상품과 매칭되는 분류코드가 있으므로 먼저 삭제
                            Conn.ExecuteNonQuery("DELETE FROM product_d");
                            Conn.ExecuteNonQuery("DELETE FROM product_m");

                            // 하위분류를 제거하면서 모두 삭제
                            string sql = "SELECT code FROM product_category ORDER BY code DESC";
                            // Deletes the categories one row at a time in descending code order,
                            // after the product rows were emptied.
                            System.Data.DataTable table = Conn.GetDataTable(sql);
                            foreach (DataRow row in table.Rows)
                                Conn.ExecuteNonQuery("DELETE FROM product_category WHERE code = " + row["code"].ToString());

                            MessageBox.Show("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.\n\n상품분류를 자동으로 모두 삭제했습니다.\n\n엑세스에서 [압축 및 복구]를 한 뒤 다시 시작해 주세요.",
                                    logTitle[i] + " 자료존재");
                            this.m_frmMain.AddLog("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.(자동삭제함)");
                            // Opens the Access file with its associated program so the user can
                            // compact and repair it; the method still returns false, so the run
                            // must be restarted.
                            System.Diagnostics.Process.Start("C:\\천년경영3\\DBS\\dbMain.mdb");
                        }
                        else
                        {
                            this.m_frmMain.AddLog("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.");

                            
                            // When the IsJ2J3Convert flag is off, or a partial selection is set,
                            // the user may force continuation; declining falls through to return
                            // false.
                            if (IsJ2J3Convert == false || this.IsPartSelected)
                            {
                                if (MsgBox.ShowYesNo("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.\n\n기존 자료는 모두 삭제될수 있습니다. 그래도 진행하시겠습니까?",
                                logTitle[i] + " 자료존재", false) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    this.m_frmMain.AddLog("  기존 자료 존재확인 후 강제 진행");
                                    return true;
                                }
                            }
                            else
                            {                                
                                // Otherwise only an explanation is shown and the check fails.
                                MessageBox.Show("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.\n\n빈 DB를 준비하거나 작업전표 초기화 후 엑세스에서 [압축 및 복구]를 해야 진행가능합니다.",
                                    logTitle[i] + " 자료존재");
                            }
                        }

                        return false;
                    }

                    // For MySQL sides without a partial selection, any excess rows stop the run;
                    // with a partial selection the user may accept each table in turn, and the
                    // loop goes on to the next one.
                    if (this.IsPartSelected == false)
                    {
                        MessageBox.Show("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.\n\n사고방지를 위해 DB가 비어 있는 경우(시스템 기본자료 제외)만 진행가능합니다.",
                                    logTitle[i] + " 자료존재");
                        return false;
                    }
                    else
                    {
                        if (MsgBox.ShowYesNo("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.\n\n사고방지를 위해 DB가 비어 있어야 안전합니다.\n\n그래도 진행하시겠습니까?",
                        logTitle[i] + " 자료존재", false) == System.Windows.Forms.DialogResult.No)
                        {
                            this.m_frmMain.AddLog("[" + AppID.ToString() + "] DB에 [" + logTitle[i] + "] 자료 " + rowCount + "건이 등록되어 있습니다.");
                            return false;
                        }

                        this.m_frmMain.AddLog("  기존 자료 존재확인 후 강제 진행: [" + logTitle[i] + "] 자료 " + rowCount + "건");
                    }
                }
            }

            return true;
        }
    }
}
