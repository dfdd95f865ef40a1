using System;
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
            AddButton("从顺丰获取运单号", delegate { return new getExpressFromSf(); });
            AddButton("订单查询", delegate { return new ListInfo(); });
            AddButton("修改发货点", delegate { return new ModifyFhd(); });
            AddButton("发货", delegate { return new dzxfh(); });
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
