/*
 * Runs the JD_Control and UpDataToJD windows end to end against a local open-platform service on
 * port 18083, whose control log records each call and the state the card is left in. Each test
 * calls Seed to reset the data and store credentials, adds verified cards and their orders with
 * Card, and moves the same cards forward on the platform side with AtJd, which calls JdRecin
 * directly. It then clicks window handlers through Ui and checks the result text boxes, the sales
 * and verify flags and the platform log. AtJd steps must run in the order send, appointment,
 * shipment, because the platform refuses calls out of that order, as the last tests show.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>京东卡券监控管理和上传数据到京东：经京东开放平台替身（stubs/start.sh 给它的 app_key:app_secret 与这里写入的一致）。</summary>
    public class JdTests
    {
        /// <summary>
        /// Seed writes this pair into the settings row the windows read. AtJd always signs with
        /// Secret directly, so it still reaches the platform when Seed stored a different secret.
        /// </summary>
        const string Key = "jdtestkey", Secret = "jdtestsecret";
        /// <summary>
        /// Local time to the second as text. Order, print and verify dates all use it, so a
        /// today-only date range covers them.
        /// </summary>
        static string Now { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>京东设置、一家京东店铺（商家 ID S1），返回一个本次运行独有的卡号前缀。</summary>
        static string Seed(string secret = Secret)
        {
            // Resetting first keeps rows left by earlier tests out of the queries this test
            // checks.
            Db.Reset();
            // One settings row for company 1001 holds the key, the chosen secret and a fixed
            // access token. A wrong secret here makes only the window's own calls fail.
            Db.Exec("insert into zentelix_jd_express_limit_count(recin_companyid,app_key,app_secret,access_token) values('1001',@p0,@p1,'tok')", Key, secret);
            // Dealer J1 carries merchant id S1 and shop D1. Verify rows name S1 as their dealer,
            // which ties cards to this shop.
            Db.Exec("insert into zentelix_jxs(jxs_id,recin_companyid,jxs_which_jd_type,jxs_jd_sjid,jxs_jd_dpid,jxs_jd_dpname) values('J1','1001',1,'S1','D1','京东旗舰店')");
            // Millisecond time keeps card numbers unique between runs, so a search of the platform
            // log by card number finds no lines from earlier runs.
            return "C" + DateTime.Now.ToString("HHmmssfff");
        }

        /// <summary>一张核销在 S1 名下的卡和它的订单。</summary>
        static void Card(string card, int printed, int yuyue = 0)
        {
            // The verify row names S1 as dealer, so the card belongs to the seeded shop. Tests
            // later move a card by updating verify_jxs_id.
            Db.Exec("insert into verify(verify_barcode,recin_companyid,verify_jxs_id,verify_date) values(@p0,'1001','S1',@p1)", card, Now);
            // The card number is also the order guid. printed sets both sales_is_print and
            // sales_is_add_express, the waybill is YT plus the card, and yuyue presets the local
            // appointment flag.
            Db.Exec("insert into sales(sales_guid,recin_companyid,sales_orderinfo_ewm,sales_oderinfo_user,sales_orderinfo_phone,sales_orderinfo_address,sales_orderinfo_date,sales_pre_express_date,sales_is_print,sales_print_date,sales_is_add_express,sales_express_company,sales_express_number,jd_jk_isset_yuyue) values(@p0,'1001',@p0,'张三','13800000001','北京市朝阳区',@p1,@p1,@p2,@p1,@p2,'圆通快递',@p3,@p4)",
                card, Now, printed, "YT" + card, yuyue);
        }

        /// <summary>卡在京东那边先走到的状态：发给京东、预约、发货（程序自己的 JdRecin）。</summary>
        static void AtJd(string card, int steps)
        {
            // t and cmd receive the calls' replies and are never checked; the platform log shows
            // the effect instead.
            string t = "", cmd = "";
            JdRecin.Jd_Fk(ref t, Key, "tok", Secret, "S1", "京东旗舰店", "1", "1", card, "圆通快递", "000000000001", "", "1", "", "", "京东旗舰店", "13800000000");
            // Each higher step also runs every lower one, so the platform always receives send,
            // then appointment, then shipment.
            if (steps > 1) JdRecin.jd_yuyue_upload("tok", Key, Secret, card, "S1", "京东旗舰店", Now, "2", "", Now, "张三", "138", "1", "", ref cmd);
            // Shipment leaves the card shipped on the platform, the state that voiding a waybill
            // needs.
            if (steps > 2) JdRecin.jd_yuyuefahuo_upload("tok", Key, Secret, card, "京东旗舰店", "S1", "圆通快递", "YT1", "", "", Now, "张三", "138", "1", "1", "", ref cmd);
        }

        /// <summary>
        /// Returns the platform's whole call log. Tests take the last line containing a card to
        /// read that card's latest state.
        /// </summary>
        static string Log() { return new WebClient { Encoding = Encoding.UTF8 }.DownloadString("http://127.0.0.1:18083/control/log"); }

        static int Int(string sql, string card) { return Convert.ToInt32(Db.Scalar(sql, card)); }

        /// <summary>从主窗口的按钮打开窗口，选中第一家店铺。</summary>
        static T Open<T>(string button) where T : Form
        {
            T f = Ui.OpenFromMain<T>(button);
            // The row is selected before lvJxs_Click runs, so the handler finds the first shop
            // selected and loads it.
            Ui.Field<ListView>(f, "lvJxs").Items[0].Selected = true;
            Ui.Click(f, "lvJxs_Click");
            return f;
        }

        static string Text(Form f, string box) { return Ui.Field<TextBox>(f, box).Text; }

        static string Upload(JD_Control f, int kind)
        {
            // Index 0 uploads appointments and index 1 uploads shipments, as the first test shows
            // by checking jd_jk_isset_yuyue and then jd_jk_isset_fahuo.
            Ui.Field<ComboBox>(f, "cbUpJDType").SelectedIndex = kind;
            // Ui.Run returns the message texts shown while the handler ran. Joining them with |
            // lets one assertion check the whole sequence, usually a single message.
            return string.Join("|", Ui.Run(() => Ui.Click(f, "btnQuery_Click")));
        }

        static JD_Control Monitor(string card)
        {
            var f = Open<JD_Control>("京东卡券监控管理");
            // Card numbers are typed one per line for the void buttons to act on.
            Ui.Field<TextBox>(f, "txtJKCardNo").Text = card;
            return f;
        }

        [Fact]
        public void JD_Control_uploads_appointments_then_shipments_and_marks_each_accepted_card()
        {
            string c = Seed();
            Card(c, 1);
            // On the platform the card has only been sent, so the appointment is the next step it
            // accepts.
            AtJd(c, 1);
            var f = Open<JD_Control>("京东卡券监控管理");
            Assert.Equal("数据操作成功！", Upload(f, 0));
            Assert.Equal(c + "\r\n", Text(f, "txtSuccCard"));
            Assert.Equal(1, Int("select jd_jk_isset_yuyue from sales where sales_orderinfo_ewm=@p0", c));
            // After the appointment upload only that flag is set; the shipment flag waits for the
            // second upload.
            Assert.Equal(0, Int("select jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c));

            Assert.Equal("数据操作成功！", Upload(f, 1));
            Assert.Equal(c + "\r\n", Text(f, "txtSuccCard"));
            Assert.Equal(1, Int("select jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c));
            // The platform's latest line for the card shows it now shipped.
            Assert.Contains("现为 shipped", Log().Split('\n').Last(l => l.Contains(c)));
            Ui.CloseAll();
        }

        [Fact]
        public void JD_Control_upload_for_one_shop_leaves_the_cards_of_another_JD_shop_pending()
        {
            string c = Seed();
            Card(c, 1);
            Card(c + "2", 1);
            Card(c + "3", 1);
            AtJd(c, 1);
            // The window opens while S1 is the only shop. The second shop and the dealer changes
            // are written afterwards, before the upload queries them.
            var f = Open<JD_Control>("京东卡券监控管理");
            // 第二家京东店铺 S2 的卡，和一张非京东经销商 X1 的卡
            Db.Exec("insert into zentelix_jxs(jxs_id,recin_companyid,jxs_which_jd_type,jxs_jd_sjid,jxs_jd_dpid,jxs_jd_dpname) values('J2','1001',2,'S2','D2','京东自营店')");
            Db.Exec("update verify set verify_jxs_id='S2' where verify_barcode=@p0", c + "2");
            Db.Exec("update verify set verify_jxs_id='X1' where verify_barcode=@p0", c + "3");
            Assert.Equal("数据操作成功！", Upload(f, 0));
            Assert.Equal(c + "\r\n", Text(f, "txtSuccCard"));
            // The card whose dealer X1 is not a platform shop is listed in txtNoJD and is not
            // uploaded.
            Assert.Equal(c + "3\r\n", Text(f, "txtNoJD"));
            // The other shop's card keeps both flags at 0, so it stays pending for its own shop.
            Assert.Equal(0, Int("select jd_jk_isset_yuyue+jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c + "2"));
            // The X1 card gets both flags set, a sum of 2, so later uploads do not pick it up
            // again.
            Assert.Equal(2, Int("select jd_jk_isset_yuyue+jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c + "3"));
            Ui.CloseAll();
        }

        [Fact]
        public void JD_Control_lists_an_order_without_a_date_as_failed_and_uploads_the_others()
        {
            string c = Seed();
            Card(c + "0", 1);
            Card(c, 1);
            AtJd(c + "0", 1);
            AtJd(c, 1);
            // Without an order date that card fails in both upload kinds, while the dated card
            // still succeeds.
            Db.Exec("update sales set sales_orderinfo_date=null where sales_orderinfo_ewm=@p0", c + "0");
            var f = Open<JD_Control>("京东卡券监控管理");
            // Kind 0 and then kind 1 take the dated card through appointment and shipment, and the
            // undated card is listed failed both times.
            for (int kind = 0; kind < 2; kind++)
            {
                Assert.Equal("数据操作成功！", Upload(f, kind));
                Assert.Equal(c + "0\r\n", Text(f, "txtFailedCard"));
                Assert.Equal(c + "\r\n", Text(f, "txtSuccCard"));
            }
            // Failure leaves both flags at 0, so the undated card stays pending.
            Assert.Equal(0, Int("select jd_jk_isset_yuyue+jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c + "0"));
            Ui.CloseAll();
        }

        /// <summary>勾选 lururq 后设定日期范围（两个日期框随之可用）。</summary>
        static void Range(Form f, DateTime from, DateTime to)
        {
            Ui.Field<CheckBox>(f, "lururq").Checked = true;
            Assert.True(Ui.Field<DateTimePicker>(f, "dtpFrom").Enabled && Ui.Field<DateTimePicker>(f, "dtpTo").Enabled);
            // Both ends are whole days. The void test first sets two days ago to yesterday to
            // leave out today's reprint, then moves the end to today to include it.
            Ui.Field<DateTimePicker>(f, "dtpFrom").Value = from;
            Ui.Field<DateTimePicker>(f, "dtpTo").Value = to;
        }

        [Fact]
        public void JD_Control_voids_a_waybill_and_the_reprinted_order_is_shipped_to_JD_again()
        {
            string c = Seed();
            Card(c + "0", 1, 1);
            Card(c, 1, 1);
            // Both cards start with the local appointment and shipment flags set, and AtJd takes
            // them to shipped on the platform.
            Db.Exec("update sales set jd_jk_isset_fahuo=1 where sales_orderinfo_ewm like @p0", c + "%");
            AtJd(c + "0", 3);
            AtJd(c, 3);
            // 一行一个卡号，如同键盘输入：Mono 的多行文本框里回车是单独的 "\n"
            var f = Monitor(c + "0\n" + c);
            // Voids each listed waybill; both cards succeed.
            Ui.Run(() => Ui.Click(f, "btnZfReSend_Click"));
            Assert.Equal(c + "0\r\n" + c + "\r\n", Text(f, "txtSuccCard"));
            // Each voided order goes back to unprinted, with no express added, an empty waybill
            // number and the shipment flag at 0, ready to print again.
            foreach (System.Data.DataRow row in Db.Query("select sales_is_print,sales_is_add_express,sales_express_number,jd_jk_isset_fahuo from sales where sales_orderinfo_ewm like @p0", c + "%").Rows)
                Assert.Equal(new object[] { 0, 0, "", 0 }, row.ItemArray);

            // 发货窗口分配新运单号并重新打印
            Db.Exec("update sales set sales_is_print=1,sales_is_add_express=1,sales_express_number='YT2',sales_print_date=@p1 where sales_orderinfo_ewm=@p0", c, Now);
            // Only card c is reprinted, with waybill YT2 and today's print date. A range ending
            // yesterday finds nothing to upload.
            Range(f, DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-1));
            Assert.Equal("没有需要上传京东的提货数据", Upload(f, 1));
            // Extending the range to today picks up the reprinted order.
            Ui.Field<DateTimePicker>(f, "dtpTo").Value = DateTime.Today;
            Assert.Equal("数据操作成功！", Upload(f, 1));
            Assert.Equal(1, Int("select jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c));
            string shipped = Log().Split('\n').Last(l => l.Contains(c));
            // The shipment sent to the platform carries the new number YT2, and the card is
            // shipped again.
            Assert.Contains("\"logisticsNo\":\"YT2\"", shipped);
            Assert.Contains("现为 shipped", shipped);
            Ui.CloseAll();
        }

        [Fact]
        public void JD_Control_voids_a_card_for_refund_marking_verify_and_order()
        {
            string c = Seed();
            Card(c + "0", 1);
            Card(c, 1);
            AtJd(c + "0", 3);
            AtJd(c, 3);
            var f = Monitor(c + "0\n" + c);
            // Voids both shipped cards for refund.
            Ui.Run(() => Ui.Click(f, "btnZfTk_Click"));
            Assert.Equal(c + "0\r\n" + c + "\r\n", Text(f, "txtSuccCard"));
            // Both verify rows end with verify_action_status 4.
            Assert.Equal(2, Int("select count(*) from verify where verify_action_status=4 and verify_barcode like @p0", c + "%"));
            // Unlike a reprint void, which resets the order to 0, a refund sets the print and
            // express flags to 2 and replaces the waybill number with a void marker text.
            foreach (System.Data.DataRow row in Db.Query("select sales_is_print,sales_is_add_express,sales_express_number from sales where sales_orderinfo_ewm like @p0", c + "%").Rows)
                Assert.Equal(new object[] { 2, 2, "已京东作废" }, row.ItemArray);
            Ui.CloseAll();
        }

        /// <summary>
        /// 上传数据到京东（窗口显示着）：查出本次的 n 张卡，从种子单号起提交并等提交线程结束；close 时在提交中途关闭窗口。
        /// again 时先查询两次、先提交一个打错的种子单号（字母 O 当作 0），提交中途再点查询和提交按钮（如用户连点）。
        /// 提交线程改动的文本框在 Mono 下只能由窗口自己的线程改，卡多时才会撞上它的绘制。
        /// </summary>
        static UpDataToJD SubmitToJd(string c, int n, bool close, bool again = false)
        {
            // Unprinted cards get three-digit suffixes 001 to n. With n = 150 they are c001 to
            // c150.
            for (int i = 1; i <= n; i++) Card(c + i.ToString("D3"), 0);
            var f = Open<UpDataToJD>("上传数据到京东");
            // A today-only range covers the Now dates that Card wrote.
            Range(f, DateTime.Today, DateTime.Today);
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            // A repeated query must not duplicate rows; the count check below still expects n.
            if (again) Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            Assert.Equal(n, Ui.Field<ListView>(f, "lvCardNo").Items.Count);
            Ui.Field<ComboBox>(f, "cbExpress").Text = "圆通快递";
            if (again)
            {
                // A seed with a letter among the digits is refused before any sending starts, and
                // only the error message is shown.
                Ui.Field<TextBox>(f, "txtSeedExpressCode").Text = "00000000012O";
                Assert.Equal(new[] { "请输入正确的快递单号" }, Ui.Run(() => Ui.Click(f, "btnSubmitToJd_Click")));
            }
            // Each following card gets the next number: the first card gets 000000000123 and the
            // second 000000000124.
            Ui.Field<TextBox>(f, "txtSeedExpressCode").Text = "000000000123";
            Ui.Run(() =>
            {
                Ui.Click(f, "btnSubmitToJd_Click");
                // The field is read right after the click because the handler assigns the thread
                // when sending starts. Joining 1 ms at a time with DoEvents lets the thread's text
                // box updates run on the window thread instead of blocking on it.
                var t = Ui.Field<Thread>(f, "SubmitToJdThread");
                if (close)
                {
                    // Pumping for 300 ms lets some cards go out before the window closes mid-send.
                    Ui.Pump(300);
                    f.Close();
                }
                if (again)
                {
                    // Clicking again during the send acts like a user clicking repeatedly.
                    Ui.Field<Button>(f, "btnQuery").PerformClick();
                    Ui.Field<Button>(f, "btnSubmitToJd").PerformClick();
                }
                while (!t.Join(1)) Application.DoEvents();
                // Reads the field again in case the repeated clicks started another thread, and
                // waits for that one too.
                t = Ui.Field<Thread>(f, "SubmitToJdThread");
                while (!t.Join(1)) Application.DoEvents();
            });
            return f;
        }

        /// <summary>
        /// Counts this run's cards marked sent, matched by the prefix.
        /// </summary>
        static int SentToJd(string c) { return Int("select count(*) from verify where verify_is_send_to_jd=1 and verify_barcode like @p0", c + "%"); }

        [Fact]
        public void UpDataToJD_sends_each_card_with_the_next_waybill_number_from_the_seed_and_marks_it_sent()
        {
            string c = Seed();
            var f = SubmitToJd(c, 150, false);
            Assert.Equal(150, SentToJd(c));
            // Each successful card is one CRLF-ended line; RemoveEmptyEntries drops the empty
            // piece after the last one.
            Assert.Equal(150, Text(f, "txtSuccCard").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Empty(Ui.Field<ListView>(f, "lvCardNo").Items);
            // getcoupon lines are the send calls. The first card goes with the seed number and the
            // next card with the seed plus one.
            var sent = Log().Split('\n').Where(l => l.Contains(c) && l.Contains("getcoupon")).ToList();
            Assert.Contains(sent, l => l.Contains("\"expressCode\":\"000000000123\""));
            Assert.Contains(sent, l => l.Contains("\"expressCode\":\"000000000124\""));
            Ui.CloseAll();
        }

        [Fact]
        public void UpDataToJD_queried_and_submitted_again_sends_each_card_once()
        {
            string c = Seed();
            var f = SubmitToJd(c, 20, false, true);
            // Exactly 20 send calls show that the repeated query and clicks sent no card twice.
            Assert.Equal(20, Log().Split('\n').Count(l => l.Contains(c) && l.Contains("getcoupon")));
            Assert.Equal(20, Text(f, "txtSuccCard").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            // Both buttons are usable again once the thread ends.
            Assert.True(Ui.Field<Button>(f, "btnQuery").Enabled && Ui.Field<Button>(f, "btnSubmitToJd").Enabled);
            Ui.CloseAll();
        }

        [Fact]
        public void UpDataToJD_closed_while_sending_stops_and_keeps_the_cards_already_sent()
        {
            string c = Seed();
            var f = SubmitToJd(c, 150, true);
            Assert.True(f.IsDisposed);
            // Between 1 and 149 cards sent shows that sending started and stopped before the end,
            // and cards already sent keep their flag.
            Assert.InRange(SentToJd(c), 1, 149);
            Ui.CloseAll();
        }

        [Fact]
        public void JD_refuses_calls_out_of_order_and_the_form_keeps_the_card_pending_or_lists_it_failed()
        {
            string c = Seed();
            Card(c + "1", 1, 1);   // 本地已记预约，京东那边只收到卡：发货被拒，卡仍待上传
            Card(c + "2", 1);      // 京东那边还没发货：作废运单被拒，订单保留运单号
            AtJd(c + "1", 1);
            AtJd(c + "2", 2);
            // Card 2 has only reached the appointment, so voiding its waybill is refused: it is
            // listed failed and stays printed.
            var f = Monitor(c + "2");
            Ui.Run(() => Ui.Click(f, "btnZfReSend_Click"));
            Assert.Equal(c + "2\r\n", Text(f, "txtFailedCard"));
            Assert.Equal(1, Int("select sales_is_print from sales where sales_orderinfo_ewm=@p0", c + "2"));

            // The upload's message text is ignored; only card 1's outcome is checked.
            Upload(f, 1);
            Assert.DoesNotContain(c + "1", Text(f, "txtSuccCard"));
            Assert.Equal(0, Int("select jd_jk_isset_fahuo from sales where sales_orderinfo_ewm=@p0", c + "1"));
            // The platform's refusal for card 1 names its current state, sent.
            Assert.Contains("当前状态 sent", Log().Split('\n').Last(l => l.Contains(c + "1")));
            Ui.CloseAll();
        }

        [Fact]
        public void JD_refuses_a_bad_signature_and_the_card_is_listed_failed_and_stays_pending()
        {
            // The window signs with the stored wrong secret, while AtJd uses the right one, so the
            // card still reaches the platform.
            string c = Seed("wrongsecret");
            Card(c, 1);
            AtJd(c, 1);
            var f = Open<JD_Control>("京东卡券监控管理");
            Upload(f, 0);
            Assert.Equal(c + "\r\n", Text(f, "txtFailedCard"));
            Assert.Equal(0, Int("select jd_jk_isset_yuyue from sales where sales_orderinfo_ewm=@p0", c));
            // The platform's last line for the card records the invalid-signature refusal.
            Assert.Contains("无效签名", Log().Split('\n').Last(l => l.Contains(c)));
            Ui.CloseAll();
        }
    }
}
