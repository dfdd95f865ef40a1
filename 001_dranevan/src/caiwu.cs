/*
 * Builds a per-type price table and a per-order detail list, then derives order counts and a grand
 * total from them. On load, fillLqType seeds sdTypePrice with each distinct order type, and
 * fillLqList fills in each type's price from zentelix_quan and shows one row per type in lvLq. A
 * query fills lvDetails with matching sales rows, priced from sdTypePrice. Then CalcPrice,
 * CalcTotalPrice and ShowTotalPrice run in that order, because each reads what the previous one
 * wrote. The price context menu edits a price in lvLq and reruns the same three steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace dranevan
{
    public partial class caiwu : Form
    {
        /// <summary>
        /// Running row number for lvLq, reset to 0 before lvLq is filled.
        /// </summary>
        private int index;
        /// <summary>
        /// Running row number for lvDetails, reset to 0 for each query that returns rows.
        /// </summary>
        private int new_index;
        /// <summary>
        /// Maps an order type to its unit price as text. The value may be a number, empty or the
        /// placeholder "点击修改此价格".
        /// </summary>
        private SortedDictionary<string, string> sdTypePrice = new SortedDictionary<string, string>();

        
        public caiwu()
        {
            InitializeComponent();
        }

        private void fillLv(string lqType, string lqPrice)
        {
            // "D4" pads the number to four digits, so the first row is "0001". Columns 3 and 4
            // keep placeholder text until CalcTotalPrice replaces them.
            ListViewItem li = new ListViewItem(new string[] { (++index).ToString("D4"), lqType, lqPrice , "后面动态统计","后面动态统计" });
            lvLq.Items.Add(li);
        }

        private void fillList(string CardNumber, string CardPwd, string ordername, string orderphone,
            string expressnumber, string lqType, string lqPrice, string address)
        {
            // The column order matters: CalcPrice and CalcTotalPrice read the type at index 6 and
            // the price at index 7.
            ListViewItem li = new ListViewItem(new string[]{
                (++new_index).ToString("D4"),
                CardNumber,
                CardPwd,
                ordername,
                orderphone,
                expressnumber,
                lqType,
                lqPrice,
                address });
            lvDetails.Items.Add(li);
        }
        
        /// <summary>
        /// Must run after fillLqType, which supplies the keys; with no types it leaves lvLq empty.
        /// </summary>
        private void fillLqList()
        {
            if (sdTypePrice.Count > 0)
            {
                index = 0;
                string[] keys = new string[sdTypePrice.Keys.Count];
                int n = 0;
                foreach (string lqType in sdTypePrice.Keys)
                {
                    keys[n++] = lqType;
                }
                string sql;
                DataSet ds = null;
                // Keys are copied into an array first because assigning sdTypePrice[lqType] while
                // enumerating its own Keys would invalidate the enumerator and throw.
                foreach (string lqType in keys)
                {
                    // Doubling single quotes keeps a type name that contains an apostrophe inside
                    // the SQL string literal.
                    sql = string.Format("select * from zentelix_quan where quan_type='{0}'", lqType.Replace("'", "''"));
                    ds = ForDbHelper.getDataSet(sql);
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first matching row's quan_price is used.
                        sdTypePrice[lqType] = ds.Tables[0].Rows[0]["quan_price"].ToString();
                    }
                    else
                    {
                        // CalcTotalPrice and ShowTotalPrice compare against this exact text to
                        // skip types that have no price.
                        sdTypePrice[lqType] = "点击修改此价格";
                    }
                }
                // SortedDictionary enumerates in key order, so lvLq rows appear sorted by type
                // name.
                foreach (KeyValuePair<string, string> kv in sdTypePrice)
                {
                    fillLv(kv.Key, kv.Value);
                }
            }
        }
        
        private void fillLqType()
        {
            cbLqType.Items.Clear();
            // This first entry means no type filter; btnQuery_Click adds no type condition when it
            // is selected.
            cbLqType.Items.Add("不区分");
            string sql = string.Format("select distinct sales_orderinfo_type from sales");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    cbLqType.Items.Add(ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString());
                    sdTypePrice[ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString()] = "";
                }
            }
            else
            {
                MessageBox.Show("没有订单数据，无法统计财务信息！");
            }
            // Index 0 always exists here, because "不区分" is added before the query.
            cbLqType.SelectedIndex = 0;
       }
        
        private void fillJxsName()
        {
        }

        private void caiwu_Load(object sender, EventArgs e)
        {
            fillLqType();
            fillLqList();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string sql = string.Format("select * from sales where sales_is_copy_to_print=0");
            switch (cbLqType.Text)
            {
                case "不区分":
                    break;
                default:
                    sql += string.Format(" and sales_orderinfo_type='{0}'", cbLqType.Text.Replace("'", "''"));
                    break;
            }
            if (cbUseDate.Checked)
            {
                // Equal dates are rejected too, so the range must span some time.
                if (dtpFrom.Value >= dtpTo.Value)
                {
                    MessageBox.Show("请选择正确的日期范围，谢谢！");
                    return;
                }
                // Both bounds are inclusive, and dates are written as #-delimited literals in the
                // ForSetting.datefmt format.
                sql += string.Format(" and sales_orderinfo_date >= #{0}#  and sales_orderinfo_date <= #{1}#",
                    dtpFrom.Value.ToString(ForSetting.datefmt),
                    dtpTo.Value.ToString(ForSetting.datefmt));
            }
            // Cleared before the query, so a query with no results leaves the list empty.
            lvDetails.Items.Clear();
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                new_index = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    fillList(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString(),
                        ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                        sdTypePrice[ds.Tables[0].Rows[i]["sales_orderinfo_type"].ToString()],
                        ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString()
                        );
                }
                // CalcPrice copies any edited prices from lvLq into the detail rows first, so the
                // totals are summed from current prices.
                CalcPrice();
                CalcTotalPrice();
                ShowTotalPrice();
            }
            else
            {
                CalcPrice();
                CalcTotalPrice();
                ShowTotalPrice();
                MessageBox.Show("没有对应数据！");
            }
        }

        private void cbUseDate_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers are only usable while the date filter is switched on.
            dtpFrom.Enabled = dtpTo.Enabled = cbUseDate.Checked;
        }

        private void cmsModifyPrice_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling here means ModifyRd_Click always has a selected row to read
            // SelectedItems[0] from.
            if (lvLq.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Adds up column 4 of lvLq and skips rows that still show the placeholder, so a type with
        /// no price adds nothing; for example, 300 and 150 display "总价格：450".
        /// </summary>
        private void ShowTotalPrice()
        {
            decimal total=0;
            for (int i = 0; i < lvLq.Items.Count; i++)
            {
                if (lvLq.Items[i].SubItems[4].Text != "后面动态统计")
                {
                    total += decimal.Parse(lvLq.Items[i].SubItems[4].Text);
                } 
            }
            lbTotalPrice.Text = string.Format("总价格：{0}", total);
        }

        /// <summary>
        /// Treats lvLq as the source of prices: it rebuilds sdTypePrice from columns 1 and 2, then
        /// rewrites each detail row's price (7) from its type (6).
        /// </summary>
        private void CalcPrice()
        { 
            sdTypePrice.Clear();
            for (int i = 0; i < lvLq.Items.Count; i++)
            {
                sdTypePrice[lvLq.Items[i].SubItems[1].Text] = lvLq.Items[i].SubItems[2].Text;
            }
            if (lvDetails.Items.Count > 0)
            {
                for (int n = lvDetails.Items.Count, i = 0; i < n; i++)
                {
                    lvDetails.Items[i].SubItems[7].Text = sdTypePrice[lvDetails.Items[i].SubItems[6].Text];
                }
            }
        }

        /// <summary>
        /// Sums the detail prices per type, then writes the count as total divided by unit price.
        /// Three orders at 100 give 300, and 300 / 100 = 3. Types priced with the placeholder keep
        /// their previous count and total text.
        /// </summary>
        private void CalcTotalPrice()
        {
            // Runs without detail rows too, so a query that finds no orders sets every count to 0.
            if (lvLq.Items.Count > 0)
            {
                SortedDictionary<string, decimal> sdTypeTotal = new SortedDictionary<string, decimal>();
                foreach (string lqType in sdTypePrice.Keys)
                {
                    // Each type starts at zero, so a type with no matching orders shows 0.
                    sdTypeTotal[lqType] = 0;
                }
                for (int i = 0; i < lvDetails.Items.Count; i++)
                {
                    if (lvDetails.Items[i].SubItems[7].Text != "点击修改此价格")
                    {
                        sdTypeTotal[lvDetails.Items[i].SubItems[6].Text] += decimal.Parse(lvDetails.Items[i].SubItems[7].Text);
                    }
                }
                for (int i = 0; i < lvLq.Items.Count; i++)
                {
                    if (lvLq.Items[i].SubItems[2].Text != "点击修改此价格")
                    {
                        lvLq.Items[i].SubItems[3].Text = (sdTypeTotal[lvLq.Items[i].SubItems[1].Text] / decimal.Parse(lvLq.Items[i].SubItems[2].Text)).ToString();
                        lvLq.Items[i].SubItems[4].Text = sdTypeTotal[lvLq.Items[i].SubItems[1].Text].ToString();
                    }
                }
            }
        }

        private void ModifyRd_Click(object sender, EventArgs e)
        {
            ModifyPrice form = new ModifyPrice();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The dialog's text is stored as the new unit price for the selected type, and the
                // recalculation that follows spreads it to the detail rows, counts and total.
                lvLq.SelectedItems[0].SubItems[2].Text = form.txtNewPrice.Text;
                CalcPrice();
                CalcTotalPrice();
                ShowTotalPrice();
            }
        }

    }
}
