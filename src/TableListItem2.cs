namespace Jego3DbConvert
{
    /// <summary>
    /// One table of the list, with its row counts on the source and the target.
    /// </summary>
    class TableListItem2
    {
        public string TableName { get; private set; }
        public int FromDataCount { get; set; }
        public int ToDataCount { get; set; }

        public TableListItem2(string _tableName)
        {
            this.TableName = _tableName;
        }

        public override string ToString()
        {
            return this.TableName;
        }
    }
}
