using System;
using System.Collections.Specialized;
using Microsoft.SqlServer.Management;
using Microsoft.SqlServer.Management.Smo;

namespace ScriptExistingTable
{
    class Program
    {
        static void Main(string[] args)
        {
            // Connect to the instance sample using Windows Authentication
            // and the default database
            Server srv;
            Table tb;
            StringCollection sc;
            // No login is given, so the connection uses Windows Authentication.
            srv = new Server(@"sqlhost01.example");

            // This URN (Universal Resource Name) identifies the Titles table
            tb = (Table) srv.GetSmoObject (@"Server
                /Database[@Name='pubs']
                /Table[@Name='Titles' and @Schema='dbo']");

            // Script the table using default options
            sc = tb.Script();
            Console.WriteLine ("\nAdd table");
            foreach (string st in sc)
                Console.WriteLine(st);

            // ScriptingOptions.ScriptDrops changes the scripted output to list
            // drops instead of creates
            ScriptingOptions so = new ScriptingOptions();
            so.ScriptDrops = true;
            // Script returns one string per batch, so each line printed below is a separate
            // statement rather than a single block.
            sc = tb.Script(so);
            Console.WriteLine ("\nDrop table");
            foreach (string st in sc)
                Console.WriteLine(st);

            // Include the database context and headers
            so.IncludeDatabaseContext = true;
            so.IncludeHeaders = true;

            // Let's get the dependencies as well
            so.WithDependencies = true;
            // ScriptDrops was set true for the previous script and the same options object is
            // reused, so it must be reset here or this script would list drops again.
            so.ScriptDrops = false;
            so.SchemaQualify = true;
            sc = tb.Script(so);
            Console.WriteLine ("\nAdd table with dep");
            foreach (string st in sc)
                Console.WriteLine(st);

            // Add indexes, primary keys and foreign keys to the script
            so.Indexes = true;
            // These flags add to the options already set, so this script still carries the
            // database context, headers, dependencies and schema qualification from the previous
            // one.
            so.DriPrimaryKey = true;
            so.DriForeignKeys = true;
            Console.WriteLine ("\nAdd table with indexes");
            sc = tb.Script(so);
            foreach (string st in sc)
                Console.WriteLine(st);
        }
    }
}
