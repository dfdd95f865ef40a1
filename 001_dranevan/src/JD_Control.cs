/*
 * Reports sales cards to a JD shop's coupon service and rolls them back there. On load it lists
 * every dealer row whose jxs_which_jd_type is positive. Clicking a row copies its type, dealer ID,
 * shop ID and name into read-only boxes, which the button handlers then read. The upload button
 * picks pending sales rows, sorts each card by the dealer its verify record names, and uploads the
 * cards that belong to the selected dealer. The two rollback buttons take card numbers typed one
 * per line, check them with IsBelongJd_Jk and IsHasSendExpress, call the service, and update the
 * sales and verify tables when the service returns code "0". Each button handler clears, then
 * fills, the success, failed and non-JD boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dranevan.Model;

namespace dranevan
{
    public partial class JD_Control : Form
    {
        public JD_Control()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Running row counter shared by fillLv and the load handler. It is static, so it belongs
        /// to the type rather than to one open window. It is reset to 0 only when the load query
        /// returns rows.
        /// </summary>
        private static int index;

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so a'b becomes
        /// a''b; null becomes an empty string. Every query below that embeds a card number or
        /// dealer ID passes it through here.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds one row at the top of the list, so the last dealer read appears first. The counter
        /// is incremented before it is formatted with D4, so the first row is numbered 0001 and the
        /// tenth 0010.
        /// </summary>
        private void fillLv(string dp_type, string sjid, string dpid, string dpname)
        {
            ListViewItem item = new ListViewItem(new string[5] { (++index).ToString("D4"), dp_type, sjid, dpid, dpname });
            lvJxs.Items.Insert(0, item);
        }

 
        //填充
        private void JD_Control_Load(object sender, EventArgs e)
        {
            // Only dealers with a positive JD type are listed; the numeric code is turned into a
            // label below.
            string sql = string.Format("select * from zentelix_jxs where jxs_which_jd_type>0");
            System.Data.DataSet ds = ForDbHelper.getDataSet(sql);
            // An empty result leaves the list as designed and the counter untouched.
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                index = 0;
                for(int i=0;i<ds.Tables[0].Rows.Count;i++)
                {
                    // Type 1 shows as POP, 2 as 自营, and anything else as 未知. The upload only
                    // checks that the type box is not empty, so this label never steers an upload.
                    string jd_type = ds.Tables[0].Rows[i]["jxs_which_jd_type"].ToString();
                    if (jd_type == "1")
                        jd_type = "POP";
                    else if (jd_type == "2")
                        jd_type = "自营";
                    else
                        jd_type = "未知";

                    fillLv(jd_type,
                        ds.Tables[0].Rows[i]["jxs_jd_sjid"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_jd_dpid"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_jd_dpname"].ToString());

                }
            }
        }

        /// <summary>
        /// Copies columns 1 to 4 of the first selected row into the read-only boxes; column 0, the
        /// list number, is not copied. txtSjid becomes the dealer ID that is matched against
        /// verify_jxs_id and sent as dealerId, and txtDpName becomes dealerName.
        /// </summary>
        private void lvJxs_Click(object sender, EventArgs e)
        {
            txtDplx.Text = lvJxs.SelectedItems[0].SubItems[1].Text.ToString();
            txtSjid.Text = lvJxs.SelectedItems[0].SubItems[2].Text.ToString();
            txtDpid.Text = lvJxs.SelectedItems[0].SubItems[3].Text.ToString();
            txtDpName.Text = lvJxs.SelectedItems[0].SubItems[4].Text.ToString();
        }

        /// <summary>
        /// The date range applies only while the box is checked; both pickers start disabled in the
        /// designer.
        /// </summary>
        private void lururq_CheckedChanged(object sender, EventArgs e)
        {
            dtpFrom.Enabled = lururq.Checked;
            dtpTo.Enabled = lururq.Checked;
        }

 

        /// <summary>
        /// Upload run: collect cards not yet sent for the chosen kind, keep those verified under
        /// the selected dealer, and permanently mark as sent those of no marketplace shop. Then
        /// upload each kept card and mark it sent only when the service returns code "0".
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Results of any earlier run are cleared before the checks, so a run that stops at a
            // message leaves the three boxes empty.
            txtSuccCard.Text = "";
            txtFailedCard.Text = "";
            txtNoJD.Text = "";

            // A shop must be picked first, and txtDplx is filled only by a click on the list.
            if(txtDplx.Text=="")
            {
                MessageBox.Show("请选择京东的店铺");
                return;
            }
            string sql ="";

            // The combo box text chooses which pending flag is queried. The same text is compared
            // again in the upload loop, so these strings must match the designer's items.
            switch (cbUpJDType.Text)
            {
                case "预约信息上传":
                    sql = string.Format("select * from sales where jd_jk_isset_yuyue=0");
                    break;
                case "发货信息上传":
                    sql = string.Format("select * from sales where jd_jk_isset_fahuo=0");
                    break;
                default:
                    MessageBox.Show("未知的上传类型");
                    return;
            }

            if (lururq.Checked)   //条件录入日期
            {
                if (dtpFrom.Value > dtpTo.Value)
                {
                    MessageBox.Show("请选择正确的日期范围");
                    return;
                }

                // The upper bound is one day after the To date because a short date means
                // midnight. With To on the 10th, rows stamped any time on the 10th still fall
                // before the 11th, and because between is inclusive, rows at exactly midnight on
                // the 11th also match. The # delimiters are the Access date literal syntax.
                sql += string.Format(" and sales_pre_express_date between #{0}# and #{1}#", 
                                     dtpFrom.Value.ToShortDateString(), 
                                     dtpTo.Value.AddDays(1).ToShortDateString());

            }

            // listCard holds every pending card, and listJDCard holds the subset whose verify
            // record names the selected dealer.
            List<string> listCard = new List<string>();
            List<string> listJDCard = new List<string>();
            System.Data.DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    listCard.Add(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString());
                }
                
            }
            else
            {
                // When no pending rows exist, the run stops before any verify lookups are made.
                MessageBox.Show("没有需要上传京东的提货数据");
                return;
            }


            //再从核销表中，筛选是更京东店铺绑定的卡券
            string otherSjid = "", otherDpName = "";
            // Each pending card falls into one of three cases. With exactly one verify row under
            // the selected dealer, it is kept for upload. Otherwise, if IsBelongJd_Jk finds no JD
            // dealer for it, it goes to the non-JD box and is closed. If it belongs to another JD
            // dealer, it is left unchanged and appears in no box.
            for (int i = 0; i < listCard.Count; i++)
            {
                sql = string.Format("select * from verify where verify_barcode='{0}' and verify_jxs_id='{1}'", SqlQuote(listCard[i]), SqlQuote(txtSjid.Text));
                ds = ForDbHelper.getDataSet(sql);
                if (ds != null && ds.Tables[0].Rows.Count == 1)//记录相同，记为
                {
                    listJDCard.Add(listCard[i]);
                }
                else if (!IsBelongJd_Jk(listCard[i], ref otherSjid, ref otherDpName)) //记录不相同的话，直接设定为不上次
                {
                     txtNoJD.Text += listCard[i] + "\r\n";

                     // Both flags are set whichever upload kind is running, so a card of no
                     // marketplace shop drops out of every later run. A card of another shop stays
                     // pending for that shop's run.
                     sql = string.Format("update sales set jd_jk_isset_yuyue=1,jd_jk_isset_fahuo=1,jd_jk_set_yuyue_date='{0}',jd_jk_set_fahuo_date='{1}' where sales_orderinfo_ewm='{2}'",
                                                            DateTime.Now.ToString(),
                                                            DateTime.Now.ToString(),
                                                            SqlQuote(listCard[i]));
                     ForDbHelper.ExecSqlCmd(sql);
                }
            }




            // The access token, key and secret are read once per run from the stored settings and
            // passed to every upload call.
            jd_setting jdset = ForDbHelper.get_jd_setting();
            string access_token = jdset.access_token;
            string app_key = jdset.app_key;
            string app_secret = jdset.app_secret;

            // These values are overwritten per card. The dealer ID and name come from the selected
            // row and are the same for every card in the run.
            string yuyuehao = ""; 
            string dealerId = txtSjid.Text;
            string dealerName = txtDpName.Text;
            string finishedDate = "";
            string operateType = "2";
            string logistics = "";
            string logisticsNo = "";
            string shipDate = "";
            string consigneeName = ""; 
            string consigneePhone = ""; 
            string sign = "65F787B6C275AE3AD9F04806DD051982";
            string cmd = ""; 

            // Cards are handled one at a time in list order; a failure on one card does not stop
            // the loop.
            for (int i=0;i< listJDCard.Count ;i++)
            {
                if (cbUpJDType.Text == "预约信息上传")
                {
                    sql = string.Format("select * from sales where sales_orderinfo_ewm='{0}'", SqlQuote(listJDCard[i]));
                    ds = ForDbHelper.getDataSet(sql);

                    // A card whose sales row is not found exactly once is skipped and listed in no
                    // box.
                    if (ds != null && ds.Tables[0].Rows.Count == 1)
                    {
                        yuyuehao = listJDCard[i];
                        // A card with an empty or unparsable date is listed as failed and stays
                        // pending; the run goes on with the next card.
                        DateTime orderDate, sendDate;
                        if (!DateTime.TryParse(ds.Tables[0].Rows[0]["sales_orderinfo_date"].ToString(), out orderDate) || !DateTime.TryParse(ds.Tables[0].Rows[0]["sales_pre_express_date"].ToString(), out sendDate))
                        {
                            txtFailedCard.Text += yuyuehao + "\r\n";
                            continue;
                        }
                        // Both dates are reformatted with ForSetting.datetimefmt before sending,
                        // and the address column is sent as logistics.
                        finishedDate = orderDate.ToString(ForSetting.datetimefmt);
                        logistics = ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString();
                        shipDate = sendDate.ToString(ForSetting.datetimefmt);
                        consigneeName = ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString();
                        consigneePhone = ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString();
                        string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The sign is the uppercase MD5 of its own DateTime.Now reading, not of
                        // timestamp, so the two can differ when the second ticks over between calls.
                        sign = ForSetting.GetMd5Hash(DateTime.Now.ToString("yyyyMMddHHmmss")).ToUpper();

                       

                        // The booking upload sends the card number as yuyuehao, the order date as
                        // finishedDate and the planned ship date as shipDate; operateType stays 2
                        // for every card.
                        jd_yuyue retval = JdRecin.jd_yuyue_upload(access_token, app_key, app_secret, yuyuehao, dealerId,
                                                                dealerName, finishedDate, operateType, logistics, shipDate,
                                                                consigneeName, consigneePhone, timestamp, sign, ref cmd);

                        // A response with a non-zero code, or none, leaves the card unmarked and
                        // lists it as failed.
                        if (retval.jingdong_virtual_crabCoupon_appoint_responce != null)
                        {
                            // Only code "0" marks the booking as sent, so a failed card is picked
                            // up again by the next booking run.
                            if (retval.jingdong_virtual_crabCoupon_appoint_responce.code == "0")
                            {
                                sql = string.Format("update sales set jd_jk_isset_yuyue=1,jd_jk_set_yuyue_date='{0}' where sales_orderinfo_ewm='{1}'",
                                                       DateTime.Now.ToString(),
                                                       SqlQuote(yuyuehao));

                                ForDbHelper.ExecSqlCmd(sql);

                                txtSuccCard.Text += yuyuehao + "\r\n";
                            }
                            else
                            {
                                txtFailedCard.Text += yuyuehao + "\r\n";
                            }
                        }
                        else
                        {
                            txtFailedCard.Text += yuyuehao + "\r\n";
                        }
                            
                            
                    }


                }
                else if (cbUpJDType.Text == "发货信息上传")
                {

                    // The shipping upload only takes cards whose waybill is printed. An unprinted
                    // card is skipped without being listed and stays pending.
                    sql = string.Format("select * from sales where sales_orderinfo_ewm='{0}' and sales_is_print=1", SqlQuote(listJDCard[i]));
                    ds = ForDbHelper.getDataSet(sql);

                    if (ds != null && ds.Tables[0].Rows.Count == 1)
                    {
                        yuyuehao = listJDCard[i];
                        DateTime orderDate, sendDate;
                        // Here the ship date comes from the print date instead of the planned ship
                        // date.
                        if (!DateTime.TryParse(ds.Tables[0].Rows[0]["sales_orderinfo_date"].ToString(), out orderDate) || !DateTime.TryParse(ds.Tables[0].Rows[0]["sales_print_date"].ToString(), out sendDate))
                        {
                            txtFailedCard.Text += yuyuehao + "\r\n";
                            continue;
                        }
                        finishedDate = orderDate.ToString(ForSetting.datetimefmt);
                        logistics = ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString();
                        shipDate = sendDate.ToString(ForSetting.datetimefmt);
                        
                        consigneeName = ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString();
                        consigneePhone = ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString();
                        string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                        sign = ForSetting.GetMd5Hash(DateTime.Now.ToString("yyyyMMddHHmmss")).ToUpper();

                        // The courier company and waybill number come straight from the sales row.
                        // unOrderType is sent empty and unDriverCount as 1.
                        string fahuoLogisticsCode = ds.Tables[0].Rows[0]["sales_express_company"].ToString();
                        string fahuoLogisticsNo = ds.Tables[0].Rows[0]["sales_express_number"].ToString();
                        string fahuo_unOrderType = "";
                        string fahuo_unDriverCount = "1";
                        // The timestamp is read again, so the one sent here is later than the one
                        // read above.
                        timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");


                        // In this call dealerName comes before dealerId, the reverse of the
                        // booking upload's argument order.
                        jd_yuyue_fahuo retval = JdRecin.jd_yuyuefahuo_upload(access_token, app_key, app_secret, yuyuehao,
                                                            dealerName, dealerId, fahuoLogisticsCode, fahuoLogisticsNo,
                                                            logistics, fahuo_unOrderType, shipDate, consigneeName,
                                                            consigneePhone, fahuo_unDriverCount, timestamp, sign, ref cmd);

                        if (retval.jingdong_virtual_crabCoupon_deliverycoupon_responce != null)
                        {
                            if (retval.jingdong_virtual_crabCoupon_deliverycoupon_responce.code == "0")
                            {

                                // On code "0", only the shipping flag and its date are set; the
                                // booking flag is left as it was.
                                sql = string.Format("update sales set jd_jk_isset_fahuo=1,jd_jk_set_fahuo_date='{0}' where sales_orderinfo_ewm='{1}'",
                                                        DateTime.Now.ToString(),
                                                        SqlQuote(yuyuehao));
                                ForDbHelper.ExecSqlCmd(sql);

                                txtSuccCard.Text += yuyuehao + "\r\n";
                            }
                            else
                            {
                                txtFailedCard.Text += yuyuehao + "\r\n";
                            }
                        }
                        else
                        {
                            txtFailedCard.Text += yuyuehao + "\r\n";
                        } 
                    }


                }
            }

            // This message appears whenever the loop finishes, even if every card failed; the
            // boxes show the real outcome.
            MessageBox.Show("数据操作成功！");

        }


        /// <summary>
        /// Joins dealers with verify records on the JD dealer ID. It returns true only when exactly
        /// one row matches a JD-typed dealer, and then writes that dealer's ID and shop name into
        /// the ref arguments. On zero or several rows it returns false and leaves both arguments
        /// unchanged, so a caller looping over cards keeps the values from an earlier card.
        /// </summary>
        private bool IsBelongJd_Jk(string cardno,ref string merchantId,ref string merchantName)
        {

           string sql = string.Format("select * from zentelix_jxs,verify where verify_barcode='{0}' and verify_jxs_id=jxs_jd_sjid and jxs_which_jd_type>0",SqlQuote(cardno));
           System.Data.DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count == 1)
            {
                merchantId = ds.Tables[0].Rows[0]["jxs_jd_sjid"].ToString();
                merchantName =ds.Tables[0].Rows[0]["jxs_jd_dpname"].ToString();

                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when exactly one sales row for the card has sales_is_print=1. The rollback
        /// handlers set this field to 0 or 2, so a card they have handled tests false until it is
        /// printed again.
        /// </summary>
        private bool IsHasSendExpress(string cardno)
        {
            string sql = string.Format("select * from sales where sales_is_print=1 and  sales_orderinfo_ewm='{0}'",SqlQuote(cardno));
            System.Data.DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count == 1) //有，需作废，并重新发货
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cancels the waybill of each typed JD card at the service and reopens the card for
        /// shipping.
        /// </summary>
        private void btnZfReSend_Click(object sender, EventArgs e)
        {
            if (txtJKCardNo.Text == "")
            {
                MessageBox.Show("请输入要处理的被京东已监控的卡号");
                return;
            }

            txtSuccCard.Text = "";
            txtFailedCard.Text = "";
            txtNoJD.Text = "";

            jd_setting jdset = ForDbHelper.get_jd_setting();
            string access_token = jdset.access_token;
            string app_key = jdset.app_key;
            string app_secret = jdset.app_secret;

            string merchantId="";
            string merchantName="";
            string unDriverContractCode="";
            string requestDate="";
            string timestamp="";
            string sign="";
            string cmd="";

            JD_ZfKuaiDi retval = null;

            // Windows line breaks become \n and outer white space is trimmed, then the text is
            // split into one card number per line.
            string[] cardarray = ForDbHelper.getSplit(txtJKCardNo.Text.Trim().Replace("\r\n", "\n"), "\n");

            for (int i = 0; i < cardarray.Length; i++)
            {

                

                // The merchant ID and name found for this card are sent to the service, not the
                // dealer selected in the list.
                if (IsBelongJd_Jk(cardarray[i] , ref merchantId, ref merchantName))
                {
                    // A JD card without a printed waybill is listed as failed with a 未发货 prefix
                    // and is not sent.
                    if (IsHasSendExpress(cardarray[i]))
                    {
                        unDriverContractCode = cardarray[i];
                        requestDate = DateTime.Now.ToString(ForSetting.datetimefmt);
                        timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                        sign = ForSetting.GetMd5Hash(DateTime.Now.ToString("yyyyMMddHHmmss")).ToUpper();

                        // unDriverContractCode is the card number itself. requestDate uses the
                        // app's date format, and timestamp uses the compact form.
                        retval = JdRecin.jd_ZF_KuaiDI(access_token, app_key, app_secret, merchantId, merchantName,
                                                   unDriverContractCode, requestDate, timestamp, sign, ref cmd);

                        // A missing response lists the card as failed.
                        if (retval.jingdong_virtual_crabCoupon_rollback_responce != null)
                        {
                            if (retval.jingdong_virtual_crabCoupon_rollback_responce.code == "0")
                            {
 

                                // The print and waybill fields are reset, and jd_jk_isset_fahuo
                                // too, so the reprinted waybill is uploaded to JD again.
                                string sql = string.Format("update sales set sales_is_print=0,sales_is_add_express=0,sales_express_number='',jd_jk_isset_fahuo=0 where  sales_orderinfo_ewm='{0}'",
                                            SqlQuote(cardarray[i]));
                                ForDbHelper.ExecSqlCmd(sql);

                                txtSuccCard.Text += cardarray[i] + "\r\n";
                            }
                            else
                            { 
                               txtFailedCard.Text += cardarray[i] + "\r\n";
                            }
                        }
                        else
                        {
                            txtFailedCard.Text += cardarray[i] + "\r\n";
                        }
                    }
                    else
                    {
                        txtFailedCard.Text +="未发货卡号:"+ cardarray[i] + "\r\n";
                    }

                }
                else
                {
                    // Cards without exactly one JD dealer go to the non-JD box.
                    txtNoJD.Text += cardarray[i] + "\r\n";
                }

            }
        }


        /// <summary>
        /// Voids each typed JD card at the service and, on success, marks it returned in the local
        /// tables.
        /// </summary>
        private void btnZfTk_Click(object sender, EventArgs e)
        {
            if (txtJKCardNo.Text == "")
            {
                MessageBox.Show("请输入要处理的被京东已监控的卡号");
                return;
            }

            txtSuccCard.Text = "";
            txtFailedCard.Text = "";
            txtNoJD.Text = "";

            jd_setting jdset = ForDbHelper.get_jd_setting();
            string access_token = jdset.access_token;
            string app_key = jdset.app_key;
            string app_secret = jdset.app_secret;

            string merchantId = "";
            string merchantName = "";
            string unDriverContractCode = "";
            string requestDate = "";
            string timestamp = "";
            // reason is sent empty for every card.
            string reason = "";
            string sign = "";
            string cmd = "";

            JD_ZF_Card retval = null;

           

            string[] cardarray = ForDbHelper.getSplit(txtJKCardNo.Text.Trim().Replace("\r\n", "\n"), "\n");

            for (int i =0;i< cardarray.Length ;i++)
            {

                //判断卡券是否为京东的卡券，属于京东的卡券，提交京东退券
                if (IsBelongJd_Jk(cardarray[i] , ref merchantId, ref merchantName))
                {
                    if (IsHasSendExpress(cardarray[i]))
                    {
                        unDriverContractCode = cardarray[i];
                        requestDate =  DateTime.Now.ToString(ForSetting.datetimefmt);
                        timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                        sign = ForSetting.GetMd5Hash(DateTime.Now.ToString("yyyyMMddHHmmss")).ToUpper();

                        retval = JdRecin.jd_ZfCard(access_token, app_key, app_secret, merchantId, merchantName,
                                                unDriverContractCode, requestDate, timestamp, reason, sign, ref cmd);

                        // A missing response or a non-zero code leaves both tables untouched and
                        // lists the card as failed.
                        if (retval.jingdong_virtual_crabCoupon_invalid_responce != null)
                        {
                            if (retval.jingdong_virtual_crabCoupon_invalid_responce.code == "0")
                            {
                                //但数据库标识为已退货
                                string SqlStr = string.Format("update verify set verify_action_status=4 where verify_barcode='{0}'",
                                                                        SqlQuote(cardarray[i]));
                                ForDbHelper.ExecSqlCmd(SqlStr);

                                // Setting the print and express flags to 2 makes IsHasSendExpress
                                // false for this card. A second void attempt therefore lists it
                                // under 未发货/已作废 instead of calling the service again.
                                SqlStr = string.Format("update sales set sales_is_print=2,sales_is_add_express=2,sales_express_number='已京东作废' where  sales_orderinfo_ewm='{0}'",
                                                            SqlQuote(cardarray[i]));
                                ForDbHelper.ExecSqlCmd(SqlStr);

                                txtSuccCard.Text += cardarray[i] + "\r\n";
                            }
                            else
                            {
                                txtFailedCard.Text += cardarray[i] + "\r\n";
                            }
                        }
                        else
                        {
                            txtFailedCard.Text += cardarray[i] + "\r\n";
                        }
                    }
                    else
                    {
                        // Covers both cards that were never printed and cards already voided here,
                        // since both fail the print test.
                        txtFailedCard.Text += "未发货/已作废卡号:"  + cardarray[i] + "\r\n";
                    }
                }
                else
                {
                    txtNoJD.Text += cardarray[i] + "\r\n";
                }

            }

        }
    }
}
