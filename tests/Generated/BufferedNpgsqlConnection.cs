/*
 * Wraps an NpgsqlConnection and forwards connection state, opening, closing and transactions to
 * it. Only command creation differs: every command is a BufferedCommand. Its reader is a DataTable
 * snapshot, filled while the real reader was open and closed again before any row reaches the
 * caller.
 */
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SOLRALOR.Q7.Tests.Generated
{
    /// <summary>
    /// ProviderGeneratedBase runs a detail query while its master reader is still open, as SQL
    /// Server does with MultipleActiveResultSets. PostgreSQL runs one command at a time per
    /// connection, so this connection reads each result set into memory before handing it on.
    /// </summary>
    public class BufferedNpgsqlConnection : DbConnection
    {
        /// <summary>
        /// Owned by this wrapper and disposed with it.
        /// </summary>
        private readonly NpgsqlConnection inner = new NpgsqlConnection();

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Close() { inner.Close(); }
        public override void Open() { inner.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
        /// <summary>
        /// The wrapper, not the inner connection, becomes the command's connection, so
        /// command.Connection leads back to this object.
        /// </summary>
        protected override DbCommand CreateDbCommand() { return new BufferedCommand(this, inner.CreateCommand()); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forwards text, timeout, type, parameters, transaction, Cancel, Prepare and the
        /// non-reader executions to the Npgsql command. Design-time visibility and update row
        /// source are only stored here.
        /// </summary>
        private class BufferedCommand : DbCommand
        {
            private readonly NpgsqlCommand inner;

            public BufferedCommand(DbConnection connection, NpgsqlCommand inner)
            {
                // Setting the protected DbConnection here makes Connection report the wrapper from
                // construction on.
                DbConnection = connection;
                this.inner = inner;
            }

            public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
            public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
            public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
            /// <summary>
            /// The cast succeeds for transactions begun through this wrapper, since
            /// BeginDbTransaction hands out the inner Npgsql transaction.
            /// </summary>
            protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }
            public override void Cancel() { inner.Cancel(); }
            public override void Prepare() { inner.Prepare(); }
            public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
            public override object ExecuteScalar() { return inner.ExecuteScalar(); }
            protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            {
                // The whole result is loaded into the table and the inner reader is disposed
                // before returning, which frees the connection for the next command. The returned
                // reader walks only the in-memory rows.
                var table = new DataTable();
                using (DbDataReader reader = inner.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table.CreateDataReader();
            }

            /// <summary>
            /// Disposes the Npgsql command this object owns; the connection is left to its own
            /// wrapper.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    inner.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
