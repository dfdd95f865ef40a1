/*
 * A modal dialog for a new price. OK closes it only when the box is not empty, and Cancel closes
 * it through the button's DialogResult. The key filter keeps typed input to digits, '.' and
 * backspace.
 */
namespace dranevan
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 修改单价：调用方在 DialogResult.OK 之后读取 txtNewPrice。
    /// </summary>
    public class ModifyPrice : Form
    {
        private Label label1;
        public TextBox txtNewPrice;
        private Button btnOK;
        private Button btnCancel;

        public ModifyPrice()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtNewPrice.Text == "")
            {
                MessageBox.Show("请输入新价格！");
                return;
            }
            // Setting DialogResult closes the modal dialog; with empty text the dialog stays open.
            base.DialogResult = DialogResult.OK;
        }

        private void txtNewPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 与 product_weight 的重量框相同：只接受数字、退格和小数点。
            e.Handled = !(((e.KeyChar >= '0') && (e.KeyChar <= '9')) || ((e.KeyChar == '\b') || (e.KeyChar == '.')));
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtNewPrice = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "新价格：";
            this.txtNewPrice.Location = new Point(90, 20);
            this.txtNewPrice.Size = new Size(150, 21);
            this.txtNewPrice.KeyPress += new KeyPressEventHandler(this.txtNewPrice_KeyPress);
            this.btnOK.Location = new Point(60, 60);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(150, 60);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(280, 100);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtNewPrice);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改价格";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
