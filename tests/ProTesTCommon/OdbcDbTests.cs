using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using Obsaro.ProTesT.Common;
using Xunit;

namespace Obsaro.Tests.ProTesTCommon
{
    // Needs unixODBC with the SQLite3 ODBC driver (Debian: unixodbc, libsqliteodbc).
    public class OdbcDbTests
    {
        [Fact]
        public void OdbcDb_ReadsSqliteFileAsDataSetScalarAndReader()
        {
            string file = Path.Combine(Path.GetTempPath(), "odbc-" + Guid.NewGuid().ToString("N") + ".db");
            OdbcDb db = new OdbcDb("Driver={SQLite3};Database=" + file);
            try
            {
                db.OpenDbConnection();
                db.ExecuteScalar("create table relay (id integer, name text)");
                db.ExecuteScalar("insert into relay values (1, 'R1'), (2, 'R2')");

                DataSet ds = db.ExecuteDataSet("select id, name from relay order by id");
                Assert.Equal("R2", ds.Tables[0].Rows[1]["name"]);
                Assert.Equal(2L, Convert.ToInt64(db.ExecuteScalar("select count(*) from relay")));
                using (OdbcDataReader dr = db.ExecuteReader("select name from relay where id = 1"))
                {
                    Assert.True(dr.Read());
                    Assert.Equal("R1", dr.GetString(0));
                }

                ObsaroException ex = Assert.Throws<ObsaroException>(() => db.ExecuteScalar("select * from nosuchtable"));
                Assert.Equal("select * from nosuchtable", ex.Message);
            }
            finally
            {
                db.CloseDbConnection();
                File.Delete(file);
            }
        }

        [Fact]
        public void OpenDbConnection_UnknownDriverGivesOdbcMessage()
        {
            OdbcDb db = new OdbcDb("Driver={No Such Driver};Database=none");
            ObsaroException ex = Assert.Throws<ObsaroException>(() => db.OpenDbConnection());
            Assert.StartsWith("Odbc error occured", ex.Message);
        }
    }
}
