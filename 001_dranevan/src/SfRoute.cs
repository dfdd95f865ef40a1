/*
 * Lists printed orders with sales_is_copy_to_print = 0, filtered by print date and dealer or found
 * by one exact field, and exports the list to CSV. Both query handlers fill lvInfo through fillLv,
 * and the export, the route thread and row clicks read cells back by position. The route update
 * runs on a worker thread that snapshots the tracking numbers, calls the courier web service for
 * each one and stores the reply in sales. Clicking a row parses that stored reply with
 * getRouterMsg.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace dranevan
{
    public partial class SfRoute : Form
    {
        public SfRoute()
        {
            InitializeComponent();
            // Setting the flag lets the worker thread stop after its current number and skip its
            // closing dialogs.
            FormClosing += delegate { closing = true; };
        }

        /// <summary>
        /// Only cbSelDate_CheckedChanged reads or writes this flag, to enable or disable the two
        /// date pickers.
        /// </summary>
        private bool bSelDate = false;

        /// <summary>
        /// This counter is static, so the running row number is shared by every SfRoute instance.
        /// Each query resets it to 0 before refilling the list.
        /// </summary>
        private static int index = 0;

        private Thread RouteThread;

        // 窗口关闭时置位：路由更新线程查完手上这一笔就停，不再碰窗口
        private volatile bool closing;

        /// <summary>
        /// The first cell is the pre-incremented counter padded to four digits, so the first row
        /// after a reset shows 0001. The other cells follow the CSV header order. Cell 1 must stay
        /// the express number, because the route thread and the row click read it there.
        /// </summary>
        private void fillLv(string sales_express_number,string sales_oderinfo_user,
            string sales_orderinfo_address, string sales_orderinfo_phone, string sales_orderinfo_type,
            string sales_orderinfo_ewm,string sales_orderinfo_date,string sales_print_date,
            string sales_is_print,string jxs_name,string lq_scan_sales_date,
            string lq_action_date)
        {
            ListViewItem item = new ListViewItem(new string[]{ (++index).ToString("D4"),sales_express_number,
            sales_oderinfo_user,sales_orderinfo_address ,sales_orderinfo_phone,sales_orderinfo_type,
            sales_orderinfo_ewm,sales_orderinfo_date,sales_print_date,sales_is_print,jxs_name,
            lq_scan_sales_date,lq_action_date
            });
            this.lvInfo.Items.Add(item);
        }

        /// <summary>
        /// Rebuilds the dealer list with the sentinel entry first and the distinct names from
        /// zentelix_jxs after it. If the query fails or is empty, only the sentinel remains.
        /// </summary>
        private void fillcbLqJxs()
        {
            cbJxs.Items.Clear();
            cbJxs.Items.Add("不区分经销商");
            string sql = string.Format("select distinct jxs_companyname from zentelix_jxs");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    cbJxs.Items.Add(ds.Tables[0].Rows[i]["jxs_companyname"].ToString());
                }
            }
            cbJxs.SelectedIndex = 0;
        }

        private void SfRoute_Load(object sender, EventArgs e)
        {
            fillcbLqJxs();
        }

        /// <summary>
        /// Character codes 48 to 57 are the digits 0 to 9, and 8 is backspace. Setting Handled to
        /// true discards any other typed character.
        /// </summary>
        private void txtCardNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 只允许输入数字或退格键
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)           
            {
                e.Handled = false;          
            }          
            else           
            {              
                e.Handled = true;              
                // 不是数字键包括小数点被转为"空"         
            }      
        }

        private void btnQueryAccordCard_Click(object sender, EventArgs e)
        {
        
        }



        /// <summary>
        /// The list and counter are cleared first, so an empty result leaves an empty list behind
        /// the message.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.lvInfo.Items.Clear();
            index = 0;
            string lqstr = "select * from sales where sales_is_copy_to_print=0 and sales_is_print=1";
            // Dates are written as #-delimited literals in ForSetting.datefmt. The upper bound is
            // the day after dtpTo with a strict less-than. So picking day 1 to day 3 selects
            // prints at or after day 1 and before day 4, which includes all of day 3.
            lqstr += string.Format(" and sales_print_date>=#{0}# and sales_print_date<#{1}#",
                dtpFrom.Value.ToString(ForSetting.datefmt),
                dtpTo.Value.AddDays(1).ToString(ForSetting.datefmt));
            // The sentinel text means no dealer filter. Any other name is matched against
            // sales_who, with single quotes doubled to keep it inside the SQL literal.
            if (cbJxs.Text != "不区分经销商")
            {
                lqstr += string.Format(" and sales_who='{0}'", cbJxs.Text.Replace("'", "''"));
            }
            DataSet ds = ForDbHelper.getDataSet(lqstr);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_is_print"].ToString() == "1"?"已发货":"未发货",
                        ds.Tables[0].Rows[i]["sales_who"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_scan_sales_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_action_date"].ToString()
                        );
                }
            }
            else
            {
                MessageBox.Show("没有对应的记录，请设定正确的查询条件");
                return;
            }
        }

        private void cbSelDate_CheckedChanged(object sender, EventArgs e)
        {
            bSelDate = !bSelDate;
            dtpFrom.Enabled = bSelDate;
            dtpTo.Enabled = bSelDate;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (lvInfo.Items.Count < 1)
            {
                MessageBox.Show("没有需要导出的数据，请设定条件重新查询");
                return;
            }
            string datetime = DateTime.Now.ToString(ForSetting.datetimefmt);
            string strFileName = (datetime + "订单报表.csv");
            // Strips the dashes and colons that datetimefmt output may contain, because a colon
            // cannot appear in a Windows file name. A time such as 12:30:05 becomes 123005.
            strFileName = strFileName.Replace("-", "");
            strFileName = strFileName.Replace(":", "");
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "订单报表|*.csv";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = strFileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //将csv文件打出头 
                string strLine = @"编号,运单号,订购人,收货地址,手机号码,套餐类型,礼券卡号,订单提交日期,发货日期,发货与否,经销商,券扫描日期,券激活日期";
                string tab_Line = "";

                try
                {
                    string filepath = saveFileDialog1.FileName;//保存路径 
                    using System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath, false, System.Text.Encoding.Default);//创建文件IO 
                    sw.WriteLine(strLine);   //第一行输出csv头 
                    //通过表的每行循环 
                    for (int j = 0; j < lvInfo.Items.Count; j++)    //每行 
                    {
                        tab_Line = ForSetting.CsvText(lvInfo.Items[j].SubItems[0].Text) + ","//编号
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[1].Text) + ","//运单号
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[2].Text) + ","//订购人
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[3].Text) + ","//收货地址
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[4].Text) + ","//手机号码
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[5].Text) + ","//套餐类型
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[6].Text) + ","//礼券卡号
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[7].Text) + ","//订单提交日期
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[8].Text) + ","//发货日期
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[9].Text) + ","//发货与否
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[10].Text) + ","//经销商
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[11].Text) + ","//券扫描日期
                            + ForSetting.CsvText(lvInfo.Items[j].SubItems[12].Text);//券激活日期
                        sw.WriteLine(tab_Line);
                    }
                    sw.Close();
                    MessageBox.Show("订单报表导出成功！");
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(string.Format("保存文件错误：\r\n详细错误为：{0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// 路由更新线程
        /// </summary>
        private void RouteThreadFunc()
        {
            // Runs on the worker thread started by btnRoute_Click. Every access to lvInfo,
            // pbStatus or btnRoute goes through Invoke. Any exception, including a missing company
            // row or a failed service call, lands in the catch below, which re-enables btnRoute.
            try
            {
                // The account code and password come from the first row of dzxfh.companyinfo_ds,
                // which must already be loaded. Both go into the Head element of every request.
                string code = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_sf_monthcode"].ToString();
                string pwd = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_sf_monthpwd"].ToString();
                // 列表和进度条只在窗口自己的线程上读写：先在那里取出列表中的运单号
                string[] numbers = null;
                // Invoke blocks until the UI thread has run the delegate. So numbers is filled
                // before the loop reads it, and the loop works on a fixed snapshot even if the
                // list changes later.
                this.Invoke((MethodInvoker)delegate
                {
                    pbStatus.Maximum = lvInfo.Items.Count;
                    numbers = lvInfo.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                });
                dranevan.sfwb.CommonServiceService sfService = new sfwb.CommonServiceService();
                for (int i = 0; i < numbers.Length; i++)
                {
                    // This is checked before each number, so closing the form stops the loop once
                    // the request in progress finishes.
                    if (closing)
                    {
                        break;
                    }
                    string sfNumber = numbers[i];
                    if (sfNumber == "")
                    {
                        continue;
                    }
                    // Builds one RouteService request per number, with the credentials joined by a
                    // comma in Head and the number in tracking_number.
                    string sfexpressrequestxml = string.Format("<Request service=\"RouteService\" lang=\"zh-CN\">\n"
                    + "<Head>{0},{1}</Head>\n" + "<Body>\n" + "<RouteRequest tracking_type=\"1\" method_type=\"1\" tracking_number=\"{2}\"/>\n"
                    + "</Body>\n" + "</Request>", code, pwd, sfNumber);
                    string routeReply = sfService.sfexpressService(sfexpressrequestxml);
                    // Swapping single quotes for double quotes keeps the reply inside the
                    // single-quoted SQL literal below. getRouterMsg later parses this stored text
                    // as XML, where either quote can delimit an attribute.
                    routeReply = routeReply.Replace("'", "\"");
                    string cmd = string.Format("update sales set sales_have_router=1,sales_router_msg='{0}',sales_add_router_date='{1}' where sales_express_number='{2}'",
                        routeReply, DateTime.Now.ToString(ForSetting.datetimefmt), sfNumber.Replace("'", "''"));
                    ForDbHelper.ExecSqlCmd(cmd);
                    this.Invoke((MethodInvoker)delegate
                    {
                        // The delegate captures i, but Invoke runs it before the loop advances. So
                        // item i sets the bar to i + 1, for example 3 of 3 after the last of
                        // three.
                        pbStatus.Value = i + 1;
                    });
                    Thread.Sleep(10);
                }
                // While the form is closing, no dialog is shown and nothing is invoked on the
                // window.
                if (!closing)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show("路由更新结束！");
                        pbStatus.Value = 0;
                        btnRoute.Enabled = true;
                    });
                }
            }
            catch (Exception ex)
            {
                if (!closing)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show("错误发生，详细错误：" + ex.Message);
                        btnRoute.Enabled = true;
                    });
                }
            }
        }

        private void btnRoute_Click(object sender, EventArgs e)
        {
            if (lvInfo.Items.Count < 1)
            {
                MessageBox.Show("请先查出您要更新路由的数据，谢谢！");
                return;
            }
            // 更新结束前不能再点，免得两个线程同时更新
            btnRoute.Enabled = false;
            // A new Thread is a foreground thread by default, so the process keeps running until
            // the loop ends, even after the windows close.
            RouteThread = new Thread(RouteThreadFunc);
            RouteThread.Start();
        }

        private void btnQuerybyTj_Click(object sender, EventArgs e)
        {
            string CardNumber = this.txtQueryCardNumber.Text.Trim();
            if (CardNumber == "")
            {
                MessageBox.Show("请先输入查询的条件，谢谢！", "友情提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            CardNumber = CardNumber.Replace("'", "''");
            string sql = "";
            if (rbQuanHao.Checked)
            {
                sql = string.Format("select * from sales where sales_orderinfo_ewm='{0}'", CardNumber);
            }
            else if (rbPeople.Checked)
            {
                sql = string.Format("select * from sales where sales_oderinfo_user='{0}'", CardNumber);
            }
            else if (rbPhone.Checked)
            {
                sql = string.Format("select * from sales where sales_orderinfo_phone='{0}'", CardNumber);
            }
            else if (rbExpressNumber.Checked)
            {
                sql = string.Format("select * from sales where sales_express_number='{0}'", CardNumber);
            }
            DataSet ds = ForDbHelper.getDataSet(sql);
            // On no match the current list is left as it was, because clearing happens only after
            // this check.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有对应的订单信息，请检查您输入的条件是否正确，谢谢！");
                return;
            }
            this.lvInfo.Items.Clear();
            index = 0;
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    fillLv(ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_print_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_is_print"].ToString() == "1" ? "已发货" : "未发货",
                        ds.Tables[0].Rows[i]["sales_who"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_scan_sales_date"].ToString(),
                        ds.Tables[0].Rows[i]["sales_lq_action_date"].ToString()
                        );
                }
            }
        }

        /// <summary>
        /// 获得路由信息
        /// </summary>
        private string getRouterMsg(string ori_msg)
        {
            // Returns an empty string unless Head reads OK and Body holds one XML element.
            // Otherwise it returns that element's mailno attribute on its own line, then one line
            // per child element listing its attributes as name=value. pairs.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                XmlDocument xmltmp = new XmlDocument();
                xmltmp.XmlResolver = null;
                xmltmp.LoadXml(ori_msg);
                int head = 0;//0为ERR,1为OK
                string routeText = "";
                // Children are read in order, so Head must come before Body for an OK status to
                // count. A Body seen first is treated as an error.
                foreach (XmlNode xn in xmltmp.DocumentElement.ChildNodes)
                {
                    if (xn.Name == "Head")
                    {
                        if (xn.InnerText == "OK")
                        {
                            head = 1;
                        }
                        else
                        {
                            head = 0;
                        }
                    }
                    if (xn.Name == "Body")
                    {
                        if (xn.InnerXml == "")
                        {
                            return "";
                        }
                        // Body's inner XML is loaded as its own document, so it must have exactly
                        // one root element. Anything else throws, and the catch returns an empty
                        // string.
                        xmldoc.LoadXml(xn.InnerXml);
                        if (head == 1)
                        {
                            foreach (XmlAttribute xmlattr in xmldoc.DocumentElement.Attributes)
                            {
                                if (xmlattr.Name == "mailno")
                                {
                                    routeText += xmlattr.Name + "=" + xmlattr.Value + ".\r\n";
                                }
                            }
                            // For a child <e a="x" b="y"/> this adds "a=x.b=y." followed by a line
                            // break.
                            foreach (XmlElement item in xmldoc.DocumentElement)
                            {
                                foreach (XmlAttribute xmlattr in item.Attributes)
                                {
                                    routeText += xmlattr.Name + "=" + xmlattr.Value + ".";
                                }
                                routeText += "\r\n";
                            }
                            // Returns at the first Body when the status is OK. Otherwise the loop
                            // goes on and the method ends with an empty string.
                            return routeText;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                 return "";
            }
            return "";
        }

        private void lvInfo_Click(object sender, EventArgs e)
        {
            // Column 1 of the selected row holds the express number, the same key the route thread
            // used when it stored the reply.
            string sfNumber = this.lvInfo.SelectedItems[0].SubItems[1].Text;
            string sql = string.Format("select * from sales where sales_express_number='{0}'", sfNumber.Replace("'", "''"));
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                // A stored date of "0" marks a row that was never routed. The warning is shown,
                // but any stored reply text is still parsed below.
                if (ds.Tables[0].Rows[0]["sales_add_router_date"].ToString() == "0")
                {
                    MessageBox.Show("您好，本条记录尚未更新路由信息，请先更新！");
                }
                string routeText = getRouterMsg(ds.Tables[0].Rows[0]["sales_router_msg"].ToString());
                // An empty result from a missing, failed or unreadable reply is replaced by a
                // prompt to update again.
                if (routeText == "") {
                    routeText = "没有路由信息，请重新更新路由！";
                }
                this.rtbResult.Text = routeText;
                rtbResult.Text += "\r\n本条路由信息，操作人员更新日期为：";
                rtbResult.Text += ds.Tables[0].Rows[0]["sales_add_router_date"].ToString(); ;
            }
        }
    }
}
