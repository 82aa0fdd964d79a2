/*
 * Checks against the local server that runSQLCommandCommit commits. A transaction is opened on one
 * connection, the helper inserts through it, and a second connection must count exactly one row.
 */
using System;
using MySql.Data.MySqlClient;
using renvavan.dblayer.utility;
using Xunit;

namespace Enterprise.Tests.Renvavan
{
    public class CreateDataTableTests
    {
        /// <summary>
        /// A statement run with explicit commit on a connection whose transaction is open is
        /// committed, so another connection sees its row.
        /// </summary>
        [Fact]
        public void AStatementRunWithExplicitCommitIsSeenByAnotherConnection()
        {
            const string cs = "Server=127.0.0.1;Port=3306;User Id=fpuser;Password=fpuser";
            using (MySqlConnection conn = new MySqlConnection(cs))
            using (MySqlConnection other = new MySqlConnection(cs))
            {
                conn.Open();
                other.Open();
                // DELETE clears rows from earlier runs, so the count of 1 comes only from this
                // insert. START TRANSACTION comes last so conn is left inside an open transaction.
                new MySqlCommand("CREATE DATABASE IF NOT EXISTS renvavan_tests; CREATE TABLE IF NOT EXISTS renvavan_tests.commits (v INT) ENGINE=InnoDB; DELETE FROM renvavan_tests.commits; START TRANSACTION;", conn).ExecuteNonQuery();

                Assert.True(CreateDataTable.runSQLCommandCommit("INSERT INTO renvavan_tests.commits VALUES (1)", conn));

                Assert.Equal(1, Convert.ToInt32(new MySqlCommand("SELECT COUNT(*) FROM renvavan_tests.commits", other).ExecuteScalar()));
            }
        }
    }
}
