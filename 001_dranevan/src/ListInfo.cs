/*
 * Looks up order rows from the sales table and card rows from the verify table for the logged-in
 * company, shows them in two list views, and exports the order list to CSV. Each query is built as
 * text, filtered on config_login.admin_login_name with values passed through SqlText, and run
 * through ForDbHelper.getDataSet. Card-number, phone and verify lookups run on the UI thread. The
 * date-range query stores its SQL and dealer choice in static fields, then starts a worker thread
 * that reads them, looks up each order's verify row, and posts rows and progress back through
 * Invoke. A static counter numbers the rows of whichever list is being filled and is reset before
 * each fill.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;

namespace dranevan
{
    public partial class ListInfo : Form
    {
        /// <summary>
        /// Row counter used by both fillLv and fillVerfiyLv. It is static, so every ListInfo
        /// instance shares it. Each query sets it to 0 before filling, and each added row
        /// pre-increments it, so numbering starts at 1.
        /// </summary>
        private static int index;
        /// <summary>
        /// Worker started by btnQuery_Click, kept so ListInfo_FormClosing can stop it while it is
        /// still running.
        /// </summary>
        private Thread ThreadShowList;

        public ListInfo()
        {
            InitializeComponent();
        }

        //转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // Doubling each quote turns O'Neil into O''Neil, so a quote in the input stays inside
            // the literal it is placed in; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        //预约发货日期为空的订单显示空白
        private static string ShortDate(string value)
        {
            // A null column reaches here as "" because DBNull.ToString() is empty, and stays
            // blank; any other text is parsed by Convert.ToDateTime and only its date part is
            // shown.
            return value == "" ? "" : Convert.ToDateTime(value).ToShortDateString();
        }

        //增加一个数据行
        private void fillLv(string sales_express_number, string sales_oderinfo_user,
            string sales_orderinfo_address, string sales_orderinfo_phone,
            string sales_orderinfo_type, string sales_orderinfo_ewm,
            string sales_orderinfo_date, string sales_print_date, string sales_is_print,
            string jxs_name,string lq_scan_sales_date,string lq_action_date,
            string order_src,string pre_date,string is_resend,string resend_product,string ckr_phone)
        {
            // The 18 values follow lvInfo's column order from the designer. D4 pads the number to
            // at least four digits: 7 gives "0007", 12345 stays "12345".
            ListViewItem li = new ListViewItem(new string[] { 
                (++index).ToString("D4"),
                sales_express_number,
                sales_oderinfo_user,
                sales_orderinfo_address,
                sales_orderinfo_phone,
                sales_orderinfo_type,
                sales_orderinfo_ewm,
                sales_orderinfo_date,
                sales_print_date,
                sales_is_print,
                jxs_name,
                lq_scan_sales_date,
                lq_action_date,
                order_src,
                pre_date,
                is_resend,
                resend_product,
                ckr_phone
            });
            // Each row is inserted at the top, so the list shows the query rows in reverse order.
            // The first row read ends up last with number 0001. Query_List_Thread calls this from
            // its worker thread, so the list is changed on this window's thread.
            this.Invoke((MethodInvoker)delegate
            {
                this.lvInfo.Items.Insert(0, li);
            });
        }




        /// <summary>
        /// Replaces the three items set in the designer with "不区分经销商" followed by dealer ids for
        /// this login. Query_List_Thread compares the combo text to that same literal, so both must
        /// stay identical.
        /// </summary>
        private void fillcbLqJxs()
        {
            cbJxs.Items.Clear();
            cbJxs.Items.Add("不区分经销商");
            // Only rows of the logged-in company with jxs_as_jxs=1 are offered as dealers.
            string sql_jxs = string.Format("select jxs_id from zentelix_jxs where recin_companyid='{0}' and jxs_as_jxs=1",SqlText(config_login.admin_login_name));
            DataSet ds_jxs=ForDbHelper.getDataSet(sql_jxs);
            // A null result or zero rows leaves only the "不区分经销商" entry.
            if (ds_jxs!=null && ds_jxs.Tables[0].Rows.Count>0)
            {
                for(int i = 0;i<ds_jxs.Tables[0].Rows.Count;i++)
                {
                    cbJxs.Items.Add(ds_jxs.Tables[0].Rows[i]["jxs_id"].ToString());
                }
            }
            // Index 0 makes "no dealer filter" the default; DropDownList style keeps Text equal to
            // one of these items.
            cbJxs.SelectedIndex = 0;
        }

        private void ListInfo_Load(object sender, EventArgs e)
        {
            // The dealer list is filled once per load, so dealers added later appear only after
            // the form is opened again.
            this.fillcbLqJxs();
        }

        private void txtCardNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace (char 8) reach the box; setting Handled to true drops every
            // other typed character, letters and spaces included.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnQueryAccordCard_Click(object sender, EventArgs e)
        {
            // Only empty text is rejected here; this card number is not trimmed, unlike the phone
            // and verify lookups.
            if (this.txtCardNumber.Text == "")
            {
                MessageBox.Show("请输入券的编号");
                return;
            }
            
            // Exact match on the card number within the logged-in company.
            string sql = string.Format("select * from sales where sales_orderinfo_ewm='{0}' and recin_companyid='{1}'",SqlText(txtCardNumber.Text),SqlText(config_login.admin_login_name));
            // The list and counter are cleared before the query, so a lookup with no match leaves
            // the list empty.
            this.lvInfo.Items.Clear();
            index = 0;
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // This path fills the dealer, batch and activation columns from the sales
                    // row's own sales_who, sales_lq_action_pici and sales_lq_action_date, not from
                    // the verify table. A sales_is_print of "1" shows 已发货 and anything else 未发货; a
                    // sales_is_resend of "1" shows 是 and anything else 否. Because this runs on the
                    // UI thread, fillLv's Invoke runs its delegate directly.
                    this.fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                        (ds.Tables[0].Rows[i]["sales_is_print"].ToString()=="1")?"已发货":"未发货",
                        ds.Tables[0].Rows[i]["sales_who"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_action_pici"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_action_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_submit_order_src"].ToString(),
                        ShortDate(ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString()),
                        ds.Tables[0].Rows[i]["sales_is_resend"].ToString()=="1"?"是":"否",
                        ds.Tables[0].Rows[i]["sales_resend_product"].ToString(),
                        ds.Tables[0].Rows[i]["sales_ckr_phone"].ToString()
                        );
                }
            }
            else
            {
                MessageBox.Show("没有对应的记录。谢谢！");
                return;
            }

        }

        /// <summary>
        /// Set by btnQuery_Click just before the worker starts and read by Query_List_Thread. Being
        /// static, it is shared across form instances.
        /// </summary>
        private static string Query_Sql = "";
        /// <summary>
        /// Copy of the dealer combo text: either "不区分经销商" or one dealer id, which is matched
        /// against verify_who_scan.
        /// </summary>
        private static string Query_Condition = "";
        /// <summary>
        /// Worker body. It runs off the UI thread, so every control change goes through Invoke.
        /// Invoke blocks until the UI thread has run the delegate, so the captured loop variable
        /// still holds the current i when the delegate reads it.
        /// </summary>
        private void Query_List_Thread()
        {
            // An empty Query_Sql takes the else branch that reports there is no query condition.
            if (Query_Sql != "")
            {
                DataSet ds = ForDbHelper.getDataSet(Query_Sql);
                // A null or empty result shows the no-records message and adds no rows.
                if (ds != null && ds.Tables[0].Rows.Count != 0)
                {
                    //显示进度条
                    this.Invoke((MethodInvoker)delegate
                    {
                        lbShow.Text = "数据开始查询";
                        // Maximum becomes the row count, replacing the 100 that btnQuery_Click
                        // set.
                        this.pbShow.Maximum = ds.Tables[0].Rows.Count;
                    });
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            // The label alternates by the parity of i, three dots on even rows and
                            // six on odd rows, so it visibly changes while rows load.
                            if (i % 2 == 0)
                            {
                                lbShow.Text = "数据查询中...";
                            }
                            else
                            {
                                lbShow.Text = "数据查询中......";
                            }
                            // Value runs from 0 to Count-1; with 50 rows it ends at 49 of 50, just
                            // before the final reset to 0.
                            pbShow.Value = i;
                        });
                        string verify_jxs_id = "";
                        string verify_date = "";
                        string verify_action_date = "";
                        // With a dealer chosen, an order is listed only if a verify row exists for
                        // its card scanned by that dealer. Other orders are skipped entirely, and
                        // the row numbers count only the listed ones.
                        if (Query_Condition != "不区分经销商")
                        {
                            //判断是否根据条件，进行区分
                            string sql_verify = string.Format("select * from verify where recin_companyid='{0}' and verify_barcode='{1}' and verify_who_scan='{2}'", SqlText(config_login.admin_login_name), SqlText(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString()), SqlText(Query_Condition));
                            DataSet ds_verify = ForDbHelper.getDataSet(sql_verify);
                            if (ds_verify != null && ds_verify.Tables[0].Rows.Count != 0)
                            {
                                // When several verify rows match, only the first one is used.
                                verify_jxs_id = ds_verify.Tables[0].Rows[0]["verify_jxs_id"].ToString();
                                verify_date = ds_verify.Tables[0].Rows[0]["verify_date"].ToString();
                                verify_action_date = ds_verify.Tables[0].Rows[0]["verify_action_date"].ToString();

                                this.fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                           ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                           ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                           (ds.Tables[0].Rows[i]["sales_is_print"].ToString() == "1") ? "已发货" : "未发货",
                           verify_jxs_id,
                           verify_date,
                           verify_action_date,
                           ds.Tables[0].Rows[i]["sales_submit_order_src"].ToString(),
                        ShortDate(ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString()),
                        ds.Tables[0].Rows[i]["sales_is_resend"].ToString() == "1" ? "是" : "否",
                        ds.Tables[0].Rows[i]["sales_resend_product"].ToString(),
                        ds.Tables[0].Rows[i]["sales_ckr_phone"].ToString()
                           );
                            }
                        }
                        else
                        {
                            //判断是否根据条件，进行区分
                            string sql_verify = string.Format("select * from verify where recin_companyid='{0}' and verify_barcode='{1}'", SqlText(config_login.admin_login_name), SqlText(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString()));
                            // Without a dealer filter every order is listed; the three verify
                            // fields stay blank when no verify row matches its card.
                            DataSet ds_verify = ForDbHelper.getDataSet(sql_verify);
                            if (ds_verify != null && ds_verify.Tables[0].Rows.Count != 0)
                            {
                                verify_jxs_id = ds_verify.Tables[0].Rows[0]["verify_jxs_id"].ToString();
                                verify_date = ds_verify.Tables[0].Rows[0]["verify_date"].ToString();
                                verify_action_date = ds_verify.Tables[0].Rows[0]["verify_action_date"].ToString();
                            }

                            this.fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                           ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                           ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                           ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                           (ds.Tables[0].Rows[i]["sales_is_print"].ToString() == "1") ? "已发货" : "未发货",
                           verify_jxs_id,
                           verify_date,
                           verify_action_date,
                           ds.Tables[0].Rows[i]["sales_submit_order_src"].ToString(),
                        ShortDate(ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString()),
                        ds.Tables[0].Rows[i]["sales_is_resend"].ToString() == "1" ? "是" : "否",
                        ds.Tables[0].Rows[i]["sales_resend_product"].ToString(),
                        ds.Tables[0].Rows[i]["sales_ckr_phone"].ToString()
                           );

                        }
                    }
                    // Shown once all rows are added, with this form as owner so the box appears
                    // over it.
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show(this,"查询结束！");
                    });



                }
                else
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show(this, "没有对应的记录。谢谢！");
                    });
                }
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, "无法查询！没有查询的条件！");
                });
            }
            // This runs on every path, including no records and no condition. It clears the label,
            // resets the bar and enables the query button again.
            this.Invoke((MethodInvoker)delegate
            {
                lbShow.Text = "";
                btnQuery.Enabled = true;
                pbShow.Value = 0;
            });
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The base query always carries the company filter, so Query_Sql is never empty once
            // this line has run.
            Query_Sql = string.Format("select * from sales where recin_companyid='{0}'", SqlText(config_login.admin_login_name));
            if (this.cbSelDate.Checked)
            {
                // TimeSpan.Days counts whole days: From on day 1 and To on day 11 gives 10 and
                // passes, while To on day 12 gives 11 and is rejected. A To a full day or more
                // before From gives a negative count and is rejected too.
                if (((this.dtpTo.Value - this.dtpFrom.Value).Days > 10) || ((this.dtpTo.Value - this.dtpFrom.Value).Days < 0))
                {
                    MessageBox.Show("查询的时间段，只能在前后10天的区间！,请重新选择！");
                    return;
                }
                //是否选择查询日期，加上对应的条件
                Query_Sql = Query_Sql + string.Format(" and sales_orderinfo_date>=#{0}# and sales_orderinfo_date<#{1}#", this.dtpFrom.Value.ToShortDateString(), this.dtpTo.Value.AddDays(1).ToShortDateString());
            }
            else if (this.cbPreDate.Checked)
            {
                if (((this.dtpTo.Value - this.dtpFrom.Value).Days > 10) || ((this.dtpTo.Value - this.dtpFrom.Value).Days < 0))
                {
                    MessageBox.Show("查询的时间段，只能在前后10天的区间！,请重新选择！");
                    return;
                }
                // Same ten-day rule and inclusive To day, applied to the preferred shipping date
                // instead.
                Query_Sql = Query_Sql + string.Format(" and sales_pre_express_date>=#{0}# and sales_pre_express_date<#{1}#", this.dtpFrom.Value.ToShortDateString(), this.dtpTo.Value.AddDays(1).ToShortDateString());
            }

            
            // Copied into a string here so the worker reads the field and never touches the combo
            // box.
            Query_Condition=this.cbJxs.Text;
            this.lvInfo.Items.Clear();
            index = 0;
            // Each click starts a new thread. The button is disabled below and enabled again only
            // by the worker's final Invoke, so this form runs one query at a time.
            ThreadShowList = new Thread(Query_List_Thread);
            ThreadShowList.Start();
            // These settings always run before the worker's first Invoke. The worker's Invoke
            // waits for the UI thread, which is busy in this handler until it returns, and then
            // the worker replaces Maximum with the row count.
            this.pbShow.Maximum = 100;
            this.pbShow.Value = 39;
            btnQuery.Enabled = false;

            lbShow.Text = "数据查询中......";
           
        }



       
        private void cbSelDate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export needs at least one row in lvInfo.
            if (this.lvInfo.Items.Count<1)
            {
                MessageBox.Show("没有需要导出的数据，请设定条件重新查询");
                return;
            }
            // The suggested file name starts with the current time, formatted by
            // ForSetting.datetimefilename.
            String filename = DateTime.Now.ToString(ForSetting.datetimefilename) + "订单报表.csv";

            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.Filter = "订单报表|*.csv";
            SaveFileDialog1.RestoreDirectory = true;
            SaveFileDialog1.FileName = filename;
            //判断是否关闭文件保存框的标志;
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // There are 17 header names; the loop below writes sub-items 0 to 16 in the same
                // order.
                string headLineStr = "编号,运单号,订购人,收货地址,手机号码,套餐类型,礼券卡号,订单提交日期,发货日期,发货与否,经销商,券扫描日期,券激活日期,来源,预约发货日期,是否补发,补发的产品";
                string LineStr = "";
                try
                {
                    String fileName = SaveFileDialog1.FileName;

                    using System.IO.StreamWriter strmWri = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.Default);
                    strmWri.WriteLine(headLineStr);
                    // Rows are written in list order, top first. Since fillLv inserts at the top,
                    // the highest number comes out first: three rows give 0003, 0002, 0001.
                    for (int i = 0; i < lvInfo.Items.Count; i++)
                    {
                        // Each cell goes through ForSetting.CsvText before being joined with
                        // commas.
                        LineStr = ForSetting.CsvText(lvInfo.Items[i].SubItems[0].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[1].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[2].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[3].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[4].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[5].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[6].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[7].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[8].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[9].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[10].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[11].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[12].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[13].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[14].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[15].Text)
                            + "," + ForSetting.CsvText(lvInfo.Items[i].SubItems[16].Text);
                        strmWri.WriteLine(LineStr);
                    }
                    // Close flushes the file before the success message is shown.
                    strmWri.Close();//关闭打开的文件　　　　　　　　
                    //如果写入成功则输出提示
                    MessageBox.Show("订单报表导出成功！");
                }
                catch (Exception ex)
                {
                    // Any exception from opening or writing the file is shown with its message,
                    // and the save dialog is not reopened.
                    MessageBox.Show(string.Format("保存文件错误：\r\n详细错误为：{0}", ex.Message));
                }
            }
        }

        private void cbPreDate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The text is trimmed for both the empty check and the query, so spaces around the
            // number are ignored and input of only spaces is rejected.
            if (this.txtPhone.Text.Trim()=="")
            {
                MessageBox.Show("请输入收件人电话号码");
                return;
            }

            // Exact match on the recipient phone for the logged-in company; this can return
            // several orders.
            string sql = string.Format("select * from sales where sales_orderinfo_phone='{0}' and recin_companyid='{1}'", SqlText(txtPhone.Text.Trim()), SqlText(config_login.admin_login_name));
            this.lvInfo.Items.Clear();
            index = 0;
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string verify_jxs_id = "";
                    string verify_date = "";
                    string verify_action_date = "";
                    //判断是否扫描过
                    sql = string.Format("select * from verify where recin_companyid='{0}' and verify_barcode='{1}'", SqlText(config_login.admin_login_name), SqlText(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString()));
                    DataSet ds_verify = ForDbHelper.getDataSet(sql);
                    if (ds_verify != null && ds_verify.Tables[0].Rows.Count != 0)
                    {
                        // Only the first verify row is used; the fields stay empty when the card
                        // has no verify row.
                        verify_jxs_id = ds_verify.Tables[0].Rows[0]["verify_jxs_id"].ToString();
                        verify_date = ds_verify.Tables[0].Rows[0]["verify_date"].ToString();
                        verify_action_date = ds_verify.Tables[0].Rows[0]["verify_action_date"].ToString();
                    }
                    this.fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                    ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                    ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                    ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                    ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                    ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                    ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                    ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                    (ds.Tables[0].Rows[i]["sales_is_print"].ToString() == "1") ? "已发货" : "未发货",
                           verify_jxs_id,
                           verify_date,
                           verify_action_date,
                           ds.Tables[0].Rows[i]["sales_submit_order_src"].ToString(),
                        ShortDate(ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString()),
                        ds.Tables[0].Rows[i]["sales_is_resend"].ToString() == "1" ? "是" : "否",
                        ds.Tables[0].Rows[i]["sales_resend_product"].ToString(),
                        ds.Tables[0].Rows[i]["sales_ckr_phone"].ToString()
                    );
                }
            }
            else
            {
                MessageBox.Show("没有对应的记录。谢谢！");
                return;
            }
        }

        //填充 已录入信息数据
        private void fillVerfiyLv(string verify_barcode,
            string verify_date, string verify_jxs_id,
            string verify_type, string verify_action_status,
            string verify_action_date, string verify_pici, string verify_remark)
        {
            // Codes 0 to 3 become labels; any other value, including "" from a null column, is
            // shown unchanged.
            switch (verify_action_status)
            {
                case "0":
                    verify_action_status = "未激活";
                    break;
                case "1":
                    verify_action_status = "激活";
                    break;
                case "2":
                    verify_action_status = "已提货";
                    break;
                case "3":
                    verify_action_status = "已作废";
                    break;
                default:
                    break;
            }
            // Nine values in lvVerfiyList's column order. Sub-item 7 is the batch that
            // lvVerfiyList_Click reads back.
            ListViewItem li = new ListViewItem(new string[] { 
                            (++index).ToString("D4"),
                          verify_barcode,
                          verify_date,
                          verify_jxs_id,
                          verify_type,
                          verify_action_status,
                          verify_action_date,
                          verify_pici,
                            verify_remark
                          } );
            // Add appends, so this list keeps query order with numbers rising from the top, unlike
            // lvInfo. It is called only on the UI thread, so no Invoke is used.
            this.lvVerfiyList.Items.Add(li);


        }

        private void btnVerifyCardNumber_Click(object sender, EventArgs e)
        {
            // The list is cleared before the query, so a lookup with no match leaves it empty.
            this.lvVerfiyList.Items.Clear();
            // The trimmed text is used as is; an empty box queries for an empty barcode.
            string _verify_barcode = this.txtVerfiyCardNumber.Text.ToString().Trim();
            string sql_verify = string.Format("select * from verify where verify_barcode='{0}' and recin_companyid='{1}'",
                SqlText(_verify_barcode),SqlText(config_login.admin_login_name));

            DataSet ds_one_verify = ForDbHelper.getDataSet(sql_verify);
            if (ds_one_verify != null && ds_one_verify.Tables[0].Rows.Count > 0)
            {
                // The counter is reset only once rows are found, just before they are numbered
                // from 1.
                index = 0;
                for (int i = 0; i < ds_one_verify.Tables[0].Rows.Count; i++)
                {
                    fillVerfiyLv(
                          ds_one_verify.Tables[0].Rows[i]["verify_barcode"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_date"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_jxs_id"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_type"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_action_status"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_action_date"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_pici"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_remark"].ToString()
                        );

                }
            }
            else
            {
                MessageBox.Show("没有对应记录，请核对后重新查询！");
                return;
            }
        }


        private void lvVerfiyList_Click(object sender, EventArgs e)
        {
            // Copies the batch column of the clicked row into the batch box, so btnQPici can then
            // list every card in that batch.
            txtVerifyPici.Text = lvVerfiyList.SelectedItems[0].SubItems[7].Text.ToString();
        }

        private void btnQPici_Click(object sender, EventArgs e)
        {
            this.lvVerfiyList.Items.Clear();
            // The trimmed batch text is used as is, with the same escaping as the other queries.
            string _verify_pc = this.txtVerifyPici.Text.ToString().Trim();
            string sql_verify = string.Format("select * from verify where verify_pici='{0}' and recin_companyid='{1}'",
                SqlText(_verify_pc), SqlText(config_login.admin_login_name));

            DataSet ds_one_verify = ForDbHelper.getDataSet(sql_verify);
            if (ds_one_verify != null && ds_one_verify.Tables[0].Rows.Count > 0)
            {
                index = 0;
                for (int i = 0; i < ds_one_verify.Tables[0].Rows.Count; i++)
                {
                    fillVerfiyLv(
                          ds_one_verify.Tables[0].Rows[i]["verify_barcode"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_date"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_jxs_id"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_type"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_action_status"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_action_date"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_pici"].ToString(),
                          ds_one_verify.Tables[0].Rows[i]["verify_remark"].ToString()
                        );

                }
            }
            else
            {
                MessageBox.Show("没有对应记录，请核对后重新查询！");
                return;
            }
        }

        private void ListInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker calls Invoke on this form, so it is stopped here if it is still running
            // when the form closes.
            if (ThreadShowList != null && ThreadShowList.IsAlive)
            {
                ThreadShowList.Abort();
            }
        }

        private void cbSelDate_Click(object sender, EventArgs e)
        {
            // CheckBox raises Click after toggling its own state, so forcing Checked here keeps a
            // ticked box ticked when it is clicked again. Clearing the other box leaves exactly
            // one date mode selected.
            cbSelDate.Checked = true;
            cbPreDate.Checked = false;
        }

        private void cbPreDate_Click(object sender, EventArgs e)
        {
            // Mirror of cbSelDate_Click: selects the preferred-shipping-date range and clears the
            // submit-date one.
            cbSelDate.Checked = false;
            cbPreDate.Checked = true;
        }




    }
}
