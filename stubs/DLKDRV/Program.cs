// Stand-in for DLKDRV.exe, the job driver of the quality module. It works on the databases that
// DLKIT.INI names (read from the working folder, like the program does):
//   -a <name>   import the job of that name from the DATA_MANAGER source into the quality database,
//               mapping onto it the checks of the plans that fit its items;
//   -d <name>   export the job from production: it moves to the history, completed today;
//   -DF <code>  erase the job, its items, its mapped checks and its check history.
// The exit code is 0 on success, 1 on a wrong command line, 2 when the job is not found, 3 on an error.
using System;
using System.Collections.Generic;
using System.Linq;
using DorraLor.DLKData;
using MySql.Data.MySqlClient;

namespace DLKDRV
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: DLKDRV -a <job name> | -d <job name> | -DF <job code>");
                return 1;
            }
            try
            {
                DLKitDataConfiguration target = DLKitDataConfiguration.ReadIniConfiguration();
                switch (args[0])
                {
                    case "-a":
                        return Import(DLKitDataConfiguration.ReadIniConfiguration(DLKitIni.Driver.DataManager), target, args[1]) ? 0 : 2;
                    case "-d":
                        return Execute(target, "UPDATE job SET location=@history, status=@completed, end_production_date=@date WHERE name=@name",
                            "@history", (int)JobStatus.History, "@completed", (int)JobStatus.Completed, "@date", DateTime.Today, "@name", args[1]) > 0 ? 0 : 2;
                    case "-DF":
                        Execute(target, "DELETE FROM job_history_check WHERE set_id IN (SELECT id FROM job_history_set WHERE job_code=@code)", "@code", args[1]);
                        Execute(target, "DELETE FROM job_history_set WHERE job_code=@code", "@code", args[1]);
                        Execute(target, "DELETE FROM job_check WHERE job_code=@code", "@code", args[1]);
                        Execute(target, "DELETE FROM job_item WHERE job_code=@code", "@code", args[1]);
                        return Execute(target, "DELETE FROM job WHERE code=@code", "@code", args[1]) > 0 ? 0 : 2;
                    default:
                        Console.Error.WriteLine("unknown option " + args[0]);
                        return 1;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 3;
            }
        }

        private static int Execute(DLKitDataConfiguration configuration, string sql, params object[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(configuration.ConnectionString))
            {
                connection.Open();
                return Command(connection, null, sql, parameters).ExecuteNonQuery();
            }
        }

        private static MySqlCommand Command(MySqlConnection connection, MySqlTransaction transaction, string sql, object[] parameters)
        {
            MySqlCommand command = new MySqlCommand(sql, connection, transaction);
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }

        private static List<Dictionary<string, object>> Rows(MySqlConnection connection, string sql, params object[] parameters)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (MySqlDataReader reader = Command(connection, null, sql, parameters).ExecuteReader())
            {
                while (reader.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Copies a row into a table of the target, with the given columns overridden.</summary>
        private static void Insert(MySqlConnection connection, MySqlTransaction transaction, string table, Dictionary<string, object> row)
        {
            List<object> parameters = new List<object>();
            foreach (KeyValuePair<string, object> column in row)
            {
                parameters.Add("@" + column.Key);
                parameters.Add(column.Value);
            }
            Command(connection, transaction, string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", row.Keys), string.Join(", ", row.Keys.Select(k => "@" + k))), parameters.ToArray()).ExecuteNonQuery();
        }

        private static bool Import(DLKitDataConfiguration source, DLKitDataConfiguration target, string jobName)
        {
            Dictionary<string, object> job;
            List<Dictionary<string, object>> items;
            using (MySqlConnection connection = new MySqlConnection(source.ConnectionString))
            {
                connection.Open();
                job = Rows(connection, "SELECT * FROM job WHERE name=@name", "@name", jobName).FirstOrDefault();
                if (job == null)
                    return false;
                items = Rows(connection, "SELECT * FROM job_item WHERE job_code=@code ORDER BY id", "@code", job["code"]);
            }

            using (MySqlConnection connection = new MySqlConnection(target.ConnectionString))
            {
                connection.Open();
                string code = (string)job["code"];
                // The plans of the quality database, with their series and checks.
                var plans = Rows(connection, "SELECT id, job_item_type FROM qa_plan").Select(p => new
                {
                    JobItemType = Convert.ToInt32(p["job_item_type"]),
                    Series = Rows(connection, "SELECT serie FROM qa_plan_serie WHERE plan_id=@id", "@id", p["id"]).Select(s => (string)s["serie"]).ToList(),
                    Checks = Rows(connection, "SELECT c.*, ph.type AS phase_type FROM qa_check c JOIN qa_plan_check l ON l.check_id=c.id LEFT JOIN qa_phase ph ON ph.id=c.phase_id WHERE l.plan_id=@id", "@id", p["id"])
                }).ToList();

                using (MySqlTransaction transaction = connection.BeginTransaction())
                {
                    // A job imported again replaces its earlier copy; its check history stays.
                    Command(connection, transaction, "DELETE FROM job_check WHERE job_code=@code", new object[] { "@code", code }).ExecuteNonQuery();
                    Command(connection, transaction, "DELETE FROM job_item WHERE job_code=@code", new object[] { "@code", code }).ExecuteNonQuery();
                    Command(connection, transaction, "DELETE FROM job WHERE code=@code", new object[] { "@code", code }).ExecuteNonQuery();
                    job["location"] = (int)JobStatus.Production;
                    job["status"] = (int)JobStatus.InProgress;
                    job["end_production_date"] = null;
                    Insert(connection, transaction, "job", job);
                    foreach (Dictionary<string, object> item in items)
                        Insert(connection, transaction, "job_item", item);

                    // Job checks once per job; job item checks on each item whose series and type the plan takes.
                    HashSet<string> mapped = new HashSet<string>();
                    foreach (var plan in plans)
                    {
                        foreach (Dictionary<string, object> check in plan.Checks)
                        {
                            bool onJob = check["phase_type"] == DBNull.Value || Convert.ToInt32(check["phase_type"]) == (int)JobQualityPhaseType.Job;
                            IEnumerable<Dictionary<string, object>> targets = onJob ? new Dictionary<string, object>[] { null } :
                                items.Where(i => (plan.Series.Count == 0 || plan.Series.Contains(Convert.ToString(i["serie"])))
                                    && (plan.JobItemType == (int)JobItemType.None || plan.JobItemType == Convert.ToInt32(i["job_item_type"])));
                            foreach (Dictionary<string, object> item in targets)
                            {
                                object itemId = item == null ? null : item["id"];
                                if (!mapped.Add(check["id"] + "/" + itemId))
                                    continue;
                                Insert(connection, transaction, "job_check", new Dictionary<string, object>
                                {
                                    { "job_code", code }, { "job_item_id", itemId }, { "check_id", check["id"] },
                                    { "name", check["name"] }, { "description", check["description"] }, { "position", check["position"] },
                                    { "job_item_type", check["job_item_type"] }, { "phase_id", check["phase_id"] }, { "sampling_id", check["sampling_id"] }
                                });
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
            return true;
        }
    }
}
