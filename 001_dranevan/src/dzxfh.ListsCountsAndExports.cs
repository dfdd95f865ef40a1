/*
 * Builds the shipping screens of the form from the sales table: lists of unprinted orders that are
 * due, lists of orders booked for later dates, a count of pending orders per booked date and
 * package type, and CSV exports. Each list method composes an SQL string whose date values sit
 * between # signs, runs it through ForDbHelper.getDataSet, and fills a ListView row by row through
 * fill helpers. The fields index and UnPackageCount number those rows, so every method resets them
 * before it fills its list. The allocate button runs the number-assignment steps first and then
 * refreshes both order lists in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Management;

namespace dranevan
{
    public partial class dzxfh : Form
    {
        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in the SQL strings below,
        /// for example O'Neil becomes O''Neil; null becomes an empty string, so the filter then
        /// matches only empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists unprinted orders for the configured express company whose booked date is earlier
        /// than the date GetTomorrow returns, and splits them into print groups of consecutive
        /// express numbers.
        /// </summary>
        private void showListSt()
        {
            string sql = "";
            string username = "";
            // Which rows are visible depends on the name read from recin.config: a name other than
            // the admin name sees only its own store's rows, and the admin sees all rows unless a
            // sub-account is picked in cbSonLoginName.
            if (OpIni.readIni("recin.config", "name", "name", ref username))
            {
                if (username != config_login.admin_login_name)
                {
                    sql = string.Format("select * from sales where sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# and sales_which_mengdian_print='{2}' order by sales_express_pici_date,sales_express_number", EscapeSql(ForDbHelper.getDefineExpress()), GetTomorrow(), EscapeSql(config_login.general_login_name));
                }
                else
                {
                    // While the combo box still shows its prompt text, no sub-account is chosen
                    // and no store filter is added.
                    if (cbSonLoginName.Text == "选择子账号")
                    {
                        sql = string.Format("select * from sales where sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# order by sales_express_pici_date,sales_express_number", EscapeSql(ForDbHelper.getDefineExpress()), GetTomorrow());
                    }
                    else
                    {
                        sql = string.Format("select * from sales where sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# and sales_which_mengdian_print='{2}' order by sales_express_pici_date,sales_express_number", EscapeSql(ForDbHelper.getDefineExpress()), GetTomorrow(), EscapeSql(cbSonLoginName.Text));
                    }
                }
            }
            // Sorting by batch date and then by express number puts numbers that follow each other
            // next to each other, and the grouping loop below relies on that.
            DataSet ds = ForDbHelper.getDataSet(sql);
            lvFh.Items.Clear();
            // The list is cleared before this check, so an empty result leaves it empty and only
            // the message box is shown.
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                int group = 1;
                // index is a shared field that numbers rows within a group; it is reset here
                // because showUnFh and earlier calls also change it.
                index = 0;
                string groupName;
                // The first row always opens print group 1 and is added before the loop, so the
                // loop starts at row 1.
                string currentExpress = ds.Tables[0].Rows[0]["sales_express_number"].ToString();  //首单
                groupName = string.Format("打印组{0}", group);
                string nextExpress;

                fillForShow((++index).ToString("D4"), groupName, ds.Tables[0].Rows[0]["sales_express_number"].ToString(), ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[0]["sales_pre_express_date"].ToString(), ForDbHelper.getDefineExpress());
                // Each row stays in the current group only if its number is exactly the one
                // sf_express.Gen_Next_St_ExpressNumber gives for the row before it. For example,
                // rows A, next(A) and X yield group 1 with 0001 and 0002, then group 2 with 0001.
                for (int i = 1; i < ds.Tables[0].Rows.Count; i++)
                {
                    nextExpress = ds.Tables[0].Rows[i]["sales_express_number"].ToString();
                    if (nextExpress == sf_express.Gen_Next_St_ExpressNumber(currentExpress))
                    {
                        groupName = string.Format("打印组{0}", group);

                        fillForShow((++index).ToString("D4"), groupName, ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ForDbHelper.getDefineExpress());
                    }
                    else
                    {
                        // A break in the sequence starts a new group and restarts numbering, so
                        // the first row of every group is shown as 0001.
                        group++;
                        groupName = string.Format("打印组{0}", group);
                        index = 0;
                        fillForShow((++index).ToString("D4"), groupName, ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ForDbHelper.getDefineExpress());
                    }
                    // The comparison always uses the row just handled, whether or not it started a
                    // new group.
                    currentExpress = nextExpress;
                    nextExpress = "";
                }
            }
            else
            {
                MessageBox.Show("无可打印数据");
            }
        }

        /// <summary>
        /// Opens the express-kind dialog and, after OK, assigns numbers and refreshes the lists for
        /// the kind stored in ForSetting.which_kind_of_express.
        /// </summary>
        private void btnFpExpress_Click(object sender, EventArgs e)
        {
            expresskind dlg = new expresskind();
            DialogResult result = dlg.ShowDialog();
            // Closing the dialog with any result other than OK stops here, and no number
            // assignment runs.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                MessageBox.Show("未分配快递单号。");
                return;
            }

            // Kind 0 uses the Sf steps and showList, and kind 1 uses the St steps and showListSt.
            // In both cases the duplicate step runs before the assignment step, and showUnFh runs
            // last. Kind 2 does nothing, and any other value shows the same message as a cancelled
            // dialog.
            switch (ForSetting.which_kind_of_express)
            {
                case 0:
                    FitRepeatSf();
                    FitSf();
                    showList();
                    showUnFh();
                    break;
                case 1:
                    FitRepeatSt();
                    FitSt();
                    showListSt();
                    showUnFh();
                    break;
                case 2:
                    break;
                default:
                    MessageBox.Show("未分配快递单号。");
                    break;
            }
        }

        /// <summary>
        /// Lists unprinted orders whose booked date is on or after the date GetTomorrow returns,
        /// which is the complement of the date filter in showListSt. The same login and sub-account
        /// rules choose the store filter.
        /// </summary>
        private void showUnFh()
        {
            string sql = "";
            string username = "";
            if (OpIni.readIni("recin.config", "name", "name", ref username))
            {
                if (username != config_login.admin_login_name)
                {
                    sql = string.Format("select * from sales where sales_pre_express_date>=#{0}# and sales_is_print=0 and sales_which_mengdian_print='{1}' order by sales_express_pici_date", GetTomorrow(), EscapeSql(config_login.general_login_name));
                }
                else
                {
                    if (cbSonLoginName.Text == "选择子账号")
                    {
                        sql = string.Format("select * from sales where sales_pre_express_date>=#{0}# and sales_is_print=0 order by sales_express_pici_date", GetTomorrow());
                    }
                    else
                    {
                        sql = string.Format("select * from sales where sales_pre_express_date>=#{0}# and sales_is_print=0 and sales_which_mengdian_print='{1}' order by sales_express_pici_date", GetTomorrow(), EscapeSql(cbSonLoginName.Text));
                    }
                }
            }

            DataSet ds = ForDbHelper.getDataSet(sql);
            // Rows are numbered 0001 upward across the whole list here, with no grouping.
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                lvPreFh.Items.Clear();
                index = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    fillForUnFh((++index).ToString("D4"), ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString());
                }
            }
            else
            {
                // With no rows, one placeholder row is shown, with an empty number, the
                // no-shipment text and the current date, so the list is never left blank.
                lvPreFh.Items.Clear();
                index = 0;
                fillForUnFh("", "无发货数据", "", "", "", "", "", "", "", "", DateTime.Now.ToString(ForSetting.datefmt));
            }

        }
        //修改订单
        private void btnModifyOrderInfo_Click(object sender, EventArgs e)
        {
            ModifyForm ff = new ModifyForm();
            ff.ShowDialog();
        }

        //删除订单按钮事件
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            DeleteOrderForm df = new DeleteOrderForm();
            df.ShowDialog();
        }

        //发送短信按钮事件
        private void btnSendSms_Click(object sender, EventArgs e)
        {
            SendSms f = new SendSms();
            f.ShowDialog();
        }

        //快递待发货今日数据统计
        private void fillUnPackageData(string date, string producttype, string count)
        {
            ListViewItem lv;
            // UnPackageCount is only incremented here, so callers must reset it to 0 before
            // filling lvToday.
            lv = new ListViewItem(new string[] { (++UnPackageCount).ToString("D4"), date, producttype, count });
            lvToday.Items.Add(lv);
        }
        /// <summary>
        /// Counts unprinted orders for each pair of booked date and package type, and shows only
        /// the pairs that have at least one order.
        /// </summary>
        private void QueryUnPackageDate()
        {
            //查询快递待发货今日数据统计
            List<string> dateList = new List<string>();
            List<string> typeList = new List<string>();
            Dictionary<string, string> countByDateAndType = new Dictionary<string, string>();

            // The first two queries collect the distinct booked dates and the distinct types among
            // unprinted orders.
            string sql = string.Format("select distinct sales_pre_express_date from sales where sales_is_print=0");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Dates are reformatted with ForSetting.datefmt because they are put back into
                    // a #...# literal in the count query below.
                    dateList.Add(Convert.ToDateTime(ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString()).ToString(ForSetting.datefmt));
                }
            }

            sql = string.Format("select distinct sales_orderinfo_type from sales where sales_is_print=0");
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    typeList.Add(ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString());
                }
            }

            // One query runs for every date and type pair, so 3 dates and 2 types cost 6 queries.
            // Pairs with no rows get no entry.
            for (int i = 0; i < dateList.Count; i++)
            {
                for (int j = 0; j < typeList.Count; j++)
                {
                    sql = string.Format("select sales_guid from sales where sales_pre_express_date=#{0}# and sales_orderinfo_type='{1}' and sales_is_print=0", dateList[i], EscapeSql(typeList[j]));
                    ds = ForDbHelper.getDataSet(sql);
                    if (ds != null && ds.Tables[0].Rows.Count != 0)
                    {
                        // Date and type are joined with col_seprater into one key and split again
                        // below. A type that contains the separator would split into extra parts,
                        // and only parts[0] and parts[1] would be used.
                        countByDateAndType[dateList[i] + ForSetting.col_seprater + typeList[j]] = ds.Tables[0].Rows.Count.ToString();
                    }
                }
            }

            // Numbering and the list are reset only after all queries finish, so the old rows stay
            // visible while the counts are computed.
            UnPackageCount = 0;
            lvToday.Items.Clear();
            foreach (KeyValuePair<string, string> kv in countByDateAndType)
            {
                string[] parts = kv.Key.Split(new string[] { ForSetting.col_seprater }, StringSplitOptions.None);
                fillUnPackageData(parts[0], parts[1], kv.Value);
            }
        }
        private void btnQueryAll_Click(object sender, EventArgs e)
        {
            QueryUnPackageDate();
        }

        //导出待打印清单
        private void btnExportAll_Click(object sender, EventArgs e)
        {
            // The export writes what lvToday currently shows, so btnQueryAll must have filled it
            // first.
            if (lvToday.Items.Count < 1)
            {
                MessageBox.Show("请先查询出要导出的结果");
                return;
            }
            // Hyphens and colons from the timestamp format are removed because a colon is not
            // allowed in a Windows file name.
            string filename = System.DateTime.Now.ToString(ForSetting.datetimefmt) + "导出的待发货清单报表.csv";
            filename = filename.Replace("-", "");
            filename = filename.Replace(":", "");

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "待发货清单报表|*.csv";
            dlg.RestoreDirectory = true;

            //后缀表示保存的文件为excel可读的格式
            dlg.FileName = filename;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The header and every row have four columns, taken from sub-items 0 to 3 of each
                // list row.
                string line = "序号,预约发货日期,套餐类型,数量";
                string lines = "";
                try
                {
                    //StreamWriter写入流，写入对象，进行文件写入
                    //false表示 如果文件存在则覆盖原内容，如果文件路径不存在的时候则进行创建文件；出错时using也关闭文件
                    using StreamWriter writer = new StreamWriter(dlg.FileName, false, System.Text.Encoding.Default);
                    writer.WriteLine(line);

                    for (int i = 0; i < lvToday.Items.Count; i++)
                    {
                        // Values are joined with plain commas and are not quoted.
                        lines = lvToday.Items[i].SubItems[0].Text + "," + lvToday.Items[i].SubItems[1].Text + "," + lvToday.Items[i].SubItems[2].Text + "," + lvToday.Items[i].SubItems[3].Text;
                        writer.WriteLine(lines);
                    }
                    //关闭文件
                    writer.Close();

                    MessageBox.Show("待发货清单报表数据导出成功！");
                }
                catch (Exception e1)
                {
                    MessageBox.Show(string.Format("保存文件错误：\r\n详细错误为：{0}", e1.Message));
                }
            }
        }
        //导出已打印清单
        private void btnTodayPackageData_Click(object sender, EventArgs e)
        {
            // Exports the four columns that lvPrint currently shows, in the same way as the
            // pending-list export.
            if (lvPrint.Items.Count < 1)
            {
                MessageBox.Show("请先查询出要导出的结果");
                return;
            }
            string filename = System.DateTime.Now.ToString(ForSetting.datetimefmt) + "导出的已打印清单.csv";
            filename = filename.Replace("-", "");
            filename = filename.Replace(":", "");

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "已打印清单|*.csv";
            dlg.RestoreDirectory = true;

            //后缀表示保存的文件为excel可读的格式
            dlg.FileName = filename;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string line = "序号,快递单号,打印日期,券号";
                string lines = "";
                try
                {
                    //StreamWriter写入流，写入对象，进行文件写入
                    //false表示 如果文件存在则覆盖原内容，如果文件路径不存在的时候则进行创建文件；出错时using也关闭文件
                    using StreamWriter writer = new StreamWriter(dlg.FileName, false, System.Text.Encoding.Default);
                    writer.WriteLine(line);

                    for (int i = 0; i < lvPrint.Items.Count; i++)
                    {
                        lines = lvPrint.Items[i].SubItems[0].Text + "," + lvPrint.Items[i].SubItems[1].Text + "," + lvPrint.Items[i].SubItems[2].Text + "," + lvPrint.Items[i].SubItems[3].Text;
                        writer.WriteLine(lines);
                    }
                    //关闭文件
                    writer.Close();

                    MessageBox.Show("已打印清单数据导出成功！");
                }
                catch (Exception e1)
                {
                    MessageBox.Show(string.Format("保存文件错误：\r\n详细错误为：{0}", e1.Message));
                }
            }
        }

        //导出已打印
        private void btnTodayPackageData_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The range covers a single day: from the picked date up to, but not including,
                // the next day, so prints made on that day at any time are included.
                string sql = string.Format("select * from sales where sales_is_print=1 and sales_print_date >= #{0}# and sales_print_date <#{1}# order by sales_d_province", dtpDayFrom.Value.ToString(ForSetting.datefmt), dtpDayFrom.Value.AddDays(1).ToString(ForSetting.datefmt));

                DataSet ds = ForDbHelper.getDataSet(sql);
                if (ds != null && ds.Tables[0].Rows.Count != 0)
                {
                    // The Replace calls act on the whole name, so hyphens are also stripped from
                    // the print date. The full-width colon in the label is a different character
                    // from ':' and is kept.
                    string filename = System.DateTime.Now.ToString(ForSetting.datetimefmt) + "打印日期：" + dtpDayFrom.Value.ToString(ForSetting.datefmt) + "已打印的订单.csv";
                    filename = filename.Replace("-", "");
                    filename = filename.Replace(":", "");

                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Filter = "已打印的订单|*.csv";
                    dlg.RestoreDirectory = true;

                    //后缀表示保存的文件为excel可读的格式
                    dlg.FileName = filename;

                    // No file dialog opens when the query returns no rows; the no-shipment message
                    // is shown instead.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The file the user chose is overwritten. If WriteLine throws, the outer
                        // catch reports the error and the using declaration still closes the file.
                        using StreamWriter writer = new StreamWriter(dlg.FileName, false, System.Text.Encoding.Default);
                        writer.WriteLine("序号,配送省份,套餐类型,卡号,快递单号,订购时间,订单打印时间,联系人,电话,地址");

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Row numbers here are plain i + 1, not padded to four digits like the
                            // list views. The columns follow the order of the header line.
                            string lines = (i + 1) + "," + ds.Tables[0].Rows[i]["sales_d_province"].ToString() + "," + ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString() + "," + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "," + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "," + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "," + ds.Tables[0].Rows[i]["sales_print_date"].ToString() + "," + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "," + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "," + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString();

                            writer.WriteLine(lines);
                        }
                        //关闭文件
                        writer.Close();
                        MessageBox.Show("导出成功！");
                    }
                }
                else
                {
                    MessageBox.Show("您选择的日期，没有发货！");
                }
            }
            catch (Exception ee)
            {
                // This catch also covers errors from the query and from opening the file, not only
                // from writing.
                MessageBox.Show("错误信息：" + ee.Message);
            }


        }
    }
}
