// Stands in for the runtime's function library (database connections, output) and its language editor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace PHIFunctionLibrary.Libs
{
    public static class SVDBConnection
    {
        /// <summary>
        /// The settings of the database connections: connection name to SQLite connection string.
        /// </summary>
        private static readonly Dictionary<string, string> Connections =
            JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DBConnections.json")));

        public static string[] GetDBConnections()
        {
            return Connections.Keys.ToArray();
        }

        /// <summary>
        /// Runs the statement on the named connection; on an error writes its message on the output and returns false.
        /// </summary>
        public static bool Update(string connection, string statement)
        {
            try
            {
                using (var db = new SqliteConnection(Connections[connection]))
                {
                    db.Open();
                    using (SqliteCommand command = db.CreateCommand())
                    {
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                SVApplications.Output(e.Message);
                return false;
            }
        }
    }

    public static class SVApplications
    {
        /// <summary>
        /// Writes the text as a line on the runtime's output window: standard output.
        /// </summary>
        public static void Output(string text)
        {
            Console.WriteLine(text);
        }
    }
}

namespace LanguageEditor
{
    public static class LanguageRuntime
    {
        /// <summary>
        /// The text in the current language; the stand-in loads no translation and answers the text as given.
        /// </summary>
        public static string GetValue(string text)
        {
            return text;
        }
    }
}
