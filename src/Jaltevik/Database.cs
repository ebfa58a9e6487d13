using System.Data.SqlServerCe;
using System.IO;

namespace Jaltevik
{
    /// <summary>
    /// The program's two databases, created with their tables on first use: Data holds the
    /// cell tower cache, FieldNotes the field notes and whether they were sent online.
    /// </summary>
    public class Database
    {
        public static Database Data;
        public static Database FieldNotes;

        public SqlCeConnection Connection;

        private Database(string file, string schema)
        {
            Connection = new SqlCeConnection("Data Source=" + file);
            Connection.Open();
            SqlCeCommand command = new SqlCeCommand(schema, Connection);
            command.ExecuteNonQuery();
            command.Dispose();
        }

        public static void Open(string folder)
        {
            Data = new Database(Path.Combine(folder, "Data.sdf"),
                "create table if not exists CelltowerLocation(CellId nvarchar(50) primary key, Latitude float, Longitude float)");
            FieldNotes = new Database(Path.Combine(folder, "FieldNotes.sdf"),
                "create table if not exists FieldNotes(Id integer primary key, GcCode nvarchar(20), Timestamp datetime, SentOnline bit default 0)");
        }

        public static void Close()
        {
            Data.Connection.Close();
            FieldNotes.Connection.Close();
        }
    }
}
