/*
 * Gives the tests direct access to the program's database. Reset empties a fixed list of tables.
 * Exec, Query and Scalar each open their own connection from ForSetting.db_constr, bind their
 * arguments by position as @p0, @p1 and so on, and run one statement. The connection string is the
 * only thing the calls share.
 */
using System.Data;
using System.Data.SqlClient;

namespace dranevan.Tests
{
    /// <summary>Seeds and reads the database behind the program (the SQL Server stand-in).</summary>
    static class Db
    {
        /// <summary>
        /// These are the tables a test may write to. A table left off this list would keep rows
        /// from earlier tests.
        /// </summary>
        static readonly string[] Tables = { "sales", "delrd", "verify", "zentelix_jxs", "companyinfo", "opuser", "local_express",
            "zentelix_jd_express", "zentelix_jd_address", "zentelix_jd_express_limit_count", "zentelix_store", "zentelix_quan",
            "sms_template", "noplanezone", "tm_base_filter_city", "log" };

        /// <summary>Empties every table, so each test starts from its own rows.</summary>
        public static void Reset()
        {
            Ui.Init();
            foreach (string t in Tables)
            {
                // The table name is concatenated into the SQL because a parameter cannot name a
                // table.
                Exec("delete from " + t);
            }
        }

        public static int Exec(string sql, params object[] args)
        {
            using (var cn = new SqlConnection(ForSetting.db_constr))
            using (var cmd = Command(cn, sql, args))
            {
                cn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (var cn = new SqlConnection(ForSetting.db_constr))
            using (var da = new SqlDataAdapter(Command(cn, sql, args)))
            {
                var dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            var dt = Query(sql, args);
            // Returns null when the query yields no rows. A row whose first cell is SQL NULL
            // yields DBNull.Value instead, and the tests compare against that value.
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        static SqlCommand Command(SqlConnection cn, string sql, object[] args)
        {
            var cmd = new SqlCommand(sql, cn);
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument is sent as DBNull.Value, because a parameter whose value is null
                // is not sent at all. For example, args ("C1", null) bind @p0 to 'C1' and @p1 to
                // NULL.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? System.DBNull.Value);
            }
            return cmd;
        }
    }
}
