// Stand-in for Access's DAO interop (Microsoft.Office.Interop.Access.Dao, COM, not served):
// the members this program calls. The "mdb" is the SQLite file that the DbMDB stand-in keeps;
// each Update writes the new row with one parameterised INSERT.
using System;
using System.Linq;
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access.Dao
{
    public class DBEngine
    {
        /// <summary>
        /// Options, ReadOnly and Connect (the password) mean nothing to a SQLite file.
        /// </summary>
        public Database OpenDatabase(string Name, object Options = null, object ReadOnly = null, object Connect = null)
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + Name);
            conn.Open();
            return new Database(conn);
        }
    }

    public class Database
    {
        private readonly SqliteConnection m_conn;

        internal Database(SqliteConnection _conn)
        {
            m_conn = _conn;
        }

        public Recordset OpenRecordset(string Name)
        {
            return new Recordset(m_conn, Name);
        }

        public void Close()
        {
            m_conn.Close();
        }
    }

    public class Field
    {
        public object Value { get; set; }
    }

    public class Recordset
    {
        private readonly SqliteCommand m_insert;

        public Field[] Fields { get; private set; }

        internal Recordset(SqliteConnection _conn, string _tableName)
        {
            string[] columns;
            using (SqliteCommand cmd = new SqliteCommand("SELECT * FROM \"" + _tableName + "\" WHERE 1 = 0", _conn))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
            }

            Fields = columns.Select(c => new Field()).ToArray();
            m_insert = new SqliteCommand(string.Format("INSERT INTO \"{0}\" (\"{1}\") VALUES ({2})", _tableName,
                string.Join("\", \"", columns), string.Join(", ", columns.Select((c, i) => "@p" + i))), _conn);
        }

        public void AddNew()
        {
            foreach (Field field in Fields)
            {
                field.Value = DBNull.Value;
            }
        }

        public void Update(bool ForceUpdate)
        {
            m_insert.Parameters.Clear();
            for (int i = 0; i < Fields.Length; i++)
            {
                m_insert.Parameters.AddWithValue("@p" + i, Fields[i].Value);
            }
            m_insert.ExecuteNonQuery();
        }

        public void Close()
        {
            m_insert.Dispose();
        }
    }
}
