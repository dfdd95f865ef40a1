/*
 * Looks up rows in the sales table for the logged-in company and lets the user change an order's
 * scheduled ship date, its recipient details, delete the order, or open a resend dialog for it. A
 * search fills lvFh one row per record through fillLv, with column positions matching the
 * designer's header order. Clicking a row copies its columns into the read-only text boxes and the
 * string fields, and puts its sales_guid into lbGuid. The two modify buttons update by that guid,
 * relying on is_express, type and lbGuid as left by the last row click. After a successful write
 * they rerun the current search to refresh the list. So the expected order of use is search, then
 * pick a row, then modify.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using dranevan.zentelix;

namespace dranevan
{
    public partial class ModifyForm : Form
    {
        /// <summary>
        /// These fields mirror the list columns. btnQuery_Click uses them as scratch values while
        /// building each row, and lvFh_Click overwrites them from the selected row.
        /// </summary>
        string quanhao = "";
        string mima = "";
        string expressnumber = "";
        string pre_date = "";
        string is_express = "";
        string express_date = "";
        string product_type = "";
        string order_date = "";
        /// <summary>
        /// Holds the editable flag: "可修改" for unshipped rows and "不可修改" for shipped ones. It is
        /// written into list column 8 and read back from there on click.
        /// </summary>
        string type = "";
        string ordername = "";
        string phone = "";
        string address = "";
        string guid = "";
        string which_express_company = "";
        string order_src = "";
        string is_resend = "";
        string resend_product = "";
        string province = "";
        string city = "";
        public ModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Brien becomes O''Brien. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void ModifyForm_Load(object sender, EventArgs e)
        {
            // The designer's placeholder text is no order: empty means no row picked yet.
            lbGuid.Text = "";

        }

        private void textBox9_TextChanged(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }
        #region 填充Listview
        /// <summary>
        /// Argument order must match the column order of lvFh, because lvFh_Click, ReOrder_Click
        /// and ReSendProduct_Click read subitems back by index (0 card, 1 password, 3 date, 4
        /// shipped, 8 editable, 9 name, 10 phone, 11 address, 12 guid, 13 courier, 17 province, 18
        /// city).
        /// </summary>
        private void fillLv(string quanhao, string mima, string expressnumber, string pre_date, string is_express, 
            string express_date, string product_type, string order_date,string type,string ordername,string phone,string address,
            string guid,string which_express_company,string order_src,string is_resend,string resend_product,string province,string city)
        {
            // The date is parsed and reformatted with ForSetting.datefmt, so a non-empty value
            // that cannot be parsed throws here. An empty value stays empty.
            ListViewItem item = new ListViewItem(new string[] { quanhao, mima, expressnumber, 
                pre_date == "" ? "" : Convert.ToDateTime(pre_date).ToString(ForSetting.datefmt), is_express, express_date, product_type, order_date,type,ordername,phone,address,guid,which_express_company,order_src,is_resend,resend_product,province,city });
            lvFh.Items.Add(item);
        }
        #endregion
        #region 查询数据库------------->查询按钮

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The list is cleared first, so a failed or empty search leaves no stale rows behind.
            lvFh.Items.Clear();

            string inputstr = "";
            inputstr = this.txtQueryCardNumber.Text.Trim();
            if (inputstr == "")
            {
                MessageBox.Show("请先输入查询的条件，谢谢！", "友情提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string cmd = "";
            // Exactly one radio button picks the column to match; rbQuanHao starts checked. Each
            // query is also limited to the logged-in company through recin_companyid.
            if (rbQuanHao.Checked)
            {
                cmd = string.Format("select * from sales where sales_orderinfo_ewm='{0}' and recin_companyid='{1}'", EscapeSql(inputstr), config_login.admin_login_name);
            }
            else if (rbPeople.Checked)
            {
                cmd = string.Format("select * from sales where sales_oderinfo_user='{0}' and recin_companyid='{1}'", EscapeSql(inputstr), config_login.admin_login_name);
            }
            else if (rbPhone.Checked)
            {
                cmd = string.Format("select * from sales where sales_orderinfo_phone='{0}' and recin_companyid='{1}'", EscapeSql(inputstr), config_login.admin_login_name);
            }
            else if (rbExpressNumber.Checked)
            {
                cmd = string.Format("select * from sales where sales_express_number='{0}' and recin_companyid='{1}'", EscapeSql(inputstr), config_login.admin_login_name);
            }

            // A null DataSet and a result with zero rows both produce the same "no matching order"
            // message.
            DataSet ds = ForDbHelper.getDataSet(cmd);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有对应的订单信息，请检查您输入的条件是否正确，谢谢！");
                return;
            }
            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                quanhao = ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString();
                mima = ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString();
                expressnumber = ds.Tables[0].Rows[i]["sales_express_number"].ToString();
                #region 处理 预约发货日期
                // An empty value stays empty; any other value must be a parsable date.
                pre_date = ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString();
                pre_date = pre_date == "" ? "" : Convert.ToDateTime(pre_date).ToString(ForSetting.datefmt);
                #endregion
                is_express = ds.Tables[0].Rows[i]["sales_is_print"].ToString();
                // Only the value "1" counts as shipped. Any other value, including an empty one
                // from a DB null, marks the row unshipped and editable.
                if (is_express == "1")
                { is_express = "已发货"; type = "不可修改"; }
                else
                { is_express = "未发货"; type = "可修改"; }
                express_date = ds.Tables[0].Rows[i]["sales_print_date"].ToString();
                product_type = ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString();
                order_date = ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString();
                ordername = ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString();
                phone = ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString();
                address = ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString();
                guid = ds.Tables[0].Rows[i]["sales_guid"].ToString();
                which_express_company = ds.Tables[0].Rows[i]["sales_express_company"].ToString();
                order_src = ds.Tables[0].Rows[i]["sales_submit_order_src"].ToString();
                is_resend = ds.Tables[0].Rows[i]["sales_is_resend"].ToString();
                // As with the shipped flag, only "1" shows as 是 (yes); everything else shows as 否
                // (no).
                if (is_resend == "1")
                {
                    is_resend = "是";
                }
                else {
                    is_resend = "否";
                }
                resend_product = ds.Tables[0].Rows[i]["sales_resend_product"].ToString();
                province = ds.Tables[0].Rows[i]["sales_d_province"].ToString();
                city = ds.Tables[0].Rows[i]["sales_d_city"].ToString();
                fillLv(quanhao, mima, expressnumber, pre_date, is_express, express_date, product_type, order_date,type,ordername,phone,address,guid,which_express_company,order_src,is_resend,resend_product,province,city);
            }
            
            // Clears the shipped and editable-state texts left from the last row, so the checks read
            // only what a row click sets.
            is_express = "";
            type = "";
        }

        #endregion

        private void btnModifyPrint_Click(object sender, EventArgs e)
        {
        }

        #region 禁用listview
        private void lvFh_Click(object sender, EventArgs e)
        {
            // The click handler reads the editable flag from column 8 and only loads the row's
            // details when it is "可修改". The handler assumes a row is selected.
            type = lvFh.SelectedItems[0].SubItems[8].Text.ToString();
            if (lvFh.SelectedItems[0].SubItems[8].Text.ToString() == "可修改")
            {
                quanhao = lvFh.SelectedItems[0].SubItems[0].Text.ToString();
                mima = lvFh.SelectedItems[0].SubItems[1].Text.ToString();
                product_type = lvFh.SelectedItems[0].SubItems[6].Text.ToString();
                order_date = lvFh.SelectedItems[0].SubItems[7].Text.ToString();
                // Chained assignment: each value goes both into the shared field and into its
                // read-only text box, so the buttons and the display agree.
                pre_date = this.txtsales_pre_express_date.Text = lvFh.SelectedItems[0].SubItems[3].Text.ToString();
                ordername = this.txtsales_oderinfo_user.Text = lvFh.SelectedItems[0].SubItems[9].Text.ToString();
                phone = this.txtsales_orderinfo_phone.Text = lvFh.SelectedItems[0].SubItems[10].Text.ToString();
                address = this.txtsales_orderinfo_address.Text = lvFh.SelectedItems[0].SubItems[11].Text.ToString();
                is_express = lvFh.SelectedItems[0].SubItems[4].Text.ToString();
                which_express_company = lvFh.SelectedItems[0].SubItems[13].Text.ToString();
                // The original province and city come from columns 17 and 18. They are shown for
                // reference only and are never sent in the update.
                this.txtOriProvince.Text = lvFh.SelectedItems[0].SubItems[17].Text.ToString();
                this.txtOriCity.Text = lvFh.SelectedItems[0].SubItems[18].Text.ToString();
                // lbGuid doubles as the selected-order key. Every update in this form filters on
                // sales_guid using this text.
                this.lbGuid.Text = lvFh.SelectedItems[0].SubItems[12].Text.ToString();
            }
            else
            {
                // Emptying the date text and lbGuid makes the date and recipient buttons stop with
                // their "select an order" prompts.
                this.txtsales_pre_express_date.Text = "";
                this.txtsales_oderinfo_user.Text = "";
                this.txtsales_orderinfo_phone.Text = "";
                this.txtsales_orderinfo_address.Text = "";
                is_express = "";
                which_express_company = "";
                this.lbGuid.Text = "";
            }
        }
        #endregion
        #region 清空textbox
        private void Clear()
        {

        }
        #endregion

        private void lvFh_MouseClick(object sender, MouseEventArgs e)
        {

        }
        #region 修改预约发货日期
        private void btnModifyPreDate_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtsales_pre_express_date.Text == "")
                {
                    MessageBox.Show("请先选择需要修改的订单数据，谢谢！");
                    return;
                }
                // pre_d is used only for parsing: if the displayed date is not a valid date, an
                // exception is thrown and the catch block reports it.
                DateTime pre_d = Convert.ToDateTime(txtsales_pre_express_date.Text);
                // The picker value is turned into a string with datefmt and parsed back, then
                // formatted again for the SQL, so the stored text always follows
                // ForSetting.datefmt.
                DateTime new_pre_d = Convert.ToDateTime(dateTimePicker1.Value.ToString(ForSetting.datefmt));
                // The shipped check uses is_express as set by the last row click. lvFh_Click only
                // sets it to "已发货" on the editable branch.
                if (is_express == "已发货")
                {
                    MessageBox.Show("本订单已经发货，无法修改预约日期。谢谢！");
                    return;
                }
                string cmd = "";
                // Unbinding the courier needs both the checkbox and a Yes answer. The dialog
                // defaults to No, and answering No still updates the date, just without unbinding.
                if (cbRemoveExpress.Checked)
                {
                    if (MessageBox.Show("确定要移除快递绑定？", "敬请注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Besides the date, this clears sales_express_company and resets the
                        // courier-related flags. Both variants set sales_need_to_update=1.
                        cmd = string.Format("update sales set sales_pre_express_date='{0}',sales_need_to_update=1,sales_express_company='',sales_is_add_express=0,sales_is_add_jd_express=0,sales_is_jd_can_send=1,sales_is_send_to_jd=0 where sales_guid='{1}'", new_pre_d.ToString(ForSetting.datefmt), EscapeSql(lbGuid.Text.ToString()));
                    }
                    else
                    {
                        cmd = string.Format("update sales set sales_pre_express_date='{0}',sales_need_to_update=1 where sales_guid='{1}'", new_pre_d.ToString(ForSetting.datefmt), EscapeSql(lbGuid.Text.ToString()));
                    }
                }
                else
                {
                    cmd = string.Format("update sales set sales_pre_express_date='{0}',sales_need_to_update=1 where sales_guid='{1}'", new_pre_d.ToString(ForSetting.datefmt), EscapeSql(lbGuid.Text.ToString()));
                }

                if (!ForDbHelper.ExecSqlCmd(cmd))
                {
                    MessageBox.Show("更新失败，请检查是否人为破坏了数据库，谢谢！");
                    return;
                }
                MessageBox.Show("更新成功！");
                // Reruns the search with whatever is still in the query box, so the list shows the
                // updated values.
                btnQuery_Click(sender,e);
                Clear();
            }
            catch (Exception er)
            {
                MessageBox.Show("错误发生，详细：" + er.Message);
            }
        }
        #endregion
        #region 修改收货人的地址信息
        private void btnModifyOrderPeople_Click(object sender, EventArgs e)
        {
            #region  判断是否为 可修改 
            // All three checks use state from the last row click. Any one of them blocks the
            // update.
            if (type == "不可修改" || lbGuid.Text.ToString() == "" || is_express == "已发货")
            {
                MessageBox.Show("无法修改本订单，可能已经发货！或者请先选择需要修改的订单，谢谢！");
                return;
            }
            #endregion
            #region 变量初始化
            // All five new values are trimmed before the empty checks, so input made only of
            // spaces is rejected like empty input.
            string new_name = this.new_txtsales_oderinfo_user.Text.Trim();
            string new_address = this.new_txtsales_orderinfo_address.Text.Trim();
            string new_phone = this.new_txtsales_orderinfo_phone.Text.Trim();
            string new_province = this.txtProvince.Text.Trim();
            string new_city = this.txtCity.Text.Trim();
            #endregion
            #region 一系列检查
            // The fields are checked in the order province, city, name, phone, address, and only
            // the first empty one is reported.
            if (new_province == "")
            {
                MessageBox.Show("请输入新地址对应的省份");
                return;
            }
            if (new_city == "")
            {
                MessageBox.Show("请输入新地址对应的市或县");
                return;
            }
            if (new_name == "")
            { 
                MessageBox.Show("请输入新收件人的姓名");
                return;
            }
            if (new_phone == "") 
            {
                MessageBox.Show("请输入新的联系电话");                
                return;
            }
            if (new_address == "") 
            {
                MessageBox.Show("请输入新的地址");
                return;
            }
            #endregion
            #region 执行数据修改
            // The placeholders are not in argument order: {3} is the guid from lbGuid, while {4}
            // and {5} are the new province and city.
            string cmd = string.Format("update sales set sales_oderinfo_user='{0}',sales_orderinfo_address='{1}',sales_orderinfo_phone='{2}',sales_need_to_update=1,sales_d_province='{4}',sales_d_city='{5}' where sales_guid='{3}'",
                EscapeSql(new_name), EscapeSql(new_address), EscapeSql(new_phone), EscapeSql(lbGuid.Text.ToString()), EscapeSql(new_province), EscapeSql(new_city));
            if (!ForDbHelper.ExecSqlCmd(cmd))
            {
                MessageBox.Show("更新新发货信息失败，请检查是否人为破坏了数据库，谢谢！");
                return;
            }
            MessageBox.Show("更新新发货信息成功，谢谢！");
            btnQuery_Click(sender, e);
            Clear();
            #endregion
        }
        #endregion

        private void txtQueryCardNumber_TextChanged(object sender, EventArgs e)
        {
           
        }
        #region 消除订单内容
        private void ReOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // This local variable hides the field of the same name. The value comes straight
                // from column 4 of the selected row rather than from the last click.
                string is_express = lvFh.SelectedItems[0].SubItems[4].Text.ToString();
                if (is_express == "已发货")
                {
                    MessageBox.Show("对不起，本订单已经发货，无法消单！");
                    return;
                }
                else
                {
                    // The card number (column 0) is the deletion key, not the guid, so every sales
                    // row of this company with that card number is removed.
                    string cardno = lvFh.SelectedItems[0].SubItems[0].Text.ToString();
                    mfc mf = new mfc();
                    Random rd = new Random();
                    // The argument to ForSetting.EncodeString starts with a random prefix of 6 to
                    // 11 hex characters from a new GUID, followed by fields joined with
                    // ForSetting.col_seprater and ending with the card number. Deletion goes ahead
                    // only when mf.V20 returns true.
                    if (mf.V20(ForSetting.EncodeString("Zq!5", (Guid.NewGuid().ToString("N").Substring(0, rd.Next(6, 12)) + ForSetting.col_seprater + "jordan" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + cardno)
                        )))
                    {
                        // 执行消除    
                        string cmd = string.Format("delete from sales where recin_companyid='{0}' and sales_orderinfo_ewm='{1}'", config_login.admin_login_name, EscapeSql(cardno));
                        if (!ForDbHelper.ExecSqlCmd(cmd))
                        {
                            MessageBox.Show(this, "消单失败，请稍后重新再试！");
                            return;
                        }
                        // This runs only after the delete has succeeded. If it fails, the sales
                        // rows are already gone and only the verify row's status stays unchanged.
                        cmd = string.Format("update verify set verify_action_status=1 where recin_companyid='{0}' and verify_barcode='{1}'", config_login.admin_login_name, EscapeSql(cardno));
                        if (!ForDbHelper.ExecSqlCmd(cmd))
                        {
                            MessageBox.Show(this, "0x1409251700933消单失败，请稍后重新再试！");
                            return;
                        }
                        MessageBox.Show("您好，消单成功");
                        btnQuery_Click(sender, e);
                    }
                    else
                    {
                        MessageBox.Show("消单失败，可能是网络问题，请稍后重试！");
                        return;
                    }
                }
            }
            catch (Exception ep)
            {
                MessageBox.Show("错误信息：" + ep.Message);
            }
            
            
        }
        #endregion

        private void cmsDelOrder_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling the menu when nothing is selected lets ReOrder_Click and
            // ReSendProduct_Click index SelectedItems[0] without checking.
            if (lvFh.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }
        #region 补发订单
        private void ReSendProduct_Click(object sender, EventArgs e)
        {
            // Copies the selected row's card number, password, name, phone, address and guid into
            // the resend form's text boxes before showing it.
            ReSendProduct resend = new ReSendProduct();
            resend.txtCardNo.Text = lvFh.SelectedItems[0].SubItems[0].Text.ToString();
            resend.txtPwd.Text = lvFh.SelectedItems[0].SubItems[1].Text.ToString();
            resend.txtOrderName.Text = lvFh.SelectedItems[0].SubItems[9].Text.ToString();
            resend.txtOrderPhone.Text = lvFh.SelectedItems[0].SubItems[10].Text.ToString();
            resend.txtAddress.Text = lvFh.SelectedItems[0].SubItems[11].Text.ToString();
            resend.txtGuid.Text = lvFh.SelectedItems[0].SubItems[12].Text.ToString();
            // The dialog is modal. A form shown with ShowDialog is not disposed when it closes, so
            // it is disposed explicitly here. The list is not refreshed afterwards.
            resend.ShowDialog();
            resend.Dispose();
        }
        #endregion
    }
}
