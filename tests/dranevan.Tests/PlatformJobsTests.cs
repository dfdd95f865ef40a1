/*
 * Tests SendSms, UploadExpressNumberForm and NoticeJxsPrint against the platform service on port
 * 18081, whose control endpoint also sets and reads the company's SMS balance. Sale and Dealer
 * write sales rows, and the windows are opened from the main window. Handlers that start a worker
 * Thread run through RunThread, which keeps pumping messages until that thread ends, because the
 * workers update controls through the window thread. Calls records the log length before an action
 * and returns only the lines added during it, so each test sees just the calls its own click
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>SMS, waybill upload and dealer print notice against the platform stand-in (/control/log lists the calls it decoded).</summary>
    public class PlatformJobsTests
    {
        const string Control = "http://127.0.0.1:18081/control/";
        static string Now { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }

        static string Log() { return new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Control + "log"); }
        /// <summary>
        /// POSTs the platform-side SMS balance for company 1001; the overload below reads it back.
        /// </summary>
        static void Balance(int n) { new WebClient().UploadString(Control + "balance?company=1001&count=" + n, ""); }
        static int Balance() { return int.Parse(new WebClient().DownloadString(Control + "balance?company=1001")); }

        /// <summary>The calls of one method the stand-in accepted while act ran.</summary>
        static List<string> Calls(string method, Action act)
        {
            // The log is treated as append-only, so text beyond this length is what act caused.
            int before = Log().Length;
            act();
            // Keeps the lines whose JSON names the method, such as "method":"V50".
            return Log().Substring(before).Split('\n').Where(l => l.Contains("\"method\":\"" + method + "\"")).ToList();
        }

        static void Sale(string guid, int printed, int sms, string number = null)
        {
            // The phone is 138 plus the guid and the card is Q plus the guid, so guid 1 gives 1381
            // and Q1. The waybill defaults to SF plus the guid unless number is given.
            Db.Exec("insert into sales(sales_guid,recin_companyid,sales_oderinfo_user,sales_orderinfo_phone,sales_orderinfo_ewm,sales_express_number,sales_express_company,sales_is_print,sales_print_date,sales_is_submit_sms) values(@p0,'1001','张三',@p1,@p2,@p3,'顺丰',@p4,@p5,@p6)",
                guid, "138" + guid, "Q" + guid, number ?? "SF" + guid, printed, Now, sms);
        }

        /// <summary>
        /// Reads one sales column for a guid as an int.
        /// </summary>
        static int Flag(string column, string guid) { return Convert.ToInt32(Db.Scalar("select " + column + " from sales where sales_guid=@p0", guid)); }

        /// <summary>Clicks a handler that starts work on a Thread field and waits for that thread.</summary>
        static List<string> RunThread(Form f, string handler, string thread, DialogResult? answer = null)
        {
            return Ui.Run(() =>
            {
                Ui.Click(f, handler);
                // The field is read after the click because the handler creates the thread.
                // Joining 20 ms at a time with DoEvents lets the worker's calls onto the window
                // thread run.
                var t = Ui.Field<Thread>(f, thread);
                while (!t.Join(20)) Application.DoEvents();
            }, answer);
        }

        static SendSms OpenSms(string template, int status)
        {
            // The template row is the stored SMS signature; with none stored the window prompts
            // for one when shown.
            Db.Exec("insert into sms_template(recin_companyid,sms_template_info) values('1001',@p0)", template);
            var f = Ui.OpenFromMain<SendSms>("发送短信");
            // The status index decides which orders the query lists. The query runs on ThreadSMS
            // and is waited for here.
            Ui.Field<ComboBox>(f, "cb_ActionStatus").SelectedIndex = status;
            RunThread(f, "btnStatusQuery_Click", "ThreadSMS");
            return f;
        }

        [Fact]
        public void SendSms_signature_is_saved_and_shown_again()
        {
            Db.Reset();
            var f = new SendSms();
            // With no signature stored, showing the window prompts for one.
            Assert.Contains("请先添加短信签名", Ui.Run(() => f.Show())[0]);
            Ui.Field<TextBox>(f, "txtSmsTemplate").Text = "瑞信";
            Assert.Equal(new[] { "新的短信签名保存成功，谢谢！" }, Ui.Run(() => Ui.Click(f, "btnSaveSmsTemplate_Click")));
            Ui.CloseAll();

            var again = new SendSms();
            // After saving, a new window shows no message and fills the box with the stored
            // signature.
            Assert.Empty(Ui.Run(() => again.Show()));
            Assert.Equal("瑞信", Ui.Field<TextBox>(again, "txtSmsTemplate").Text);
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_status_query_and_quick_search_list_printed_orders_with_their_sms_state()
        {
            Db.Reset();
            Sale("1", 1, 0);
            Sale("2", 1, 1);
            Sale("3", 0, 0);
            var f = OpenSms("瑞信", 2);   // 全部
            var lv = Ui.Field<ListView>(f, "lvLq");
            // Maps guid (column 7) to SMS state (column 3); order 3 is unprinted and so is absent.
            var rows = lv.Items.Cast<ListViewItem>().ToDictionary(i => i.SubItems[7].Text, i => i.SubItems[3].Text);
            Assert.Equal(new Dictionary<string, string> { { "1", "未发送" }, { "2", "已发送" } }, rows);

            Ui.Field<RadioButton>(f, "rbLqNumber").Checked = true;   // 查询指定记录
            Ui.Field<TextBox>(f, "txtQueryCardNumber").Text = "Q2";
            // The quick search by card Q2 lists that single row.
            Ui.Run(() => Ui.Click(f, "button1_Click"));
            Assert.Equal("已发送", lv.Items.Cast<ListViewItem>().Single().SubItems[3].Text);

            // 使用日期：跨年的范围按打印日期查询，倒过来的范围被拒绝
            Db.Exec("update sales set sales_print_date='2026-01-05' where sales_guid='1'");
            Ui.Field<CheckBox>(f, "cbUseDate").Checked = true;
            Ui.Field<DateTimePicker>(f, "dtpFrom").Value = new DateTime(2025, 12, 20);
            Ui.Field<DateTimePicker>(f, "dtpTo").Value = new DateTime(2026, 1, 10);
            Assert.Equal(new[] { "您好，查询结束！" }, RunThread(f, "btnStatusQuery_Click", "ThreadSMS"));
            Assert.Equal(new[] { "1" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[7].Text));
            // A start after the end is refused before any rows are listed.
            Ui.Field<DateTimePicker>(f, "dtpFrom").Value = new DateTime(2026, 1, 11);
            Assert.Equal(new[] { "请选择正确的日期范围，谢谢！" }, RunThread(f, "btnStatusQuery_Click", "ThreadSMS"));
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_status_query_shows_a_database_error_and_can_be_run_again()
        {
            Db.Reset();
            Sale("1", 1, 0);
            var f = OpenSms("瑞信", 2);
            // 数据库连不上：查询线程报出错误，查询按钮又能点
            string constr = ForSetting.db_constr;
            // Changing the connection string makes the query thread fail. finally restores it even
            // if the wait throws.
            ForSetting.db_constr = constr.Replace("14330", "14339");
            List<string> texts;
            try { texts = RunThread(f, "btnStatusQuery_Click", "ThreadSMS"); }
            finally { ForSetting.db_constr = constr; }
            Assert.StartsWith("错误信息：", texts.Single());
            // The query button is enabled again after the failure, and a second query with the
            // restored string lists the one order.
            Assert.True(Ui.Field<Button>(f, "btnStatusQuery").Enabled);
            Assert.Equal(new[] { "您好，查询结束！" }, RunThread(f, "btnStatusQuery_Click", "ThreadSMS"));
            Assert.Single(Ui.Field<ListView>(f, "lvLq").Items);
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_closed_while_querying_stops_its_thread_and_the_program_goes_on()
        {
            Db.Reset();
            Db.Exec("insert into sms_template(recin_companyid,sms_template_info) values('1001','瑞信')");
            // 600 rows keep the query thread busy long enough for the window to close mid-run.
            for (int i = 0; i < 600; i++) Sale(i.ToString(), 1, 0);
            var f = Ui.OpenFromMain<SendSms>("发送短信");
            Assert.Empty(Ui.CloseWhileRunning(f, "btnStatusQuery_Click", "ThreadSMS", 300));
            Assert.True(f.IsDisposed);
            // The list stopped partway: between 1 and 599 rows were added before the thread ended.
            Assert.InRange(Ui.Field<ListView>(f, "lvLq").Items.Count, 1, 599);
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_unpaid_account_stops_with_its_message_and_sends_nothing()
        {
            Db.Reset();
            // With a zero balance the window stops before any J72X_NEW send call, and the order
            // stays unsubmitted.
            Balance(0);
            Sale("1", 1, 0);
            var f = OpenSms("瑞信", 0);
            List<string> texts = null;
            Assert.Empty(Calls("J72X_NEW", () => texts = Ui.Run(() => Ui.Click(f, "btn_PiciSendSMS_Click"), DialogResult.Yes)));
            Assert.Contains("剩余短信条数为零", texts.Single());
            Assert.Equal(0, Flag("sales_is_submit_sms", "1"));
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_sends_the_batch_within_the_bought_balance_and_marks_rows_submitted()
        {
            Db.Reset();
            // 155 messages bought and 150 sent leaves 5 afterwards.
            Balance(155);
            // 窗口显示着，150 笔已打印未发送的订单：查询线程和发送线程每笔都改动窗口的控件
            for (int i = 1; i <= 150; i++) Sale(i.ToString(), 1, 0);
            var f = OpenSms("瑞信", 0);
            Assert.Equal(150, Ui.Field<ListView>(f, "lvLq").Items.Count);
            List<string> texts = null;
            // Yes confirms the send. All 150 orders go in one J72X_NEW call carrying each order's
            // phone, waybill, carrier, card and the signature text.
            var sent = Calls("J72X_NEW", () => texts = RunThread(f, "btn_PiciSendSMS_Click", "SubmitSmsThread", DialogResult.Yes));
            Assert.Equal("您好，短信提交成功！", texts.Last());
            Assert.Contains("\"phone\":\"1381\",\"express_number\":\"SF1\",\"express_company\":\"顺丰\",\"card\":\"Q1\",\"text\":\"瑞信\"", sent.Single());
            Assert.Contains("\"card\":\"Q150\"", sent.Single());
            Assert.Equal(5, Balance());
            Assert.Equal(150, Convert.ToInt32(Db.Scalar("select count(*) from sales where sales_is_submit_sms=1")));
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_balance_below_the_list_sends_only_what_it_covers_when_confirmed()
        {
            Db.Reset();
            // With a balance of 1 and two orders, answering No sends nothing, and answering Yes
            // sends only the one order the balance covers.
            Balance(1);
            Sale("1", 1, 0);
            Sale("2", 1, 0);
            var f = OpenSms("瑞信", 0);
            Assert.Empty(Calls("J72X_NEW", () => Ui.Run(() => Ui.Click(f, "btn_PiciSendSMS_Click"), DialogResult.No)));

            List<string> texts = null;
            var sent = Calls("J72X_NEW", () => texts = RunThread(f, "btn_PiciSendSMS_Click", "SubmitSmsThread", DialogResult.Yes));
            Assert.Contains("您的账号当前只能发送1条短信", texts[0]);
            // Counting "card" keys in the single call gives the number of orders in it, here 1.
            Assert.Equal(1, sent.Single().Split(new[] { "\"card\"" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(0, Balance());
            // Exactly one of the two orders is marked, so the two flags sum to 1.
            Assert.Equal(1, Flag("sales_is_submit_sms", "1") + Flag("sales_is_submit_sms", "2"));
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_a_refused_later_batch_keeps_the_accepted_batch_marked_and_the_send_button_usable()
        {
            Db.Reset();
            // 250 orders go in batches of 200 and 50; the balance is lowered while the first batch
            // waits.
            Balance(250);
            for (int i = 1; i <= 250; i++) Sale(i.ToString(), 1, 0);
            var f = OpenSms("瑞信", 0);
            List<string> texts = null;
            var sent = Calls("J72X_NEW", () => texts = Ui.Run(() =>
            {
                Ui.Click(f, "btn_PiciSendSMS_Click");
                // 发送线程先等窗口线程（Invoke）才提交：这时余额只够第一批 200 条，第二批 50 条被拒
                Balance(210);
                var t = Ui.Field<Thread>(f, "SubmitSmsThread");
                while (!t.Join(20)) Application.DoEvents();
            }, DialogResult.Yes));
            // Only the accepted first batch is logged. Its 200 rows stay marked and the send
            // button is usable again.
            Assert.Single(sent);
            Assert.Equal("短信提交失败，请稍后尝试重新上传，谢谢！", texts.Last());
            Assert.Equal(200, Convert.ToInt32(Db.Scalar("select count(*) from sales where sales_is_submit_sms=1")));
            Assert.True(Ui.Field<Button>(f, "btn_PiciSendSMS").Enabled);
            Ui.CloseAll();
        }

        [Fact]
        public void SendSms_list_menu_marks_sent_sends_back_to_printing_and_frees_the_number()
        {
            Db.Reset();
            Sale("1", 1, 0);
            Sale("2", 1, 0);
            Sale("3", 1, 0, "L3");
            // L3 is a local waybill marked used, so removing it from order 3 has to free it.
            Db.Exec("insert into local_express(local_express_number,local_express_company,recin_companyid,local_express_is_used) values('L3','圆通','1001',1)");
            var f = OpenSms("瑞信", 0);
            var lv = Ui.Field<ListView>(f, "lvLq");
            Action<string, string> menu = (guid, handler) =>
            {
                foreach (ListViewItem i in lv.Items) i.Selected = i.SubItems[7].Text == guid;
                Ui.Run(() => Ui.Click(f, handler), DialogResult.Yes);
            };
            // delRd marks order 1 sent, RePrint returns order 2 to printing and RemoveExpress
            // clears order 3's waybill; each one asks for confirmation.
            menu("1", "delRd_Click");
            menu("2", "RePrint_ToolStripMenuItem_Click");
            menu("3", "RemoveExpress_Click");

            Assert.Equal(1, Flag("sales_is_submit_sms", "1"));
            Assert.Equal(0, Flag("sales_is_print", "2"));
            Assert.Equal(0, Flag("sales_is_print", "3"));
            // The cleared waybill is a single space rather than empty.
            Assert.Equal(" ", Db.Scalar("select sales_express_number from sales where sales_guid='3'"));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select local_express_is_used from local_express where local_express_number='L3'")));
            // Each handled row leaves the list, so all three are gone.
            Assert.Empty(lv.Items);
            Ui.CloseAll();
        }

        [Fact]
        public void UploadExpressNumber_lists_printed_waybills_and_uploads_them()
        {
            Db.Reset();
            Sale("1", 1, 0);
            Sale("2", 1, 0);
            // Order 2 is already uploaded, so the plain query lists only order 1 (guid in column
            // 8); cbReUpload also lists uploaded orders.
            Db.Exec("update sales set sales_is_uploadexpress=1 where sales_guid='2'");
            var f = Ui.OpenFromMain<UploadExpressNumberForm>("上传运单号");
            var lv = Ui.Field<ListView>(f, "lvPrint");
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            Assert.Equal(new[] { "1" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[8].Text));
            Ui.Field<CheckBox>(f, "cbReUpload").Checked = true;
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            Assert.Equal(2, lv.Items.Count);

            List<string> texts = null;
            // Both orders go in one V50 call as guid, waybill and carrier objects.
            var sent = Calls("V50", () => texts = RunThread(f, "btnUpload_Click", "UploadExpressThread"));
            Assert.Equal(new[] { "您好，快递单号提交成功！" }, texts);
            Assert.Contains("{\"guid\":\"1\",\"express_number\":\"SF1", sent.Single());
            Assert.Contains("{\"guid\":\"2\",\"express_number\":\"SF2", sent.Single());
            Assert.Contains("顺丰\"}", sent.Single());
            Assert.Equal(1, Flag("sales_is_uploadexpress", "1"));
            // The as DateTime? check passes only if the upload date was stored as a date value.
            Assert.NotNull(Db.Scalar("select sales_uploadexpress_date from sales where sales_guid='1'") as DateTime?);
            Ui.CloseAll();
        }

        [Fact]
        public void UploadExpressNumber_a_refused_upload_leaves_the_upload_button_usable()
        {
            Db.Reset();
            // 已打印但还没有运单号的订单：上传的一批里没有运单号，平台拒收
            Sale("1", 1, 0, "");
            var f = Ui.OpenFromMain<UploadExpressNumberForm>("上传运单号");
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            Assert.Single(Ui.Field<ListView>(f, "lvPrint").Items);
            Assert.Equal(new[] { "快递单号上传失败，请稍后尝试重新上传，谢谢！" }, RunThread(f, "btnUpload_Click", "UploadExpressThread"));
            // Failure leaves the button enabled and the upload flag at 0.
            Assert.True(Ui.Field<Button>(f, "btnUpload").Enabled);
            Assert.Equal(0, Flag("sales_is_uploadexpress", "1"));
            Ui.CloseAll();
        }

        static void Dealer(int max, int pending, int today)
        {
            // Dealer J1 can send at most max packages a day.
            Db.Exec("insert into zentelix_jxs(jxs_id,recin_companyid,jxs_name,jxs_phone,jxs_address,jxs_type,jxs_max_send_packages) values('J1','1001','门店','139','上海',1,@p0)", max);
            // Rows below pending are unprinted and not yet handed over; the rest are printed and
            // handed over now, which counts towards today's quota. Append dates start yesterday
            // and step one minute per index, so the guid order n00, n01 is also the time order.
            for (int i = 0; i < pending + today; i++)
            {
                Db.Exec("insert into sales(sales_guid,recin_companyid,sales_express_number,sales_express_company,sales_yjd_code,sales_weight,sf_mdd_code,sales_is_add_express,sales_is_print,sales_is_add_jxs,sales_is_update_send_jxs,sales_is_update_send_jxs_date,sales_append_jxs_date,sales_pre_express_date,sales_which_jxs_send,sales_is_getexpress_from_sf) values(@p0,'1001',@p1,'顺丰','010',1.5,'755',1,@p2,1,@p2,@p3,@p4,@p4,'J1',1)",
                    "n" + i.ToString("D2"), "SF" + i, i < pending ? 0 : 1, i < pending ? null : Now, DateTime.Now.AddDays(-1).AddMinutes(i).ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        static List<string> Notify(NoticeJxsPrint f, out List<string> texts)
        {
            List<string> t = null;
            // Collects the V30 calls made by the notify thread and passes its message texts out.
            var sent = Calls("V30", () => t = RunThread(f, "btnNoticePrint_Click", "UploadThread"));
            texts = t;
            return sent;
        }

        [Fact]
        public void NoticeJxsPrint_lists_dealers_and_hands_each_at_most_its_daily_quota()
        {
            Db.Reset();
            // Quota 3 with 5 pending and 1 already sent today leaves room for 2 more, the oldest:
            // n00 and n01.
            Dealer(3, 5, 1);
            var f = Ui.OpenFromMain<NoticeJxsPrint>("通知经销商打印");
            var lv = Ui.Field<ListView>(f, "lvNoticeList");
            // The dealer row shows index, id, pending 5, today 1, quota 3, then name, phone and
            // address.
            Assert.Equal(new[] { "1", "J1", "5", "1", "3", "门店", "139", "上海" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

            List<string> texts;
            string sent = string.Join("\n", Notify(f, out texts));
            Assert.Equal(new[] { "通知各发货点发货成功！" }, texts);
            Assert.Contains("{\"guid\":\"n00\",\"express_number\":\"SF0\",\"express_company\":\"顺丰\",\"jxs_id\":\"J1\",\"yjd_code\":\"010\",\"weight\":\"1.5\",\"sf_mdd_code\":\"755\"}", sent);
            Assert.Contains("\"guid\":\"n01\"", sent);
            Assert.DoesNotContain("\"guid\":\"n02\"", sent);
            // Handed-over orders are marked printed, sent to the dealer and uploaded.
            Assert.Equal(new[] { "n00", "n01" }, Db.Query("select sales_guid from sales where sales_is_print=1 and sales_is_update_send_jxs=1 and sales_is_uploadexpress=1 order by sales_guid").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
            // Afterwards pending and today both read 3: 5 minus 2 and 1 plus 2.
            Assert.Equal(new[] { "3", "3" }, new[] { lv.Items[0].SubItems[2].Text, lv.Items[0].SubItems[3].Text });
            Ui.CloseAll();
        }

        [Fact]
        public void NoticeJxsPrint_each_batch_sends_only_its_own_waybills()
        {
            Db.Reset();
            // All 12 pending orders fit the quota of 12, so every one must go out exactly once.
            Dealer(12, 12, 0);
            var f = new NoticeJxsPrint();
            Ui.Run(() => f.Show());
            List<string> texts;
            var sent = Notify(f, out texts);
            // Takes the three characters after each {"guid":" key, for example n07, across all V30
            // calls in order.
            var guids = sent.SelectMany(l => l.Split(new[] { "{\"guid\":\"" }, StringSplitOptions.None).Skip(1).Select(s => s.Substring(0, 3))).ToList();
            Assert.Equal(Enumerable.Range(0, 12).Select(i => "n" + i.ToString("D2")), guids);
            Ui.CloseAll();
        }
    }
}
