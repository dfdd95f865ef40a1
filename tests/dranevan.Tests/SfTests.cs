using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>
    /// Worker threads are awaited by polling IsAlive while pumping messages, so updates a thread
    /// posts to its window are processed on the test thread.
    /// </summary>
    public class SfTests
    {
        // 顺丰替身的默认月结账号（stubs/SfStandIn）
        const string Account = "7550000001", Checkword = "sfcheck01";

        /// <summary>
        /// Seeds the only company row, id 1001. The fetch window sends this row's monthly account
        /// and the check word, which comes from the argument; the refusal test later overwrites it
        /// with a wrong value.
        /// </summary>
        static void SeedCompany(string checkword)
        {
            Db.Exec("insert into companyinfo (recin_companyid, companyinfo_name, companyinfo_contact, companyinfo_address, companyinfo_phone, " +
                "companyinfo_sf_monthcode, companyinfo_sf_custid, companyinfo_sf_monthpwd, companyinfo_sf_remark, companyinfo_j_province, companyinfo_j_city) " +
                "values ('1001', '瑞信礼品', '王经理', '深圳市南山区科技园1号', '0755-12345678', @p0, '7551234567', @p1, '易碎', '广东省', '深圳市')",
                Account, checkword);
        }

        /// <summary>
        /// hasExpress goes into sales_is_add_express: 0 marks an order still waiting for a number
        /// and 1 one that has one. The card code is "EWM" plus the guid, which the card lookups
        /// search for.
        /// </summary>
        static void SeedSale(string guid, string company, int hasExpress, string user, string address)
        {
            Db.Exec("insert into sales (sales_guid, recin_companyid, sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone, " +
                "sales_orderinfo_type, sales_orderinfo_ewm, sales_d_province, sales_d_city, sales_is_add_express) " +
                "values (@p0, @p1, @p2, @p3, '13800000000', '大闸蟹A套餐', @p4, '北京', '北京市', @p5)",
                guid, company, user, address, "EWM" + guid, hasExpress);
        }

        // 从主窗口打开“从顺丰获取运单号”，点“开始”，等线程结束；返回窗口显示的总数文字和各消息框文字
        static Tuple<string, string[]> RunGetExpress()
        {
            // Opens the window by clicking the main-window button with this text.
            var form = Ui.OpenFromMain<getExpressFromSf>("从顺丰获取运单号");
            // Read before Start is clicked, because the window shows the pending count as soon as
            // it opens.
            string shown = Ui.Field<TextBox>(form, "txtResult").Text;
            // Ui.Run returns the text of every message box shown while the action runs.
            var texts = Ui.Run(() =>
            {
                Ui.Click(form, "btnRun_Click");
                // Read after the click, because clicking Start creates the thread; the loop pumps
                // in 50 ms steps until it ends.
                var t = Ui.Field<Thread>(form, "sf_thread");
                while (t.IsAlive) Ui.Pump(50);
            });
            // Closing every window leaves the next test free to open its own.
            Ui.CloseAll();
            return Tuple.Create(shown, texts.ToArray());
        }

        // 替身为前缀开头的各订单（orderid = guid_时间）最后给出的运单号，按 guid
        static System.Collections.Generic.Dictionary<string, string> StandInNumbers(string prefix)
        {
            string log = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString("http://127.0.0.1:18082/control/log");
            return log.Split('\n').Select(l => Regex.Match(l, "\"OrderId\":\"(" + Regex.Escape(prefix) + "[^\"]*)_\\d+\".*\"MailNo\":\"(\\d+)\""))
                .Where(m => m.Success).GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.Last().Groups[2].Value);
        }

        // 清空数据库，本公司和 150 笔待取号订单（guid 为返回的前缀加三位序号）
        static string Seed150PendingOrders(string prefix)
        {
            Db.Reset();
            SeedCompany(Checkword);
            // Eight random hex characters make the prefix unique, so filtering the log by it
            // ignores entries left by other runs.
            string run = prefix + Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
            for (int i = 0; i < 150; i++)
            {
                // D3 pads the index, so 7 becomes "007" and a guid never ends as a prefix of
                // another.
                SeedSale(run + i.ToString("D3"), "1001", 0, "张三" + i, "北京市朝阳区建国路" + i + "号");
            }
            return run;
        }

        [Fact]
        public void Get_sf_numbers_gives_every_order_without_one_the_stand_ins_number_and_saves_it()
        {
            // 窗口显示着，150 笔订单：取号线程每笔都改动窗口的文本框
            string run = Seed150PendingOrders("SF");
            // Already has a number, so it must be skipped and stay unchanged.
            SeedSale("done", "1001", 1, "王五", "北京市东城区3号");
            // Belongs to company 1002, so it must not be counted or changed.
            SeedSale("other", "1002", 0, "赵六", "北京市西城区4号");

            var r = RunGetExpress();

            // The count is 150 rather than 152, which shows both extra rows were left out.
            Assert.Equal("一共有150笔订单，需要同步顺丰电子运单号！", r.Item1);
            Assert.Equal(new[] { "同步成功，谢谢！" }, r.Item2);
            var numbers = StandInNumbers(run);
            // 150 distinct numbers: every order got its own number and none was reused.
            Assert.Equal(150, numbers.Values.Distinct().Count());
            foreach (System.Data.DataRow row in Db.Query("select * from sales where sales_guid like @p0", run + "%").Rows)
            {
                Assert.Equal(numbers[(string)row["sales_guid"]], row["sales_express_number"]);
                Assert.Equal("顺丰", row["sales_express_company"]);
                Assert.Equal(1, row["sales_is_add_express"]);
                Assert.Equal(1, row["sales_is_getexpress_from_sf"]);
                Assert.Equal("010", row["sf_mdd_code"]);
                Assert.Equal("755", row["sales_yjd_code"]);
            }
            // The skipped row still has no number.
            Assert.Equal(DBNull.Value, Db.Scalar("select sales_express_number from sales where sales_guid='done'"));
            // The other company's row is still pending.
            Assert.Equal(0, Db.Scalar("select sales_is_add_express from sales where sales_guid='other'"));
        }

        [Fact]
        public void Names_and_addresses_with_ampersand_quote_or_angle_bracket_reach_sf_as_typed()
        {
            Db.Reset();
            SeedCompany(Checkword);
            string run = "SQ" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Ampersand, double quotes and angle brackets would all need escaping if inserted raw
            // into a markup request.
            SeedSale(run, "1001", 0, "张三&李四", "北京市朝阳区建国路1号\"金台\"大厦<A座>");

            Assert.Equal(new[] { "同步成功，谢谢！" }, RunGetExpress().Item2);
            var row = Db.Query("select * from sales where sales_guid=@p0", run).Rows[0];
            Assert.Equal(StandInNumbers(run)[run], row["sales_express_number"]);
            Assert.Equal(1, row["sales_is_getexpress_from_sf"]);
            string log = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString("http://127.0.0.1:18082/control/log");
            // The log shows the contact and address unchanged, with quotes only backslash-escaped
            // and no markup entities, so the text reached the service exactly as typed.
            Assert.Contains("\"DContact\":\"张三&李四\",\"DAddress\":\"北京市朝阳区建国路1号\\\"金台\\\"大厦<A座>\"", log);
        }

        [Fact]
        public void Get_sf_numbers_window_closed_mid_run_stops_saves_the_numbers_given_and_the_program_goes_on()
        {
            string run = Seed150PendingOrders("SC");
            var form = Ui.OpenFromMain<getExpressFromSf>("从顺丰获取运单号");
            // Starts the run, closes the window after 500 ms while sf_thread is running, and
            // expects no message box.
            Assert.Empty(Ui.CloseWhileRunning(form, "btnRun_Click", "sf_thread", 500));
            Assert.True(form.IsDisposed);
            // 替身给出的运单号都存进了各自的订单，其余订单留待下次取号
            var numbers = StandInNumbers(run);
            // Between 1 and 149 numbers means the close landed during the run, not before the
            // first order or after the last.
            Assert.InRange(numbers.Count, 1, 149);
            var rows = Db.Query("select * from sales where sales_guid like @p0", run + "%").Rows.Cast<System.Data.DataRow>().ToList();
            Assert.Equal(numbers.OrderBy(n => n.Key), rows.Where(r => (int)r["sales_is_add_express"] == 1)
                .Select(r => new System.Collections.Generic.KeyValuePair<string, string>((string)r["sales_guid"], (string)r["sales_express_number"])).OrderBy(n => n.Key));
            // Every other row stays pending for the next run.
            Assert.Equal(150 - numbers.Count, rows.Count(r => (int)r["sales_is_add_express"] == 0));
        }

        [Fact]
        public void Refused_orders_keep_sf_error_text_missing_address_and_wrong_monthly_account()
        {
            Db.Reset();
            SeedCompany(Checkword);
            SeedSale("noaddr", "1001", 0, "张三", "");
            RunGetExpress();
            var row = Db.Query("select * from sales where sales_guid='noaddr'").Rows[0];
            // The refusal text is stored in the number column. The flag becomes 1, so the order is
            // not offered again, and sales_is_getexpress_from_sf is 2 rather than 1.
            Assert.Equal("缺少必填项：d_address", row["sales_express_number"]);
            Assert.Equal(1, row["sales_is_add_express"]);
            Assert.Equal(2, row["sales_is_getexpress_from_sf"]);

            // There is no where clause, so this changes the single company row.
            Db.Exec("update companyinfo set companyinfo_sf_monthpwd='wrong'");
            SeedSale("badacc", "1001", 0, "李四", "北京市海淀区中关村2号");
            var r = RunGetExpress();
            // The count is 1, not 2: the refused noaddr row already has flag 1, so only badacc is
            // pending.
            Assert.Equal("一共有1笔订单，需要同步顺丰电子运单号！", r.Item1);
            row = Db.Query("select * from sales where sales_guid='badacc'").Rows[0];
            Assert.Equal("月结账号或校验码错误", row["sales_express_number"]);
            Assert.Equal(2, row["sales_is_getexpress_from_sf"]);
        }

        // 打开主窗口的“顺丰路由”
        static SfRoute OpenSfRoute()
        {
            // Opens the route window from its main-window button.
            return Ui.OpenFromMain<SfRoute>("顺丰路由");
        }

        // 点“更新路由”，等线程结束，返回消息框文字
        static string[] FetchRoutes(SfRoute form)
        {
            // Like RunGetExpress, this polls RouteThread, which the click creates, and returns the
            // message-box texts.
            return Ui.Run(() =>
            {
                Ui.Click(form, "btnRoute_Click");
                var t = Ui.Field<Thread>(form, "RouteThread");
                while (t.IsAlive) Ui.Pump(50);
            }).ToArray();
        }

        /// <summary>
        /// Clears the selection first so the click handler sees only the given row, then returns
        /// the text it wrote to rtbResult.
        /// </summary>
        static string ShowRoute(SfRoute form, int row)
        {
            var lv = Ui.Field<ListView>(form, "lvInfo");
            lv.SelectedItems.Clear();
            lv.Items[row].Selected = true;
            Ui.Run(() => Ui.Click(form, "lvInfo_Click"));
            return Ui.Field<RichTextBox>(form, "rtbResult").Text;
        }

        // 两笔订单经“从顺丰获取运单号”取得替身的运单号，然后标为今天已打印
        static void SeedPrintedSfOrders(string dealer1, string dealer2)
        {
            Db.Reset();
            SeedCompany(Checkword);
            SeedSale("r1", "1001", 0, "张三", "北京市朝阳区建国路1号");
            SeedSale("r2", "1001", 0, "李四", "北京市海淀区中关村2号");
            RunGetExpress();
            // Today's print date puts both orders inside the one-day ranges the route tests
            // choose.
            Db.Exec("update sales set sales_is_print=1, sales_print_date=@p0", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Db.Exec("update sales set sales_who=@p0 where sales_guid='r1'", dealer1);
            // r2 gets its own phone so the phone lookup matches only it.
            Db.Exec("update sales set sales_who=@p0, sales_orderinfo_phone='13900000002' where sales_guid='r2'", dealer2);
            // Dealer rows for the dealer combo box; both dealers may have the same name.
            Db.Exec("insert into zentelix_jxs (jxs_id, recin_companyid, jxs_companyname) values ('j1', '1001', @p0), ('j2', '1001', @p1)", dealer1, dealer2);
        }

        [Fact]
        public void Sf_routes_query_by_date_and_dealer_fetch_and_show_the_parsed_route()
        {
            SeedPrintedSfOrders("东区经销商", "西区经销商");
            string number = (string)Db.Scalar("select sales_express_number from sales where sales_guid='r1'");
            var form = OpenSfRoute();
            Ui.Field<DateTimePicker>(form, "dtpFrom").Value = DateTime.Now.AddDays(-1);
            Ui.Field<DateTimePicker>(form, "dtpTo").Value = DateTime.Now;
            // Filtering by dealer keeps only r1.
            Ui.Field<ComboBox>(form, "cbJxs").SelectedItem = "东区经销商";
            Ui.Run(() => Ui.Click(form, "btnQuery_Click"));
            var lv = Ui.Field<ListView>(form, "lvInfo");
            Assert.Equal(new[] { number }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            Assert.Equal(new[] { "路由更新结束！" }, FetchRoutes(form));
            var row = Db.Query("select * from sales where sales_guid='r1'").Rows[0];
            // After the update r1 is marked as routed, and its raw response is stored.
            Assert.Equal(1, row["sales_have_router"]);
            Assert.StartsWith("<Response service=\"RouteService\"><Head>OK</Head>", (string)row["sales_router_msg"]);
            // r2 was not listed, so no route was fetched for it.
            Assert.Equal(DBNull.Value, Db.Scalar("select sales_router_msg from sales where sales_guid='r2'"));

            string shown = ShowRoute(form, 0);
            // The shown route lists fields as key=value, each followed by a dot, with each route
            // entry ending in CRLF, then the update date.
            Assert.StartsWith("mailno=" + number + ".\r\naccept_time=", shown);
            Assert.Contains(".accept_address=深圳.remark=顺丰速运 已收取快件.opcode=50.\r\n", shown);
            Assert.EndsWith("本条路由信息，操作人员更新日期为：" + row["sales_add_router_date"], shown);
            Ui.CloseAll();
        }

        [Fact]
        public void Sf_routes_update_of_150_orders_with_the_window_shown_saves_each_route_and_resets_the_bar()
        {
            Db.Reset();
            SeedCompany(Checkword);
            for (int i = 0; i < 150; i++)
            {
                // Seeded with a flag of 1 and a number set directly, so no number fetch is needed
                // first.
                SeedSale("m" + i.ToString("D3"), "1001", 1, "张三" + i, "北京市朝阳区建国路" + i + "号");
                Db.Exec("update sales set sales_is_print=1, sales_print_date=@p0, sales_express_number=@p1 where sales_guid=@p2",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "998000000" + i.ToString("D3"), "m" + i.ToString("D3"));
            }
            var form = OpenSfRoute();
            Ui.Field<DateTimePicker>(form, "dtpFrom").Value = DateTime.Now.AddDays(-1);
            Ui.Field<DateTimePicker>(form, "dtpTo").Value = DateTime.Now;
            Ui.Run(() => Ui.Click(form, "btnQuery_Click"));
            Assert.Equal(150, Ui.Field<ListView>(form, "lvInfo").Items.Count);

            // 更新线程每笔都推进窗口的进度条；像 Windows 下调试时一样，别的线程碰控件就报错
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Assert.Equal(new[] { "路由更新结束！" }, FetchRoutes(form));
            }
            finally
            {
                // Reset in finally because the setting is process-wide and would affect other
                // tests.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            Assert.Equal(150, Convert.ToInt32(Db.Scalar("select count(*) from sales where sales_have_router=1")));
            // After the run the bar is back at 0, the button is enabled again and the window stays
            // open.
            Assert.Equal(0, Ui.Field<ProgressBar>(form, "pbStatus").Value);
            Assert.True(Ui.Field<Button>(form, "btnRoute").Enabled);
            Assert.False(form.IsDisposed);
            Ui.CloseAll();
        }

        [Fact]
        public void Sf_routes_export_overwrites_the_chosen_file_and_quotes_an_address_with_a_comma()
        {
            SeedPrintedSfOrders("东区经销商", "东区经销商");
            // A comma and embedded quotes test the CSV quoting.
            Db.Exec("update sales set sales_orderinfo_address='北京市朝阳区建国路1号,2单元\"东门\"' where sales_guid='r1'");
            string number = (string)Db.Scalar("select sales_express_number from sales where sales_guid='r1'");
            var form = OpenSfRoute();
            Ui.Field<TextBox>(form, "txtQueryCardNumber").Text = "EWMr1";
            Ui.Run(() => Ui.Click(form, "btnQuerybyTj_Click"));

            // 选中的文件已存在，另存对话框问过覆盖
            string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sfroute-" + Guid.NewGuid().ToString("N") + ".csv");
            // The target file already has two lines, so the export must replace it, not append to
            // it.
            System.IO.File.WriteAllText(csv, "旧的报表\n旧的一行\n", System.Text.Encoding.Default);
            // Ui.FileDialog answers the save dialog with this path.
            var texts = Ui.Run(() => Ui.Click(form, "btnExport_Click"), null, Ui.FileDialog(csv));
            Assert.Contains("订单报表导出成功！", texts);
            string[] lines = System.IO.File.ReadAllLines(csv, System.Text.Encoding.Default);
            // A header plus the one row: the old content is gone.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("编号,运单号,订购人,收货地址,", lines[0]);
            // Every field is quoted and inner quotes are doubled, so the comma stays inside the
            // address field.
            Assert.StartsWith("\"0001\",\"" + number + "\",\"张三\",\"北京市朝阳区建国路1号,2单元\"\"东门\"\"\",\"13800000000\",\"大闸蟹A套餐\",\"EWMr1\",", lines[1]);
            System.IO.File.Delete(csv);
            Ui.CloseAll();
        }

        [Fact]
        public void Sf_routes_lookup_by_card_name_phone_number_and_a_number_sf_never_gave_has_no_route()
        {
            SeedPrintedSfOrders("东区经销商", "东区经销商");
            string number = (string)Db.Scalar("select sales_express_number from sales where sales_guid='r2'");
            var form = OpenSfRoute();
            var lv = Ui.Field<ListView>(form, "lvInfo");
            // Each radio button picks a lookup mode, and each value should find only r2.
            var lookups = new[] { Tuple.Create("rbQuanHao", "EWMr2"), Tuple.Create("rbPeople", "李四"),
                Tuple.Create("rbPhone", "13900000002"), Tuple.Create("rbExpressNumber", number) };
            foreach (var l in lookups)
            {
                // Cleared each time so a stale row can't satisfy the check.
                lv.Items.Clear();
                Ui.Field<RadioButton>(form, l.Item1).Checked = true;
                Ui.Field<TextBox>(form, "txtQueryCardNumber").Text = l.Item2;
                Ui.Run(() => Ui.Click(form, "btnQuerybyTj_Click"));
                Assert.Equal(new[] { number }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            }

            Db.Exec("update sales set sales_express_number='999000000001' where sales_guid='r1'");
            Ui.Field<TextBox>(form, "txtQueryCardNumber").Text = "999000000001";
            Ui.Run(() => Ui.Click(form, "btnQuerybyTj_Click"));
            Assert.Equal(new[] { "路由更新结束！" }, FetchRoutes(form));
            // The response is still saved, with an empty Body.
            Assert.StartsWith("<Response service=\"RouteService\"><Head>OK</Head><Body></Body>",
                (string)Db.Scalar("select sales_router_msg from sales where sales_guid='r1'"));
            // An empty route shows this prompt instead of parsed fields.
            Assert.StartsWith("没有路由信息，请重新更新路由！", ShowRoute(form, 0));
            Ui.CloseAll();
        }
    }
}
