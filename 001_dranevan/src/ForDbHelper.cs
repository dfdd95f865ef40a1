/*
 * Serves as the program's static data layer for a Windows Forms client that talks either to SQL
 * Server or to an Access database over OLE DB. Parameterized queries and commands enter through
 * getParamDataSet and ExecParamSqlCmd, or through their unparameterized twins. These pick the SQL
 * Server or OLE DB helper from ForSetting.db_src_kind and bind the arguments in order as @p0, @p1
 * and so on. Schema factories build empty DataTables whose columns the SqlBulkCopy writers map by
 * name. The Update methods push edits from adapter and DataSet sets kept in static fields back to
 * the database. Failures surface three ways: query helpers return null or false with the message
 * in DB_ERROR, Update methods set DB_ERROR and rethrow, and bulk writers show a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using dranevan.Model;

namespace dranevan
{
    class ForDbHelper
    {
        #region public memeber var
        public static DataTable sales_dt;
        public static DataTable zentelix_jd_express_dt;
        public static DataTable SMS_sales_dt;
        /// <summary>
        /// The adapter, command builder, connection and DataSet form the set that Update_SMS_Sales
        /// saves. Only the DataSet gets an instance here, so the other three must be assigned, and
        /// the DataSet filled with a table named sales, before that method runs.
        /// </summary>
        public static SqlDataAdapter SMS_NeedSend_Sales_DA;
        public static SqlCommandBuilder SMS_NeedSend_Sales_Builder;
        public static SqlConnection SMS_NeedSend_Sales_Conn;
        public static DataSet SMS_NeedSend_Sales_DS = new DataSet();

        //verify table
        public static DataTable VERIFY_verify_dt;
        /// <summary>
        /// Same five-part layout for the verify table: the DataSet is created up front, while the
        /// adapter, builder and connection stay null until assigned.
        /// </summary>
        public static SqlDataAdapter VERIFY_verify_DA;
        public static SqlCommandBuilder VERIFY_verify_Builder;
        public static SqlConnection VERIFY_verify_Conn;
        public static DataSet VERIFY_verify_DS = new DataSet(); 


        /// <summary>
        /// This set is saved by UpdateSales, which writes the table named sales in
        /// NeedSend_Sales_DS.
        /// </summary>
        public static SqlDataAdapter NeedSend_Sales_DA;
        public static SqlCommandBuilder NeedSend_Sales_Builder;
        public static SqlConnection NeedSend_Sales_Conn;
        public static DataSet NeedSend_Sales_DS = new DataSet(); 


        /// <summary>
        /// Each prefixed group below repeats the table, adapter, builder, connection and DataSet
        /// layout. JD_PRINT, UPLOAD_EXPRESS and JD_EXPRESS each have a matching Update method
        /// further down.
        /// </summary>
        public static DataTable SEND_LATER_sales_dt;
        public static SqlDataAdapter SEND_LATER_NeedSend_Sales_DA;
        public static SqlCommandBuilder SEND_LATER_NeedSend_Sales_Builder;
        public static SqlConnection SEND_LATER_NeedSend_Sales_Conn;
        public static DataSet SEND_LATER_NeedSend_Sales_DS = new DataSet();

        public static DataTable CALC_SEND_sales_dt;
        public static SqlDataAdapter CALC_SEND_NeedSend_Sales_DA;
        public static SqlCommandBuilder CALC_SEND_NeedSend_Sales_Builder;
        public static SqlConnection CALC_SEND_NeedSend_Sales_Conn;
        public static DataSet CALC_SEND_NeedSend_Sales_DS = new DataSet();

        public static DataTable DEFINE_EXPRESS_sales_dt;
        public static SqlDataAdapter DEFINE_EXPRESS_NeedSend_Sales_DA;
        public static SqlCommandBuilder DEFINE_EXPRESS_NeedSend_Sales_Builder;
        public static SqlConnection DEFINE_EXPRESS_NeedSend_Sales_Conn;
        public static DataSet DEFINE_EXPRESS_NeedSend_Sales_DS = new DataSet(); 


        public static DataTable JD_PRINT_sales_dt;
        public static SqlDataAdapter JD_PRINT_NeedSend_Sales_DA;
        public static SqlCommandBuilder JD_PRINT_NeedSend_Sales_Builder;
        public static SqlConnection JD_PRINT_NeedSend_Sales_Conn;
        public static DataSet JD_PRINT_NeedSend_Sales_DS = new DataSet();

        public static DataTable UPLOAD_EXPRESS_sales_dt;
        public static SqlDataAdapter UPLOAD_EXPRESS_NeedSend_Sales_DA;
        public static SqlCommandBuilder UPLOAD_EXPRESS_NeedSend_Sales_Builder;
        public static SqlConnection UPLOAD_EXPRESS_NeedSend_Sales_Conn;
        public static DataSet UPLOAD_EXPRESS_NeedSend_Sales_DS = new DataSet(); 


        /// <summary>
        /// Despite the Sales suffix in these names, Update_zentelix_jd_express saves this DataSet's
        /// table named zentelix_jd_express, not sales.
        /// </summary>
        public static DataTable JD_EXPRESS_sales_dt;
        public static SqlDataAdapter JD_EXPRESS_NeedSend_Sales_DA;
        public static SqlCommandBuilder JD_EXPRESS_NeedSend_Sales_Builder;
        public static SqlConnection JD_EXPRESS_NeedSend_Sales_Conn;
        public static DataSet JD_EXPRESS_NeedSend_Sales_DS = new DataSet(); 



        /// <summary>
        /// This separator is several characters long. getSplit matches a separator as a whole
        /// string, so all five characters must appear together for a split to happen.
        /// </summary>
        public static string lq_tye_seprater = "_%^$_";


        /// <summary>
        /// Holds the message of the last exception caught by the helpers below. Nothing here clears
        /// it on success, so read it only right after a call that returned null or false or threw.
        /// Every caller shares this one static value.
        /// </summary>
        public static string DB_ERROR;
        #endregion
        //---------------------------------------------------------
        public static DataTable Create_verify()
        {
            // Builds an empty in-memory table named verify with typed columns. Values put into its
            // rows must convert to these types, for example a DateTime for verify_date and an int
            // for verify_action_status, or the assignment throws.
            DataTable dtable = new DataTable("verify");
            dtable.Columns.Add("verify_barcode", typeof(string));
            dtable.Columns.Add("verify_date", typeof(System.DateTime));
            dtable.Columns.Add("verify_jxs_id", typeof(string));
            dtable.Columns.Add("verify_jxs_name", typeof(string));
            dtable.Columns.Add("verify_type", typeof(string));
            dtable.Columns.Add("verify_action_status", typeof(int));
            dtable.Columns.Add("verify_action_date", typeof(System.DateTime));
            dtable.Columns.Add("verify_pici", typeof(string));
            dtable.Columns.Add("verify_who_scan", typeof(string));
            dtable.Columns.Add("verify_remark", typeof(string));
            dtable.Columns.Add("verify_is_send_to_jd", typeof(string));
            dtable.Columns.Add("verify_sendtojd_date", typeof(System.DateTime));
            dtable.Columns.Add("recin_companyid", typeof(string));
            dtable.Columns.Add("verify_who_down_order", typeof(string));
            return dtable;
        }
        /// <summary>
        /// Returns true only when the whole string is one or more digits or semicolons. So "12;34"
        /// passes, and "" or "12a" fail.
        /// </summary>
        private static bool IsNumber(string strcode)
        {
            System.Text.RegularExpressions.Regex isNumberOrSemicolon = new System.Text.RegularExpressions.Regex("^[0-9;]+$");
            return isNumberOrSemicolon.IsMatch(strcode);
        }
        /// <summary>
        /// Returns src with one check digit appended. It returns an empty string instead when src
        /// is empty, holds anything besides digits and semicolons, or is longer than 15 characters.
        /// </summary>
        public static string CalcCrcCode(string src)
        {
            if(src=="" ||!IsNumber(src) || src.Length>15)
                return "";
            // The sum uses character codes, not digit values: '0' counts as 48 and ';' as 59. With
            // at most 15 characters the sum stays under 900, so an int cannot overflow.
            int[] charCodes = new int[src.Length];
            for(int i=0;i<src.Length;i++)
            {
                charCodes[i]=src[i];
            }
            int sum=0;
	        for(int j=0; j<charCodes.Length; j++)
            {
                sum = sum +charCodes[j];
            }
	        // Worked example for "123": codes 49 + 50 + 51 = 150, 150 % 11 = 7 and (12 - 7) % 11 =
	        // 5, so the result is "1235".
	        int k=sum%11;
            int x=(12-k)%11;
	        // x reaches 10 only when sum % 11 is 2. For "9", code 57 gives 57 % 11 = 2 and x = 10,
	        // and the digit appended is 7, giving "97". A final 7 can therefore come from either x
	        // = 7 or x = 10.
	        if(x==10)
	        {
                return src + "7";
	        }
            return src + x.ToString();
        }
        /// <summary>
        /// Recomputes the check digit over all but the last character and compares the whole
        /// string, so "1235" is true and "1234" false. src needs at least one character, since
        /// Substring with length -1 throws. A body that CalcCrcCode rejects gives "", which never
        /// equals a non-empty src.
        /// </summary>
        public static bool IsTrueCrc(string src)
        {
            string r_crc_code = CalcCrcCode(src.Substring(0, src.Length - 1));
            if (r_crc_code == src)
                return true;
            return false;
        }
        /// <summary>
        /// Gives the date two days after the local current time as yyyy-MM-dd text. A call on the
        /// 30th of a 31-day month gives the 1st of the next month.
        /// </summary>
        public static string GetAfterTwoDays()
        {
            return DateTime.Now.AddDays(2).ToString("yyyy-MM-dd");
            
        }
        /// <summary>
        /// Writes pending changes in the sales table of SMS_NeedSend_Sales_DS through the static
        /// set declared above, then closes the connection.
        /// </summary>
        public static void Update_SMS_Sales()
        {

            try
            {
                // The connection string is reassigned on every call from config_login.db_constr.
                // ADO.NET throws if this string is changed while the connection is open, so the
                // connection must be closed on entry.
                SMS_NeedSend_Sales_Conn.ConnectionString = config_login.db_constr;
                // GetUpdateCommand makes the builder generate its UPDATE from the adapter's select
                // command. This needs that select to return a primary key or unique column, or it
                // throws.
                SMS_NeedSend_Sales_Builder.GetUpdateCommand();
                // Update sends the inserted, modified and deleted rows of the table named sales.
                // It must run before AcceptChanges, because accepted rows are marked unchanged and
                // would no longer be sent.
                SMS_NeedSend_Sales_DA.Update(SMS_NeedSend_Sales_DS, "sales");
                SMS_NeedSend_Sales_DS.Tables["sales"].AcceptChanges();
                SMS_NeedSend_Sales_Conn.Close();
            }
            catch (Exception err)
            {
                // The error text goes to DB_ERROR and the exception to the caller, so a failed
                // save is not taken for a saved one.
                DB_ERROR = err.Message;
                throw;

            }

        }
        /// <summary>
        /// Same save sequence as Update_SMS_Sales, applied to the sales table in
        /// JD_PRINT_NeedSend_Sales_DS.
        /// </summary>
        public static void Update_JD_PRINT_Sales()
        {

            try
            {
                JD_PRINT_NeedSend_Sales_Conn.ConnectionString = config_login.db_constr;
                JD_PRINT_NeedSend_Sales_Builder.GetUpdateCommand();
                JD_PRINT_NeedSend_Sales_DA.Update(JD_PRINT_NeedSend_Sales_DS, "sales");
                JD_PRINT_NeedSend_Sales_DS.Tables["sales"].AcceptChanges();
                JD_PRINT_NeedSend_Sales_Conn.Close();
            }
            catch (Exception err)
            {
                DB_ERROR = err.Message;
                throw;

            }

        }
        /// <summary>
        /// Same save sequence as Update_SMS_Sales, applied to the sales table in
        /// UPLOAD_EXPRESS_NeedSend_Sales_DS.
        /// </summary>
        public static void Update_UPLOAD_EXPRESS_Sales()
        {

            try
            {
                UPLOAD_EXPRESS_NeedSend_Sales_Conn.ConnectionString = config_login.db_constr;
                UPLOAD_EXPRESS_NeedSend_Sales_Builder.GetUpdateCommand();
                UPLOAD_EXPRESS_NeedSend_Sales_DA.Update(UPLOAD_EXPRESS_NeedSend_Sales_DS, "sales");
                UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables["sales"].AcceptChanges();
                UPLOAD_EXPRESS_NeedSend_Sales_Conn.Close();
            }
            catch (Exception err)
            {
                DB_ERROR = err.Message;
                throw;

            }

        }
        /// <summary>
        /// Saves the sales table in NeedSend_Sales_DS with the same sequence, and likewise rethrows
        /// after setting DB_ERROR.
        /// </summary>
        public static void UpdateSales()
        {

            try
            {
                NeedSend_Sales_Conn.ConnectionString = config_login.db_constr;
                NeedSend_Sales_Builder.GetUpdateCommand();
                NeedSend_Sales_DA.Update(NeedSend_Sales_DS, "sales");
                NeedSend_Sales_DS.Tables["sales"].AcceptChanges();
                NeedSend_Sales_Conn.Close();
            }
            catch (Exception err)
            {
                DB_ERROR = err.Message;
                throw;
            }
        }

        /// <summary>
        /// Same pattern as the sales updates, but the table name here is "zentelix_jd_express", not
        /// "sales".
        /// </summary>
        public static void Update_zentelix_jd_express()
        {

            try
            {
                JD_EXPRESS_NeedSend_Sales_Conn.ConnectionString = config_login.db_constr;
                JD_EXPRESS_NeedSend_Sales_Builder.GetUpdateCommand();
                // The Update call and AcceptChanges must name the same table. A DataSet with no
                // table of this name makes Update throw.
                JD_EXPRESS_NeedSend_Sales_DA.Update(JD_EXPRESS_NeedSend_Sales_DS, "zentelix_jd_express");
                JD_EXPRESS_NeedSend_Sales_DS.Tables["zentelix_jd_express"].AcceptChanges();
                JD_EXPRESS_NeedSend_Sales_Conn.Close();
            }
            catch (Exception err)
            {
                DB_ERROR = err.Message;
                throw;

            }

        }

        /// <summary>
        /// Builds an empty table shaped for Write_zentelix_jd_address; its three column names are
        /// the ones that writer maps.
        /// </summary>
        public static DataTable Create_zentelix_jd_address()
        {
            DataTable dtable = new DataTable("zentelix_jd_address");
            dtable.Columns.Add("jd_province", typeof(string));
            dtable.Columns.Add("jd_city", typeof(string));
            dtable.Columns.Add("recin_companyid", typeof(string));
            return dtable;
        }
        /// <summary>
        /// Bulk-copies every row of dt_src into zentelix_jd_address over config_login.db_constr.
        /// The query helpers below use ForSetting.db_constr instead.
        /// </summary>
        public static void Write_zentelix_jd_address(DataTable dt_src)
        {

            using (SqlBulkCopy bcp = new SqlBulkCopy(config_login.db_constr))
            {
                //设置我要导入的数据库表
                bcp.DestinationTableName = "zentelix_jd_address";
                try
                {
                    // Mappings go by column name on both sides. Once any mapping is added, only
                    // mapped columns are copied, and a source name missing from dt_src makes
                    // WriteToServer throw.
                    bcp.ColumnMappings.Add("jd_province", "jd_province");
                    bcp.ColumnMappings.Add("jd_city", "jd_city");
                    bcp.ColumnMappings.Add("recin_companyid", "recin_companyid");
                    bcp.WriteToServer(dt_src);
                }
                catch (Exception err)
                {
                    // Any failure is shown in a message box and not rethrown, so the method
                    // returns normally whether or not rows were written.
                    MessageBox.Show(err.Message);
                    return;
                }
            }

        }
        /// <summary>
        /// jd_get_date is text in this layout, while the used and pre-used dates are DateTime
        /// columns.
        /// </summary>
        public static DataTable Create_zentelix_jd_express()
        {
            DataTable dtable = new DataTable("zentelix_jd_express");
            dtable.Columns.Add("jd_express_number", typeof(string));
            dtable.Columns.Add("jd_get_date", typeof(string));
            dtable.Columns.Add("jd_is_used", typeof(int));
            dtable.Columns.Add("jd_used_date", typeof(System.DateTime));
            dtable.Columns.Add("jd_is_pre_used", typeof(int));
            dtable.Columns.Add("jd_pre_used_date", typeof(System.DateTime));
            dtable.Columns.Add("jd_pre_used_order_guid", typeof(string));
            dtable.Columns.Add("jd_pre_used_times", typeof(int));
            dtable.Columns.Add("jd_print_result", typeof(string));
            dtable.Columns.Add("recin_companyid", typeof(string));
            return dtable;
        }
        /// <summary>
        /// Only the number, get date and company id are written. The usage and print columns from
        /// Create_zentelix_jd_express are left for the database to fill.
        /// </summary>
        public static void Write_zentelix_jd_express(DataTable dt_src)
        {

            using (SqlBulkCopy bcp = new SqlBulkCopy(config_login.db_constr))
            {
                //设置我要导入的数据库表
                bcp.DestinationTableName = "zentelix_jd_express";
                try
                {

                    bcp.ColumnMappings.Add("jd_express_number", "jd_express_number");
                    bcp.ColumnMappings.Add("jd_get_date", "jd_get_date");
                    bcp.ColumnMappings.Add("recin_companyid", "recin_companyid");
                    bcp.WriteToServer(dt_src);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    return;
                }
            }

        }
        /// <summary>
        /// Copies dt_src into local_express. The four mapped names match the columns
        /// Create_local_express builds, so a table from that factory can be passed straight in.
        /// </summary>
        public static void Write_local_express(DataTable dt_src)
        {

            using (SqlBulkCopy bcp = new SqlBulkCopy(config_login.db_constr))
            {
                //设置我要导入的数据库表
                bcp.DestinationTableName = "local_express";
                try
                {

                    bcp.ColumnMappings.Add("local_express_number", "local_express_number");
                    bcp.ColumnMappings.Add("local_express_company", "local_express_company");
                    bcp.ColumnMappings.Add("local_express_date", "local_express_date");
                    bcp.ColumnMappings.Add("recin_companyid", "recin_companyid");
                    bcp.WriteToServer(dt_src);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    return;
                }
            }

        }
        /// <summary>
        /// Copies dt_src into sales with 22 name mappings. Of the 25 columns CreateSalesTable
        /// defines, jd_print_result, sales_is_submit_sms and sales_orderinfo_ipaddress are not
        /// mapped, so their values in dt_src are not sent.
        /// </summary>
        public static void WriteSalesTable(DataTable dt_src)
        {
            using (SqlBulkCopy bcp = new SqlBulkCopy(config_login.db_constr))
            {
                //设置我要导入的数据库表
                bcp.DestinationTableName = "sales";
                try
                {
                    bcp.ColumnMappings.Add("sales_guid", "sales_guid");
                    bcp.ColumnMappings.Add("sales_oderinfo_user", "sales_oderinfo_user");
                    bcp.ColumnMappings.Add("sales_orderinfo_address", "sales_orderinfo_address");
                    bcp.ColumnMappings.Add("sales_orderinfo_phone", "sales_orderinfo_phone");
                    bcp.ColumnMappings.Add("sales_orderinfo_type", "sales_orderinfo_type");
                    bcp.ColumnMappings.Add("sales_orderinfo_ewm", "sales_orderinfo_ewm");
                    bcp.ColumnMappings.Add("sales_orderinfo_fwm", "sales_orderinfo_fwm");
                    bcp.ColumnMappings.Add("sales_d_province", "sales_d_province");
                    bcp.ColumnMappings.Add("sales_d_city", "sales_d_city");
                    bcp.ColumnMappings.Add("sales_remark", "sales_remark");
                    bcp.ColumnMappings.Add("sales_ckr_phone", "sales_ckr_phone");
                    bcp.ColumnMappings.Add("recin_companyid", "recin_companyid");
                    bcp.ColumnMappings.Add("sales_orderinfo_download_date", "sales_orderinfo_download_date");
                    bcp.ColumnMappings.Add("sales_pre_express_date", "sales_pre_express_date");
                    bcp.ColumnMappings.Add("sales_orderinfo_date", "sales_orderinfo_date");
                    bcp.ColumnMappings.Add("sales_who_download", "sales_who_download");
                    bcp.ColumnMappings.Add("sales_express_company", "sales_express_company");
                    bcp.ColumnMappings.Add("sales_express_number", "sales_express_number");
                    bcp.ColumnMappings.Add("sales_submit_order_src", "sales_submit_order_src");
                    bcp.ColumnMappings.Add("sales_who", "sales_who");
                    bcp.ColumnMappings.Add("sales_lq_action_date", "sales_lq_action_date");
                    bcp.ColumnMappings.Add("sales_lq_action_pici", "sales_lq_action_pici");

                    bcp.WriteToServer(dt_src);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    return;
                }
            }

        }
        /// <summary>
        /// Builds the full in-memory sales layout, wider than what WriteSalesTable copies. The
        /// three DateTime columns need values that convert to DateTime.
        /// </summary>
        public static DataTable CreateSalesTable()
        {
            DataTable dtable = new DataTable("sales");
            dtable.Columns.Add("sales_guid", typeof(string));
            dtable.Columns.Add("sales_oderinfo_user", typeof(string));
            dtable.Columns.Add("sales_orderinfo_address", typeof(string));
            dtable.Columns.Add("sales_orderinfo_phone", typeof(string));
            dtable.Columns.Add("sales_orderinfo_type", typeof(string));
            dtable.Columns.Add("sales_orderinfo_ewm", typeof(string));
            dtable.Columns.Add("sales_orderinfo_fwm", typeof(string));
            dtable.Columns.Add("sales_d_province", typeof(string));
            dtable.Columns.Add("sales_d_city", typeof(string));
            dtable.Columns.Add("sales_remark", typeof(string));
            dtable.Columns.Add("sales_ckr_phone", typeof(string));
            dtable.Columns.Add("recin_companyid", typeof(string));
            dtable.Columns.Add("sales_orderinfo_download_date", typeof(System.DateTime));
            dtable.Columns.Add("sales_pre_express_date", typeof(System.DateTime));
            dtable.Columns.Add("sales_orderinfo_date", typeof(System.DateTime));
            dtable.Columns.Add("sales_who_download", typeof(string));
            dtable.Columns.Add("sales_express_company", typeof(string));
            dtable.Columns.Add("sales_express_number", typeof(string));
            dtable.Columns.Add("jd_print_result", typeof(string));
            dtable.Columns.Add("sales_is_submit_sms", typeof(int));
            dtable.Columns.Add("sales_submit_order_src", typeof(string));
            dtable.Columns.Add("sales_orderinfo_ipaddress", typeof(string));
            dtable.Columns.Add("sales_who", typeof(string));
            dtable.Columns.Add("sales_lq_action_date", typeof(System.DateTime));
            dtable.Columns.Add("sales_lq_action_pici", typeof(string));
            return dtable;
        }
        /// <summary>
        /// Builds the schema used with Write_local_express.
        /// </summary>
        public static DataTable Create_local_express()
        {
            DataTable dtable = new DataTable("local_express");
            dtable.Columns.Add("local_express_number", typeof(string));
            dtable.Columns.Add("local_express_company", typeof(string));
            dtable.Columns.Add("local_express_date", typeof(System.DateTime));
            dtable.Columns.Add("recin_companyid", typeof(string));
            return dtable;
        }
        /// <summary>
        /// Reads the settings row for the company keyed by config_login.admin_login_name and copies
        /// fourteen of its columns into a jd_setting as text. Returns null when the query fails or
        /// finds no row.
        /// </summary>
        public static jd_setting get_jd_setting()
        {

            string sqlCmd = "select * from zentelix_jd_express_limit_count where recin_companyid=@p0";
            DataSet DS = ForDbHelper.getParamDataSet(sqlCmd, config_login.admin_login_name);
            // DS is null when the query threw, so it is tested before Tables[0] is touched. When
            // several rows match, only the first is used.
            if (DS != null && DS.Tables[0].Rows.Count > 0)
            {
                jd_setting r_jd_setting = new jd_setting();
                // ToString turns a database NULL into an empty string, so absent values come back
                // as "" rather than null. A column missing from the result makes the indexer
                // throw, and that is not caught here.
                r_jd_setting.jd_express_count = DS.Tables[0].Rows[0]["jd_express_count"].ToString();
                r_jd_setting.app_key = DS.Tables[0].Rows[0]["app_key"].ToString();
                r_jd_setting.access_token = DS.Tables[0].Rows[0]["access_token"].ToString();
                r_jd_setting.customerCode = DS.Tables[0].Rows[0]["customerCode"].ToString();
                r_jd_setting.sign = DS.Tables[0].Rows[0]["sign"].ToString();
                r_jd_setting.goodsType = DS.Tables[0].Rows[0]["goodsType"].ToString();
                r_jd_setting.wareHouseCode = DS.Tables[0].Rows[0]["wareHouseCode"].ToString();
                r_jd_setting.salePlat = DS.Tables[0].Rows[0]["salePlat"].ToString();
                r_jd_setting.senderName = DS.Tables[0].Rows[0]["senderName"].ToString();
                r_jd_setting.senderAddress = DS.Tables[0].Rows[0]["senderAddress"].ToString();
                r_jd_setting.packageCount = DS.Tables[0].Rows[0]["packageCount"].ToString();
                r_jd_setting.weight = DS.Tables[0].Rows[0]["weight"].ToString();
                r_jd_setting.vloumn = DS.Tables[0].Rows[0]["vloumn"].ToString();
                r_jd_setting.app_secret = DS.Tables[0].Rows[0]["app_secret"].ToString();
                return r_jd_setting;

            }
            return null;
        }
        public static bool modifyStore(string strLqType, int actionCount)
        {
            string sqlCmd = "update zentelix_store set zentelix_store_action_count=zentelix_store_action_count-@p0 where zentelix_store_name=@p1";
            return ExecParamSqlCmd(sqlCmd, actionCount, strLqType);

        }
        /// <summary>
        /// Returns the company's expressone value, or a fixed fallback label when the query fails,
        /// finds no row, or the value is empty or NULL. NULL becomes "" through ToString and so
        /// also gets the fallback.
        /// </summary>
        public static string getDefineExpress()
        {
            string sqlCmd = "select expressone from companyinfo where recin_companyid=@p0";
            DataSet DS = getParamDataSet(sqlCmd, config_login.admin_login_name);
            if (DS != null && DS.Tables[0].Rows.Count != 0)
            {
                string strDefineExpress = DS.Tables[0].Rows[0]["expressone"].ToString();
                if (strDefineExpress != "")
                    return strDefineExpress;
                else
                    return "自定义快递";
            }
            else
                return "自定义快递";
        }
        /// <summary>
        /// Splits on the whole separator string and keeps empty pieces, so "a_%^$_" split on
        /// lq_tye_seprater gives "a" and "". A null src throws.
        /// </summary>
        public static string[] getSplit(string src, string separator)
        {
            return src.Split(new string[] { separator }, StringSplitOptions.None);
        }
        /// <summary>
        /// Inserts one log row and returns the result of ExecParamSqlCmd.
        /// </summary>
        public static bool WriteToLog(string log_who_op, int log_which_kind_op, string log_cardnumber, string log_pici, string scan_date, string type, string modify_jxs, string modify_type)
        {

            string sqlCmd = "insert into log(log_who_op,log_op_date, log_which_kind_op, log_cardnumber, log_pici,log_type,log_modify_jxs,log_modify_type) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)";

            // Arguments bind by position to @p0 through @p7, so scan_date comes second to fill
            // log_op_date even though it is a later parameter of this method. It is sent as a
            // string and left to the database to convert.
            return ForDbHelper.ExecParamSqlCmd(sqlCmd, log_who_op, scan_date, log_which_kind_op, log_cardnumber, log_pici, type, modify_jxs, modify_type);




        }

        /// <summary>
        /// Runs a query on SQL Server over ForSetting.db_constr and returns the filled DataSet. It
        /// returns null, with DB_ERROR set, when anything throws.
        /// </summary>
        private static DataSet getSqlServerSet(string sqlCmd, params object[] values)
        {
            // Every # in the command text becomes a single quote before it runs, so the text
            // cannot carry a literal # character to SQL Server.
            sqlCmd = sqlCmd.Replace("#", "'");
            DataSet DS = new DataSet();
            using (SqlConnection cn = new SqlConnection(ForSetting.db_constr))
            {
                try
                {
                    cn.Open();

                    //Create a data adapter.
                    SqlDataAdapter da = new SqlDataAdapter();

                    //Create a command object to select data from the database.
                    SqlCommand cmd = new SqlCommand(sqlCmd, cn);
                    cmd.CommandType = CommandType.Text;
                    // Each value becomes @p plus its index, so values[0] is @p0. A null is sent as
                    // DBNull.Value, because a parameter whose value is null counts as not supplied
                    // and the command would fail.
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    }

                    //Associate the command object with the data adapter.
                    da.SelectCommand = cmd;

                    //Populate the dataset.
                    da.Fill(DS);

                }
                catch (Exception err)
                {
                    DB_ERROR = err.Message;


                    // Callers such as get_jd_setting test for this null return before touching
                    // Tables[0].
                    return null;
                }
                finally
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();
                }

            }


            // A SELECT that matches nothing still yields a table with its columns and zero rows,
            // so Tables[0] exists and Rows.Count is 0.
            return DS;



        }

        /// <summary>
        /// OLE DB version of getSqlServerSet. Here the command text is used as given, without the #
        /// replacement.
        /// </summary>
        private static DataSet getAccessSet(string sqlCmd, params object[] values)
        {
            DataSet DS = new DataSet();
            using (System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection(ForSetting.db_constr))
            {
                try
                {
                    //Create a data adapter.
                    System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter();

                    //Open the database connection.
                    cn.Open();

                    //Create a command object to select data from the database.
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlCmd, cn);
                    cmd.CommandType = CommandType.Text;
                    // OLE DB binds these parameters by position, not by name, so values must
                    // follow the order in which the parameters appear in the text.
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    }

                    //Associate the command object with the data adapter.
                    da.SelectCommand = cmd;

                    //Populate the dataset.
                    da.Fill(DS);

                }
                catch (Exception err)
                {
                    DB_ERROR = err.Message;


                    return null;
                }
                finally
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();
                }

            }


            return DS;



        }

        /// <summary>
        /// Runs a non-query on SQL Server and returns true unless it throws or ExecuteNonQuery
        /// reports -1.
        /// </summary>
        private static bool ExecSqlServerSqlCmd(string sqlCmd, params object[] values)
        {
            sqlCmd = sqlCmd.Replace("#", "'");
            using (SqlConnection cn = new SqlConnection(ForSetting.db_constr))
            {
                try
                {
                    cn.Open();

                    //Create a command object to select data from the database.
                    SqlCommand cmd = new SqlCommand(sqlCmd, cn);
                    cmd.CommandType = CommandType.Text;
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    }
                    int rst = cmd.ExecuteNonQuery();
                    // ExecuteNonQuery gives -1 for statements other than INSERT, UPDATE and
                    // DELETE, so those return false even when they ran. Zero affected rows still
                    // counts as success.
                    if (rst == -1)
                        return false;

                }
                catch (Exception err)
                {
                    DB_ERROR = err.Message;
                    return false;

                }
                finally
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();
                }

            }


            return true;



        }

        /// <summary>
        /// OLE DB counterpart of ExecSqlServerSqlCmd, with positional parameters and no #
        /// replacement.
        /// </summary>
        private static bool ExecAccessSqlCmd(string sqlCmd, params object[] values)
        {
            using (System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection(ForSetting.db_constr))
            {
                try
                {
                    //Open the database connection.
                    cn.Open();

                    //Create a command object to select data from the database.
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlCmd, cn);
                    cmd.CommandType = CommandType.Text;
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    }
                    int rst = cmd.ExecuteNonQuery();
                    if (rst == -1)
                        return false;


                }
                catch (Exception err)
                {
                    DB_ERROR = err.Message;
                    return false;

                }
                finally
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();
                }

                return true;
            }
        }

        /// <summary>
        /// Dispatches on ForSetting.db_src_kind: 0 selects Access, 1 selects SQL Server, and any
        /// other value returns false without touching DB_ERROR. No values are passed, so the params
        /// array is empty rather than null and no parameters are added.
        /// </summary>
        public static bool ExecSqlCmd(string sqlCmd)
        {
            switch (ForSetting.db_src_kind)
            {
                case 0:
                    return ExecAccessSqlCmd(sqlCmd);

                case 1:
                    return ExecSqlServerSqlCmd(sqlCmd);

            }
            return false;
        }

        /// <summary>
        /// Same dispatch for queries. An unknown kind yields null, which looks like a failed query
        /// except that DB_ERROR is left unchanged.
        /// </summary>
        public static DataSet getDataSet(string sqlCmd)
        {
            switch (ForSetting.db_src_kind)
            {
                case 0:
                    return getAccessSet(sqlCmd);
                    
                case 1:
                    return getSqlServerSet(sqlCmd);
                    
            }
            return null;
        }

        /// <summary>
        /// Parameterized form of ExecSqlCmd; the values go on unchanged to the chosen helper.
        /// </summary>
        public static bool ExecParamSqlCmd(string sqlCmd, params object[] values)
        {
            switch (ForSetting.db_src_kind)
            {
                case 0:
                    return ExecAccessSqlCmd(sqlCmd, values);

                case 1:
                    return ExecSqlServerSqlCmd(sqlCmd, values);

            }
            return false;
        }

        /// <summary>
        /// Parameterized query entry point used by get_jd_setting and getDefineExpress. An unknown
        /// db_src_kind returns null.
        /// </summary>
        public static DataSet getParamDataSet(string sqlCmd, params object[] values)
        {
            switch (ForSetting.db_src_kind)
            {
                case 0:
                    return getAccessSet(sqlCmd, values);

                case 1:
                    return getSqlServerSet(sqlCmd, values);

            }
            return null;
        }


    }
}
