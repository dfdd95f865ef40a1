/*
 * Runs on a worker thread started by the button. It asks a courier web service for a waybill
 * number for each sales row that has none yet, and writes each answer back into that row.
 * GetFhdInfo first loads the sender and account details into ForSetting. OpNeedSendOrder then
 * filters ForDbHelper.NeedSend_Sales_DS, sends one XML order request per row, parses the XML
 * reply, updates the row and calls ForDbHelper.UpdateSales. Every touch of the window from the
 * worker thread goes through InvokeUnlessClosing, which marshals to the UI thread and does nothing
 * once the closing flag is set. FitSf_FromWebService closes the window when the run returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using System.Xml;
using System.Security;
using System.Runtime.InteropServices;
using dranevan;

namespace dranevan
{
    public partial class getExpressFromSf : Form
    {
        /// <summary>
        /// Read by the Load handler and by each progress line; as an int field it is 0 unless
        /// something assigns it before the window is shown.
        /// </summary>
        public int total_sf_amount;

        #region 定义用于生成子线程的一个变量
        /// <summary>
        /// Holds the most recently started run thread; the class only writes this field.
        /// </summary>
        private Thread sf_thread;
        #endregion
        // Set when the window closes: the run stops before the next order, saves what it got and
        // no longer touches the window.
        private volatile bool closing;
        public getExpressFromSf()
        {
            InitializeComponent();
            // The flag is also set when Close is called from FitSf_FromWebService, so nothing
            // queued after that point reaches the disposed window.
            FormClosing += delegate { closing = true; };
        }
        private string GetTomorrow()
        {
            return DateTime.Now.AddDays(2).ToString(ForSetting.datefmt);
        }

        #region 取得发件人信息
        /// <summary>
        /// Looks up the company row keyed by the admin login name and copies its sender, account
        /// and remark columns into static ForSetting fields, which OpNeedSendOrder then reads.
        /// Returns false when the query yields no data set or no rows, and only the first row is
        /// used if there are several.
        /// </summary>
        public bool GetFhdInfo()
        {
            // A null login name becomes an empty key, and single quotes are doubled so a name such
            // as O'Neil stays inside the SQL literal.
            string sql = String.Format("select * from companyinfo where recin_companyid='{0}'", (config_login.admin_login_name ?? "").Replace("'", "''"));
            DataSet tempDS = ForDbHelper.getDataSet(sql);
            // The && short-circuits, so Tables[0] is read only when a data set came back.
            if ((tempDS != null) && (tempDS.Tables[0].Rows.Count > 0))
            {
                ForSetting.companyinfo_name = tempDS.Tables[0].Rows[0]["companyinfo_name"].ToString();
                ForSetting.companyinfo_contact = tempDS.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                ForSetting.companyinfo_address = tempDS.Tables[0].Rows[0]["companyinfo_address"].ToString();
                ForSetting.companyinfo_phone = tempDS.Tables[0].Rows[0]["companyinfo_phone"].ToString();
                ForSetting.companyinfo_sf_monthcode = tempDS.Tables[0].Rows[0]["companyinfo_sf_monthcode"].ToString();
                ForSetting.companyinfo_sf_custid = tempDS.Tables[0].Rows[0]["companyinfo_sf_custid"].ToString();
                ForSetting.companyinfo_sf_monthpwd = tempDS.Tables[0].Rows[0]["companyinfo_sf_monthpwd"].ToString();
                ForSetting.companyinfo_sfexpress_people = tempDS.Tables[0].Rows[0]["companyinfo_sfexpress_people"].ToString();
                ForSetting.companyinfo_sf_remark = tempDS.Tables[0].Rows[0]["companyinfo_sf_remark"].ToString();
                ForSetting.companyinfo_j_province = tempDS.Tables[0].Rows[0]["companyinfo_j_province"].ToString();
                ForSetting.companyinfo_j_city = tempDS.Tables[0].Rows[0]["companyinfo_j_city"].ToString();
                ForSetting.companyinfo_yjd_code = tempDS.Tables[0].Rows[0]["companyinfo_yjd_code"].ToString();
                ForSetting.expressone = tempDS.Tables[0].Rows[0]["expressone"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region  操作需要发送订单
        /// <summary>
        /// Processes every pending row in one pass and then saves once. It returns early, without
        /// saving or showing the success message, when the sender info is missing or no row is
        /// pending. Any exception ends the loop and lands in the catch, which still tries to save.
        /// </summary>
        public void OpNeedSendOrder()
        {
            try
            {
                //发件人：
                string request = "";
                string sf_monthcode,
                    sf_monthpwd,

                    j_province,
                    j_city,
                    j_company,
                    j_contact,
                    j_tel,
                    j_address,
                    sendtime,

                    d_province,
                    d_city,
                    d_company,
                    d_contact,
                    d_tel,
                    d_address,
                    d_cargo_name,
                    custid;

                int parcel_quantity = 0;
                int attempt_amount = 0;

                #region 取得新建时间
                string add_date;
                // Taken once before the loop, so every row updated in one run gets the same add
                // date, while sendtime is taken again for each order.
                add_date = DateTime.Now.ToString(ForSetting.datetimefmt);
                #endregion

                #region 取得发件人信息并检查发件人信息
                if (!GetFhdInfo())
                {
                    InvokeUnlessClosing(delegate
                    {
                        MessageBox.Show(this, "请先配置发件人相关信息");
                    });
                    return;
                }
                #endregion

                #region 取得顺丰业务Webservice
                // One service proxy is created per run and reused for every order request.
                dranevan.sfwb.CommonServiceService tempsf = new dranevan.sfwb.CommonServiceService();
                #endregion

                #region 数据筛选
                string toresend = String.Format("sales_is_add_express=0");
                // The DataTable filter picks rows still without a waybill. Select returns a fixed
                // array of the live rows, so setting sales_is_add_express to 1 inside the loop
                // changes the shared table that UpdateSales saves without disturbing the
                // iteration.
                DataRow[] needsf = ForDbHelper.NeedSend_Sales_DS.Tables[0].Select(toresend);
                if (needsf.Length == 0)
                {
                    InvokeUnlessClosing(delegate
                    {
                        MessageBox.Show(this, "目前没有需要分配顺丰快递单号的订单，谢谢！");
                    });
                    return;
                }
                #endregion

                j_province = ForSetting.companyinfo_j_province;
                j_city = ForSetting.companyinfo_j_city;
                j_company = ForSetting.companyinfo_name;
                j_contact = ForSetting.companyinfo_contact;
                j_tel = ForSetting.companyinfo_phone;
                j_address = ForSetting.companyinfo_address;
                sf_monthcode = ForSetting.companyinfo_sf_monthcode;
                sf_monthpwd = ForSetting.companyinfo_sf_monthpwd;
                custid = ForSetting.companyinfo_sf_custid;

                // Orders go one at a time, and each web call blocks this worker thread until the
                // reply arrives.
                foreach (DataRow row in needsf)
                {
                    // Checked before each order, so an order already sent still has its reply
                    // recorded before the loop stops.
                    if (closing)
                    {
                        break;
                    }
                    #region 取得收件人信息
                    //筛选后处理
                    string gid = row["sales_guid"].ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    d_province = row["sales_d_province"].ToString();
                    d_city = row["sales_d_city"].ToString();

                    // The receiver's company and contact both come from the same column.
                    d_company = row["sales_oderinfo_user"].ToString();
                    d_contact = row["sales_oderinfo_user"].ToString();
                    d_tel = row["sales_orderinfo_phone"].ToString();
                    d_address = row["sales_orderinfo_address"].ToString();

                    d_cargo_name = row["sales_orderinfo_type"].ToString();
                    sendtime = DateTime.Now.ToString(ForSetting.datetimefmt);
                    parcel_quantity = 1;
                    string sfweight = "";
                    if (sfweight == "")
                    {
                        sfweight = "2";
                    }
                    #endregion

                    #region 组装请求并调用Webservice
                    // attempt_amount is incremented before the call, so it counts attempts, not
                    // successes. total_sf_amount is only displayed; this class never sets
                    // it.
                    InvokeUnlessClosing(delegate
                    {
                        // The delegate runs synchronously through Invoke, so the counter goes up
                        // only while the window is open. Its value, for example 3 on the third
                        // order, is shown next to the order's card number.
                        txtResult.Text = String.Format("一共有{0}笔订单，需要同步顺丰电子运单号！\r\n", total_sf_amount) + String.Format("正在同步第{0}笔订单！，卡号：{1}", ++attempt_amount, row["sales_orderinfo_ewm"]);
                    });
                    // The Head carries the month code and password joined by a comma. Every string
                    // value is passed through SecurityElement.Escape, which turns &, <, >, " and '
                    // into entities so a quote in an address cannot end an attribute.
                    // parcel_quantity is an int and goes in as is.
                    request = String.Format("<Request service=\"OrderService\" lang=\"zh-CN\">\n<Head>{0},{1}</Head>\n<Body>\n<Order orderid=\"{2}\" express_type=\"1\"  j_company=\"{3}\"  j_contact=\"{4}\" j_tel=\"{5}\"  j_address=\"{6}\" d_company=\"{7}\" d_contact=\"{8}\" d_tel=\"{9}\" d_address=\"{10}\"  parcel_quantity=\"{11}\"  pay_method=\"1\" custid=\"{12}\"  cargo_total_weight=\"{13}\"  sendstarttime=\"{14}\"  remark=\"{19}\" j_province=\"{15}\"  j_city=\"{16}\" d_province=\"{17}\" d_city=\"{18}\">\n<Cargo name=\"{20}\" unit=\"个\"></Cargo>\n</Order>\n</Body>\n</Request>", SecurityElement.Escape(sf_monthcode), SecurityElement.Escape(sf_monthpwd), SecurityElement.Escape(gid), SecurityElement.Escape(j_company), SecurityElement.Escape(j_contact), SecurityElement.Escape(j_tel), SecurityElement.Escape(j_address), SecurityElement.Escape(d_company), SecurityElement.Escape(d_contact), SecurityElement.Escape(d_tel), SecurityElement.Escape(d_address), parcel_quantity, SecurityElement.Escape(custid), SecurityElement.Escape(sfweight), SecurityElement.Escape(sendtime), SecurityElement.Escape(j_province), SecurityElement.Escape(j_city), SecurityElement.Escape(d_province), SecurityElement.Escape(d_city), SecurityElement.Escape(ForSetting.companyinfo_sf_remark), SecurityElement.Escape(d_cargo_name));
                    // A network or service failure throws here and skips the rest of the orders.
                    string ret = tempsf.sfexpressService(request);

                    //调用WebServices
                    #endregion

                    #region  对webservice返回数据进行分析
                    XmlDocument xml = new XmlDocument();
                    XmlDocument content = new XmlDocument();
                    // A reply that is not well-formed XML throws XmlException and ends the run
                    // through the catch.
                    content.LoadXml(ret);
                    int head = 0;

                    string destcode = "";
                    string mailno = "";
                    string origincode = "";
                    string filter_result_again = "";
                    // The reply's top-level children are read in document order, so Head must come
                    // before Body for the Body to be used.
                    foreach (XmlNode node in content.DocumentElement.ChildNodes)
                    {
                        if (node.Name == "Head")
                        {
                            // The match is exact and case-sensitive; any other text sets head to
                            // 0, and a later Body is then ignored.
                            if (node.InnerText == "OK")
                            {
                                head = 1;
                            }
                            else
                            {
                                head = 0;
                            }
                        }
                        if (node.Name == "Body")
                        {
                            // Body's inner XML is parsed as a document of its own, so it must hold
                            // exactly one root element, and the attributes read below are that
                            // element's.
                            xml.LoadXml(node.InnerXml);
                            if (head == 1)
                            {
                                #region 分流重新记录
                                foreach (XmlAttribute attr in xml.DocumentElement.Attributes)
                                {
                                    if (attr.Name == "destcode")
                                    {
                                        destcode = attr.Value;
                                    }
                                    if (attr.Name == "mailno")
                                    {
                                        mailno = attr.Value;
                                    }
                                    if (attr.Name == "origincode")
                                    {
                                        origincode = attr.Value;
                                    }
                                    if (attr.Name == "filter_result")
                                    {
                                        filter_result_again = attr.Value;
                                    }
                                }

                                #region 重新定义面单号
                                // Values 1 and 3 store a fixed marker text instead of a number,
                                // while 2 stores the returned mailno. For any other value or no
                                // filter_result, the row is left unchanged and stays pending for
                                // the next run.
                                if (filter_result_again == "1")
                                {
                                    row["sales_express_company"] = "顺丰";
                                    row["sales_is_add_express"] = 1;
                                    row["sales_add_express_date"] = add_date;
                                    row["sales_express_number"] = "人工确认";
                                    row["sf_mdd_code"] = destcode;
                                    row["sales_is_getexpress_from_sf"] = 1;
                                    row["sales_yjd_code"] = origincode;
                                    row["sales_weight"] = sfweight;
                                }
                                else if (filter_result_again == "2")
                                {
                                    row["sales_express_company"] = "顺丰";
                                    row["sales_is_add_express"] = 1;
                                    row["sales_add_express_date"] = add_date;
                                    row["sales_express_number"] = mailno;
                                    row["sf_mdd_code"] = destcode;
                                    row["sales_is_getexpress_from_sf"] = 1;
                                    row["sales_yjd_code"] = origincode;
                                    row["sales_weight"] = sfweight;
                                }
                                else if (filter_result_again == "3")
                                {
                                    row["sales_express_company"] = "顺丰";
                                    row["sales_is_add_express"] = 1;
                                    row["sales_add_express_date"] = add_date;
                                    row["sales_express_number"] = "不可以派送";
                                    row["sf_mdd_code"] = destcode;
                                    row["sales_is_getexpress_from_sf"] = 1;
                                    row["sales_yjd_code"] = origincode;
                                    row["sales_weight"] = sfweight;
                                }
                                #endregion
                                #endregion
                            }
                        }
                        // An ERROR reply still marks the row as handled, storing the error text as
                        // the express number and 2 in sales_is_getexpress_from_sf. destcode and
                        // origincode stay empty unless a Body was read earlier in the same reply.
                        if (node.Name == "ERROR")
                        {
                            row["sales_express_company"] = "顺丰";
                            mailno = node.InnerText;
                            row["sales_is_add_express"] = 1;
                            row["sales_add_express_date"] = add_date;
                            row["sales_express_number"] = mailno;
                            row["sf_mdd_code"] = destcode;
                            row["sales_is_getexpress_from_sf"] = 2;
                            row["sales_yjd_code"] = origincode;
                            row["sales_weight"] = sfweight;
                        }
                    }//end foreach
                    //处理webservice返回数据结束
                    #endregion
                }

                // Saving happens once, after every order. An exception in any order jumps to the
                // catch, which saves the rows already changed in this run, so numbers already given
                // are not lost.
                ForDbHelper.UpdateSales();
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                try
                {
                    // Saves the rows changed before the failure; if the save itself fails, its
                    // message is appended to the error shown.
                    ForDbHelper.UpdateSales();
                }
                catch (Exception)
                {
                    err += "；保存失败：" + ForDbHelper.DB_ERROR;
                }
                InvokeUnlessClosing(delegate
                {
                    // The box shows the first exception's message, plus the save error when there
                    // is one.
                    MessageBox.Show(this, "错误发生（0x6201609)，您可以将该错误截屏发给瑞信（QQ：123456789）" + err);
                });
                return;
            }

            // Shown after a loop that ran to its end, and also after one that stopped early
            // because the window was closing; in that case the closing check suppresses it.
            InvokeUnlessClosing(delegate
            {
                MessageBox.Show(this,"同步成功，谢谢！");
            });
        }
        #endregion
        //顺丰快递分配Webservice
        private void FitSf_FromWebService()
        {
            // The form closes after the run whatever the outcome: success, error, nothing to send,
            // or missing sender info, unless the user has closed it already.
            OpNeedSendOrder();
            // Close runs on the UI thread and fires FormClosing, which sets closing and turns any
            // later InvokeUnlessClosing call into a no-op.
            InvokeUnlessClosing(delegate
            {
                Close();
            });
        }

        /// <summary>
        /// Runs a change to this window's controls, a message box or Close on the window's own
        /// thread; once the window is closing nothing is run.
        /// </summary>
        private void InvokeUnlessClosing(MethodInvoker action)
        {
            if (!closing)
            {
                // Invoke blocks the worker until the UI thread has run the action, so a message
                // box holds the run until the user dismisses it.
                this.Invoke(action);
            }
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // run finishes, even after the window has closed.
            sf_thread = new Thread(new ThreadStart(FitSf_FromWebService));
            sf_thread.Start();
            // Disabling the button keeps a second run from starting while this one is in progress.
            btnRun.Enabled = false;
        }

        private void getExpressFromSf_Load(object sender, EventArgs e)
        {
            // Shows total_sf_amount as it stands when the window loads, before any run starts.
            txtResult.Text = String.Format("一共有{0}笔订单，需要同步顺丰电子运单号！", total_sf_amount);
        }
    }
}
