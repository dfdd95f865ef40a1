/*
 * Checks start-up: after Ui.Init, the configuration gives database kind 1 and login name 1001, and
 * both settings classes hold the same connection string. Then each button in the main window's
 * first container must open exactly one window of the expected type, which is closed again before
 * the next click.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_reads_recin_config_and_each_main_window_button_opens_its_window()
        {
            Ui.Init();
            Assert.Equal(1, ForSetting.db_src_kind);
            Assert.Equal("1001", config_login.admin_login_name);
            Assert.Equal(ForSetting.db_constr, config_login.db_constr);

            var main = new MainForm();
            main.Show();
            var opens = new[] {
                Tuple.Create("发送短信", typeof(SendSms)),
                Tuple.Create("上传运单号", typeof(UploadExpressNumberForm)),
                Tuple.Create("通知经销商打印", typeof(NoticeJxsPrint)),
                Tuple.Create("从顺丰获取运单号", typeof(getExpressFromSf)),
                Tuple.Create("订单查询", typeof(ListInfo)),
                Tuple.Create("修改发货点", typeof(ModifyFhd)),
                Tuple.Create("顺丰路由", typeof(SfRoute)),
                Tuple.Create("发货", typeof(dzxfh)),
                Tuple.Create("财务统计", typeof(caiwu)),
                Tuple.Create("修改订单", typeof(ModifyForm)),
                Tuple.Create("京东卡券监控管理", typeof(JD_Control)),
                Tuple.Create("上传数据到京东", typeof(UpDataToJD)),
            };
            foreach (var o in opens)
            {
                // Single fails if no button or two buttons carry this text.
                Button btn = main.Controls[0].Controls.OfType<Button>().Single(b => b.Text == o.Item1);
                Ui.Run(() => btn.PerformClick());
                // Single also fails if an earlier window of this type was left open.
                Form opened = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == o.Item2);
                Ui.Run(() => opened.Close());
            }
            Ui.CloseAll();
        }
    }
}
