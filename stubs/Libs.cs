// Stands in for the runtime's function library (database connections, output) and its language editor.
using System;

namespace PHIFunctionLibrary.Libs
{
    public static class SVDBConnection
    {
        public static string[] GetDBConnections()
        {
            throw new NotImplementedException();
        }

        public static bool Update(string connection, string statement)
        {
            throw new NotImplementedException();
        }
    }

    public static class SVApplications
    {
        public static void Output(string text)
        {
            throw new NotImplementedException();
        }
    }
}

namespace LanguageEditor
{
    public static class LanguageRuntime
    {
        public static string GetValue(string text)
        {
            throw new NotImplementedException();
        }
    }
}
