/*
 * Drives the windows that work on the local database alone: order lookup and its CSV export, card
 * scan lookup, finance totals, product weight, order changes, resend, and the database helper's
 * error reporting. Each test resets the database, seeds rows through SeedOrder or direct inserts,
 * and opens a form directly or through Ui.OpenFromMain. It then invokes private handlers by name
 * through Ui.Click and checks the message texts returned by Ui.Run, list contents and stored rows.
 * Windows with a query thread are awaited by pumping messages until that thread field is no longer
 * alive.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>The jobs that need only the database: order lookup, finance, product weight, order changes.</summary>
    public class DatabaseJobsTests
    {
        /// <summary>
        /// Seeded order dates use this string, so the date filters that default to today find them.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        static void SeedOrder(string guid, string card, string phone, string type, int printed)
        {
            Db.Exec("insert into sales (sales_guid,recin_companyid,sales_orderinfo_ewm,sales_orderinfo_fwm,sales_oderinfo_user,sales_orderinfo_phone,sales_orderinfo_address,sales_orderinfo_type,sales_orderinfo_date,sales_pre_express_date,sales_is_print,sales_d_province,sales_d_city) values (@p0,'1001',@p1,'pwd',@p2,@p3,'addr',@p4,@p5,@p5,@p6,'江苏','苏州')",
                guid, card, "name" + card, phone, type, Today, printed);
        }

        [Fact]
        public void Order_lookup_by_card_phone_and_date_range_with_dealer_filter_then_csv_export()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "13900000001", "A", 0);
            SeedOrder("g2", "1002", "13900000002", "A", 0);
            // A comma inside the address lets the export's quoting be checked.
            Db.Exec("update sales set sales_orderinfo_address='苏州路1号,2室' where sales_guid='g2'");
            // The verify rows tie card 1001 to dealer jxs1 and card 1002 to jxs2; the dealer rows
            // below make both selectable in the filter.
            Db.Exec("insert into verify (verify_barcode,recin_companyid,verify_who_scan,verify_jxs_id,verify_pici,verify_date) values ('1001','1001','jxs1','jxs1','P1',@p0),('1002','1001','jxs2','jxs2','P1',@p0)", Today);
            Db.Exec("insert into zentelix_jxs (jxs_id,recin_companyid,jxs_as_jxs) values ('jxs1','1001',1),('jxs2','1001',1)");
            // Adds orders g3 to g150 with cards 2003 to 2150 and distinct phones, giving 150
            // orders in all.
            for (int i = 3; i <= 150; i++)
            {
                SeedOrder("g" + i, "2" + i.ToString("D3"), "137" + i.ToString("D8"), "B", 0);
            }
            var f = Ui.OpenFromMain<ListInfo>("订单查询");
            var lv = Ui.Field<ListView>(f, "lvInfo");
            // Clicks query, waits for ThreadShowList to end and returns the message texts shown
            // meanwhile.
            Func<string[]> query = () => Ui.Run(() =>
            {
                Ui.Click(f, "btnQuery_Click");
                while (Ui.Field<Thread>(f, "ThreadShowList").IsAlive) { Ui.Pump(50); }
            }).ToArray();

            // 提交日期（默认勾选）为今天、不区分经销商：本公司的全部 150 笔订单，查询线程每笔都改动窗口的列表
            Assert.Equal(new[] { "查询结束！" }, query());
            Assert.Equal(150, lv.Items.Count);

            // Card lookup must narrow the list to a single row, whose sub-item 2 is the recipient.
            Ui.Field<TextBox>(f, "txtCardNumber").Text = "1002";
            Ui.Run(() => Ui.Click(f, "btnQueryAccordCard_Click"));
            Assert.Equal("name1002", lv.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

            Ui.Field<TextBox>(f, "txtPhone").Text = "13900000001";
            Ui.Run(() => Ui.Click(f, "button1_Click"));
            Assert.Equal("name1001", lv.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

            Ui.Field<CheckBox>(f, "cbSelDate").Checked = true;
            // With the date box checked and dealer jxs2 chosen, only order 1002 remains.
            Ui.Field<ComboBox>(f, "cbJxs").Text = "jxs2";
            Assert.Equal(new[] { "查询结束！" }, query());
            Assert.Equal("name1002", lv.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

            string csv = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N") + ".csv");
            // 导出到已有的文件：确认覆盖后只留新的内容，带逗号的地址加引号
            File.WriteAllText(csv, "old\r\n");
            var texts = Ui.Run(() => Ui.Click(f, "btnExport_Click"), null, Ui.FileDialog(csv));
            Assert.Contains("订单报表导出成功！", texts);
            string[] lines = File.ReadAllLines(csv, System.Text.Encoding.Default);
            Assert.Equal(2, lines.Length);
            Assert.Contains("1002", lines[1]);
            // The address that contains a comma is written in quotes, so it stays one CSV field.
            Assert.Contains(",\"苏州路1号,2室\",", lines[1]);
            Ui.CloseAll();
        }

        /// <summary>
        /// With the pre-ship date null, sub-item 14 is empty in card, date-range and phone lookups,
        /// and the change window shows it empty in sub-item 3.
        /// </summary>
        [Fact]
        public void Order_without_pre_ship_date_is_listed_by_card_phone_and_date_range_and_found_for_change()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "13900000001", "A", 0);
            Db.Exec("update sales set sales_pre_express_date=null");
            var f = Ui.OpenFromMain<ListInfo>("订单查询");
            var lv = Ui.Field<ListView>(f, "lvInfo");
            Ui.Field<TextBox>(f, "txtCardNumber").Text = "1001";
            Ui.Run(() => Ui.Click(f, "btnQueryAccordCard_Click"));
            Assert.Equal("", lv.Items.Cast<ListViewItem>().Single().SubItems[14].Text);
            var texts = Ui.Run(() =>
            {
                Ui.Click(f, "btnQuery_Click");
                while (Ui.Field<Thread>(f, "ThreadShowList").IsAlive) { Ui.Pump(50); }
            });
            Assert.Equal(new[] { "查询结束！" }, texts);
            Assert.Equal("", lv.Items.Cast<ListViewItem>().Single().SubItems[14].Text);
            Ui.Field<TextBox>(f, "txtPhone").Text = "13900000001";
            Ui.Run(() => Ui.Click(f, "button1_Click"));
            Assert.Equal("", lv.Items.Cast<ListViewItem>().Single().SubItems[14].Text);
            var m = FindOrder("1001");
            Assert.Equal("", Ui.Field<ListView>(m, "lvFh").Items[0].SubItems[3].Text);
            Ui.CloseAll();
        }

        /// <summary>
        /// 600 orders keep the query thread busy long enough to close the window while it runs. No
        /// message box may appear, and the list holds a partial result of 1 to 599 rows.
        /// </summary>
        [Fact]
        public void Order_lookup_closed_while_querying_stops_its_thread_and_the_program_goes_on()
        {
            Db.Reset();
            for (int i = 0; i < 600; i++)
            {
                SeedOrder("g" + i, "3" + i.ToString("D3"), "13700000000", "A", 0);
            }
            var f = Ui.OpenFromMain<ListInfo>("订单查询");
            Assert.Empty(Ui.CloseWhileRunning(f, "btnQuery_Click", "ThreadShowList", 300));
            Assert.True(f.IsDisposed);
            Assert.InRange(Ui.Field<ListView>(f, "lvInfo").Items.Count, 1, 599);
            Ui.CloseAll();
        }

        [Fact]
        public void Card_scan_lookup_by_card_and_by_batch()
        {
            Db.Reset();
            // C1 and C2 belong to batch P9 and C3 to P8, so card lookup finds one row and batch
            // lookup finds two.
            Db.Exec("insert into verify (verify_barcode,recin_companyid,verify_pici,verify_date,verify_action_status) values ('C1','1001','P9',@p0,1),('C2','1001','P9',@p0,0),('C3','1001','P8',@p0,0)", Today);
            var f = new ListInfo();
            f.Show();
            var lv = Ui.Field<ListView>(f, "lvVerfiyList");
            Ui.Field<TextBox>(f, "txtVerfiyCardNumber").Text = "C3";
            Ui.Run(() => Ui.Click(f, "btnVerifyCardNumber_Click"));
            Assert.Single(lv.Items);
            Ui.Field<TextBox>(f, "txtVerifyPici").Text = "P9";
            Ui.Run(() => Ui.Click(f, "btnQPici_Click"));
            Assert.Equal(2, lv.Items.Count);
            f.Close();
        }

        /// <summary>
        /// Printed orders of types A, A and B at prices 50 and 80 give 50+50+80 = 180. Changing the
        /// first row's price to 60 gives 60+60+80 = 200.
        /// </summary>
        [Fact]
        public void Finance_totals_per_product_type_follow_a_price_changed_in_the_dialog()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "1", "A", 1);
            SeedOrder("g2", "1002", "2", "A", 1);
            SeedOrder("g3", "1003", "3", "B", 1);
            Db.Exec("insert into zentelix_quan (quan_type,quan_price,recin_companyid) values ('A',50,'1001'),('B',80,'1001')");
            var f = new caiwu();
            Ui.Run(() => f.Show());
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            Assert.Equal("总价格：180", Ui.Field<Label>(f, "lbTotalPrice").Text);

            var lvLq = Ui.Field<ListView>(f, "lvLq");
            lvLq.Items[0].Selected = true;
            // The callback fills in only the price dialog and returns false for any other form.
            Ui.Run(() => Ui.Click(f, "ModifyRd_Click"), null, d =>
            {
                var dlg = d as ModifyPrice;
                if (dlg == null) return false;
                dlg.txtNewPrice.Text = "60";
                ((Button)dlg.AcceptButton).PerformClick();
                return true;
            });
            Assert.Equal("总价格：200", Ui.Field<Label>(f, "lbTotalPrice").Text);

            // A later query without orders counts none of them.
            Ui.Field<CheckBox>(f, "cbUseDate").Checked = true;
            Ui.Field<DateTimePicker>(f, "dtpFrom").Value = new DateTime(2000, 1, 1);
            Ui.Field<DateTimePicker>(f, "dtpTo").Value = new DateTime(2000, 1, 2);
            Assert.Equal(new[] { "没有对应数据！" }, Ui.Run(() => Ui.Click(f, "btnQuery_Click")));
            Assert.Equal("总价格：0", Ui.Field<Label>(f, "lbTotalPrice").Text);
            f.Close();
        }

        [Fact]
        public void Main_window_sets_the_weight_of_the_chosen_product_type()
        {
            Db.Reset();
            Db.Exec("insert into zentelix_quan (quan_type,quan_price,recin_companyid) values ('A',50,'1001')");
            var main = new MainForm();
            main.Show();
            Ui.Field<ComboBox>(main, "cbQuanType").SelectedIndex = 0;
            // The button is found among the first control of the main window by its caption.
            Ui.Run(() => main.Controls[0].Controls.OfType<Button>().Single(b => b.Text == "产品重量").PerformClick());
            var f = Application.OpenForms.OfType<product_weight>().Last();
            Ui.Field<TextBox>(f, "txtWeight").Text = "1.5";
            var texts = Ui.Run(() => Ui.Click(f, "btnOK_Click"));
            Assert.Equal(new[] { "重量修改成功！" }, texts);
            // The weight typed as "1.5" is stored as the number 1.5.
            Assert.Equal(1.5, Convert.ToDouble(Db.Scalar("select quan_product_weight from zentelix_quan")));
            Ui.CloseAll();
        }

        /// <summary>
        /// Opens the change window, queries one card, selects its first row and calls the row click
        /// so later buttons act on that order; it throws when the query finds no rows.
        /// </summary>
        static ModifyForm FindOrder(string card)
        {
            var f = new ModifyForm();
            f.Show();
            Ui.Field<TextBox>(f, "txtQueryCardNumber").Text = card;
            Ui.Run(() => Ui.Click(f, "btnQuery_Click"));
            var lv = Ui.Field<ListView>(f, "lvFh");
            lv.Items[0].Selected = true;
            Ui.Click(f, "lvFh_Click");
            return f;
        }

        /// <summary>
        /// The order has a waybill attached (sales_is_add_express=1); moving the date with
        /// cbRemoveExpress checked must clear that flag. Yes answers the confirmation.
        /// </summary>
        [Fact]
        public void Order_changes_pre_ship_date_with_freed_waybill_and_recipient()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "1", "A", 0);
            Db.Exec("update sales set sales_is_add_express=1,sales_express_company='顺丰' where sales_guid='g1'");
            var f = FindOrder("1001");
            Ui.Field<DateTimePicker>(f, "dateTimePicker1").Value = DateTime.Today.AddDays(3);
            Ui.Field<CheckBox>(f, "cbRemoveExpress").Checked = true;
            var texts = Ui.Run(() => Ui.Click(f, "btnModifyPreDate_Click"), DialogResult.Yes);
            Assert.Equal("更新成功！", texts.Last());
            var row = Db.Query("select * from sales where sales_guid='g1'").Rows[0];
            Assert.Equal(DateTime.Today.AddDays(3), (DateTime)row["sales_pre_express_date"]);
            Assert.Equal(0, row["sales_is_add_express"]);

            Ui.Field<TextBox>(f, "txtProvince").Text = "浙江";
            Ui.Field<TextBox>(f, "txtCity").Text = "杭州";
            Ui.Field<TextBox>(f, "new_txtsales_oderinfo_user").Text = "新人";
            Ui.Field<TextBox>(f, "new_txtsales_orderinfo_phone").Text = "13800000000";
            Ui.Field<TextBox>(f, "new_txtsales_orderinfo_address").Text = "新地址";
            texts = Ui.Run(() => Ui.Click(f, "btnModifyOrderPeople_Click"));
            Assert.Equal(new[] { "更新新发货信息成功，谢谢！" }, texts);
            row = Db.Query("select * from sales where sales_guid='g1'").Rows[0];
            Assert.Equal("新人", row["sales_oderinfo_user"]);
            Assert.Equal("杭州", row["sales_d_city"]);
            f.Close();
        }

        /// <summary>
        /// A printed order refuses both the date change and the recipient change, and its pre-ship
        /// date stays today.
        /// </summary>
        [Fact]
        public void Shipped_order_keeps_its_pre_ship_date_and_recipient()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "1", "A", 1);
            var f = FindOrder("1001");
            var texts = Ui.Run(() => Ui.Click(f, "btnModifyPreDate_Click"));
            Assert.Equal(new[] { "请先选择需要修改的订单数据，谢谢！" }, texts);
            texts = Ui.Run(() => Ui.Click(f, "btnModifyOrderPeople_Click"));
            Assert.Equal(new[] { "无法修改本订单，可能已经发货！或者请先选择需要修改的订单，谢谢！" }, texts);
            Assert.Equal(1, Db.Query("select * from sales where sales_pre_express_date=@p0", Today).Rows.Count);
            f.Close();
        }

        [Fact]
        public void Recipient_change_goes_only_to_the_clicked_order_that_can_be_changed()
        {
            // The form is opened before the reset, and its list is filled by the queries below.
            var f = Ui.OpenFromMain<ModifyForm>("修改订单");
            var lv = Ui.Field<ListView>(f, "lvFh");
            Db.Reset();
            SeedOrder("g1", "1001", "1", "A", 0);
            SeedOrder("g2", "1001", "2", "A", 1);
            SeedOrder("g3", "1002", "3", "A", 1);
            SeedOrder("g4", "1002", "4", "A", 0);
            Action<string> query = card =>
            {
                Ui.Field<TextBox>(f, "txtQueryCardNumber").Text = card;
                Ui.Click(f, "btnQuery_Click");
            };
            Action<string> click = guid =>
            {
                // Selects only the row whose sub-item 12 equals the guid, then fires the row
                // click.
                foreach (ListViewItem item in lv.Items) { item.Selected = item.SubItems[12].Text == guid; }
                Ui.Click(f, "lvFh_Click");
            };
            Ui.Field<TextBox>(f, "txtProvince").Text = "浙江";
            Ui.Field<TextBox>(f, "txtCity").Text = "杭州";
            Ui.Field<TextBox>(f, "new_txtsales_oderinfo_user").Text = "新人";
            Ui.Field<TextBox>(f, "new_txtsales_orderinfo_phone").Text = "13800000000";
            Ui.Field<TextBox>(f, "new_txtsales_orderinfo_address").Text = "新地址";
            const string refused = "无法修改本订单，可能已经发货！或者请先选择需要修改的订单，谢谢！";

            // No row clicked yet; then an editable row clicked and a shipped one after it.
            query("1002");
            Assert.Equal(new[] { refused }, Ui.Run(() => Ui.Click(f, "btnModifyOrderPeople_Click")));
            // Clicking editable g4 and then shipped g3 leaves g3 as the clicked order, so the
            // change is refused and both 1002 rows keep their recipient.
            click("g4");
            click("g3");
            Assert.Equal(new[] { refused }, Ui.Run(() => Ui.Click(f, "btnModifyOrderPeople_Click")));
            Assert.Equal(new object[] { "name1002", "name1002" }, Db.Query("select sales_oderinfo_user from sales where sales_orderinfo_ewm='1002'").Rows.Cast<System.Data.DataRow>().Select(r => r[0]).ToArray());

            // The editable order is changed although the query's last row is shipped.
            query("1001");
            // g1 is clicked while shipped g2 is also listed; only g1 changes.
            click("g1");
            Assert.Equal(new[] { "更新新发货信息成功，谢谢！" }, Ui.Run(() => Ui.Click(f, "btnModifyOrderPeople_Click")));
            Assert.Equal("新人", Db.Scalar("select sales_oderinfo_user from sales where sales_guid='g1'"));
            Assert.Equal("name1001", Db.Scalar("select sales_oderinfo_user from sales where sales_guid='g2'"));
            Ui.CloseAll();
        }

        /// <summary>
        /// Resending a printed order adds a row marked sales_is_resend=1 with the same card and
        /// recipient, the product type picked in the dialog, unprinted and due today.
        /// </summary>
        [Fact]
        public void Resend_records_a_new_due_order_for_the_same_card_and_recipient()
        {
            Db.Reset();
            SeedOrder("g1", "1001", "139", "A", 1);
            Db.Exec("insert into zentelix_quan (quan_type,quan_price,recin_companyid) values ('B',80,'1001')");
            var f = FindOrder("1001");
            var texts = Ui.Run(() => Ui.Click(f, "ReSendProduct_Click"), null, d =>
            {
                var dlg = d as ReSendProduct;
                if (dlg == null) return false;
                var cb = Ui.Field<ComboBox>(dlg, "cbProduct");
                // Index 0 is B, the only product type seeded.
                cb.SelectedIndex = 0;
                Ui.Click(dlg, "btnOK_Click");
                return true;
            });
            Assert.Equal(new[] { "补发订单成功！" }, texts);
            var row = Db.Query("select * from sales where sales_is_resend=1").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("1001", row["sales_orderinfo_ewm"]);
            Assert.Equal("name1001", row["sales_oderinfo_user"]);
            Assert.Equal("B", row["sales_resend_product"]);
            Assert.Equal(0, row["sales_is_print"]);
            Assert.Equal(DateTime.Today, (DateTime)row["sales_pre_express_date"]);
            f.Close();
        }

        [Fact]
        public void Database_errors_reach_the_caller()
        {
            // Ui.Init runs before the helper is called directly.
            Ui.Init();
            // A failing statement returns false, and DB_ERROR carries the database message that
            // names the table.
            Assert.False(ForDbHelper.ExecSqlCmd("update no_such_table set a=1"));
            Assert.Contains("no_such_table", ForDbHelper.DB_ERROR);

            // 主窗口取得待分配运单号的订单后，别处改了其中一单：保存失败要交给调用者，不能当作已保存
            Db.Reset();
            SeedOrder("g1", "1001", "13900000001", "A", 0);
            using (var main = new MainForm())
            {
                // FillNeedSendSales is private, so it is invoked by reflection; it returns 1 and
                // fills NeedSend_Sales_DS with the one unshipped order.
                Assert.Equal(1, (int)typeof(MainForm).GetMethod("FillNeedSendSales", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, null));
            }
            // Changing the row behind the loaded data makes the adapter's update match no row.
            Db.Exec("update sales set sales_orderinfo_phone='13900000009' where sales_guid='g1'");
            ForDbHelper.NeedSend_Sales_DS.Tables["sales"].Rows[0]["sales_express_number"] = "SF1";
            // Cleared so that the NotNull below proves this update set it.
            ForDbHelper.DB_ERROR = null;
            // DataAdapter raises DBConcurrencyException when an update affects no rows; the helper
            // must let it reach the caller.
            Assert.Throws<System.Data.DBConcurrencyException>(() => ForDbHelper.UpdateSales());
            Assert.NotNull(ForDbHelper.DB_ERROR);
            // The waybill number was not stored.
            Assert.Null(Db.Scalar("select sales_express_number from sales where sales_guid='g1'") as string);
        }
    }
}
