/*
 * Opens one MariaDB connection per instance, from the connection string its constructor picks, and
 * runs every call over it until Dispose. The procedure overloads hand a name and a Hashtable to
 * Call. Call splits the name, looks up the procedure's declared parameters in information_schema
 * once per process, binds the caller's values to them and builds the CALL text. ExecuteQuery then
 * fills a DataSet through Fill, while ExecuteScalar and ExecuteNoQuery run the command directly.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RenreBex.DL
{
    /// <summary>
    /// Runs the stored procedures on MariaDB. A Hashtable key "@Name" (trimmed) is bound to the
    /// procedure parameter p_Name, matched without regard to case; declared parameters that the
    /// caller leaves out are NULL, and keys the procedure does not declare are ignored. A
    /// procedure name [a].[b] is called as a.`b`. Command text passes as given.
    /// </summary>
    public class DBManager : IDisposable
    {
        /// <summary>
        /// Parameter names per schema.procedure, shared by all instances for the life of the
        /// process; each list is read once, so later changes to a procedure's parameters are not
        /// seen by this cache.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string[]> declared = new ConcurrentDictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private MySqlConnection connection;

        public DBManager() : this("Default")
        {
        }

        public DBManager(Application application) : this(application.ToString())
        {
        }

        private DBManager(string name)
        {
            // An application without its own entry uses Default; for example, Application.SCM with
            // no SCM connection string connects with Default.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name] ?? ConfigurationManager.ConnectionStrings["Default"];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named " + name + " or Default.");
            connection = new MySqlConnection(settings.ConnectionString);
        }

        public DataSet ExecuteQuery(string procedure)
        {
            return ExecuteQuery(procedure, new Hashtable());
        }

        public DataSet ExecuteQuery(string commandText, CommandType type)
        {
            // A stored procedure given this way goes through Call with an empty Hashtable, so
            // every declared parameter is bound as NULL.
            if (type == CommandType.StoredProcedure)
                return ExecuteQuery(commandText);
            using (MySqlCommand command = new MySqlCommand(commandText, Open()))
                return Fill(command);
        }

        public DataSet ExecuteQuery(string procedure, Hashtable parameters)
        {
            using (MySqlCommand command = Call(procedure, parameters))
                return Fill(command);
        }

        public object ExecuteScalar(string procedure, Hashtable parameters)
        {
            using (MySqlCommand command = Call(procedure, parameters))
                return command.ExecuteScalar();
        }

        public int ExecuteNoQuery(string procedure, Hashtable parameters)
        {
            using (MySqlCommand command = Call(procedure, parameters))
                return command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            // Nulling the field makes a second Dispose do nothing, and any later call fail in Open
            // with ObjectDisposedException.
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        private MySqlConnection Open()
        {
            if (connection == null)
                throw new ObjectDisposedException("DBManager");
            // The connection opens on first use and stays open across calls until Dispose.
            if (connection.State != ConnectionState.Open)
                connection.Open();
            return connection;
        }

        private static DataSet Fill(MySqlCommand command)
        {
            DataSet ds = new DataSet();
            // Each result set of the call becomes one table of the DataSet, in the order the
            // server returns them.
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
                adapter.Fill(ds);
            return ds;
        }

        /// <summary>Builds CALL schema.`name`(@p_a, @p_b, ...) in the order the procedure declares.</summary>
        private MySqlCommand Call(string procedure, Hashtable parameters)
        {
            string[] parts = SplitName(procedure);
            MySqlConnection open = Open();
            // The parameter lookup runs on this instance's open connection, and only the first
            // time that procedure is seen.
            string[] names = declared.GetOrAdd(parts[0] + "." + parts[1], key => ReadParameters(open, parts[0], parts[1]));
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (parameters != null)
                foreach (DictionaryEntry entry in parameters)
                    values["p_" + entry.Key.ToString().Trim().TrimStart('@').Trim()] = entry.Value;

            MySqlCommand command = new MySqlCommand { Connection = open };
            StringBuilder text = new StringBuilder("CALL ");
            // Without a schema the name stands alone, and the server resolves it in the
            // connection's current database.
            if (parts[0].Length > 0) text.Append('`').Append(parts[0]).Append("`.");
            text.Append('`').Append(parts[1]).Append("`(");
            for (int i = 0; i < names.Length; i++)
            {
                object value;
                // For a parameter the caller did not pass, value stays null and is bound below as
                // DBNull.
                values.TryGetValue(names[i], out value);
                // With p_id and p_name declared, the text becomes CALL `a`.`b`(@p_id, @p_name).
                text.Append(i == 0 ? "" : ", ").Append("@").Append(names[i]);
                command.Parameters.AddWithValue("@" + names[i], value ?? DBNull.Value);
            }
            command.CommandText = text.Append(')').ToString();
            return command;
        }

        private static string[] SplitName(string procedure)
        {
            string name = procedure.Trim();
            // [a].[b] gives a and b, [b] gives an empty schema and b, a.b splits at the first dot,
            // and a bare b has an empty schema.
            if (name.StartsWith("["))
            {
                int end = name.IndexOf("].", StringComparison.Ordinal);
                if (end > 0)
                    return new[] { name.Substring(1, end - 1), name.Substring(end + 2).Trim('[', ']') };
                return new[] { string.Empty, name.Trim('[', ']') };
            }
            int dot = name.IndexOf('.');
            return dot < 0 ? new[] { string.Empty, name } : new[] { name.Substring(0, dot), name.Substring(dot + 1) };
        }

        private static string[] ReadParameters(MySqlConnection open, string schema, string name)
        {
            using (MySqlCommand command = new MySqlCommand(
                "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = IFNULL(NULLIF(@schema, ''), DATABASE()) " +
                "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_NAME IS NOT NULL ORDER BY ORDINAL_POSITION", open))
            {
                // The schema is sent lowercased, and NULLIF turns an empty one into NULL, so the
                // query falls back to DATABASE().
                command.Parameters.AddWithValue("@schema", schema.ToLowerInvariant());
                command.Parameters.AddWithValue("@name", name);
                List<string> names = new List<string>();
                using (MySqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) names.Add(reader.GetString(0));
                return names.ToArray();
            }
        }
    }
}
