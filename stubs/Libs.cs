// Stands in for the runtime's function library (database connections, output) and its language editor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace PHIFunctionLibrary.Libs
{
    public static class SVDBConnection
    {
        /// <summary>
        /// The settings of the database connections: connection name to SQLite connection string.
        /// </summary>
        private static Dictionary<string, string> Connections
        {
            get { return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DBConnections.json"))); }
        }

        public static string[] GetDBConnections()
        {
            return Connections.Keys.ToArray();
        }

        public static bool Update(string connection, string statement)
        {
            throw new NotImplementedException();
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
