/*
 * Moves order data between the sales table, the lvFh list and CSV files, and gates a few per-order
 * actions. btnExportOrder_Click chooses one of four date columns from the text of cbkindType,
 * reads every matching sales row in the picked day range and writes them as a 13-column CSV. The
 * context-menu handlers work on lvFh.SelectedItems: they clear express numbers, mark orders
 * printed, open FpDy, export the selection, or import express numbers from a CSV. cmsMenu_Opening
 * keeps the context menu closed when nothing is selected, and the handlers that change rows call
 * btnQuery_Click afterwards to reload the list. All database work goes through ForDbHelper, which
 * returns false or null on failure and exposes DB_ERROR.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace dranevan
{
    public partial class dzxfh : Form
    {
        /// <summary>
        /// 导出订单
        /// </summary>
        private void btnExportOrder_Click(object sender, EventArgs e)
        {
            // One try covers all four export branches, so a database or file error in any of them
            // ends as a single message box instead of an unhandled exception.
            try
            {

                string sql;
                string usrInfo;
                DataSet ds;
                // The selected-order export and the CSV import further down use the same encoding,
                // so files written by this form are read back with matching text.
                Encoding fileEncode = Encoding.Default;
                StreamWriter writer;
                // The switch works on the combo box's visible text. Any text that matches no case
                // falls through silently, and nothing is queried or written.
                switch (cbkindType.Text)
                {
                    
                    // Selects rows flagged sales_is_print=1 whose print date falls in the range.
                    // The rows are ordered by print date, then province.
                    case "导出已打印订单(指定日期)":
                        sql = "select * from sales where sales_is_print=1 and sales_print_date >= #{0}# and sales_print_date <#{1}# order by sales_print_date,sales_d_province";
                        // The upper bound is the To day plus one and is exclusive, so every time
                        // on the To day is included. If both pickers show the same day, the range
                        // covers that day from midnight to the next midnight. The # delimiters
                        // mark the formatted values as date literals in this query.
                        sql = string.Format(sql, dtpDayFrom.Value.ToString(ForSetting.datefmt), dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
                        ds = ForDbHelper.getDataSet(sql);
                        // A null DataSet, which signals a failed query, and an empty result are
                        // handled alike. Only a message appears, and break leaves the switch
                        // without opening a save dialog.
                        if (ds == null || ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("您选择的日期，没有发货！");
                            break;
                        }
                        // The default file name is the current timestamp, a label and only the
                        // From date. Dashes and colons are then stripped, because a colon cannot
                        // appear in a Windows file name.
                        usrInfo = DateTime.Now.ToString(ForSetting.datetimefmt) + "打印日期：" + dtpDayFrom.Value.ToString(ForSetting.datefmt) + "已打印的订单.csv";
                        usrInfo = usrInfo.Replace("-", "");
                        usrInfo = usrInfo.Replace(":", "");

                        // If the dialog is cancelled, nothing is written and no success message is
                        // shown.
                        SaveFileDialog savor = new SaveFileDialog();
                        savor.Filter = "订单信息|*.csv";
                        savor.RestoreDirectory = true;
                        savor.FileName = usrInfo;
                        if (savor.ShowDialog() == DialogResult.OK)
                        {
                            // The false argument overwrites an existing file of the same name
                            // instead of appending to it.
                            writer = new StreamWriter(savor.FileName, false, fileEncode);
                            // This header fixes the column order. The row builder below must keep
                            // exactly these 13 columns in this sequence.
                            writer.WriteLine("序号,套餐类型,卡号,快递单号,预约日期,下载日期,下单日期,订单打印日期,联系人,电话,地址,省份,市区");
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                // The row is a 1-based sequence number followed by the 12 sales
                                // columns. Each column is turned into text with ToString, so a
                                // DBNull value becomes an empty field.
                                usrInfo = (i + 1).ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_download_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_print_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_province"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_city"].ToString();
                                writer.WriteLine(usrInfo);
                            }
                            writer.Close();
                            MessageBox.Show("导出成功！");
                        }

                        break;

                    // Same export with the range on sales_pre_express_date, ordered by that date
                    // and then province. The file layout is identical.
                    case "导出预约订单(指定日期)":
                        sql = "select * from sales where sales_pre_express_date >= #{0}# and sales_pre_express_date <#{1}# order by sales_pre_express_date,sales_d_province";
                        sql = string.Format(sql, dtpDayFrom.Value.ToString(ForSetting.datefmt), dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
                        ds = ForDbHelper.getDataSet(sql);

                        // The same null-or-empty check as the printed-order branch, with its own
                        // message.
                        if (ds == null || ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("您选择的日期，没有预约！");
                            break;
                        }

                        // The file-name label differs, but the stripping of dashes and colons is
                        // the same as in the first branch.
                        usrInfo = DateTime.Now.ToString(ForSetting.datetimefmt) + "预约日期：" + dtpDayFrom.Value.ToString(ForSetting.datefmt) + "已预约的订单.csv";
                        usrInfo = usrInfo.Replace("-", "");
                        usrInfo = usrInfo.Replace(":", "");

                        SaveFileDialog savor3 = new SaveFileDialog();
                        savor3.Filter = "订单信息|*.csv";
                        savor3.RestoreDirectory = true;
                        savor3.FileName = usrInfo;
                        if (savor3.ShowDialog() == DialogResult.OK)
                        {
                            writer = new StreamWriter(savor3.FileName, false, fileEncode);
                            writer.WriteLine("序号,套餐类型,卡号,快递单号,预约日期,下载日期,下单日期,订单打印日期,联系人,电话,地址,省份,市区");
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                usrInfo = (i + 1).ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_download_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_print_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_province"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_city"].ToString();
                                writer.WriteLine(usrInfo);
                            }
                            writer.Close();
                            MessageBox.Show("导出成功！");
                        }

                        break;

                    // Same export with the range on sales_orderinfo_date, ordered by order date
                    // and then province.
                    case "导出下单详情(指定日期)":
                        sql = "select * from sales where sales_orderinfo_date >= #{0}# and sales_orderinfo_date <#{1}# order by sales_orderinfo_date,sales_d_province";
                        sql = string.Format(sql, dtpDayFrom.Value.ToString(ForSetting.datefmt), dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
                        ds = ForDbHelper.getDataSet(sql);

                        if (ds == null || ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("您选择的日期，没有下单！");
                            break;
                        }

                        usrInfo = DateTime.Now.ToString(ForSetting.datetimefmt) + "下单日期：" + dtpDayFrom.Value.ToString(ForSetting.datefmt) + "已下单的订单.csv";
                        usrInfo = usrInfo.Replace("-", "");
                        usrInfo = usrInfo.Replace(":", "");

                        SaveFileDialog savor2 = new SaveFileDialog();
                        savor2.Filter = "订单信息|*.csv";
                        savor2.RestoreDirectory = true;
                        savor2.FileName = usrInfo;
                        // Cancelling leaves ds unused; nothing else is changed.
                        if (savor2.ShowDialog() == DialogResult.OK)
                        {
                            writer = new StreamWriter(savor2.FileName, false, fileEncode);
                            writer.WriteLine("序号,套餐类型,卡号,快递单号,预约日期,下载日期,下单日期,订单打印日期,联系人,电话,地址,省份,市区");
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                usrInfo = (i + 1).ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_download_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_print_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_province"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_city"].ToString();
                                writer.WriteLine(usrInfo);
                            }
                            writer.Close();
                            MessageBox.Show("导出成功！");
                        }

                        break;

                    // Same export with the range on sales_orderinfo_download_date. Unlike the
                    // other three branches, it orders by province first and date second.
                    case "导出已下载的订单(指定日期)":
                        sql = "select * from sales where sales_orderinfo_download_date >= #{0}# and sales_orderinfo_download_date <#{1}# order by sales_d_province,sales_orderinfo_download_date";
                        sql = string.Format(sql, dtpDayFrom.Value.ToString(ForSetting.datefmt), dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
                        ds = ForDbHelper.getDataSet(sql);

                        if (ds == null || ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("您选择的日期，没有下载新订单！");
                            break;
                        }

                        // The label marks the file as downloaded orders; only the From date goes
                        // into the name.
                        usrInfo = DateTime.Now.ToString(ForSetting.datetimefmt) + "下载日期：" + dtpDayFrom.Value.ToString(ForSetting.datefmt) + "已下载的订单.csv";
                        usrInfo = usrInfo.Replace("-", "");
                        usrInfo = usrInfo.Replace(":", "");

                        SaveFileDialog savor1 = new SaveFileDialog();
                        savor1.Filter = "订单信息|*.csv";
                        savor1.RestoreDirectory = true;
                        savor1.FileName = usrInfo;
                        if (savor1.ShowDialog() == DialogResult.OK)
                        {
                            writer = new StreamWriter(savor1.FileName, false, fileEncode);
                            writer.WriteLine("序号,套餐类型,卡号,快递单号,预约日期,下载日期,下单日期,订单打印日期,联系人,电话,地址,省份,市区");
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                usrInfo = (i + 1).ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + ","
                                                            + ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_download_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_print_date"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_province"].ToString() + ","
                                                             + ds.Tables[0].Rows[i]["sales_d_city"].ToString();
                                writer.WriteLine(usrInfo);
                            }
                            writer.Close();
                            MessageBox.Show("导出成功！");
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // Reports any exception from the branches above, including a missing column in the
                // query result.
                MessageBox.Show("错误信息：" + ex.Message);
            }
        }
        /// <summary>
        /// 菜单打开前验证
        /// </summary>
        private void cmsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //验证是否选择了要操作的项
            if (lvFh.SelectedItems.Count == 0)
            {
                // Setting Cancel stops the menu from appearing when lvFh has no selected row.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 移除快递单号
        /// </summary>
        private void RemoveExpress_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected rows are walked twice, once to build the confirmation text and once to
            // update the database.
            string sql;
            string usrInfo = "";
            foreach (ListViewItem vi in lvFh.SelectedItems)
            {
                //订单单号
                usrInfo += vi.SubItems[8].Text + "\r\n";
            }
            // The confirmation lists SubItems[8] of every selected row. Button2 is the default, so
            // pressing Enter answers No.
            usrInfo = "您要移除顺丰运单单号的订单券号如下：\r\n" + usrInfo;
            if (MessageBox.Show(usrInfo, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (ListViewItem vi in lvFh.SelectedItems)
                {
                    // A row is skipped when SubItems[2] is empty or fails ForSetting.VerifyNumber.
                    // Rows that pass use that text as the express number in both updates.
                    if (vi.SubItems[2].Text != "" && ForSetting.VerifyNumber(vi.SubItems[2].Text))
                    {
                        // Matches on the express number, so every sales row holding it is cleared.
                        // The column is set to a single space, not an empty string, and
                        // sales_is_add_express goes back to 0.
                        sql = string.Format("update sales set sales_express_number=' ',sales_is_add_express=0 where sales_express_number='{0}'", vi.SubItems[2].Text);
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            // The loop stops at the first failed update. Rows already changed stay
                            // changed, and the list is not refreshed.
                            MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                            return;
                        }

                        // Marks the same number as unused in local_express. This runs only after
                        // the sales update has succeeded.
                        sql = string.Format("update local_express set local_express_is_used=0 where local_express_number='{0}'", vi.SubItems[2].Text);
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                            return;
                        }
                    }
                }
                // Reloads the list so the cleared numbers show. This is reached only when every
                // update succeeded.
                btnQuery_Click(sender, e);
            }
        }
        /// <summary>
        /// 标记已打印
        /// </summary>
        private void SetPrint_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Follows the same confirm-then-update pattern as the express-number removal above.
            string sql;
            string usrInfo = "";
            foreach (ListViewItem vi in lvFh.SelectedItems)
            {
                //订单单号
                usrInfo += vi.SubItems[8].Text + "\r\n";
            }
            usrInfo = "您要设置为已打印状态订单券号如下：\r\n" + usrInfo;
            // Button2 default again means a stray Enter leaves the orders unchanged.
            if (MessageBox.Show(usrInfo, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (ListViewItem vi in lvFh.SelectedItems)
                {
                    // A row is identified by SubItems[8] as sales_orderinfo_ewm together with
                    // SubItems[10] as sales_orderinfo_date. Single quotes in the first are doubled
                    // and # is removed from the second so both fit their literals. The print date
                    // uses DateTime.Now.ToString() in the current culture, not
                    // ForSetting.datetimefmt.
                    sql = string.Format("update sales set sales_is_print=1,sales_is_add_express=1,sales_print_date='{2}' where sales_orderinfo_ewm='{0}' and sales_orderinfo_date=#{1}#", vi.SubItems[8].Text.Replace("'", "''"), vi.SubItems[10].Text.Replace("#", ""), System.DateTime.Now.ToString());
                    if (!ForDbHelper.ExecSqlCmd(sql))
                    {
                        MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                        // The loop ends at the first failure, so later selected rows are not
                        // marked and no refresh happens.
                        return;
                    }
                }
                btnQuery_Click(sender, e);
            }
        }
        /// <summary>
        /// 发票打印
        /// </summary>
        private void fpZzh_Click(object sender, EventArgs e)
        {
            //账号管理判断
            string name = "";
            // Reads the name key from recin.config. Access is refused only when the read succeeds
            // and the name differs from config_login.admin_login_name; if the read fails, the
            // handler goes on.
            bool readok = OpIni.readIni("recin.config", "name", "name", ref name);
            if (readok && name != config_login.admin_login_name)
            {
                MessageBox.Show("此功能，只对主账号有效！");
                return;
            }
            // Collects SubItems[8] of each selected row, one per line, and hands the text to FpDy
            // through op_ordernumber before showing it modally.
            string order_number = "";
            foreach (ListViewItem lv in lvFh.SelectedItems)
            {
                order_number = order_number + lv.SubItems[8].Text + "\r\n";
            }
            FpDy f = new FpDy();
            f.op_ordernumber = order_number;
            f.ShowDialog();
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void 导出选定的订单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each line holds SubItems[8], the fixed carrier text, a placeholder for the express
            // number, SubItems 3 to 7 and SubItems[10]. No header is written. The first three
            // columns line up with the import handler below, which reads field 0 as the order key,
            // field 1 as the company and field 2 as the express number.
            string csv = "";
            foreach (ListViewItem lv in lvFh.SelectedItems)
            {
                csv = csv + lv.SubItems[8].Text + ",顺丰,填入运单号," + lv.SubItems[3].Text + "," + lv.SubItems[4].Text + "," + lv.SubItems[5].Text + "," + lv.SubItems[6].Text + "," + lv.SubItems[7].Text + "," + lv.SubItems[10].Text + "\r\n";
            }
            // The default file name is only the timestamp and a label, with dashes and colons
            // stripped as in the date exports.
            string filename = DateTime.Now.ToString(ForSetting.datetimefmt) + "导出的订单.csv";
            filename = filename.Replace("-", "");
            filename = filename.Replace(":", "");
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Filter = "导出的订单|*.csv";
            dlg.RestoreDirectory = true;
            dlg.FileName = filename;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    StreamWriter writer = new StreamWriter(dlg.FileName, false, Encoding.Default);
                    // Every line already ends in CRLF, so WriteLine adds one more and the file
                    // ends with an empty line. The import treats the first empty line as the end
                    // of data.
                    writer.WriteLine(csv);
                    writer.Close();
                    MessageBox.Show("数据保存成功！");
                }
                catch (Exception ex)
                {
                    // Only failures while writing are caught here. Cancelling the dialog skips the
                    // whole block.
                    MessageBox.Show(string.Format("保存文件错误：\r\n" + "详细错误为：{0}", ex.Message));
                }
            }
        }
        /// <summary>
        /// 导入快递单号
        /// </summary>
        private void 导入快递单号且设置为已打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The outer catch also ends the import on a malformed line. Lines already applied stay
            // in the database.
            try
            {
                string sql;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = ("csv文件(*.csv)|*.csv");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    //获取文件路径
                    string path = dlg.FileName;
                    //获取文件流
                    using StreamReader input = new StreamReader(path, Encoding.Default);
                    // Each line is handled alone, and there is no header line to skip. With three
                    // fields, the first three columns become order key, company and express
                    // number.
                    while (!input.EndOfStream)
                    {
                        string line = input.ReadLine();
                        //最后几行空行
                        if (line == "")
                        { break; }
                        // The line is split on every comma. A line with fewer than three fields
                        // throws when fields[2] is read, and the outer catch reports it.
                        string[] fields = line.Split(',');
                        // Sets the printed flag, a print time in ForSetting.datetimefmt, the
                        // express number, the company and sales_is_add_express=1. The row is
                        // matched only by sales_orderinfo_ewm, so every row with that key is
                        // updated.
                        sql = string.Format("update sales set sales_is_print=1,sales_print_date='{0}',sales_express_number='{1}',sales_express_company='{2}',sales_is_add_express=1 where  sales_orderinfo_ewm='{3}'", DateTime.Now.ToString(ForSetting.datetimefmt), fields[2].Replace("'", "''"), fields[1].Replace("'", "''"), fields[0].Replace("'", "''"));
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            // A failed update shows the SQL text and DB_ERROR, then the loop moves
                            // on to the next line. The list is not refreshed after the import.
                            MessageBox.Show(sql + "错误1755-1600" + ForDbHelper.DB_ERROR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// These paging counters are static, so all dzxfh instances share them and they keep their
        /// values after a form is closed.
        /// </summary>
        static int SF_PageCount = 0;//总页数
        static int SF_CurrentPage = 0;//当前页序号
        static int ST_PageCount = 0;//总页数
        static int ST_CurrentPage = 0;//当前页序号
        /// <summary>
        /// Static as well, so one value is shared by every instance of the form.
        /// </summary>
        static double setting_offset_pix = 0;
        /// <summary>
        /// Static counter shared across instances, starting at zero.
        /// </summary>
        static int UnPackageCount = 0;
        // 发件人信息（companyinfo），打印面单时读取；forsfexpress 也读它
        public static DataSet companyinfo_ds;
        // 本次要打印的面单，一个单号一行
        private DataTable SF_dt;
        // 各列表的序号
        private int index = 0;
    }
}
