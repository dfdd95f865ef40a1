/*
 * Exercises two windows whose changes depend on a platform web-service reply: ModifyFhd edits a
 * shipping point's name, delivery provinces and no-surcharge provinces, and ModifyForm cancels an
 * order. Each test reseeds the database, drives the window through Ui, and checks the message
 * texts, the local tables and the last matching call in the platform log on port 18081. The
 * unreachable-platform test points the service URL setting elsewhere and restores it in finally,
 * which lets it show the local rows unchanged after the call fails.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>Jobs that tell the platform first and change the local rows after it accepts: edit a shipping point, cancel an order.</summary>
    public class ModifyTests
    {
        /// <summary>
        /// Downloads the platform's whole decoded call log. Tests take the last line for a method
        /// name, which is the call their own click made.
        /// </summary>
        static string PlatformLog()
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                return wc.DownloadString("http://127.0.0.1:18081/control/log");
            }
        }

        static string[] Column(string sql, params object[] args)
        {
            // Returns the first column of every row as sorted text, so province sets compare
            // regardless of row order.
            return Db.Query(sql, args).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).OrderBy(s => s).ToArray();
        }

        static void SeedShippingPoint()
        {
            Db.Reset();
            // Shipping point fhd001 belongs to company 1001; its provinces are kept in the two
            // tables below.
            Db.Exec("insert into zentelix_jxs(jxs_id,recin_companyid,jxs_pwd,jxs_companyname,jxs_name,jxs_phone,jxs_address,jxs_type,jxs_max_send_packages,jxs_belong_province,jxs_belong_city,jxs_sf_peopele,jxs_payzone) "
                + "values('fhd001','1001','pwd001','北京发货中心有限公司','张三','01088886666','北京市朝阳区建国路1号',1,100,'北京','北京','李四','010')");
            // 北京 and 河北 are assigned to fhd001, while 广东 and 湖南 are free, so the edit has
            // provinces to add.
            Db.Exec("insert into tm_base_filter_city(province,city_name,is_add_jxs,which_jxs) values('北京','北京',1,'fhd001'),('河北','石家庄',1,'fhd001'),('广东','广州',0,''),('湖南','长沙',0,'')");
            // fhd001 starts with 北京 as its only no-surcharge province.
            Db.Exec("insert into noplanezone(noplane_province,belong_jxs) values('北京','fhd001')");
        }

        /// <summary>Opens ModifyFhd, picks the shipping point and edits it: a new name, zones 北京+广东 (河北 removed), no-surcharge 北京+湖南.</summary>
        static ModifyFhd EditShippingPoint()
        {
            var f = Ui.OpenFromMain<ModifyFhd>("修改发货点");
            Ui.Field<ListView>(f, "lvFhd").Items[0].Selected = true;
            // Running lvFhd_Click on the selected row loads the point into the edit boxes, as the
            // id check below confirms.
            Ui.Click(f, "lvFhd_Click");
            Assert.Equal("fhd001", Ui.Field<TextBox>(f, "txtFhdId").Text);
            Ui.Field<TextBox>(f, "txt_companyinfo_name").Text = "北京新发货中心有限公司";
            var zones = Ui.Field<ListBox>(f, "lbFhZone");
            zones.SelectedItem = "河北";
            // Removing a zone by double-click asks for confirmation, answered Yes here.
            Ui.Run(() => Ui.Click(f, "lbFhZone_DoubleClick"), DialogResult.Yes);
            Ui.Field<ComboBox>(f, "cbFhZone").SelectedItem = "广东";
            Ui.Click(f, "btnAddFhZone_Click");
            Ui.Field<ComboBox>(f, "cbNoNeedOilZone").SelectedItem = "湖南";
            Ui.Click(f, "btnAddZone_Click");
            return f;
        }

        [Fact]
        public void Edit_shipping_point_rewrites_the_dealer_its_no_surcharge_and_zone_provinces_after_the_platform_accepts()
        {
            SeedShippingPoint();
            var f = EditShippingPoint();
            // Yes answers the confirmation; texts holds the question and then the success message.
            var texts = Ui.Run(() => Ui.Click(f, "btnModify_Click"), DialogResult.Yes);

            Assert.Equal(new[] { "您确定要修改信息吗？", "您好，修改成功！" }, texts);
            Assert.Equal("北京新发货中心有限公司", Db.Scalar("select jxs_companyname from zentelix_jxs where jxs_id='fhd001'"));
            // Locally the no-surcharge provinces become 北京 and 湖南, and the zones become 北京 and 广东.
            Assert.Equal(new[] { "北京", "湖南" }, Column("select noplane_province from noplanezone where belong_jxs='fhd001'"));
            Assert.Equal(new[] { "北京", "广东" }, Column("select province from tm_base_filter_city where is_add_jxs=1 and which_jxs='fhd001'"));
            // 河北 is released, its is_add_jxs back at 0.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select is_add_jxs from tm_base_filter_city where province='河北'")));
            // The last V55 call carries the new values. Province lists are comma-joined with a
            // trailing comma, so they read 北京,广东, and 北京,湖南,.
            string call = PlatformLog().Split('\n').Last(l => l.Contains("\"method\":\"V55\""));
            Assert.Contains("\"jxs_id\":\"fhd001\"", call);
            Assert.Contains("\"company_name\":\"北京新发货中心有限公司\"", call);
            Assert.Contains("\"fh_zones\":\"北京,广东,\"", call);
            Assert.Contains("\"no_oil_fee_zones\":\"北京,湖南,\"", call);
            Ui.CloseAll();
        }

        [Fact]
        public void Edit_shipping_point_that_takes_the_last_free_no_surcharge_province_refreshes_and_opens_again()
        {
            SeedShippingPoint();
            // fhd002 holds 河北 and 广东, so once this edit takes 湖南, no province is left free for
            // no-surcharge.
            Db.Exec("insert into noplanezone(noplane_province,belong_jxs) values('河北','fhd002'),('广东','fhd002')");
            var f = EditShippingPoint();
            var texts = Ui.Run(() => Ui.Click(f, "btnModify_Click"), DialogResult.Yes);

            Assert.Equal(new[] { "您确定要修改信息吗？", "您好，修改成功！" }, texts);
            // The combo box is refilled after saving, so it is empty at once.
            Assert.Empty(Ui.Field<ComboBox>(f, "cbNoNeedOilZone").Items);
            Ui.CloseAll();
            // A freshly opened window lists none either, so the empty list comes from the saved
            // tables.
            Assert.Empty(Ui.Field<ComboBox>(Ui.OpenFromMain<ModifyFhd>("修改发货点"), "cbNoNeedOilZone").Items);
            Ui.CloseAll();
        }

        [Fact]
        public void Edit_shipping_point_changes_nothing_locally_when_the_platform_cannot_be_reached()
        {
            SeedShippingPoint();
            var f = EditShippingPoint();
            // Reads Properties.Settings.Default through reflection to change the web-service URL
            // for this test only.
            var settings = (System.Configuration.SettingsBase)typeof(Program).Assembly.GetType("dranevan.Properties.Settings").GetProperty("Default").GetValue(null);
            object url = settings["dranevan_zentelix_mfc"];
            // No service answers at this local address, so the call fails.
            settings["dranevan_zentelix_mfc"] = "http://127.0.0.1:9/mfc.asmx";
            try
            {
                var texts = Ui.Run(() => Ui.Click(f, "btnModify_Click"), DialogResult.Yes);
                // Three texts appear: the confirmation, an error detail and then the failure
                // message.
                Assert.Equal(3, texts.Count);
                Assert.StartsWith("错误详情：", texts[1]);
                Assert.Equal("发货点修改失败，请检查网络是否畅通！", texts[2]);
            }
            finally
            {
                // Restored in finally so that later tests reach the platform again even if an
                // assertion fails.
                settings["dranevan_zentelix_mfc"] = url;
            }
            Assert.Equal("北京发货中心有限公司", Db.Scalar("select jxs_companyname from zentelix_jxs where jxs_id='fhd001'"));
            Assert.Equal(new[] { "北京" }, Column("select noplane_province from noplanezone where belong_jxs='fhd001'"));
            // This query has no is_add_jxs condition, yet only the seeded 北京 and 河北 point at
            // fhd001.
            Assert.Equal(new[] { "北京", "河北" }, Column("select province from tm_base_filter_city where which_jxs='fhd001'"));
            Ui.CloseAll();
        }

        static void SeedOrder(string card, int printed)
        {
            Db.Reset();
            // printed goes into sales_is_print, which decides whether cancelling is allowed. The
            // card is the order's ewm, and the guid is g- plus the card.
            Db.Exec("insert into sales(sales_guid,recin_companyid,sales_orderinfo_ewm,sales_orderinfo_fwm,sales_orderinfo_date,sales_pre_express_date,sales_oderinfo_user,sales_orderinfo_phone,sales_orderinfo_address,sales_is_print) "
                + "values(@p0,'1001',@p1,'123456',@p2,@p2,'王五','13800138000','湖南省长沙市岳麓区1号',@p3)", "g-" + card, card, DateTime.Now.ToString("yyyy-MM-dd"), printed);
            // The card starts at verify status 3; a successful cancel sets it to 1.
            Db.Exec("insert into verify(verify_barcode,recin_companyid,verify_pici,verify_action_status) values(@p0,'1001','P1',3)", card);
        }

        /// <summary>Opens ModifyForm from the main window, finds the card's order and runs the list menu's "消除此订单".</summary>
        static System.Collections.Generic.List<string> CancelOrder(string card)
        {
            var f = Ui.OpenFromMain<ModifyForm>("修改订单");
            Ui.Field<TextBox>(f, "txtQueryCardNumber").Text = card;
            Ui.Click(f, "btnQuery_Click");
            Ui.Field<ListView>(f, "lvFh").Items[0].Selected = true;
            // Returns the messages shown while the selected row's ReOrder menu item runs.
            return Ui.Run(() => Ui.Field<ToolStripMenuItem>(f, "ReOrder").PerformClick());
        }

        [Fact]
        public void Cancel_order_deletes_the_order_and_sets_the_card_back_to_1_after_the_platform_accepts()
        {
            SeedOrder("K100", 0);
            var texts = CancelOrder("K100");

            // The second message shows that the refreshed query no longer finds the order.
            Assert.Equal(new[] { "您好，消单成功", "没有对应的订单信息，请检查您输入的条件是否正确，谢谢！" }, texts);
            Assert.Null(Db.Scalar("select sales_guid from sales where sales_orderinfo_ewm='K100'"));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select verify_action_status from verify where verify_barcode='K100'")));
            // The last V20 call names the cancelled card.
            Assert.Contains("\"card\":\"K100\"", PlatformLog().Split('\n').Last(l => l.Contains("\"method\":\"V20\"")));
            Ui.CloseAll();
        }

        [Fact]
        public void Cancel_order_is_refused_for_a_shipped_order_without_asking_the_platform()
        {
            SeedOrder("K200", 1);
            var texts = CancelOrder("K200");

            // A printed order is refused before any platform call, so both rows keep their values
            // and no call names the card.
            Assert.Equal(new[] { "对不起，本订单已经发货，无法消单！" }, texts);
            Assert.NotNull(Db.Scalar("select sales_guid from sales where sales_orderinfo_ewm='K200'"));
            Assert.Equal(3, Convert.ToInt32(Db.Scalar("select verify_action_status from verify where verify_barcode='K200'")));
            Assert.DoesNotContain("\"card\":\"K200\"", PlatformLog());
            Ui.CloseAll();
        }
    }
}
