/*
 * Shows the gift-card rows of one batch from a DataSet the caller supplies, lets the user export
 * the list to a CSV file, and deletes selected not-yet-activated cards from the verify table. The
 * caller must set pici and DetailSet before the form is shown, because the Load handler reads both
 * to fill the ListView. The status label written at load time is the same text the delete handler
 * later checks, so the two stay tied together. The other private helpers run SQL through
 * ForDbHelper against the sales, delrd, verify and dealer tables, and they build text reports that
 * they return through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace dranevan
{
    public partial class ShowDetails : Form
    {
     
        public ShowDetails()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Batch value that the Load handler matches against verify_pici in DetailSet.
        /// </summary>
        public string pici;
        /// <summary>
        /// Its first table must have the columns verify_pici, verify_action_status, verify_barcode,
        /// verify_jxs_id, verify_date and verify_type, because Load reads them by name.
        /// </summary>
        public DataSet DetailSet;
        /// <summary>
        /// Inside the Load handler, the local variable of the same name hides this field.
        /// </summary>
        public  int status;
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, in SQL and in
        /// DataTable filter expressions alike. For example, O'Neil becomes O''Neil. Null comes back
        /// as null, and string.Format renders it as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        private void ShowDetails_Load(object sender, EventArgs e)
        {
            string lqStatus;
            int i = 0;
            this.lvLq.Items.Clear();
            // Filters in memory with DataTable.Select and does not touch the database. A null pici
            // gives the filter verify_pici=''.
            DataRow[] drs = this.DetailSet.Tables[0].Select(string.Format("verify_pici='{0}'", EscapeSql(pici)));
            foreach (DataRow dr in drs)
            {
                // int.Parse throws if the cell is empty or not an integer. Nothing in this handler
                // catches that, so the load stops at that row.
                int status = int.Parse(dr["verify_action_status"].ToString());
                // Turns the status code into a display label, and any code not listed gets the
                // fallback label. The label for 0 must stay identical to the text the delete
                // handler compares against, or no card could be deleted.
                switch (status)
                {
                    case 0:
                        lqStatus = "未激活";
                        break;
                    case 1:
                        lqStatus = "已激活";
                        break;
                    case 2:
                        lqStatus = "已关闭提货";
                        break;
                    case 3:
                        lqStatus = "已提货";
                        break;
                    case -1:
                        lqStatus = "激活失败";
                        break;
                    case -2:
                        lqStatus = "关闭提货失败";
                        break;
                    default:
                        lqStatus = "未知状态";
                        break;
                }
                // The counter goes up before use, so numbering starts at 0001. D4 pads to four
                // digits: 7 becomes "0007", while 12345 stays "12345".
                i++;
                this.fillLv(i.ToString("D4"), dr["verify_barcode"].ToString(), lqStatus, dr["verify_jxs_id"].ToString(), dr["verify_date"].ToString(), dr["verify_pici"].ToString(), dr["verify_type"].ToString());
            }
        }
        /// <summary>
        /// The array order must match the seven column headers in the designer. The export and
        /// delete handlers read subitems by position (1 is the barcode, 2 is the status label).
        /// </summary>
        private void fillLv(string index, string barcode, string status, string companyname, string date,string pici,string lqtype)
        {
            ListViewItem lvit = new ListViewItem(new string[] { index, barcode, status, companyname, date, pici,lqtype });
            // Inserting at index 0 puts each new row on top, so the display reverses the Select
            // order. Three matches show as 0003, 0002, 0001 from top to bottom.
            this.lvLq.Items.Insert(0, lvit);
        }
        /// <summary>
        /// Appends every barcode of the first table followed by ForSetting.sms_col_seprater, so the
        /// result ends with a trailing separator. Barcodes A and B give A+sep+B+sep, and an empty
        /// table gives "".
        /// </summary>
        private string Combination_Data(DataSet dataset)
        {
            string barcodes = "";
            int rowCount = dataset.Tables[0].Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                barcodes += dataset.Tables[0].Rows[i]["verify_barcode"].ToString() + ForSetting.sms_col_seprater;
            }
            return barcodes;
        }
        /// <summary>
        /// Looks up sales rows whose order barcode equals lqCard. When there are matches, it
        /// overwrites ret with one tab-separated line per row and ends each line with a blank line.
        /// When the query returns null or no rows, it returns false and leaves ret as the caller
        /// passed it.
        /// </summary>
        private bool IsInOrderTable(string lqCard, ref string ret)
        {
            string sqlcmd = string.Format("select * from sales where sales_orderinfo_ewm='{0}'", EscapeSql(lqCard));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                ret = "";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ret += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same lookup and report format as IsInOrderTable, but against the delrd table.
        /// </summary>
        private bool IsInDelTable(string lqCard, ref string ret)
        {
            string sqlcmd = string.Format("select * from delrd where sales_orderinfo_ewm='{0}'", EscapeSql(lqCard));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                ret = "";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ret += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
                return true;
            }
            return false;
        }
        private void GetNullifyAndSalesAndDel(string pici,ref string retNullify, ref string retSales, ref string retDel)
        {
            
            // All three outputs start empty, so a category with no matching rows comes back as ""
            // and its header line is never written.
            retNullify = retSales = retDel = "";
            // The inner join with zentelix_jxs leaves out status-2 cards whose verify_jxs_id has no
            // dealer row.
            string sqlcmd = string.Format("select * from verify,zentelix_jxs where verify_action_status=2 and verify_jxs_id=jxs_id and verify_pici='{0}'",EscapeSql(pici));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retNullify = string.Format("本次作废之前，已经做了作废处理的礼券卡号信息，数量{0}条：\r\n",ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retNullify += "经销商：" + ds.Tables[0].Rows[i]["jxs_companyname"].ToString() + "\t礼券卡号：" + ds.Tables[0].Rows[i]["verify_barcode"].ToString() + "\t套餐类型：" + ds.Tables[0].Rows[i]["verify_type"].ToString() + "\t录入日期：" + ds.Tables[0].Rows[i]["verify_date"].ToString() + "\r\n\r\n";

                }
            }
            // Counts only status-3 cards whose sales row has sales_is_copy_to_print=0. A status-3
            // card whose order has any other value is left out of retSales.
            sqlcmd = string.Format("select * from verify,sales where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and sales_is_copy_to_print=0 and verify_pici='{0}'",EscapeSql(pici));
            ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retSales = string.Format("本次作废之前，已经被提货的礼券卡号信息，记录数{0}条\r\n",ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retSales += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
            }
            // This join has no sales_is_copy_to_print condition, so every delrd row whose barcode
            // matches a status-3 card of the batch is listed.
            sqlcmd = string.Format("select * from verify,delrd where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and verify_pici='{0}'", EscapeSql(pici));
            ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retDel = string.Format("本次作废之前，已经被提货，并且本地执行了删除订单操作的信息，记录数{0}条\r\n", ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retDel += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
            }
        }
        /// <summary>
        /// Takes status greater than 1, which covers codes 2 and 3 and any higher code. Negative
        /// failure codes are excluded. Barcodes are joined one per line with a trailing CRLF.
        /// </summary>
        private void GetNullifyInVerifyTable(string pici,ref string retNullify)
        {
            retNullify = "";
            string sqlcmd = string.Format("select * from verify where verify_action_status>1 and verify_pici='{0}'", EscapeSql(pici));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retNullify += ds.Tables[0].Rows[i]["verify_barcode"].ToString() + "\r\n";
                }
            }
        }
        /// <summary>
        /// Same as GetNullifyInVerifyTable except that the bound is greater than 0, so activated
        /// cards (status 1) are included too.
        /// </summary>
        private void GetNullifyInVerifyTable_ForAction(string pici, ref string retNullify)
        {
            retNullify = "";
            string sqlcmd = string.Format("select * from verify where verify_action_status>0 and verify_pici='{0}'", EscapeSql(pici));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retNullify += ds.Tables[0].Rows[i]["verify_barcode"].ToString() + "\r\n";
                }
            }
        }
        /// <summary>
        /// Runs the same three queries as GetNullifyAndSalesAndDel. Only the header lines differ,
        /// and they are worded for activation instead of cancellation.
        /// </summary>
        private void GetNullifyAndSalesAndDel_ForAction(string pici, ref string retNullify, ref string retSales, ref string retDel)
        {

            retNullify = retSales = retDel = "";
            string sqlcmd = string.Format("select * from verify,zentelix_jxs where verify_action_status=2 and verify_jxs_id=jxs_id and verify_pici='{0}'", EscapeSql(pici));
            DataSet ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retNullify = string.Format("本次激活之前，已经做了作废处理的礼券卡号信息，数量{0}条：\r\n", ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retNullify += "经销商：" + ds.Tables[0].Rows[i]["jxs_companyname"].ToString() + "\t礼券卡号：" + ds.Tables[0].Rows[i]["verify_barcode"].ToString() + "\t套餐类型：" + ds.Tables[0].Rows[i]["verify_type"].ToString() + "\t录入日期：" + ds.Tables[0].Rows[i]["verify_date"].ToString() + "\r\n\r\n";

                }
            }
            sqlcmd = string.Format("select * from verify,sales where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and sales_is_copy_to_print=0 and verify_pici='{0}'", EscapeSql(pici));
            ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retSales = string.Format("本次激活之前，已经被提货的礼券卡号信息，记录数{0}条\r\n", ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retSales += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
            }
            sqlcmd = string.Format("select * from verify,delrd where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and verify_pici='{0}'", EscapeSql(pici));
            ds = ForDbHelper.getDataSet(sqlcmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retDel = string.Format("本次激活之前，已经被提货，并且本地执行了删除订单操作的信息，记录数{0}条\r\n", ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    retDel += "礼券卡号：" + ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString() + "\t礼券密码：" + ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString() + "\t下单日期：" + ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString() + "\t收件人：" + ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString() + "\t收件地址：" + ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString() + "\t电话：" + ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString() + "\t快递单号：" + ds.Tables[0].Rows[i]["sales_express_number"].ToString() + "\r\n\r\n";
                }
            }
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Taken once and reused as the loop bound for the export.
            int Count = this.lvLq.Items.Count;
            if (Count <= 0)
            {
                MessageBox.Show("要导出的查询结果为空，请先查询！");
                return;
            }
            try
            {
                // The name is built from the current time in ForSetting.datetimefmt, with dashes
                // and colons removed so it is a valid Windows file name. A time such as 12:30:05
                // becomes 123005.
                string time = System.DateTime.Now.ToString(dranevan.ForSetting.datetimefmt); ;
                string FileName = time + "导出数据.csv";
                FileName = FileName.Replace("-", "");
                FileName = FileName.Replace(":", "");
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "导出数据|*.csv";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = FileName;
                // If the user cancels the dialog, nothing is written and no message is shown.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string strLine = "";
                    string SaveFileName = saveFileDialog.FileName;
                    // Passing false replaces an existing file of the same name, which the save dialog
                    // has already asked about. Encoding.Default writes in the system ANSI code page.
                    // The using block closes the file on a write error too.
                    using (System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(SaveFileName, false, System.Text.Encoding.Default))
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            // Rows are written in ListView order, so the highest number comes
                            // first. Cells are joined with commas and written as they are, so a
                            // comma inside a cell adds a column in the output.
                            strLine = this.lvLq.Items[i].SubItems[0].Text + "," + this.lvLq.Items[i].SubItems[1].Text + "," + this.lvLq.Items[i].SubItems[2].Text + "," + this.lvLq.Items[i].SubItems[3].Text + "," + this.lvLq.Items[i].SubItems[4].Text + "," + this.lvLq.Items[i].SubItems[5].Text + "," + this.lvLq.Items[i].SubItems[6].Text;
                            fileWriter.WriteLine(strLine);
                        }
                    }
                    MessageBox.Show("结果保存成功！");
                }
            }
            catch (Exception ex)
            {
                // Catches errors from the save dialog, from creating the file and from writing it.
                // The user sees the exception message.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 删除记录属于该企业，并且未激活状态的记录
        /// </summary>
        private void delSelCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sqlcmd;

            // Collects the selected barcodes, one per line, for the confirmation prompt.
            string seleted = "";
            foreach (ListViewItem lvit in this.lvLq.SelectedItems)
            {
                seleted += lvit.SubItems[1].Text.ToString()+"\r\n";
                // The check uses the displayed label, not the database. If any single selected row
                // is not inactive, the handler returns before anything is deleted. With no
                // selection the loop does not run, and a Yes at the prompt deletes nothing.
                if (lvit.SubItems[2].Text.ToString() != "未激活")
                {
                    MessageBox.Show("您好，本删除功能只对未激活的礼券有效，您选择的记录中有非未激活状态的！请重新选择！");
                    return;
                }
            }
            seleted = "您要删除的礼券号如下：\r\n" + seleted;
            // Button2 (No) is the default button, so pressing Enter does not delete.
            if (MessageBox.Show(seleted, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                string barcode = "";
                foreach (ListViewItem lvit in this.lvLq.SelectedItems)
                {
                    barcode = lvit.SubItems[1].Text.ToString();
                    // Each delete is limited to rows whose recin_companyid equals
                    // config_login.admin_login_name and whose status is still 0. A card that was
                    // activated after the form loaded, or that belongs to another login, matches
                    // no row.
                    sqlcmd = string.Format("delete from verify where recin_companyid='{0}' and verify_barcode='{1}' and verify_action_status=0", EscapeSql(config_login.admin_login_name), EscapeSql(barcode));
                    // Stops at the first failed command. Cards handled before it are already
                    // deleted and gone from the list, and later ones are left alone.
                    if (!ForDbHelper.ExecSqlCmd(sqlcmd))
                    {
                        MessageBox.Show("错误信息："+ForDbHelper.DB_ERROR);
                        return;
                    }
                    // The list item is removed only after its delete command reports success.
                    this.lvLq.Items.Remove(lvit);
                }
            }
           
        }
    }
}
