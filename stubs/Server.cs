// Stand-in for the SQL Server that the program connects to, which these machines lack:
// an offline (design mode) SMO server holding the pubs tables. SMO writes every script.
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Smo = Microsoft.SqlServer.Management.Smo;

namespace ScriptExistingTable
{
    class Server
    {
        private readonly Smo.Server server;

        public Server(string name)
        {
            // No instance is contacted, whatever the name: the server reports the fixed version
            // 13.0 set here and holds only the pubs tables built below. A connected SMO server
            // would report the named instance's own version and contents.
            server = new Smo.Server(new ServerConnection(name) { ServerVersion = new ServerVersion(13, 0) });
            ((IAlienRoot) server).DesignModeInitialize();
            Smo.Database db = new Smo.Database(server, "pubs");
            db.Create();

            Smo.Table publishers = new Smo.Table(db, "publishers", "dbo") { LedgerType = Smo.LedgerTableType.None };
            publishers.Columns.Add(new Smo.Column(publishers, "pub_id", Smo.DataType.Char(4)) { Nullable = false });
            publishers.Columns.Add(new Smo.Column(publishers, "pub_name", Smo.DataType.VarChar(40)));
            publishers.Create();
            AddIndex(publishers, "UPKCL_pubind", "pub_id", Smo.IndexKeyType.DriPrimaryKey);

            Smo.Table titles = new Smo.Table(db, "Titles", "dbo") { LedgerType = Smo.LedgerTableType.None };
            titles.Columns.Add(new Smo.Column(titles, "title_id", Smo.DataType.VarChar(6)) { Nullable = false });
            titles.Columns.Add(new Smo.Column(titles, "title", Smo.DataType.VarChar(80)) { Nullable = false });
            titles.Columns.Add(new Smo.Column(titles, "pub_id", Smo.DataType.Char(4)));
            titles.Columns.Add(new Smo.Column(titles, "price", Smo.DataType.Money));
            titles.Create();
            AddIndex(titles, "UPKCL_titleidind", "title_id", Smo.IndexKeyType.DriPrimaryKey);
            AddIndex(titles, "titleind", "title", Smo.IndexKeyType.None);

            Smo.ForeignKey fk = new Smo.ForeignKey(titles, "FK_titles_pub")
            {
                ReferencedTable = "publishers",
                ReferencedTableSchema = "dbo"
            };
            fk.Columns.Add(new Smo.ForeignKeyColumn(fk, "pub_id", "pub_id"));
            fk.Create();
        }

        private static void AddIndex(Smo.Table table, string name, string column, Smo.IndexKeyType keyType)
        {
            Smo.Index index = new Smo.Index(table, name) { IndexKeyType = keyType };
            index.IndexedColumns.Add(new Smo.IndexedColumn(index, column));
            index.Create();
        }

        public object GetSmoObject(string urn)
        {
            return server.GetSmoObject(urn);
        }
    }
}
