using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DravanoDataAccess
{
    /// <summary>
    /// The page's data access. It opens the connection string "CollegeDb" of Web.config through
    /// the ADO.NET provider that the connection string names, one connection a call.
    /// </summary>
    public class DataAccess
    {
        static readonly ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["CollegeDb"];
        readonly DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

        DbCommand Command(DbConnection con, string sql, string type)
        {
            DbCommand cmd = factory.CreateCommand();
            cmd.Connection = con;
            cmd.CommandText = sql;
            cmd.CommandType = type.Equals("text", StringComparison.OrdinalIgnoreCase) ? CommandType.Text : CommandType.StoredProcedure;
            return cmd;
        }

        DbConnection Open()
        {
            DbConnection con = factory.CreateConnection();
            con.ConnectionString = setting.ConnectionString;
            con.Open();
            return con;
        }

        /// <summary>Runs a query and returns its result sets as the tables of a DataSet.</summary>
        public DataSet select_method_wo_parameter(string sql, string type)
        {
            DataSet result = new DataSet();
            using (DbConnection con = Open())
            {
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = Command(con, sql, type);
                adapter.Fill(result);
            }
            return result;
        }

        /// <summary>Runs a statement and returns the rows it touched.</summary>
        public int update_method_wo_parameter(string sql, string type)
        {
            using (DbConnection con = Open())
                return Command(con, sql, type).ExecuteNonQuery();
        }

        /// <summary>Returns the first value of a query's first row as text, empty when there is none.</summary>
        public string GetFunction(string sql)
        {
            using (DbConnection con = Open())
                return Convert.ToString(Command(con, sql, "text").ExecuteScalar());
        }
    }
}
