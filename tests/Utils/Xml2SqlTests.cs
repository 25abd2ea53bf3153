/*
 * Tests for the XML query store, query placeholders and OleDbSql. Xml2SqlWriter edits a query file
 * and commits it, and a fresh Xml2Sql reading that file must show the changes. SqlQuery fills its
 * $name-$ placeholders by name. OleDbSql runs an insert, a stored insert procedure and a select
 * procedure on a fresh test database, returning the last inserted ID through a ref argument.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Utils.DataBase;
using Xunit;

namespace Tests.Utils
{
    [Collection("Log")]
    public class Xml2SqlTests
    {
        [Fact]
        public void QueryFile_AddModifyRemoveCommit()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The file holds two queries, and "Patients" has a $nom-$ placeholder.
            File.WriteAllText(path, "<SqlQueries><SqlQuery><Name>Patients</Name><Type>Sql</Type>"
                + "<Sql>SELECT * FROM Patient WHERE Nom = '$nom-$'</Sql></SqlQuery>"
                + "<SqlQuery><Name>Vieille</Name><Type>Scalar</Type><Sql>SELECT 1</Sql></SqlQuery></SqlQueries>");
            try
            {
                Xml2SqlWriter writer = new Xml2SqlWriter(path);
                writer.Load();
                writer.Add(new SqlQuery { Name = "Compte", Type = QueryType.Scalar, Sql = "SELECT COUNT(*) FROM Patient" });
                // A name already present is refused with a plain Exception; Assert.Throws requires
                // that exact type.
                Assert.Throws<Exception>(() => writer.Add(new SqlQuery { Name = "Compte", Type = QueryType.Sql, Sql = "x" }));
                writer.Modify("Patients", new SqlQuery { Name = "Patients", Type = QueryType.NonQuery, Sql = "DELETE FROM Patient" });
                writer.Remove("Vieille");
                // Nothing is written until Commit, which is why the file is read back through a
                // new Xml2Sql.
                writer.Commit();

                Xml2Sql reader = new Xml2Sql(path);
                reader.Load();
                // The modified query keeps its place, the removed one is gone and the added one
                // comes last.
                Assert.Equal(new[] { "Patients", "Compte" }, reader.SqlQueriesNames);
                Assert.Equal(QueryType.NonQuery, reader["Patients"].Type);
                Assert.Equal("DELETE FROM Patient", reader["Patients"].Sql);
                Assert.Equal(QueryType.Scalar, reader["Compte"].Type);
                // The indexer throws ArgumentException for a name the file does not hold.
                Assert.Throws<ArgumentException>(() => reader["Vieille"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Argument_IsFilledAndMissingOneRefused()
        {
            SqlQuery query = new SqlQuery { Name = "q", Type = QueryType.Sql, Sql = "SELECT * FROM Patient WHERE Nom = '$nom-$' AND Ville = '$ville-$'" };
            // ArgumentNames lists the placeholder names in order of appearance, and IsQuerySet
            // stays false until each one has a value.
            Assert.Equal(new[] { "nom", "ville" }, query.ArgumentNames);
            Assert.False(query.IsQuerySet);

            query["nom"] = "Dupont";
            query["ville"] = "Lyon";

            Assert.Equal("SELECT * FROM Patient WHERE Nom = 'Dupont' AND Ville = 'Lyon'", query.Sql);
            Assert.True(query.IsQuerySet);
            // A name that is not a placeholder of this query is refused.
            Assert.Throws<ArgumentException>(() => query["age"] = "3");
        }

        [Fact]
        public void OleDbSql_GivesLastIdsAndRunsAnUnmanagedProcedure()
        {
            string db = TestDatabase.Create();
            try
            {
                OleDbSql sql = new OleDbSql(db);
                object id = null;
                // The ref argument receives the new row's ID, which is 1 in the empty table.
                sql.ExecuteNonQuery("INSERT INTO TypeMedicament (Type) VALUES ('Gelule')", ref id);
                Assert.Equal(1, Convert.ToInt32(id));

                sql.PrepareProcedure("INSERT_TypeMedicament");
                foreach (string type in new[] { "Sirop", "Pommade" })
                {
                    sql.Parameters.Add("_Type", OleDbType.Variant).Value = type;
                    sql.ExecuteNonQueryProcedure(ref id);
                }
                // After the two procedure inserts, the ID is 3.
                Assert.Equal(3, Convert.ToInt32(id));

                DataSet ds = new DataSet();
                // Here the connection is opened and closed explicitly around the procedure.
                Assert.True(sql.Open());
                sql.PrepareProcedure("SELECT_TypeMedicamentOnID", false);
                sql.Parameters.Add("_ID", OleDbType.Integer).Value = 3;
                // ExecuteSqlProcedure returns the number of rows read: one row, ID 3, the last
                // insert.
                Assert.Equal(1, sql.ExecuteSqlProcedure(ref ds));
                sql.Close();
                Assert.Equal("Pommade", ds.Tables[0].Rows[0]["Type"]);
            }
            finally
            {
                File.Delete(db);
            }
        }
    }
}
