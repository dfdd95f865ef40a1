/*
 * Drives the shipping window end to end. Each test resets the database, seeds a company row, adds
 * orders through Order and courier numbers through Stock, then opens the window from the main
 * window. It clicks handlers by name inside Ui.Run, which returns the texts of the message boxes
 * shown during the action. Ui.Run's callback answers other forms that open, such as the
 * courier-kind dialog, file dialogs and print dialogs. Tests then check both the database rows and
 * the window's list views. Exports go into a per-instance temp folder that Dispose empties after
 * every window is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>The shipping window (dzxfh), opened from the main window.</summary>
    public class DzxfhTests : IDisposable
    {
        /// <summary>
        /// Today is the pre-ship date of orders in the current shipping list. Later is five days
        /// ahead, which puts an order in lvPreFh instead of lvFh.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        static readonly string Later = DateTime.Today.AddDays(5).ToString("yyyy-MM-dd");
        /// <summary>
        /// Sf1, Sf2 and Sf3 are consecutive numbers built with the program's own check-digit rule.
        /// Sf2 therefore follows Sf1 the same way a print run steps from one number to the next.
        /// </summary>
        static readonly string Sf1 = ForDbHelper.CalcCrcCode("10000000001");
        static readonly string Sf2 = sf_express.Gen_Next_Sf_ExpressNumber(Sf1);
        static readonly string Sf3 = sf_express.Gen_Next_Sf_ExpressNumber(Sf2);
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder and
        /// exports never collide.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dzxfh-" + Guid.NewGuid().ToString("N"));

        public DzxfhTests()
        {
            Db.Reset();
            Directory.CreateDirectory(dir);
            // A companyinfo_sf_unioncount of 2 caps how many orders of one recipient share one
            // number. The expressone value is the text the courier-kind dialog shows on rbDefine.
            Db.Exec("insert into companyinfo(recin_companyid,companyinfo_name,companyinfo_contact,companyinfo_address,companyinfo_phone,companyinfo_ca,companyinfo_sf_unioncount,expressone) values('1001','瑞信礼品','王五','苏州工业园区','0512-1234','5120001',2,'韵达')");
            // This static setting persists across tests, so it is set back to 0 here. The assign
            // tests check that it is still 0 after the dialog closes.
            ForSetting.which_kind_of_express = 0;
        }

        public void Dispose()
        {
            Ui.CloseAll();
            // the folder stays: Mono's file dialog opens next time in the folder it used last
            foreach (string f in Directory.GetFiles(dir))
            {
                File.Delete(f);
            }
        }

        /// <summary>
        /// Inserts one order whose guid and ewm are the same value. The order counts as numbered
        /// (sales_is_add_express=1) exactly when express is given. The pre value also fills the
        /// download date. The print group comes from mengdian, and the province and city are fixed,
        /// which the day export shows.
        /// </summary>
        static void Order(string ewm, string user, string type, string pre, string express = null, string company = "顺丰", int print = 0, string printDate = null, string mengdian = "sub1")
        {
            Db.Exec("insert into sales(sales_guid,sales_orderinfo_ewm,sales_oderinfo_user,sales_orderinfo_address,sales_orderinfo_phone,sales_orderinfo_type,sales_pre_express_date,sales_express_number,sales_express_company," +
                "sales_is_add_express,sales_is_print,sales_print_date,sales_which_mengdian_print,sales_orderinfo_date,sales_orderinfo_download_date,sales_d_province,sales_d_city,sales_express_pici_date) " +
                "values(@p0,@p0,@p1,@p2,'13800000000',@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,'2026-01-02 10:00:00',@p4,'江苏','苏州','2026-01-01')",
                ewm, user, user + "的地址", type, pre, express, company, express == null ? 0 : 1, print, printDate, mengdian);
        }

        static void Stock(string company, params string[] numbers)
        {
            for (int i = 0; i < numbers.Length; i++)
            {
                // The first number is dated ten days back and each later one a day after it, so
                // the dates rise in the order the numbers are given.
                Db.Exec("insert into local_express(local_express_number,local_express_company,local_express_date) values(@p0,@p1,@p2)", numbers[i], company, DateTime.Today.AddDays(-10 + i));
            }
        }

        /// <summary>Clicks the main window's 发货 button and returns the shipping window it opens.</summary>
        static dzxfh Open()
        {
            return Ui.OpenFromMain<dzxfh>("发货");
        }

        /// <summary>
        /// Shorthand for reading a named control from the window.
        /// </summary>
        static T C<T>(dzxfh w, string name) { return Ui.Field<T>(w, name); }

        static List<string> Col(dzxfh w, string list, int col)
        {
            // Returns one column's text from every row of the list, in display order.
            return C<ListView>(w, list).Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();
        }

        static DataTable Sales(string where = "1=1")
        {
            // The where clause is pasted in as SQL. Ordering by ewm lets row-by-row assertions
            // line up with C1, C2 and so on.
            return Db.Query("select * from sales where " + where + " order by sales_orderinfo_ewm");
        }

        /// <summary>Answers a file dialog (a form under Mono) with path.</summary>
        static string[] Lines(string path)
        {
            // Reads a CSV in the system's default encoding, which is the encoding the exports and
            // the seeded files use, and drops empty lines.
            return File.ReadAllLines(path, Encoding.Default).Where(l => l != "").ToArray();
        }

        [Fact]
        public void Assign_sf_numbers_shares_one_number_per_recipient_up_to_the_union_count()
        {
            Order("C1", "张三", "套餐甲", Today);
            Order("C2", "张三", "套餐甲", Today);
            Order("C3", "张三", "套餐乙", Today);
            Order("C4", "李四", "套餐甲", Today);
            Order("C5", "王二", "套餐甲", Later);
            Stock("顺丰", Sf1, Sf2, Sf3, ForDbHelper.CalcCrcCode("10000000009"));
            var w = Open();

            // The callback accepts the courier-kind dialog with OK, leaving its default choice. It
            // returns false for every other form.
            var texts = Ui.Run(() => Ui.Click(w, "btnFpExpress_Click"), null, f =>
            {
                if (!(f is expresskind)) return false;
                Ui.Field<Button>(f, "btnOk").PerformClick();
                return true;
            });

            Assert.Equal(0, ForSetting.which_kind_of_express);
            var rows = Sales("sales_oderinfo_user='张三'").Rows.Cast<DataRow>().Select(r => (string)r["sales_express_number"]).ToList();
            // The first recipient has three orders and the union count is 2. Two orders share one
            // number and the third gets its own, so the group sizes are 1 and 2.
            Assert.Equal(new[] { 1, 2 }, rows.GroupBy(n => n).Select(g => g.Count()).OrderBy(c => c));
            // Sf1 and Sf2 went to the first recipient, so the next stocked number, Sf3, goes to
            // C4.
            Assert.Equal(Sf3, Db.Scalar("select sales_express_number from sales where sales_orderinfo_ewm='C4'"));
            // C5 is due later and gets no number. The fourth stocked number therefore stays
            // unused, which is why the used count is 3.
            Assert.Equal(DBNull.Value, Db.Scalar("select sales_express_number from sales where sales_orderinfo_ewm='C5'"));
            Assert.Equal(3L, Convert.ToInt64(Db.Scalar("select count(*) from local_express where local_express_is_used=1")));
            // lvFh holds the four orders due today, and C5 appears only in lvPreFh, whose column 7
            // holds the ewm.
            Assert.Equal(4, C<ListView>(w, "lvFh").Items.Count);
            Assert.Equal(new[] { "C5" }, Col(w, "lvPreFh", 7));
            Assert.DoesNotContain(texts, t => t.Contains("请添加新单号") || t.Contains("失败"));
        }

        [Fact]
        public void Assign_sf_numbers_shares_one_number_for_a_recipient_whose_courier_was_removed()
        {
            // 移除快递绑定 in ModifyForm leaves the courier company blank
            Order("C1", "张三", "套餐甲", Today, company: "");
            Order("C2", "张三", "套餐乙", Today, company: "");
            Stock("顺丰", Sf1, Sf2);
            var w = Open();

            Ui.Run(() => Ui.Click(w, "btnFpExpress_Click"), null, f =>
            {
                if (!(f is expresskind)) return false;
                Ui.Field<Button>(f, "btnOk").PerformClick();
                return true;
            });

            // Two orders of one recipient share Sf1 even though their products differ. Only one
            // stocked number is used.
            Assert.Equal(new[] { Sf1, Sf1 }, Sales().Rows.Cast<DataRow>().Select(r => r["sales_express_number"].ToString()));
            // The blank courier company is filled in with the company that the default courier
            // kind assigns.
            Assert.Equal(new[] { "顺丰", "顺丰" }, Sales().Rows.Cast<DataRow>().Select(r => r["sales_express_company"].ToString()));
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from local_express where local_express_is_used=1")));
        }

        [Fact]
        public void Assign_custom_courier_numbers_and_cancel_assigns_nothing()
        {
            Order("C1", "张三", "套餐甲", Today, company: "韵达");
            Order("C2", "李四", "套餐甲", Today, company: "韵达");
            Stock("韵达", "000000000101", "000000000102");
            var w = Open();

            // Cancelling the courier-kind dialog shows a message and assigns no numbers.
            var texts = Ui.Run(() => Ui.Click(w, "btnFpExpress_Click"), null, f =>
            {
                if (!(f is expresskind)) return false;
                f.DialogResult = DialogResult.Cancel;
                return true;
            });
            Assert.Contains("未分配快递单号。", texts);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sales where sales_is_add_express=1")));

            Ui.Run(() => Ui.Click(w, "btnFpExpress_Click"), null, f =>
            {
                if (!(f is expresskind)) return false;
                // The rbDefine option shows the company's expressone text.
                Assert.Equal("韵达", Ui.Field<RadioButton>(f, "rbDefine").Text);
                Ui.Field<RadioButton>(f, "rbDefine").Checked = true;
                Ui.Field<Button>(f, "btnOk").PerformClick();
                return true;
            });
            // The numbers are sorted so the check does not depend on which order received which
            // number.
            Assert.Equal(new[] { "000000000101", "000000000102" }, Sales().Rows.Cast<DataRow>().Select(r => (string)r["sales_express_number"]).OrderBy(n => n));
            Assert.Equal(new[] { "韵达", "韵达" }, Col(w, "lvFh", 12));
            // Column 1 shows the same print group text for both orders, which were seeded with the
            // default mengdian.
            Assert.Equal(new[] { "打印组1", "打印组1" }, Col(w, "lvFh", 1));
        }

        [Fact]
        public void Lists_for_the_main_account_a_chosen_sub_account_and_a_sub_account_login()
        {
            Db.Exec("insert into opuser(opuser_name) values('sub1')");
            Db.Exec("insert into opuser(opuser_name) values('sub2')");
            Order("C1", "张三", "套餐甲", Today, Sf1, mengdian: "sub1");
            Order("C2", "李四", "套餐甲", Today, Sf2, mengdian: "sub2");
            Order("C3", "王二", "套餐甲", Later, mengdian: "sub1");
            var w = Open();

            // With no sub-account chosen, the main account sees every order due today, whatever
            // its mengdian.
            Ui.Run(() => Ui.Click(w, "btnQuery_Click"));
            Assert.Equal(new[] { "C1", "C2" }, Col(w, "lvFh", 8));
            Assert.Equal(new[] { "打印组1", "打印组1" }, Col(w, "lvFh", 1));
            Assert.Equal(new[] { "C3" }, Col(w, "lvPreFh", 7));

            // Choosing sub2 narrows lvFh to that sub-account's order. lvPreFh then shows only its
            // placeholder row, because C3 belongs to sub1.
            C<ComboBox>(w, "cbSonLoginName").SelectedItem = "sub2";
            Ui.Run(() => Ui.Click(w, "btnQuery_Click"));
            Assert.Equal(new[] { "C2" }, Col(w, "lvFh", 8));
            Assert.Equal(new[] { "无发货数据" }, Col(w, "lvPreFh", 1));

            // recin.config naming the sub-account sub1
            string home = Environment.CurrentDirectory;
            // Copies the config from the current directory into the temp folder, with the login
            // name changed from the company id to sub1.
            File.WriteAllText(Path.Combine(dir, "recin.config"), File.ReadAllText("recin.config").Replace("name=1001", "name=sub1"));
            try
            {
                Environment.CurrentDirectory = dir;
                // The config is loaded while the temp folder is the current directory, so the
                // program now logs in as sub1.
                Program.LoadConfig("recin.config");
                C<ComboBox>(w, "cbSonLoginName").SelectedIndex = 0;
                Ui.Run(() => Ui.Click(w, "btnQuery_Click"));
                // As a sub-account login, only sub1's orders are listed, in both lists.
                Assert.Equal(new[] { "C1" }, Col(w, "lvFh", 8));
                Assert.Equal(new[] { "C3" }, Col(w, "lvPreFh", 7));
            }
            finally
            {
                // Restores the directory and reloads the original config even if an assertion
                // fails, so later tests run as the main account again.
                Environment.CurrentDirectory = home;
                Program.LoadConfig("recin.config");
            }
        }

        [Fact]
        public void Print_labels_for_a_run_of_numbers_and_mark_them_printed()
        {
            // Labels are appended to OutputFile. Deleting the file first means only this run's
            // labels are read.
            File.Delete(LabelManager2.Document.OutputFile);
            Order("C1", "张三", "套餐甲", Today, Sf1);
            Order("C2", "张三", "套餐乙", Today, Sf1);
            Order("C3", "李四", "套餐甲", Today, Sf2);
            Order("C4", "王二", "套餐甲", Today, Sf3);
            var w = Open();
            C<TextBox>(w, "txtFirstExpressNumber").Text = Sf1;
            // A run of 2 starting at Sf1 covers Sf1 and Sf2 but not Sf3.
            C<TextBox>(w, "txtExpressNumber").Text = "2";

            Ui.Run(() => Ui.Click(w, "btnPrintSf_Click"));

            string labels = File.ReadAllText(LabelManager2.Document.OutputFile);
            // Counting the template marker gives two labels, one per number, even though Sf1
            // covers two orders.
            Assert.Equal(2, labels.Split(new[] { "[dzxsf.lab] x1" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("运单号=" + Sf1 + "\r\n", labels.Replace(Environment.NewLine, "\r\n"));
            // The two orders under Sf1 merge their products into one line, in either order.
            Assert.Contains(labels.Split('\n').Select(l => l.Trim()), l => l == "产品=套餐甲，套餐乙" || l == "产品=套餐乙，套餐甲");
            Assert.Contains("运单号=" + Sf2, labels);
            Assert.Contains("寄件公司=瑞信礼品", labels);
            Assert.DoesNotContain(Sf3, labels);
            // C1 to C3 carry the printed numbers and are marked as printed. C4, holding Sf3, stays
            // 0 and is the only order left in lvFh.
            Assert.Equal(new[] { 1, 1, 1, 0 }, Sales().Rows.Cast<DataRow>().Select(r => (int)r["sales_is_print"]));
            Assert.Equal(new[] { "C4" }, Col(w, "lvFh", 8));
        }

        [Fact]
        public void Print_run_is_refused_when_a_number_has_no_order_and_custom_courier_runs_use_its_rule()
        {
            File.Delete(LabelManager2.Document.OutputFile);
            Order("C1", "张三", "套餐甲", Today, Sf1);
            Order("C2", "李四", "套餐甲", Today, Sf3);
            Order("C3", "王二", "套餐甲", Today, "000000000999", "韵达");
            Order("C4", "赵六", "套餐甲", Today, "000000001000", "韵达");
            var w = Open();
            C<TextBox>(w, "txtFirstExpressNumber").Text = Sf1;
            C<TextBox>(w, "txtExpressNumber").Text = "2";

            // Sf2 has no order, so the whole run is refused before any label is written or any
            // order is marked.
            var texts = Ui.Run(() => Ui.Click(w, "btnPrintSf_Click"));
            Assert.Contains("快递单号：" + Sf2 + "不能打印，请确认是否存在该单号。", texts);
            Assert.False(File.Exists(LabelManager2.Document.OutputFile));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sales where sales_is_print=1")));

            C<TextBox>(w, "txtFirstExpressNumber").Text = "";
            // An empty first number is rejected with its own message.
            Assert.Contains("请输入或选择正确的快递单号，本快递单号不能打印！", Ui.Run(() => Ui.Click(w, "btnPrintSf_Click")));

            // rbSt switches to the custom courier's rule, which adds one. A run of 2 from
            // 000000000999 therefore also covers 000000001000, and both print with the dzxst
            // template.
            C<RadioButton>(w, "rbSt").Checked = true;
            C<TextBox>(w, "txtFirstExpressNumber").Text = "000000000999";
            Ui.Run(() => Ui.Click(w, "btnPrintSf_Click"));
            string labels = File.ReadAllText(LabelManager2.Document.OutputFile);
            Assert.Equal(2, labels.Split(new[] { "[dzxst.lab] x1" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(new[] { 0, 0, 1, 1 }, Sales().Rows.Cast<DataRow>().Select(r => (int)r["sales_is_print"]));
        }

        [Fact]
        public void Next_number_rules_group_the_list_and_pass_over_blank_numbers()
        {
            Assert.True(ForDbHelper.IsTrueCrc(Sf2));
            Assert.Equal(ForDbHelper.CalcCrcCode("10000000002"), Sf2);
            // The St rule adds one and pads to twelve digits, so 12345 becomes 000000012346.
            Assert.Equal("000000000124", sf_express.Gen_Next_St_ExpressNumber("000000000123"));
            Assert.Equal("000000012346", sf_express.Gen_Next_St_ExpressNumber("12345"));
            // A number the Sf rule cannot step from gives an empty string.
            Assert.Equal("", sf_express.Gen_Next_Sf_ExpressNumber("12345"));
            // Null, empty, blank and non-digit input all give an empty string from both rules.
            foreach (string blank in new[] { null, "", " ", "ABCDEFGHIJKL" })
            {
                Assert.Equal("", sf_express.Gen_Next_Sf_ExpressNumber(blank));
                Assert.Equal("", sf_express.Gen_Next_St_ExpressNumber(blank));
            }

            Order("C1", "张三", "套餐甲", Today, Sf1);
            Order("C2", "李四", "套餐甲", Today, Sf2);
            Order("C3", "王二", "套餐甲", Today, ForDbHelper.CalcCrcCode("10000000009"));
            Order("C4", "赵六", "套餐甲", Today, " ");
            var w = Open();
            Ui.Run(() => Ui.Click(w, "btnQuery_Click"));
            // Maps each ewm to "group/sequence", taken from columns 1 and 0.
            var groups = C<ListView>(w, "lvFh").Items.Cast<ListViewItem>().ToDictionary(i => i.SubItems[8].Text, i => i.SubItems[1].Text + "/" + i.SubItems[0].Text);
            // C1 and C2 hold consecutive numbers, so they share a group with C2 second (0002).
            // C3's number does not follow Sf2, so it starts another group.
            Assert.Equal(groups["C1"].Split('/')[0], groups["C2"].Split('/')[0]);
            Assert.EndsWith("/0002", groups["C2"]);
            Assert.NotEqual(groups["C2"].Split('/')[0], groups["C3"].Split('/')[0]);
            // C4's blank number is first in its group.
            Assert.EndsWith("/0001", groups["C4"]);
        }

        [Fact]
        public void Todays_printed_waybills_and_their_csv_export()
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Order("C1", "张三", "套餐甲", Today, Sf1, print: 1, printDate: now);
            Order("C2", "李四", "套餐甲", Today, Sf2, print: 1, printDate: DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd 10:00:00"));
            var w = Open();

            Ui.Run(() => Ui.Click(w, "button1_Click"));
            // Only orders printed today are listed, so C2, printed yesterday, is left out.
            Assert.Equal(new[] { Sf1 }, Col(w, "lvPrint", 1));

            string csv = Path.Combine(dir, "printed.csv");
            // The file is filled first to show that the export overwrites it rather than
            // appending.
            File.WriteAllText(csv, "0009,旧单号\r\n", Encoding.Default);
            var texts = Ui.Run(() => Ui.Click(w, "btnTodayPackageData_Click"), null, Ui.FileDialog(csv));
            Assert.Contains("已打印清单数据导出成功！", texts);
            // The export is a header plus one row: sequence 0001, the number, the print date
            // exactly as lvPrint shows it, and the ewm.
            Assert.Equal(new[] { "序号,快递单号,打印日期,券号", "0001," + Sf1 + "," + C<ListView>(w, "lvPrint").Items[0].SubItems[2].Text + ",C1" }, Lines(csv));
        }

        [Fact]
        public void Pending_counts_by_date_and_product_and_their_export()
        {
            Order("C1", "张三", "套餐甲", Today);
            Order("C2", "李四", "套餐甲", Today);
            Order("C3", "王二", "套餐乙", Today);
            Order("C4", "赵六", "套餐甲", Later);
            Order("C5", "孙七", "套餐甲", Today, Sf1, print: 1, printDate: Today);
            var w = Open();

            // Exporting before a query shows a message and writes nothing.
            Assert.Contains("请先查询出要导出的结果", Ui.Run(() => Ui.Click(w, "btnExportAll_Click")));
            Ui.Run(() => Ui.Click(w, "btnQueryAll_Click"));
            var counts = C<ListView>(w, "lvToday").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text).OrderBy(s => s);
            // Orders are counted per pre-ship date and product. C5, which already has a number and
            // is printed, is not counted, giving 2, 1 and 1.
            Assert.Equal(new[] { Later + " 套餐甲 1", Today + " 套餐乙 1", Today + " 套餐甲 2" }.OrderBy(s => s), counts);

            string csv = Path.Combine(dir, "pending.csv");
            File.WriteAllText(csv, "0009,旧日期\r\n", Encoding.Default);
            Assert.Contains("待发货清单报表数据导出成功！", Ui.Run(() => Ui.Click(w, "btnExportAll_Click"), null, Ui.FileDialog(csv)));
            var lines = Lines(csv);
            Assert.Equal("序号,预约发货日期,套餐类型,数量", lines[0]);
            // The export is the header plus the three count rows.
            Assert.Equal(4, lines.Length);
        }

        [Fact]
        public void One_days_printed_orders_export()
        {
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            Order("C1", "张三", "套餐甲", Today, Sf1, print: 1, printDate: yesterday + " 09:00:00");
            Order("C2", "李四", "套餐甲", Today, Sf2, print: 1, printDate: Today + " 09:00:00");
            var w = Open();
            C<DateTimePicker>(w, "dtpDayFrom").Value = DateTime.Today.AddDays(-1);

            string csv = Path.Combine(dir, "day.csv");
            File.WriteAllText(csv, "9,旧省份\r\n", Encoding.Default);
            // Only orders printed on the chosen day are exported.
            Assert.Contains("导出成功！", Ui.Run(() => Ui.Click(w, "btnTodayPackageData_Click_1"), null, Ui.FileDialog(csv)));
            var lines = Lines(csv);
            Assert.Equal(2, lines.Length);
            // The single data row begins with the sequence, province, product, ewm and number.
            Assert.StartsWith("1,江苏,套餐甲,C1," + Sf1 + ",", lines[1]);

            C<DateTimePicker>(w, "dtpDayFrom").Value = DateTime.Today.AddDays(-3);
            // A day with no printed orders shows a message instead of exporting.
            Assert.Contains("您选择的日期，没有发货！", Ui.Run(() => Ui.Click(w, "btnTodayPackageData_Click_1")));
        }

        [Fact]
        public void Orders_by_kind_of_date_and_range_export()
        {
            Order("C1", "张三", "套餐甲", DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"));
            Order("C2", "李四", "套餐甲", Today);
            Order("C3", "王二", "套餐甲", Later);
            var w = Open();
            Assert.Equal(new[] { "导出已打印订单(指定日期)", "导出预约订单(指定日期)", "导出下单详情(指定日期)", "导出已下载的订单(指定日期)" }, C<ComboBox>(w, "cbkindType").Items.Cast<string>());
            // The second kind is chosen with a range from two days back to today, which keeps C1
            // and C2 and leaves out C3, due later.
            C<ComboBox>(w, "cbkindType").SelectedIndex = 1;
            C<DateTimePicker>(w, "dtpDayFrom").Value = DateTime.Today.AddDays(-2);
            C<DateTimePicker>(w, "dtpDayTo").Value = DateTime.Today;

            string csv = Path.Combine(dir, "pre.csv");
            File.WriteAllText(csv, "9,旧套餐,C9\r\n", Encoding.Default);
            Assert.Contains("导出成功！", Ui.Run(() => Ui.Click(w, "btnExportOrder_Click"), null, Ui.FileDialog(csv)));
            var lines = Lines(csv);
            Assert.StartsWith("序号,", lines[0]);
            // Column 2 of each exported row is the ewm.
            Assert.Equal(new[] { "C1", "C2" }, lines.Skip(1).Select(l => l.Split(',')[2]));
        }

        [Fact]
        public void List_menu_frees_a_number_marks_printed_prints_invoices_and_exports_then_imports_numbers()
        {
            Order("C1", "张三", "套餐甲", Today, Sf1);
            Order("C2", "李四", "套餐甲", Today, Sf2);
            Order("C3", "王二", "套餐甲", Today);
            Stock("顺丰", Sf1);
            // The stocked number is marked used so the test can see that freeing it resets the
            // flag.
            Db.Exec("update local_express set local_express_is_used=1");
            var w = Open();
            Ui.Run(() => Ui.Click(w, "btnQuery_Click"));
            var lv = C<ListView>(w, "lvFh");
            Func<string, ListViewItem> item = ewm => lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[8].Text == ewm);

            item("C1").Selected = true;
            // the confirmations are answered with their first button, 是 (under Mono the buttons carry no DialogResult)
            Ui.Run(() => Ui.Click(w, "RemoveExpress_ToolStripMenuItem_Click"));
            // Freeing C1's number writes a single space rather than NULL, and sets the stocked
            // number back to unused.
            Assert.Equal(" ", Db.Scalar("select sales_express_number from sales where sales_orderinfo_ewm='C1'"));
            Assert.Equal(0, Db.Scalar("select local_express_is_used from local_express"));

            // The selection is cleared so that only C2 is marked printed.
            lv.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            item("C2").Selected = true;
            Ui.Run(() => Ui.Click(w, "SetPrint_ToolStripMenuItem_Click"));
            Assert.Equal(1, Db.Scalar("select sales_is_print from sales where sales_orderinfo_ewm='C2'"));
            // C2, now printed, drops out of lvFh.
            Assert.Equal(new[] { "C1", "C3" }, Col(w, "lvFh", 8).OrderBy(s => s));

            item("C1").Selected = true;
            item("C3").Selected = true;
            // the printer stand-in, CUPS's default queue PDF, turns each print job into a new PDF in ~/PDF/
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Func<string[]> pdfs = () => Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf") : new string[0];
            var before = pdfs();
            List<string> shown = null;
            var texts = Ui.Run(() => Ui.Click(w, "fpZzh_Click"), null, f =>
            {
                // The first FpDy window records the ewms it lists, then queues a click on its
                // print button and closes. The system Print dialog that follows is answered with
                // OK.
                if (f is FpDy && shown == null)
                {
                    shown = Ui.Field<ListView>(f, "lvFp").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text).ToList();
                    // BeginInvoke runs the click on the dialog's own message loop. This lets the
                    // print dialog it opens come back through this same callback.
                    f.BeginInvoke((Action)delegate
                    {
                        Ui.Field<Button>(f, "btnPrint").PerformClick();
                        f.Close();
                    });
                    return true;
                }
                if (f.Text != "Print") return false;
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "C1", "C3" }, shown.OrderBy(s => s));
            Assert.Empty(texts);
            // one page an order: wait until the job is written
            int pages = 0;
            // Polls up to 150 times at 200 ms, 30 seconds in all, until the one new PDF holds two
            // pages. A second new file fails the test at once.
            for (int i = 0; i < 150 && pages != 2; i++)
            {
                System.Threading.Thread.Sleep(200);
                var added = pdfs().Except(before).ToList();
                Assert.True(added.Count <= 1);
                // The regex counts /Type /Page objects and skips the /Pages tree node.
                pages = added.Count == 0 ? 0 : System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(added[0], Encoding.ASCII), @"/Type\s*/Page(?!s)").Count;
            }
            Assert.Equal(2, pages);

            string csv = Path.Combine(dir, "orders.csv");
            // a file saved earlier is overwritten, so its rows are not imported again
            File.WriteAllText(csv, "C2,顺丰," + Sf2 + "\r\n", Encoding.Default);
            Assert.Contains("数据保存成功！", Ui.Run(() => Ui.Click(w, "导出选定的订单ToolStripMenuItem_Click"), null, Ui.FileDialog(csv)));
            var lines = Lines(csv);
            // Only the first three fields are compared. The export writes a placeholder where the
            // number is to be filled in.
            Assert.Equal(new[] { "C1,顺丰,填入运单号", "C3,顺丰,填入运单号" }, lines.Select(l => string.Join(",", l.Split(',').Take(3))).OrderBy(s => s));
            // Keeps only C3's line, with Sf3 put in place of the placeholder, so the import
            // touches just that order.
            File.WriteAllLines(csv, lines.Where(l => l.StartsWith("C3,")).Select(l => l.Replace("填入运单号", Sf3)), Encoding.Default);

            Ui.Run(() => Ui.Click(w, "导入快递单号且设置为已打印ToolStripMenuItem_Click"), null, Ui.FileDialog(csv));
            var c3 = Sales("sales_orderinfo_ewm='C3'").Rows[0];
            Assert.Equal(Sf3, c3["sales_express_number"]);
            Assert.Equal(1, c3["sales_is_print"]);
            // C1 is not in the file, so it stays unprinted.
            Assert.Equal(0, Db.Scalar("select sales_is_print from sales where sales_orderinfo_ewm='C1'"));
            // the imported file is closed again: it can be saved over at once
            Assert.Contains("数据保存成功！", Ui.Run(() => Ui.Click(w, "导出选定的订单ToolStripMenuItem_Click"), null, Ui.FileDialog(csv)));
        }

        [Fact]
        public void Delete_an_order_into_delrd_and_open_upload_and_sms_windows()
        {
            Order("C1", "张三", "套餐甲", Today);
            Order("C2", "李四", "套餐甲", Today);
            var w = Open();

            // The busy flag keeps the callback from handling the same dialog a second time.
            bool busy = false;
            var texts = Ui.Run(() => Ui.Click(w, "btnDelOrder_Click"), null, f =>
            {
                if (!(f is DeleteOrderForm) || busy) return false;
                busy = true;
                // run from the dialog's own message loop, so the timer answers the confirmation
                f.BeginInvoke((Action)delegate
                {
                    Ui.Field<TextBox>(f, "txtCardNumber").Text = "C1";
                    Ui.Field<Button>(f, "btnQuery").PerformClick();
                    Ui.Field<Button>(f, "btnDelete").PerformClick();
                    f.Close();
                });
                return true;
            });
            Assert.Contains("订单删除成功！", texts);
            Assert.Equal(new[] { "C2" }, Sales().Rows.Cast<DataRow>().Select(r => (string)r["sales_orderinfo_ewm"]));
            // The deleted order is copied into delrd together with its recipient.
            Assert.Equal("张三", Db.Scalar("select sales_oderinfo_user from delrd where sales_orderinfo_ewm='C1'"));

            var opened = new List<Type>();
            // closes each window once the message boxes its Load shows are answered
            Func<Form, bool> close = f =>
            {
                // While a message box is open the callback returns false. A window is closed only
                // after the messages its Load shows have been answered.
                if (Application.OpenForms.Cast<Form>().Any(m => m.GetType().Name == "MessageBoxForm")) return false;
                opened.Add(f.GetType());
                f.Close();
                return true;
            };
            Ui.Run(() => Ui.Click(w, "btnVerify_Click"), null, close);
            Ui.Run(() => Ui.Click(w, "btnSendSms_Click"), null, close);
            Ui.Run(() => Ui.Click(w, "btnModifyOrderInfo_Click"), null, close);
            // Distinct is used because the callback may record one window more than once.
            Assert.Equal(new[] { typeof(UploadExpressNumberForm), typeof(SendSms), typeof(ModifyForm) }, opened.Distinct());
        }
    }
}
