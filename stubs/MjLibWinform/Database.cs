// Stand-in for the database part of the maker's MjLibWinform library (not served): one
// connection per object, the SQL error log and the INSERT value writers. DbMySQL goes through
// MySqlConnector; DbMDB keeps the Access "mdb" as a SQLite file, since Jet can't run here.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using MySqlConnector;

namespace MjLibWinform.DB
{
    public enum SqlLogWriteType
    {
        FILE,
    }

    public abstract class Database
    {
        public enum DbTypes
        {
            MySQL,
            MSAccess,
            Unspecified,
        }

        private DbConnection m_conn;
        private string m_logFile = string.Empty;
        private int m_queryNo;

        public abstract DbTypes DataBaseKind { get; }

        protected abstract DbConnection CreateConnection(string _host, string _db, string _user, string _passwd, string _extra);

        public bool OpenDB(string _host, string _db, string _user, string _passwd, string _extra = "")
        {
            CloseDB();
            try
            {
                m_conn = CreateConnection(_host, _db, _user, _passwd, _extra);
                m_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                m_conn = null;
                MsgBox.ShowError(ex.Message, "DB 연결 실패");
                return false;
            }
        }

        public void CloseDB()
        {
            if (m_conn != null)
            {
                m_conn.Close();
            }
        }

        /// <summary>
        /// The open connection. After CloseDB it is opened again with the last OpenDB settings.
        /// </summary>
        public DbConnection GetDbConnection()
        {
            if (m_conn != null && m_conn.State != ConnectionState.Open)
            {
                m_conn.Open();
            }
            return m_conn;
        }

        /// <summary>
        /// Errors are written to the log file with a running query number, starting after _queryNo.
        /// </summary>
        public void InitLogWriter(SqlLogWriteType _type, int _queryNo)
        {
            m_logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "sql_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            m_queryNo = _queryNo;
        }

        protected virtual object ToScalar(object _value)
        {
            return _value;
        }

        private DbCommand CreateCommand(string _sql)
        {
            DbCommand cmd = GetDbConnection().CreateCommand();
            cmd.CommandText = _sql;
            return cmd;
        }

        private void WriteErrorLog(string _sql, Exception _ex)
        {
            m_queryNo++;
            if (m_logFile != string.Empty)
            {
                File.AppendAllText(m_logFile, string.Format("{0} [{1}] {2}\r\n  => {3}\r\n", DateTime.Now.ToString("HH:mm:ss"), m_queryNo, _sql, _ex.Message));
            }
        }

        /// <summary>
        /// Rows affected, or -1 on error.
        /// </summary>
        public int ExecuteNonQuery(string _sql)
        {
            return ExecuteNonQuery(_sql, true);
        }

        /// <summary>
        /// As ExecuteNonQuery, but an error is not written to the log.
        /// </summary>
        public int ExecuteNonQuerySilent(string _sql)
        {
            return ExecuteNonQuery(_sql, false);
        }

        private int ExecuteNonQuery(string _sql, bool _isLogError)
        {
            try
            {
                using (DbCommand cmd = CreateCommand(_sql))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (_isLogError)
                {
                    WriteErrorLog(_sql, ex);
                }
                return -1;
            }
        }

        /// <summary>
        /// The first column of the first row, or null on error.
        /// </summary>
        public object ExecuteScalarObject(string _sql)
        {
            try
            {
                using (DbCommand cmd = CreateCommand(_sql))
                {
                    return ToScalar(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(_sql, ex);
                return null;
            }
        }

        /// <summary>
        /// Rows of the table, or -1 on error.
        /// </summary>
        public int GetRowCount(string _tableName, string _where = "")
        {
            object count = ExecuteScalarObject("SELECT COUNT(*) FROM " + _tableName + (_where == string.Empty ? string.Empty : " WHERE " + _where));
            return count == null ? -1 : Convert.ToInt32(count);
        }

        /// <summary>
        /// With _isThrowError an error is thrown to the caller; otherwise it is logged and null returned.
        /// </summary>
        public DataTable GetDataTable(string _sql, bool _isThrowError = false)
        {
            try
            {
                using (DbCommand cmd = CreateCommand(_sql))
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
            catch (Exception ex)
            {
                if (_isThrowError)
                {
                    throw;
                }
                WriteErrorLog(_sql, ex);
                return null;
            }
        }

        /// <summary>
        /// The table's columns in table order and no rows; no columns when the table can't be read.
        /// </summary>
        public DataTable GetEmptyDataTable(string _tableName)
        {
            return GetDataTable("SELECT * FROM " + _tableName + " WHERE 1 = 0") ?? new DataTable(_tableName);
        }

        /// <summary>
        /// Sessions on this database, this one included.
        /// </summary>
        public int GetConnectUsersCount()
        {
            object count = ExecuteScalarObject("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE DB = DATABASE()");
            return count == null ? 0 : Convert.ToInt32(count);
        }

        private static bool AppendNull(StringBuilder _sb, object _value)
        {
            if (_sb.Length > 0)
            {
                _sb.Append(",");
            }
            if (_value == null || _value == DBNull.Value)
            {
                _sb.Append("NULL");
                return true;
            }
            return false;
        }

        /// <summary>
        /// A number as SQL text: invariant, bool as 1/0.
        /// </summary>
        public void InsertAppendN(StringBuilder _sb, object _value)
        {
            if (AppendNull(_sb, _value))
            {
                return;
            }
            if (_value is bool)
            {
                _sb.Append((bool)_value ? "1" : "0");
            }
            else if (_value is double)
            {
                _sb.Append(((double)_value).ToString("R", CultureInfo.InvariantCulture));
            }
            else
            {
                _sb.Append(Convert.ToString(_value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// A date as quoted SQL text.
        /// </summary>
        public void InsertAppendD(StringBuilder _sb, object _value)
        {
            if (AppendNull(_sb, _value))
            {
                return;
            }
            _sb.Append("'").Append(Convert.ToDateTime(_value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("'");
        }

        /// <summary>
        /// Any other value as quoted SQL text, escaped for MySQL.
        /// </summary>
        public void InsertAppendA(StringBuilder _sb, object _value)
        {
            if (AppendNull(_sb, _value))
            {
                return;
            }
            string text = Convert.ToString(_value, CultureInfo.InvariantCulture);
            _sb.Append("'").Append(text.Replace("\\", "\\\\").Replace("'", "\\'")).Append("'");
        }
    }

    public class DbMySQL : Database
    {
        public override DbTypes DataBaseKind
        {
            get { return DbTypes.MySQL; }
        }

        /// <summary>
        /// Pooling is off, so a closed connection is no longer a session on the server.
        /// </summary>
        protected override DbConnection CreateConnection(string _host, string _db, string _user, string _passwd, string _extra)
        {
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(_extra.TrimStart(';'));
            csb.Server = _host;
            csb.Database = _db;
            csb.UserID = _user;
            csb.Password = _passwd;
            csb.Pooling = false;
            return new MySqlConnection(csb.ConnectionString);
        }
    }

    /// <summary>
    /// The "mdb" is a SQLite file at the given path. Like Access, it has no TRUNCATE and refuses it.
    /// Whole numbers come back as Int32 where they fit, as Access integers do.
    /// </summary>
    public class DbMDB : Database
    {
        public override DbTypes DataBaseKind
        {
            get { return DbTypes.MSAccess; }
        }

        protected override DbConnection CreateConnection(string _host, string _db, string _user, string _passwd, string _extra)
        {
            return new SqliteConnection("Data Source=" + _host);
        }

        protected override object ToScalar(object _value)
        {
            if (_value is long && (long)_value >= int.MinValue && (long)_value <= int.MaxValue)
            {
                return (int)(long)_value;
            }
            return _value;
        }
    }
}
