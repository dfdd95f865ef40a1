using System;
using System.Data;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 主窗口：每个功能窗口一个按钮。
    /// </summary>
    public class MainForm : Form
    {
        private FlowLayoutPanel pnlButtons;
        private ComboBox cbQuanType;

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
            AddButton("从顺丰获取运单号", delegate { return new getExpressFromSf(); });
            AddButton("订单查询", delegate { return new ListInfo(); });
            AddButton("修改发货点", delegate { return new ModifyFhd(); });
            AddButton("财务统计", delegate { return new caiwu(); });
            AddButton("修改订单", delegate { return new ModifyForm(); });
            AddButton("京东卡券监控管理", delegate { return new JD_Control(); });
            AddButton("上传数据到京东", delegate { return new UpDataToJD(); });

            // 产品重量：先选产品类型
            this.cbQuanType = new ComboBox();
            this.cbQuanType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbQuanType.Size = new System.Drawing.Size(160, 20);
            this.pnlButtons.Controls.Add(this.cbQuanType);
            AddButton("产品重量", delegate
            {
                if (this.cbQuanType.Text == "")
                {
                    MessageBox.Show("请先选择产品类型！");
                    return null;
                }
                product_weight f = new product_weight();
                f.lq_type = this.cbQuanType.Text;
                return f;
            });
            this.Load += new EventHandler(this.MainForm_Load);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            DataSet ds = ForDbHelper.getParamDataSet("select distinct quan_type from zentelix_quan where recin_companyid=@p0", config_login.admin_login_name);
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    this.cbQuanType.Items.Add(row["quan_type"].ToString());
                }
            }
        }

        private void AddButton(string text, Func<Form> create)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Size = new System.Drawing.Size(160, 40);
            btn.Click += delegate
            {
                Form f = create();
                if (f != null)
                {
                    f.Show(this);
                }
            };
            this.pnlButtons.Controls.Add(btn);
        }
    }
}
