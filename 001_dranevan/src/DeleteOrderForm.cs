/*
 * Looks up orders in sales by coupon number and lists them. After the user confirms, it copies
 * every matching row into delrd and then deletes those rows from sales. The delete button works
 * only on what the last lookup put in the list.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 删除订单：按券号查出订单，确认后删除；删除的订单先存入 delrd（批次详情 ShowDetails 从 delrd 读取）。
    /// </summary>
    public class DeleteOrderForm : Form
    {
        private Label label1;
        private TextBox txtCardNumber;
        private Button btnQuery;
        private Button btnDelete;
        private ListView lvOrder;

        public DeleteOrderForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtCardNumber = new TextBox();
            this.btnQuery = new Button();
            this.btnDelete = new Button();
            this.lvOrder = new ListView();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Text = "券号";
            this.txtCardNumber.Location = new System.Drawing.Point(50, 10);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(180, 21);
            this.btnQuery.Location = new System.Drawing.Point(240, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 25);
            this.btnQuery.Text = "查找";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.btnDelete.Location = new System.Drawing.Point(325, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.Text = "删除订单";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.lvOrder.Columns.Add("券号", 100);
            this.lvOrder.Columns.Add("收件人", 70);
            this.lvOrder.Columns.Add("电话", 95);
            this.lvOrder.Columns.Add("收件地址", 200);
            this.lvOrder.Columns.Add("套餐类型", 100);
            this.lvOrder.Columns.Add("快递单号", 100);
            this.lvOrder.Columns.Add("预约发货日期", 90);
            this.lvOrder.FullRowSelect = true;
            this.lvOrder.GridLines = true;
            this.lvOrder.Location = new System.Drawing.Point(10, 40);
            this.lvOrder.Name = "lvOrder";
            this.lvOrder.Size = new System.Drawing.Size(770, 200);
            this.lvOrder.View = View.Details;
            this.ClientSize = new System.Drawing.Size(790, 250);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCardNumber);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lvOrder);
            this.Name = "DeleteOrderForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "删除订单";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //查找订单
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The list is cleared before any check, so a blank or unmatched lookup leaves nothing
            // for the delete button to act on.
            lvOrder.Items.Clear();
            string cardno = txtCardNumber.Text.Trim();
            if (cardno == "")
            {
                MessageBox.Show("请输入券号");
                return;
            }
            // Every sales row with this coupon number is listed, so one number can show several
            // rows.
            DataSet ds = ForDbHelper.getParamDataSet("select * from sales where sales_orderinfo_ewm=@p0", cardno);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有找到该券号的订单");
                return;
            }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                lvOrder.Items.Add(new ListViewItem(new string[] { r["sales_orderinfo_ewm"].ToString(), r["sales_oderinfo_user"].ToString(), r["sales_orderinfo_phone"].ToString(),
                    r["sales_orderinfo_address"].ToString(), r["sales_orderinfo_type"].ToString(), r["sales_express_number"].ToString(), r["sales_pre_express_date"].ToString() }));
            }
        }

        //删除查出的订单，先存入 delrd
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvOrder.Items.Count == 0)
            {
                MessageBox.Show("请先查找出要删除的订单");
                return;
            }
            // All listed rows share the queried number, so the first cell gives it, and the delete
            // below removes every sales row with that number.
            string cardno = lvOrder.Items[0].SubItems[0].Text;
            // Button2 (No) is the default, so pressing Enter cancels the delete.
            if (MessageBox.Show("您要删除的订单券号为：\r\n" + cardno, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // The copy runs first, so if it fails sales is untouched. If the delete then fails,
            // the rows exist in both delrd and sales.
            if (!ForDbHelper.ExecParamSqlCmd("insert into delrd select * from sales where sales_orderinfo_ewm=@p0", cardno))
            {
                MessageBox.Show("保存删除的订单时发生错误！信息：" + ForDbHelper.DB_ERROR);
                return;
            }
            if (!ForDbHelper.ExecParamSqlCmd("delete from sales where sales_orderinfo_ewm=@p0", cardno))
            {
                MessageBox.Show("删除订单时发生错误！信息：" + ForDbHelper.DB_ERROR);
                return;
            }
            // The list is cleared so the same number cannot be deleted twice from stale results.
            lvOrder.Items.Clear();
            MessageBox.Show("订单删除成功！");
        }
    }
}
