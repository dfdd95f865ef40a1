using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 主窗口：每个功能窗口一个按钮。
    /// </summary>
    public class MainForm : Form
    {
        private FlowLayoutPanel pnlButtons;

        public MainForm()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.Padding = new Padding(8);
            this.Controls.Add(this.pnlButtons);
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "礼券提货管理 " + ForSetting.CurVersion + " - " + config_login.admin_login_name;

            AddButton("发送短信", delegate { return new SendSms(); });
            AddButton("上传运单号", delegate { return new UploadExpressNumberForm(); });
            AddButton("通知经销商打印", delegate { return new NoticeJxsPrint(); });
            AddButton("从顺丰获取运单号", delegate { getExpressFromSf f = new getExpressFromSf(); f.total_sf_amount = FillNeedSendSales(); return f; });
            // SfRoute 读发货窗口的发件人信息：发货窗口未打开过时照 dzxfh_Load 先取得
            AddButton("顺丰路由", delegate { dzxfh.companyinfo_ds = ForDbHelper.getDataSet("select * from companyinfo"); return new SfRoute(); });
            AddButton("订单查询", delegate { return new ListInfo(); });
            AddButton("修改发货点", delegate { return new ModifyFhd(); });
            AddButton("发货", delegate { return new dzxfh(); });
        }

        /// <summary>
        /// 取得本公司尚未分配运单号的订单（表 "sales"），getExpressFromSf 逐笔处理后用 ForDbHelper.UpdateSales 保存。
        /// </summary>
        private int FillNeedSendSales()
        {
            ForDbHelper.NeedSend_Sales_DS = new DataSet();
            ForDbHelper.NeedSend_Sales_Conn = new SqlConnection(ForSetting.db_constr);
            ForDbHelper.NeedSend_Sales_DA = new SqlDataAdapter();
            ForDbHelper.NeedSend_Sales_DA.SelectCommand = new SqlCommand("select * from sales where recin_companyid=@p0 and sales_is_add_express=0", ForDbHelper.NeedSend_Sales_Conn);
            ForDbHelper.NeedSend_Sales_DA.SelectCommand.Parameters.AddWithValue("@p0", config_login.admin_login_name ?? "");
            ForDbHelper.NeedSend_Sales_Builder = new SqlCommandBuilder(ForDbHelper.NeedSend_Sales_DA);
            ForDbHelper.NeedSend_Sales_DA.Fill(ForDbHelper.NeedSend_Sales_DS, "sales");
            return ForDbHelper.NeedSend_Sales_DS.Tables[0].Rows.Count;
        }

        private void AddButton(string text, Func<Form> create)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Size = new System.Drawing.Size(160, 40);
            btn.Click += delegate { create().Show(this); };
            this.pnlButtons.Controls.Add(btn);
        }
    }
}
