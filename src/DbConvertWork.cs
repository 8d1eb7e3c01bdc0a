/*
 * Copies the rows of the tables checked in a list box from a source database to a target database,
 * which may be MySQL or MS-Access. Start runs the stages in order. It checks that each non-empty
 * source table has the same columns in the same order on both sides, patches zero dates in a MySQL
 * source and empties the target tables. It then converts the tables one by one through
 * ConvertMatch. Each table is read whole or in key ranges, and written either as INSERT text
 * through the target connection or, for Access, row by row through a DAO recordset. Two progress
 * bars and the list box must be set by the caller before Start, and a static pair of fields
 * remembers the previous run's source database name across instances.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MjLibWinform;
using MjLibWinform.DB;
using Microsoft.Office.Interop.Access.Dao;

namespace Jego3DbConvert
{
    class DbConvertWork
    {
        /// <summary>
        /// Shared by every instance: the source database name of the previous construction,
        /// compared in the constructor to decide whether this run repeats it.
        /// </summary>
        static string m_sRecentDB = string.Empty;
        /// <summary>
        /// True only when this run's source is MySQL and has the same name as the previous one;
        /// CheckDateTimeValue then returns without patching anything.
        /// </summary>
        static bool m_bRecentSameDB = false;

        /// <summary>
        /// Row progress for the table being converted; Ready resets its maximum to that table's
        /// source row count.
        /// </summary>
        public ProgressBar Progress1 { private get; set; }
        /// <summary>
        /// Table progress: its maximum is the number of checked tables, and it advances only when a
        /// table converts without error.
        /// </summary>
        public ProgressBar Progress2 { private get; set; }
        /// <summary>
        /// Every checked item is cast to TableListItem2, and the checked order is the conversion
        /// order; TruncateAll walks it backwards.
        /// </summary>
        public CheckedListBox ListBox1 { private get; set; }
        /// <summary>
        /// Only consulted for a MySQL target: when true, rows are packed into multi-row INSERT
        /// statements; when false, or for any other target, each row is sent as its own statement.
        /// </summary>
        public bool UseMultiInsert { private get; set; }

        private DateTime DATE1900 = new DateTime(1900, 1, 1);
        /// <summary>
        /// Length in characters of the SQL being built, beyond which a pending multi-row INSERT is
        /// sent before the next row is added.
        /// </summary>
        private const long SQL_MAX_PACKET = 700000;

        private DbWorker m_fromWork;
        private DbWorker m_toWork;
        private MjLibWinform.DB.Database m_fromDB;
        private MjLibWinform.DB.Database m_toDB;
        private Microsoft.Office.Interop.Access.Dao.Database m_toDao;

        private FrmMain m_frmMain;

        /// <summary>
        /// Any case other than a repeated MySQL name stores the new name and clears the flag, so
        /// alternating between two databases never counts as a repeat.
        /// </summary>
        public DbConvertWork(DbWorker _fromDB, DbWorker _toDB, FrmMain _frm)
        {
            if (_fromDB.DbKind == MjLibWinform.DB.Database.DbTypes.MySQL && m_sRecentDB == _fromDB.DbName)
            {
                m_bRecentSameDB = true;
            }
            else
            {
                m_sRecentDB = _fromDB.DbName;
                m_bRecentSameDB = false;
            }

            m_fromWork = _fromDB;
            m_toWork = _toDB;

            // Conn is the connection used for all SQL; the target worker itself is kept for
            // closing it and for reading its file path and password when DAO is used.
            m_fromDB = _fromDB.Conn;
            m_toDB = _toDB.Conn;
            m_frmMain = _frm;
        }

        /// <summary>
        /// Returns false at the first failing stage: a structure mismatch, a target table that
        /// cannot be emptied, or a table conversion error. On a conversion error it returns before
        /// AddSelfJoinKeys, so the Access self-join constraints stay dropped.
        /// </summary>
        public bool Start()
        {
            Progress1.Value = 0;
            Progress1.Maximum = 100;
            Progress2.Value = 0;
            Progress2.Maximum = ListBox1.CheckedItems.Count;

            m_toDB.InitLogWriter(SqlLogWriteType.FILE, 0);  // DDL문장들은 FILE에만 기록, 쿼리넘버 리셋(0)
            // CompareDB logs every mismatch before returning, so the log lists all differing
            // tables, not just the first.
            if(CompareDB() == false)
            {
                return false;
            }

            m_frmMain.AddLogSpliter();
            m_frmMain.AddLog("■ 데이터 무결성 체크 및 업데이트");
            CheckDateTimeValue();   // 기존 시스템 오류 - 0000년으로 저장돼서 1900년 이전 convert not take 가 발생하여 수정

            // DROP Self Join Keys---------------------------------------------------------------
            DropSelfJoinKeys();

            // 1. 대상 DB를 모두 비운다---------------------------------------------------------
            if (TruncateAll() == false)
            {
                return false;
            }

            // 2. 전환시간 체크
            DateTime dtStart = DateTime.Now;

            // 3. 전환시작-------------------------------------------------------
            m_frmMain.AddLogSpliter();
            m_frmMain.AddLog("■ 전환시작");

            // 4. MS-Access일 경우
            if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MSAccess)
            {
                // The target worker's connection is closed before DBEngine opens the same file;
                // for an Access target DbIP holds the file path given to OpenDatabase.
                m_toWork.Close();

                DBEngine dbEngine = new DBEngine();

                if (m_toWork.Passwd == string.Empty)
                {
                    m_toDao = dbEngine.OpenDatabase(m_toWork.DbIP);
                }
                else    // 암호 있음
                {
                    // A password-protected file needs the PWD connect string; the two false
                    // arguments open it non-exclusive and read-write.
                    m_toDao = dbEngine.OpenDatabase(m_toWork.DbIP, false, false, string.Format("MS Access;PWD={0}", m_toWork.Passwd));
                }


            }

            if(m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MySQL) {
                // Foreign key checks stay off for the whole copy, so tables can be loaded in any
                // order; the loop below only breaks, so they are turned back on even when a table
                // fails.
                m_toDB.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 0");
            }

            // 5. Convert
            bool bError = false;
            for (int i = 0; i < ListBox1.CheckedItems.Count; i++)
            {
                // Stops at the first table that fails; later checked tables stay as TruncateAll
                // left them.
                TableListItem2 tableInfo = (TableListItem2)ListBox1.CheckedItems[i];
                if (ConvertMatch(tableInfo) == false)
                {
                    bError = true;
                    break;
                }
            }

            if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MySQL)
            {
                m_toDB.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 1");
            }

            if(m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MSAccess && m_toDao != null)
            {
                m_toDao.Close();
            }

            if(bError)
            {
                return false;
            }

            // Reached only after every checked table converted, and restores the Access keys
            // removed by DropSelfJoinKeys.
            AddSelfJoinKeys();

            // 5. 전환완료---------------------------------------------------------
            m_frmMain.AddLog("전환완료");

            // 6. 전환시간 체크 
            DateTime dtEnd = DateTime.Now;
            TimeSpan timespan = dtEnd.Subtract(dtStart);

            m_frmMain.AddLogSpliter();
            // Only the Hours, Minutes and Seconds parts are printed, so whole days are left out: 1
            // day 2 h 5 min prints as 02:05:xx.
            m_frmMain.AddLog(string.Format("■ 총 경과시간: {0:D2}:{1:D2}:{2:D2}", timespan.Hours, timespan.Minutes, timespan.Seconds));

            return true;
        }

        /// <summary>
        /// Chooses the copy strategy by table name: sale_m and sale_d are read in key ranges of
        /// midx, stock_move in ranges of nidx, and every other table in one SELECT. Any exception
        /// is shown in a message box and returned as failure, which makes Start stop the run.
        /// </summary>
        private bool ConvertMatch(TableListItem2 _listItem)
        {
            DateTime dtSt;
            DateTime dtEnd;
            bool bOK = false;

            try
            {
                dtSt = DateTime.Now;

                if (_listItem.TableName == "sale_m" || _listItem.TableName == "sale_d")
                {
                    bOK = CV_Split(_listItem, "midx");
                }
                else if (_listItem.TableName == "stock_move")
                {
                    bOK = CV_Split(_listItem, "nidx");
                }
                else
                {
                    bOK = CV_Once(_listItem);
                }

                dtEnd = DateTime.Now;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "ConvertMatch Error(" + _listItem.TableName + ")");
                return false;
            }

            if (bOK)
            {
                // The timing line and the Progress2 step happen only on success.
                var ts = dtEnd.Subtract(dtSt);
                m_frmMain.AddLog(string.Format("  ===> 완료({0:D2}:{1:D2}:{2:D2}.{3:D3})", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds));
                Progress2.Increment(1);
            }

            return bOK;
        }

        /// <summary>
        /// Writes to the source database, not the target. In each listed table and column, the zero
        /// date is replaced with 2000-01-01 00:00:00 before any rows are read for copying.
        /// </summary>
        private void CheckDateTimeValue()
        {
            // 같은 DB를 이미 처리했으면 다시 하지 않음
            if(m_bRecentSameDB)
            {
                return;
            }

            // 원천 DB가 MYSQL이 아닐때는 이 오류가 발생하지 않음
            if (m_fromDB.DataBaseKind != MjLibWinform.DB.Database.DbTypes.MySQL)
            {
                return;
            }

            m_frmMain.AddLog("날짜자료(0000-00-00 00:00:00) Checking...");
            UpdateDateTimeZero("authority_item", "data_created");
            UpdateDateTimeZero("customer_begin_balance", "data_created");
            UpdateDateTimeZero("product_loadplace", "data_updated");
            UpdateDateTimeZero("receipt_base", "data_created");
            UpdateDateTimeZero("stock_begin", "data_created");
            UpdateDateTimeZero("sale_ord_m", "data_created");
            UpdateDateTimeZero("sale_ord_d", "data_created");
        }

        private void UpdateDateTimeZero(string _tableName, string _fieldName)
        {
            // Table and column names are formatted straight into the SQL, and the result of the
            // update is not used.
            m_fromDB.ExecuteNonQuerySilent(string.Format("UPDATE {0} SET {1} = '2000-01-01 00:00:00' WHERE {1} = '0000-00-00 00:00:00'", _tableName, _fieldName));
        }

        /// <summary>
        /// Acts only on an Access target. These foreign keys point from a table to itself; while
        /// they are absent, a row referencing a code not yet inserted is not rejected.
        /// AddSelfJoinKeys recreates them under the same names after the copy. DropConstraint
        /// results are not checked, so this always returns true.
        /// </summary>
        private bool DropSelfJoinKeys()
        {
            // 대상 DB가 MDB 가 아니면 못함.
            if (m_toDB.DataBaseKind != MjLibWinform.DB.Database.DbTypes.MSAccess)
            {
                return true;
            }

            m_frmMain.AddLog("Self Join Keys 제거중...");
            DropConstraint("account_category", "fk_account_category__parent_code");

            DropConstraint("accounts", "fk_accounts__sum_code");
            DropConstraint("accounts", "fk_accounts__rel_code");

            DropConstraint("product_m", "fk_product_m__boru_code");
            DropConstraint("product_m", "fk_product_m__box_qty");

            DropConstraint("product_category", "fk_product_category__parent_code");

            return true;
        }

        /// <summary>
        /// A key that IsExistKey cannot find counts as already dropped; only a negative
        /// ExecuteNonQuery result is a failure.
        /// </summary>
        private bool DropConstraint(string _tableName, string _keyName)
        {
            if (IsExistKey(m_toDB, _tableName, _keyName) == false)
            {
                return true;
            }

            if (m_toDB.ExecuteNonQuery(string.Format("ALTER TABLE `{0}` DROP CONSTRAINT `{1}`", _tableName, _keyName)) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recreates, with ON UPDATE CASCADE, the six constraints DropSelfJoinKeys removes;
        /// statement results are not checked.
        /// </summary>
        private bool AddSelfJoinKeys()
        {
            // 대상 DB가 MDB 가 아니면 못함.
            if (m_toDB.DataBaseKind != MjLibWinform.DB.Database.DbTypes.MSAccess)
            {
                return true;
            }

            m_frmMain.AddLog("Self Join Keys 추가중...");

            m_toDB.ExecuteNonQuery("ALTER TABLE `account_category` ADD CONSTRAINT `fk_account_category__parent_code` FOREIGN KEY (`parent_code`) REFERENCES `account_category` (`code`) ON UPDATE CASCADE");

            m_toDB.ExecuteNonQuery("ALTER TABLE `accounts` ADD CONSTRAINT `fk_accounts__sum_code` FOREIGN KEY (`sum_code`) REFERENCES `accounts` (`code`) ON UPDATE CASCADE");
            m_toDB.ExecuteNonQuery("ALTER TABLE `accounts` ADD CONSTRAINT `fk_accounts__rel_code` FOREIGN KEY (`rel_code`) REFERENCES `accounts` (`code`) ON UPDATE CASCADE");

            m_toDB.ExecuteNonQuery("ALTER TABLE `product_m` ADD CONSTRAINT `fk_product_m__boru_code` FOREIGN KEY (`boru_code`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE");
            // The key named fk_product_m__box_qty is built on box_code; DropSelfJoinKeys looks it
            // up by this same name.
            m_toDB.ExecuteNonQuery("ALTER TABLE `product_m` ADD CONSTRAINT `fk_product_m__box_qty` FOREIGN KEY (`box_code`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE");

            m_toDB.ExecuteNonQuery("ALTER TABLE `product_category` ADD CONSTRAINT `fk_product_category__parent_code` FOREIGN KEY (`parent_code`) REFERENCES `product_category` (`code`) ON UPDATE CASCADE");

            return true;
        }

        /// <summary>
        /// Empties target tables in reverse of the checked order, so the last table to be converted
        /// is cleared first. A table whose ToDataCount is 0 is skipped. On success its ToDataCount
        /// is set to 0, and the first failure is logged and ends the run.
        /// </summary>
        private bool TruncateAll()
        {
            m_frmMain.AddLog("To DB 전체 클리어중...");
            for (int i = 0; i < ListBox1.CheckedItems.Count; i++)
            {
                // With three checked tables A, B, C, i = 0, 1, 2 picks index 2, 1, 0: C, then B,
                // then A.
                TableListItem2 tableInfo = (TableListItem2)ListBox1.CheckedItems[ListBox1.CheckedItems.Count - 1 - i];
                if (tableInfo.ToDataCount > 0)
                {
                    if (TruncateForce(tableInfo.TableName) >= 0)
                    {
                        tableInfo.ToDataCount = 0;
                    }
                    else
                    {
                        m_frmMain.AddLog(string.Format("  {0} 클리어 실패!", tableInfo.TableName));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// For MySQL, foreign key checks are switched off around TRUNCATE, so a table still
        /// referenced by others can be emptied. Returns ExecuteNonQuery's result, and TruncateAll
        /// treats any negative value as failure.
        /// </summary>
        private int TruncateForce(string _tableName)
        {
            if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MySQL)
            {
                m_toDB.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 0");
            }

            // Access has no TRUNCATE, so its tables are cleared with DELETE.
            int nQ = m_toDB.ExecuteNonQuery((m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MySQL ? "TRUNCATE " : "DELETE FROM ") + _tableName);

            if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MySQL)
            {
                m_toDB.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 1");
            }

            return nQ;
        }

        

        /// <summary>
        /// Reads primary key columns from the OLE DB schema rowset, whose restrictions are catalog,
        /// schema and table, so only the table name filters. Returns null when the connection is
        /// not an OleDbConnection or no key rows come back; otherwise returns one entry per key
        /// column in rowset order.
        /// </summary>
        private string[] GetPrimaryKeys(MjLibWinform.DB.Database _db, string _tableName)
        {
            OleDbConnection conn = _db.GetDbConnection() as OleDbConnection;
            if (conn == null)
            {
                return null;
            }

            DataTable dtKeys = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Primary_Keys, new object[] { null, null, _tableName });
            if (dtKeys == null || dtKeys.Rows.Count == 0)
            {
                return null;
            }

            string[] keys = new string[dtKeys.Rows.Count];
            for (int i = 0; i < dtKeys.Rows.Count; i++)
            {
                keys[i] = dtKeys.Rows[i]["COLUMN_NAME"].ToString();
            }

            dtKeys.Dispose();

            return keys;
        }

        /// <summary>
        /// In the OLE DB Foreign_Keys rowset the third restriction is the referenced (primary-key)
        /// table, so this finds keys pointing to _tableName. For the self-join keys used here, that
        /// is the table owning them. Returns false for a non-OleDb connection.
        /// </summary>
        private bool IsExistKey(MjLibWinform.DB.Database _db, string _tableName, string _keyName)
        {
            OleDbConnection conn = _db.GetDbConnection() as OleDbConnection;
            if (conn == null)
            {
                return false;
            }

            DataTable dtKeys = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, _tableName });
            if (dtKeys == null || dtKeys.Rows.Count == 0)
            {
                return false;
            }

            bool bExist = false;

            foreach (DataRow dr in dtKeys.Rows)
            {
                if (dr["FK_NAME"].ToString() == _keyName)
                {
                    bExist = true;
                    break;
                }
            }

            dtKeys.Dispose();

            return bExist;
        }

        /// <summary>
        /// Lists every foreign key on the connection and makes FK_NAME the primary key, so rows can
        /// be found by key name with Rows.Find; this needs each FK_NAME to occur once. Returns null
        /// for a non-OleDb connection.
        /// </summary>
        private DataTable GetAllKeys(MjLibWinform.DB.Database _db)
        {
            OleDbConnection conn = _db.GetDbConnection() as OleDbConnection;
            if (conn == null)
            {
                return null;
            }

            DataTable dtKeys = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null });
            dtKeys.PrimaryKey = new DataColumn[] { dtKeys.Columns["FK_NAME"] };
            return dtKeys;
        }

        /// <summary>
        /// For each checked table that has source rows, compares the columns of an empty result
        /// from both databases: the counts first, then the names position by position. Positional
        /// equality matters because DaoTransferToMDB copies by column index. Tables with no source
        /// rows are not compared.
        /// </summary>
        private bool CompareDB()
        {
            bool bOK = true;
            m_frmMain.AddLog("DB 구조 비교중...");
            for (int i = 0; i < ListBox1.CheckedItems.Count; i++)
            {
                TableListItem2 tableInfo = (TableListItem2)ListBox1.CheckedItems[i];
                if (tableInfo.FromDataCount == 0)
                {
                    continue;
                }

                DataTable fromTable = m_fromDB.GetEmptyDataTable(tableInfo.TableName);
                DataTable toTable = m_toDB.GetEmptyDataTable(tableInfo.TableName);
                if (fromTable.Columns.Count != toTable.Columns.Count)
                {
                    m_frmMain.AddLog(string.Format(" {0} 테이블의 칼럼수 다름: {1} -> {2}", tableInfo.TableName, fromTable.Columns.Count, toTable.Columns.Count));
                    bOK = false;
                }
                else
                {
                    for (int cnt = 0; cnt < fromTable.Columns.Count; cnt++)
                    {
                        // Only the first differing name in a table is logged; the loop breaks, but
                        // the next table is still checked.
                        if (fromTable.Columns[cnt].ColumnName != toTable.Columns[cnt].ColumnName)
                        {
                            m_frmMain.AddLog(string.Format(" {0} 테이블의 {1}번째 칼럼명 다름: {2} -> {3}", tableInfo.TableName, cnt + 1, fromTable.Columns[cnt].ColumnName, toTable.Columns[cnt].ColumnName));
                            bOK = false;
                            break;
                        }
                    }
                }
                fromTable.Dispose();
                toTable.Dispose();
            }

            return bOK;
        }

        /// <summary>
        /// Logs the table and its source row count with thousands separators, and resets Progress1
        /// to that count; it never returns false.
        /// </summary>
        private bool Ready(TableListItem2 _listItem)
        {
            m_frmMain.AddLog(string.Format("{0}   {1}건 전환중...", _listItem.TableName, _listItem.FromDataCount.ToString("n0")));
            Progress1.Value = 0;
            Progress1.Maximum = _listItem.FromDataCount;
            return true;
        }
        /// <summary>
        /// Builds the backtick-quoted column list for INSERT, skipping j2_code. The value loops in
        /// CV_Once and CV_Split skip the same column, so names and values stay aligned: columns id,
        /// j2_code, name give `id`,`name`.
        /// </summary>
        private string JoinColumns(DataTable _dtTable)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn col in _dtTable.Columns)
            {
                if (col.ColumnName == "j2_code")
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.AppendFormat("`{0}`", col.ColumnName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decides which columns are written with InsertAppendN. Boolean counts as numeric here,
        /// while types missing from the list, such as Decimal, Single or the unsigned types other
        /// than Byte, go to InsertAppendA in the callers.
        /// </summary>
        private bool IsNumeric(DataColumn col)
        {
            if (col == null)
                return false;
            var numericTypes = new[] { typeof(Int64), typeof(Int32), typeof(Int16),
         typeof(SByte), typeof(Boolean), typeof(Double), typeof(Byte)};
            return numericTypes.Contains(col.DataType);
        }

        /// <summary>
        /// Reads the whole source table with one SELECT * and writes it through DAO for Access, or
        /// otherwise as INSERT text. That text starts from q0, a statement head ending in VALUES (,
        /// and each row's values are built in fix, closed by ), then appended to sbSql. dtTemp is
        /// disposed in finally on every path.
        /// </summary>
        private bool CV_Once(TableListItem2 _listItem)
        {
            StringBuilder fix = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            if (Ready(_listItem) == false)
            {
                return false;
            }

            // A table with no source rows counts as done without being read.
            if (_listItem.FromDataCount == 0)
            {
                return true;
            }

            string sSql = "SELECT * FROM " + _listItem.TableName;

            DataTable dtTemp = m_fromDB.GetDataTable(sSql, true);
            try
            {
                if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MSAccess)
                {
                    if (DaoTransferToMDB(dtTemp, _listItem.TableName) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    sbSql.Clear();
                    string q0 = string.Format("INSERT INTO {0} ({1}) VALUES (", _listItem.TableName, JoinColumns(dtTemp));
                    sbSql.Append(q0);

                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        fix.Clear();
                        DataRow dr = dtTemp.Rows[i];
                        foreach (DataColumn col in dtTemp.Columns)
                        {
                            if (col.ColumnName == "j2_code")
                            {
                                continue;
                            }

                            if (IsNumeric(col))
                            {
                                m_toDB.InsertAppendN(fix, dr[col.ColumnName]);
                            }
                            else if (col.DataType == typeof(DateTime))
                            {
                                m_toDB.InsertAppendD(fix, dr[col.ColumnName]);
                            }
                            else
                            {
                                m_toDB.InsertAppendA(fix, dr[col.ColumnName]);
                            }
                        }
                        fix.Append(")");

                        // 멀티 로우 인서트를 하도록 함.
                        if (m_toDB.DataBaseKind != MjLibWinform.DB.Database.DbTypes.MySQL || sbSql.Length > SQL_MAX_PACKET || UseMultiInsert == false)
                        {
                            // Matching q0 means the buffer holds no row yet, as for the first row,
                            // so nothing is sent.
                            if (sbSql.ToString() != q0)
                            {
                                if (m_toDB.ExecuteNonQuery(sbSql.ToString()) <= 0)
                                {
                                    return false;
                                }
                                sbSql.Clear();
                                sbSql.Append(q0);
                            }
                        }
                        else
                        {
                            if (i > 0)
                            {
                                sbSql.Append(", (");
                            }
                        }

                        sbSql.Append(fix.ToString());

                        Progress1.Increment(1);
                    }

                    // 마지막 자료 insert
                    if (m_toDB.ExecuteNonQuery(sbSql.ToString()) <= 0)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                if (dtTemp != null) dtTemp.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Writes rows the same way as CV_Once, but reads the source in ranges of 100000 key values
        /// up to MAX(_pkeyName), so one DataTable holds at most one range. q0 is built from the
        /// first non-empty range and reused. Each range sends its own final batch, so a statement
        /// never spans two ranges.
        /// </summary>
        private bool CV_Split(TableListItem2 _listItem, string _pkeyName)
        {
            StringBuilder fix = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            if (Ready(_listItem) == false)
            {
                return false;
            }

            if (_listItem.FromDataCount == 0)
            {
                return true;
            }

            object oVal = m_fromDB.ExecuteScalarObject(string.Format("SELECT MAX({0}) FROM {1}", _pkeyName, _listItem.TableName));
            // A MAX of NULL, meaning no rows, ends the table as successful.
            if (oVal == null || oVal == DBNull.Value)
            {
                return true;
            }

            // The maximum key must come back as an Int32 for this cast.
            int fromNum = (int)oVal;
            string q0 = string.Empty;
            // With a maximum of 250000, pos takes 0, 100000 and 200000, giving inclusive ranges
            // 0-99999, 100000-199999 and 200000-299999, which cover keys from 0 up to the maximum.
            for (int pos = 0; pos <= fromNum; pos += 100000)
            {
                string sSql = string.Format("SELECT * FROM {0} WHERE {1} BETWEEN {2} AND {3}", _listItem.TableName, _pkeyName, pos, pos + 100000 - 1);

                DataTable dtTemp = m_fromDB.GetDataTable(sSql, true);
                try
                {
                    // Gaps in the key values leave empty ranges, which are skipped.
                    if (dtTemp.Rows.Count == 0)
                    {
                        dtTemp.Dispose();
                        continue;
                    }

                    if (m_toDB.DataBaseKind == MjLibWinform.DB.Database.DbTypes.MSAccess)
                    {
                        if (DaoTransferToMDB(dtTemp, _listItem.TableName) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (q0 == string.Empty)
                        {
                            q0 = string.Format("INSERT INTO {0} ({1}) VALUES (", _listItem.TableName, JoinColumns(dtTemp));
                        }

                        sbSql.Clear();
                        sbSql.Append(q0);

                       for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            fix.Clear();
                            DataRow dr = dtTemp.Rows[i];
                            foreach (DataColumn col in dtTemp.Columns)
                            {
                                if (col.ColumnName == "j2_code")
                                {
                                    continue;
                                }

                                if (IsNumeric(col))
                                {
                                    m_toDB.InsertAppendN(fix, dr[col.ColumnName]);
                                }
                                else if (col.DataType == typeof(DateTime))
                                {
                                    m_toDB.InsertAppendD(fix, dr[col.ColumnName]);
                                }
                                else
                                {
                                    m_toDB.InsertAppendA(fix, dr[col.ColumnName]);
                                }
                            }
                            fix.Append(")");

                            // 멀티 로우 인서트를 하도록 함.
                            if (m_toDB.DataBaseKind != MjLibWinform.DB.Database.DbTypes.MySQL
                                || sbSql.Length > SQL_MAX_PACKET 
                                || UseMultiInsert == false)
                            {
                                if (sbSql.ToString() != q0)
                                {
                                    if (m_toDB.ExecuteNonQuery(sbSql.ToString()) <= 0)
                                    {
                                        return false;
                                    }
                                    sbSql.Clear();
                                    sbSql.Append(q0);
                                }
                            }
                            else
                            {
                                if (i > 0)
                                {
                                    sbSql.Append(", (");
                                }
                            }

                            sbSql.Append(fix.ToString());

                            Progress1.Increment(1);
                        }

                        // 마지막 자료 insert
                        if (m_toDB.ExecuteNonQuery(sbSql.ToString()) <= 0)
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    if (dtTemp != null) dtTemp.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Appends every row of dtFrom to the Access table through a DAO recordset, pairing source
        /// column c with recordset field c by position, not by name. Unlike the INSERT path,
        /// j2_code is not skipped here, so the recordset's field order must match the source column
        /// order. Each row is one AddNew and Update pair, and the recordset is closed after the
        /// last row.
        /// </summary>
        private bool DaoTransferToMDB(DataTable dtFrom, string tableName)
        {
            Recordset rs = m_toDao.OpenRecordset(tableName);

            // Field objects are looked up once and reused for every row.
            Field[] fields = new Field[dtFrom.Columns.Count];
            for (int c = 0; c < dtFrom.Columns.Count; c++)
            {
                fields[c] = rs.Fields[c];
            }

            for (int i = 0; i < dtFrom.Rows.Count; i++)
            {
                DataRow dr = dtFrom.Rows[i];

                rs.AddNew();

                for (int c = 0; c < dtFrom.Columns.Count; c++)
                {
                    fields[c].Value = dr[c];
                }

                rs.Update(ForceUpdate: false);

                // Progress1 moves one step per stored row, matching the INSERT path.
                Progress1.Increment(1);
            }

            rs.Close();

            return true;
        }
    }
}
