/*
 * Holds login and database settings in static string properties that the whole process shares, and
 * builds encoded user records. AddUserByParm joins its fields with ForSetting.col_seprater,
 * encodes the text with ForSetting.EncodeString, and returns the result of V84 on a new mfc
 * instance.
 */
using System;
using System.Windows.Forms;
namespace dranevan
{
    class config_login
    {
        public static string login_is_ok { get; set; }
        public static string app_version { get; set; }
        public static string admin_login_name { get; set; }
        public static string admin_login_pwd { get; set; }
        public static string general_login_name { get; set; }
        public static string general_login_pwd { get; set; }
        public static string login_type { get; set; }
        public static string db_constr { get; set; }
        public static string db_type { get; set; }
        public static string login_tips { get; set; }
        public static bool AddUserByParm(string jxs_id, string jxs_pwd, string companyid, string jxsname, string jxsphone, string is_400, string isjxs, string is_opuser)
        {
            try
            {
                Random rd = new Random();
                dranevan.zentelix.mfc m_zentelix = new dranevan.zentelix.mfc();
                // The record begins with 5 to 9 hex characters taken from a new GUID, because the
                // upper bound of Next is exclusive. Eleven separated fields follow in a fixed
                // order, and the ninth is always the literal 1, so the reading side depends on
                // this position.
                return m_zentelix.V84(ForSetting.EncodeString("a#3K", "" +
                    System.Guid.NewGuid().ToString("N").Substring(0, rd.Next(5, 10))
                    + ForSetting.col_seprater + "" + "alex" + ForSetting.col_seprater + ""
                    + "lin" + ForSetting.col_seprater + "" + jxs_id + ForSetting.col_seprater + ""
                    + jxs_pwd + ForSetting.col_seprater + "" + companyid + ForSetting.col_seprater + ""
                    + jxsname + ForSetting.col_seprater + "" + jxsphone + ForSetting.col_seprater + ""
                    + "1" + ForSetting.col_seprater + "" + is_400 + ForSetting.col_seprater + ""
                    + isjxs + ForSetting.col_seprater + "" + is_opuser  + ""));
            }
            catch (Exception)
            {
            }
            // Any exception thrown while building, encoding or passing the record is swallowed and
            // reported as false.
            return false;
        }
    }
}
