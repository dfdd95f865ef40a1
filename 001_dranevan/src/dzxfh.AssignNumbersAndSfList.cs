/*
 * Assigns courier waybill numbers from the local_express stock to sales orders that have none and
 * are dated before the GetTomorrow value, and lists unprinted orders in print groups. FitSf and
 * FitSt pair each pending order with one unused number, for SF or for the default company.
 * FitRepeatSt first binds several orders for the same recipient to a shared number, with at most
 * the group size from GetUnionToPrintCount on each number. Every binding writes the number into
 * sales and then marks it used in local_express, so the sales_is_add_express and
 * local_express_is_used flags move together. showAllList and showList read unprinted orders sorted
 * by batch date and number. They split them into runs of consecutive SF numbers and fill lvFh
 * through fillForShow, using the form's index field as the row counter within each group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Management;


namespace dranevan
{
    public partial class dzxfh : Form
    {
        /// <summary>
        /// Binds pending orders one to one to unused SF numbers, oldest stock first. The order
        /// count is capped at the number of blanks on hand. If the second, ordered read of
        /// local_express returns fewer rows than that cap, the run stops before anything is
        /// written. Example: 10 pending orders and 6 blank SF numbers give allneed 6, so six orders
        /// are bound and four keep sales_is_add_express=0.
        /// </summary>
        private void FitSf()
        {
            string tip = string.Format("您好，为了保证能够批量打印快递单。\r\n对于不是预约今天需要发货的订单，系统不为其分配单号！");
            MessageBox.Show(tip, "友情提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            int count = 0;
            int allneed = 0;
            // The #...# delimiters make the GetTomorrow value a date literal, so only orders whose
            // scheduled ship date falls before it are picked. No ORDER BY is given, so which
            // orders fill the capped slots follows the row order the database returns.
            string sql = string.Format("select * from sales where sales_is_add_express=0  and sales_pre_express_date<#{0}#", GetTomorrow());
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                allneed = ds.Tables[0].Rows.Count;
            }
            else
            {
                MessageBox.Show("目前没有需要分配顺丰快递单号的订单，谢谢！");
                return;
            }
            // Only the row count of this read is used, to set the cap below. If it returns no rows
            // the cap is skipped and allneed stays at the order count, which then leads to the
            // no-stock message further down.
            sql = string.Format("select * from local_express where local_express_is_used = {0} and local_express_company = '{1}'", 0, ForSetting.sf_express_name);
            DataSet dsexpress = ForDbHelper.getDataSet(sql);
            if (dsexpress != null && dsexpress.Tables[0].Rows.Count != 0)
            {
                // Caps the work at the SF blank stock on hand. Orders beyond the cap stay
                // unassigned for a later run.
                if (allneed >= dsexpress.Tables[0].Rows.Count)
                {
                    allneed = dsexpress.Tables[0].Rows.Count;
                }
            }
            // guids[i] and express[i] are paired by index in the binding loop, so both arrays are
            // sized to the capped allneed.
            string[] guids = new string[allneed];
            for (int i = 0; i < allneed; i++)
            {
                // Quotes are doubled because each GUID is pasted into a SQL string literal in the
                // update below.
                guids[i] = ds.Tables[0].Rows[i]["sales_guid"].ToString().Replace("'", "''");
            }


            // Reads the numbers actually handed out, ordered by stock date and then by number, so
            // the oldest blanks go first and are handed to the orders in number order.
            sql = string.Format("select top {0} * from local_express where local_express_is_used=0 and local_express_company = '{1}' order by local_express_date,local_express_number",allneed,ForSetting.sf_express_name);
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                count = ds.Tables[0].Rows.Count;
                // If fewer SF numbers come back than orders (the stock changed since the count
                // above), nothing is assigned at all, and the message asks for the missing ones.
                if (count < allneed)
                {
                    string info = string.Format("需要分配运单号的新订单数量为：{0}，目前空白单号为：{1}\r\n所以还缺空白运单号数量为：{2}，请先添加新的空白快递单号，然后分配，谢谢！",  allneed,count, allneed - count);
                    
                    MessageBox.Show(info, "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                // Reached when no blank SF number is left at all. The message asks for the full
                // allneed count, which was not capped in that case.
                MessageBox.Show(string.Format("请先添加新的顺丰运单号，需要新的空白快递单号数量为：{0}",allneed), "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string[] express = new string[allneed];
            string[] express_dates = new string[allneed];
            for (int i = 0; i < allneed; i++)
            {
                express[i] = ds.Tables[0].Rows[i]["local_express_number"].ToString().Replace("'", "''");
                // The stock date is reformatted with datetimefmt and stored as the order's batch
                // date, sales_express_pici_date, which both list methods sort by.
                // Convert.ToDateTime throws on text it cannot parse, and that would end the method
                // before any update.
                express_dates[i] = Convert.ToDateTime(ds.Tables[0].Rows[i]["local_express_date"].ToString()).ToString(ForSetting.datetimefmt);
            }
            // Each number is bound to its order and then marked used. A failed binding shows a
            // message and leaves its number unused, and the loop goes on to the next pair.
            for (int i = 0; i < allneed; i++)
            {
                // The company is written here as fixed text, while the stock rows were chosen by
                // ForSetting.sf_express_name. showList filters on that setting, so orders bound
                // here appear there only when the two texts match.
                sql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='顺丰' where sales_guid='{3}'", System.DateTime.Now.ToString(ForSetting.datetimefmt), express[i], express_dates[i], guids[i]);
                if (!ForDbHelper.ExecSqlCmd(sql))
                {
                    MessageBox.Show("顺丰单号与订单绑定时，发生错误！信息：" + ForDbHelper.DB_ERROR);
                    continue;
                }
                // This runs only after the order update succeeded. If it fails, the order keeps
                // the number while the stock row stays marked unused, and the loop moves on to the
                // next pair.
                sql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='顺丰'", System.DateTime.Now.ToString(ForSetting.datetimefmt), express[i]);
                if (!ForDbHelper.ExecSqlCmd(sql))
                {
                    MessageBox.Show("更新顺丰运单表时，发生错误！信息：" + ForDbHelper.DB_ERROR);
                }
            }
        }

        /// <summary>
        /// Adds one row to lvFh. The columns do not follow the parameter order: the pre-express
        /// date moves up after the type, and the IP address comes second to last, just before the
        /// company.
        /// </summary>
        private void fillForShow(string id, string group, string sales_express_number, string sales_oderinfo_user, string sales_orderinfo_address, string sales_orderinfo_phone, string sales_orderinfo_type, string sales_orderinfo_ipaddress, string sales_orderinfo_ewm, string sales_orderinfo_fwm, string sales_orderinfo_date, string sales_pre_express_date, string express_company)
        {
            // The pre-express date is parsed and shown with ForSetting.datefmt. Convert.ToDateTime
            // throws if that text cannot be parsed, so no row is added for it.
            System.Windows.Forms.ListViewItem listview = new System.Windows.Forms.ListViewItem(new string[] { id, group, sales_express_number, sales_oderinfo_user, sales_orderinfo_address , sales_orderinfo_phone , sales_orderinfo_type ,Convert.ToDateTime(sales_pre_express_date).ToString(ForSetting.datefmt),
            sales_orderinfo_ewm,sales_orderinfo_fwm,sales_orderinfo_date,sales_orderinfo_ipaddress,express_company});
            lvFh.Items.Add(listview);
        }
        /// <summary>
        /// Same layout as fillForShow but without the print-group and company columns, 11 columns
        /// in all, and the row goes into lvPreFh.
        /// </summary>
        private void fillForUnFh(string id, string sales_express_number, string sales_oderinfo_user, string sales_orderinfo_address, string sales_orderinfo_phone, string sales_orderinfo_type, string sales_orderinfo_ipaddress, string sales_orderinfo_ewm, string sales_orderinfo_fwm, string sales_orderinfo_date,string sales_pre_express_date)
        {
            System.Windows.Forms.ListViewItem listview = new System.Windows.Forms.ListViewItem(new string[] { id, sales_express_number, sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone, sales_orderinfo_type ,Convert.ToDateTime(sales_pre_express_date).ToString(ForSetting.datefmt),
            sales_orderinfo_ewm,sales_orderinfo_fwm,sales_orderinfo_date,sales_orderinfo_ipaddress});
            lvPreFh.Items.Add(listview);
        }

        /// <summary>
        /// Fills lvFh with unprinted orders of every company dated before the GetTomorrow value,
        /// split into print groups. Which orders appear depends on the login name read from
        /// recin.config.
        /// </summary>
        private void showAllList()
        {
            string sql = "";
            string loginname = "";
            if (OpIni.readIni("recin.config", "name", "name", ref loginname))//判断是否为发货员工
            {
                if (loginname != config_login.admin_login_name)//管理员以下
                {
                    // A login other than the admin name sees only orders whose
                    // sales_which_mengdian_print equals config_login.general_login_name.
                    sql = string.Format("select * from sales where  sales_is_print=0 and sales_pre_express_date<#{0}# and sales_which_mengdian_print='{1}' order by sales_express_pici_date,sales_express_number", GetTomorrow(),config_login.general_login_name);
                }
                else//管理员
                {
                    // The admin sees all orders while the combo box still shows its placeholder
                    // text. Once a sub-account is picked, the list is narrowed to that account,
                    // with its quotes doubled for the SQL literal.
                    if (cbSonLoginName.Text == "选择子账号")
                    {
                        sql = string.Format("select * from sales where  sales_is_print=0 and sales_pre_express_date<#{0}# order by sales_express_pici_date,sales_express_number", GetTomorrow());
                    }
                    else
                    {
                        sql = string.Format("select * from sales where  sales_is_print=0 and sales_pre_express_date<#{0}# and sales_which_mengdian_print='{1}' order by sales_express_pici_date,sales_express_number", GetTomorrow(), cbSonLoginName.Text.Replace("'", "''"));
                    }
                }
            }
            DataSet ds = ForDbHelper.getDataSet(sql);
            // The list is cleared before the result check, so an empty result leaves lvFh empty
            // and then shows the no-data message.
            lvFh.Items.Clear();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                int group = 1;
                // index is the form-level counter also used by showList. It is reset here and
                // again at each new group, so row numbering restarts at 0001 in every group.
                index = 0;
                string nextExpress;
                // The first row always opens group 1, so the loop starts at row 1 and compares
                // each number with the one before it.
                string currentExpress = ds.Tables[0].Rows[0]["sales_express_number"].ToString();
                fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[0]["sales_express_number"].ToString(), ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[0]["sales_pre_express_date"].ToString(), ds.Tables[0].Rows[0]["sales_express_company"].ToString());
                for (int i = 1; i < ds.Tables[0].Rows.Count; i++)
                {
                    nextExpress = ds.Tables[0].Rows[i]["sales_express_number"].ToString();
                    // A row joins the current group only when its number equals
                    // sf_express.Gen_Next_Sf_ExpressNumber of the previous row's number. Any other
                    // number starts a new group. This SF successor rule is applied to every row,
                    // whatever its company. Example: A, next(A), then an unrelated B give group 1
                    // with rows 0001 and 0002, and group 2 with B as 0001.
                    if (nextExpress == sf_express.Gen_Next_Sf_ExpressNumber(currentExpress))
                    {
                        fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ds.Tables[0].Rows[i]["sales_express_company"].ToString());
                    }
                    else
                    {
                        group++;
                        index = 0; fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ds.Tables[0].Rows[i]["sales_express_company"].ToString());
                    }
                    // The next comparison always uses this row, whether it extended the group or
                    // started a new one.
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
        /// Same as showAllList, but limited to orders whose company equals
        /// ForSetting.sf_express_name. The company column is filled from that setting rather than
        /// from the row.
        /// </summary>
        private void showList()
        {
            string sql = "";
            string loginname = "";
            if (OpIni.readIni("recin.config", "name", "name", ref loginname))//判断是否为发货员工
            {
                if (loginname != config_login.admin_login_name)//管理员以下
                {
                    sql = string.Format("select * from sales where  sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# and sales_which_mengdian_print='{2}' order by sales_express_pici_date,sales_express_number", ForSetting.sf_express_name, GetTomorrow(), config_login.general_login_name);
                }
                else//管理员
                {
                    if (cbSonLoginName.Text == "选择子账号")
                    {
                        sql = string.Format("select * from sales where  sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# order by sales_express_pici_date,sales_express_number", ForSetting.sf_express_name, GetTomorrow());
                    }
                    else
                    {
                        sql = string.Format("select * from sales where  sales_is_print=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}# and sales_which_mengdian_print='{2}' order by sales_express_pici_date,sales_express_number",ForSetting.sf_express_name, GetTomorrow(), cbSonLoginName.Text.Replace("'", "''"));
                    }
                }
            }
            DataSet ds = ForDbHelper.getDataSet(sql);
            lvFh.Items.Clear();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                int group = 1;
                index = 0;
                string nextExpress;
                string currentExpress = ds.Tables[0].Rows[0]["sales_express_number"].ToString();
                fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[0]["sales_express_number"].ToString(), ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[0]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[0]["sales_pre_express_date"].ToString(), ForSetting.sf_express_name);
                for (int i = 1; i < ds.Tables[0].Rows.Count; i++)
                {
                    nextExpress = ds.Tables[0].Rows[i]["sales_express_number"].ToString();
                    if (nextExpress == sf_express.Gen_Next_Sf_ExpressNumber(currentExpress))
                    {
                        fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ForSetting.sf_express_name);
                    }
                    else
                    {
                        group++;
                        index = 0; fillForShow((++index).ToString("D4"), string.Format("打印组{0}", group), ds.Tables[0].Rows[i]["sales_express_number"].ToString(), ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ipaddress"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(), ds.Tables[0].Rows[i]["sales_orderinfo_date"].ToString(), ds.Tables[0].Rows[i]["sales_pre_express_date"].ToString(), ForSetting.sf_express_name);
                    }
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
        /// Binds orders that share recipient name, address and phone to shared numbers of the
        /// default company from getDefineExpress, so one slip covers several orders. Each number
        /// takes at most num_of_each_group orders, and larger sets are split over several numbers.
        /// The method returns without a message once the stock runs out. The remaining orders keep
        /// sales_is_add_express=0, which is the filter FitSt and FitSf read.
        /// </summary>
        private void FitRepeatSt()
        {
            string sql = "";
            string[] expressnumbers = null;
            string[] expressnumber_dates = null;
            int allneednumber = 0;
            int currentneednumber = 0;
            // A group size below 2 means no merging, so the method returns before touching the
            // database.
            int num_of_each_group = GetUnionToPrintCount();
            if (num_of_each_group < 2)
            {
                return;
            }
            // Groups the pending orders dated before the GetTomorrow value by recipient. HAVING
            // Count(*) > 1 keeps only recipients with at least two such orders, and repeatcount
            // holds how many each has.
            sql = "SELECT sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone, Count(*) AS repeatcount  FROM sales " +
                string.Format("where sales_is_add_express=0  and sales_pre_express_date<#{0}# ", GetTomorrow()) +
                "GROUP BY sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone HAVING Count(*) > 1";
            DataSet dsrepeat = ForDbHelper.getDataSet(sql);
            if (dsrepeat != null && dsrepeat.Tables[0].Rows.Count > 0)
            {
                // Loads every unused number of the default company, oldest first, and uses them in
                // order through currentneednumber. Here allneednumber is the stock size, not an
                // order count.
                sql = string.Format("select * from local_express where local_express_is_used=0 and local_express_company = '{0}' order by local_express_date,local_express_number", ForDbHelper.getDefineExpress());
                DataSet ds = ForDbHelper.getDataSet(sql);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    allneednumber = ds.Tables[0].Rows.Count;
                    expressnumbers = new string[allneednumber];
                    expressnumber_dates = new string[allneednumber];
                    for (int i = 0; i < allneednumber; i++)
                    {
                        expressnumbers[i] = ds.Tables[0].Rows[i]["local_express_number"].ToString().Replace("'", "''");
                        expressnumber_dates[i] = Convert.ToDateTime(ds.Tables[0].Rows[i]["local_express_date"].ToString()).ToString(ForSetting.datetimefmt);
                    }
                }
                else
                {
                    // The count asked for is the number of repeat recipients, one number per
                    // recipient.
                    MessageBox.Show(string.Format("您好，系统中没有未使用的{0}运单号，请增加{1}个新的运单号，用于待合并打印订单！", ForDbHelper.getDefineExpress(), dsrepeat.Tables[0].Rows.Count));
                    return;
                }
                //2.分配重复单号
                for (int i = 0; i < dsrepeat.Tables[0].Rows.Count; i++)
                {
                    // The stock is used up, so the method returns quietly and the remaining
                    // recipients' orders stay unassigned.
                    if (currentneednumber >= allneednumber)
                    {
                        return;
                    }
                    string name = dsrepeat.Tables[0].Rows[i]["sales_oderinfo_user"].ToString().Replace("'", "''");
                    string address = dsrepeat.Tables[0].Rows[i]["sales_orderinfo_address"].ToString().Replace("'", "''");
                    string phone = dsrepeat.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString().Replace("'", "''");
                    int repeatcount = int.Parse(dsrepeat.Tables[0].Rows[i]["repeatcount"].ToString());
                    if (repeatcount <= num_of_each_group)//用同一个运单号绑定所有单号
                    {
                        // The WHERE clause repeats the pending and date conditions of the grouping
                        // query, so exactly the counted orders get the number. Name, address and
                        // phone were quote-doubled above because they are pasted into literals.
                        sql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='{7}' where sales_oderinfo_user='{3}' and sales_orderinfo_address='{4}' and sales_orderinfo_phone='{5}' and sales_is_add_express=0  and sales_pre_express_date<#{6}#", System.DateTime.Now.ToString(ForSetting.datetimefmt), expressnumbers[currentneednumber], expressnumber_dates[currentneednumber], name, address, phone,GetTomorrow(),ForDbHelper.getDefineExpress());
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            MessageBox.Show("更新合并打印数据库时失败！错误为：" + ForDbHelper.DB_ERROR);
                            return;
                        }
                        // The stock row is marked used after the orders are bound. Any failure
                        // ends the whole method and keeps everything bound so far.
                        sql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='{2}'", System.DateTime.Now.ToString(ForSetting.datetimefmt), expressnumbers[currentneednumber], ForDbHelper.getDefineExpress());
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            MessageBox.Show("更新合并运单表数据库时失败，错误为：" + ForDbHelper.DB_ERROR);
                            return;
                        }
                        currentneednumber++;
                    }
                    else//超过每组数量，就需要多个单号合并
                    {
                        // Larger sets are split: the orders are loaded one by one and handed out
                        // in chunks of num_of_each_group per number. Example: 5 orders with a
                        // group size of 2 use three numbers, covering 2, 2 and 1 orders.
                        int count = 0;
                        sql = string.Format("select * from sales where sales_oderinfo_user='{0}' and sales_orderinfo_address='{1}' and sales_orderinfo_phone='{2}' and sales_is_add_express=0  and sales_pre_express_date<#{3}#", name, address, phone, GetTomorrow());
                        DataSet dscase = ForDbHelper.getDataSet(sql);
                        if (dscase != null && dscase.Tables[0].Rows.Count > 0)
                        {
                            count = dscase.Tables[0].Rows.Count;
                            List<string> notAssignguids = new List<string>(count);
                            for (int icase = 0; icase < count; icase++)
                            {
                                notAssignguids.Add(dscase.Tables[0].Rows[icase]["sales_guid"].ToString().Replace("'", "''"));
                            }
                            for (int ifor = 0; ifor < count; ifor = ifor + num_of_each_group)//去掉已经赋值的订单
                            {
                                // Checked once per chunk, so no chunk starts without a number.
                                // Earlier chunks of this recipient stay bound when the method
                                // returns here.
                                if (currentneednumber >= allneednumber)
                                {
                                    return;
                                }
                                // Each pass binds the GUID at the front of the list and then
                                // removes it, so notAssignguids[0] is always the next unbound
                                // order. The stock row is marked used again on every pass with the
                                // same number.
                                for (int j = 0; j < num_of_each_group;j++ )
                                {
                                    sql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='{4}' where sales_guid='{3}'", System.DateTime.Now.ToString(ForSetting.datetimefmt), expressnumbers[currentneednumber], expressnumber_dates[currentneednumber], notAssignguids[0], ForDbHelper.getDefineExpress());
                                    if (!ForDbHelper.ExecSqlCmd(sql))
                                    {
                                        MessageBox.Show("更新合并打印数据库时失败！错误为：" + ForDbHelper.DB_ERROR);
                                        return;
                                    }
                                    sql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='{2}'", System.DateTime.Now.ToString(ForSetting.datetimefmt), expressnumbers[currentneednumber], ForDbHelper.getDefineExpress());
                                    if (!ForDbHelper.ExecSqlCmd(sql))
                                    {
                                        MessageBox.Show("更新合并运单表数据库时失败，错误为：" + ForDbHelper.DB_ERROR);
                                        return;
                                    }
                                    // The break ends a short last chunk once the list is empty, so
                                    // notAssignguids[0] is never read from an empty list.
                                    notAssignguids.RemoveAt(0);
                                    if (notAssignguids.Count<=0)
                                    {
                                        break;
                                    }
                                }
                                // Moves to the next number after each chunk, including a short
                                // final one.
                                currentneednumber++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same one-to-one assignment as FitSf, but for the default company from
        /// ForDbHelper.getDefineExpress(). That name is also written into each order and used to
        /// match the stock row it marks used.
        /// </summary>
        private void FitSt()
        {
            string tip = string.Format("您好，为了保证能够批量打印快递单。\r\n对于不是预约今天需要发货的订单，系统不为其分配单号！");
            MessageBox.Show(tip, "友情提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            int count = 0;
            int allneed = 0;
            string sql = string.Format("select * from sales where sales_is_add_express=0  and sales_pre_express_date<#{0}#", GetTomorrow());
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                allneed = ds.Tables[0].Rows.Count;
            }
            else
            {
                MessageBox.Show("目前没有需要分配申通快递单号的订单，谢谢！");
                return;
            }
            // Only the count of this read matters: it caps allneed at the unused stock of the
            // default company.
            sql = string.Format("select * from local_express where local_express_is_used = {0} and local_express_company='{1}'", 0, ForDbHelper.getDefineExpress());
            DataSet dsexpress = ForDbHelper.getDataSet(sql);
            if (dsexpress != null && dsexpress.Tables[0].Rows.Count != 0)
            {
                if (allneed >= dsexpress.Tables[0].Rows.Count)
                {
                    allneed = dsexpress.Tables[0].Rows.Count;
                }
            }
            string[] guids = new string[allneed];
            for (int i = 0; i < allneed; i++)
            {
                guids[i] = ds.Tables[0].Rows[i]["sales_guid"].ToString().Replace("'", "''");
            }

            // As in FitSf, the oldest stock comes first, and a shortfall against the cap stops the
            // run before any order is changed.
            sql = string.Format("select top {0} * from local_express where local_express_is_used=0 and local_express_company = '{1}' order by local_express_date,local_express_number", allneed, ForDbHelper.getDefineExpress());
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                count = ds.Tables[0].Rows.Count;
                if (count < allneed)
                {
                    string info = string.Format("需要分配{3}运单号的新订单数量为：{0}，目前空白单号为：{1}\r\n所以还缺空白运单号数量为：{2}，请先添加新的空白快递单号，然后分配，谢谢！", allneed, count, allneed - count, ForDbHelper.getDefineExpress());
                    MessageBox.Show(info, "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                MessageBox.Show(string.Format("请先添加新的{1}运单号，需要新的空白快递单号数量为：{0}",allneed,ForDbHelper.getDefineExpress()), "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string[] express = new string[allneed];
            string[] express_dates = new string[allneed];
            for (int i = 0; i < allneed; i++)
            {
                express[i] = ds.Tables[0].Rows[i]["local_express_number"].ToString().Replace("'", "''");
                express_dates[i] = Convert.ToDateTime(ds.Tables[0].Rows[i]["local_express_date"].ToString()).ToString(ForSetting.datetimefmt);
            }
            // Failed updates are reported and skipped, a number whose binding failed stays
            // unused, and the remaining pairs are still processed.
            for (int i = 0; i < allneed; i++)
            {
                // The company written to the order is getDefineExpress(), the same value that
                // chose the stock rows. These orders always appear in showAllList, and in showList
                // only when that value equals sf_express_name.
                sql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='{3}' where sales_guid='{4}'", DateTime.Now.ToString(ForSetting.datetimefmt), express[i], express_dates[i], ForDbHelper.getDefineExpress(), guids[i]);
                if (!ForDbHelper.ExecSqlCmd(sql))
                {
                    MessageBox.Show("单号与订单绑定时，发生错误！信息：" + ForDbHelper.DB_ERROR);
                    continue;
                }
                sql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='{2}'",DateTime.Now.ToString(ForSetting.datetimefmt), express[i], ForDbHelper.getDefineExpress());
                if (!ForDbHelper.ExecSqlCmd(sql))
                {
                    MessageBox.Show("更新运单表时，发生错误！信息：" + ForDbHelper.DB_ERROR);
                }
            }
        }

    }

}
