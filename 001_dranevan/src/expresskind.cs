/*
 * Cancel closes the form through its button's DialogResult and leaves
 * ForSetting.which_kind_of_express as it was, so that value reflects this dialog only after an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 分配运单号前选择快递公司：顺丰、自定义快递（ForDbHelper.getDefineExpress() 的名称）或不分配。
    /// 确定时把选择写入 ForSetting.which_kind_of_express（0 顺丰，1 自定义快递，2 不分配）并返回 OK，取消返回 Cancel。
    /// </summary>
    public class expresskind : Form
    {
        private RadioButton rbSf;
        private RadioButton rbDefine;
        private RadioButton rbNone;
        private Button btnOk;
        private Button btnCancel;

        public expresskind()
        {
            InitializeComponent();
            // This is set after InitializeComponent because the control does not exist before it,
            // and InitializeComponent leaves this button's text unset.
            rbDefine.Text = ForDbHelper.getDefineExpress();
        }

        private void InitializeComponent()
        {
            this.rbSf = new RadioButton();
            this.rbDefine = new RadioButton();
            this.rbNone = new RadioButton();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.rbSf.AutoSize = true;
            this.rbSf.Checked = true;
            this.rbSf.Location = new System.Drawing.Point(30, 20);
            this.rbSf.Name = "rbSf";
            this.rbSf.Text = "顺丰";
            this.rbDefine.AutoSize = true;
            this.rbDefine.Location = new System.Drawing.Point(30, 50);
            this.rbDefine.Name = "rbDefine";
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(30, 80);
            this.rbNone.Name = "rbNone";
            this.rbNone.Text = "不分配运单号";
            this.btnOk.Location = new System.Drawing.Point(30, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(125, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(230, 165);
            this.Controls.Add(this.rbSf);
            this.Controls.Add(this.rbDefine);
            this.Controls.Add(this.rbNone);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "expresskind";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择快递公司";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (rbSf.Checked)
            {
                ForSetting.which_kind_of_express = 0;
            }
            else if (rbDefine.Checked)
            {
                ForSetting.which_kind_of_express = 1;
            }
            else
            {
                ForSetting.which_kind_of_express = 2;
            }
            // Assigning DialogResult closes a form that was shown modally.
            this.DialogResult = DialogResult.OK;
        }
    }
}
