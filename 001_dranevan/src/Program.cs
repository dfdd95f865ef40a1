/*
 * Starts the Windows Forms application. LoadConfig reads four values from recin.config in the
 * working directory into the static settings of ForSetting and config_login. MainForm opens only
 * when that succeeds, so later database calls can count on these values being set.
 */
using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("dranevan.Tests")]

namespace dranevan
{
    static class Program
    {
        /// <summary>
        /// 程序入口：读取工作目录下的 recin.config，然后打开主窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!LoadConfig("recin.config"))
            {
                MessageBox.Show("读取配置文件 recin.config 失败！");
                return;
            }
            Application.Run(new MainForm());
        }

        /// <summary>
        /// recin.config 为 OpIni 的格式：[dbkind] 数据库类型，[dbconstr] 连接串，[companyid] 公司编号，[name] 操作员。
        /// </summary>
        public static bool LoadConfig(string filename)
        {
            string dbkind = "", dbconstr = "", companyid = "", name = "";
            // Each key is read from a section of the same name. The || chain stops at the first
            // value that fails and returns false before any setting is touched.
            if (!OpIni.readIni(filename, "dbkind", "dbkind", ref dbkind)
                || !OpIni.readIni(filename, "dbconstr", "dbconstr", ref dbconstr)
                || !OpIni.readIni(filename, "companyid", "companyid", ref companyid)
                || !OpIni.readIni(filename, "name", "name", ref name))
            {
                return false;
            }
            // int.Parse throws on a non-numeric dbkind instead of returning false.
            ForSetting.db_src_kind = int.Parse(dbkind);
            ForSetting.db_constr = dbconstr;
            config_login.db_constr = dbconstr;
            config_login.admin_login_name = companyid;
            config_login.general_login_name = name;
            return true;
        }
    }
}
