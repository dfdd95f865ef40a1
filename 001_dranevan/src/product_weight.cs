/*
 * Stores a weight for one product type. The caller sets lq_type before showing the dialog, Load
 * shows that type in the label, the key filter limits what is typed in the weight box, and OK
 * writes the weight to the matching zentelix_quan rows of the logged-in company and reports the
 * outcome.
 */
namespace dranevan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class product_weight : Form
    {
        private Button btnOK;
        private IContainer components = null;
        private Label label15;
        private Label lbProductType;
        public string lq_type;
        private TextBox txtWeight;

        public product_weight()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused; otherwise the text is written as typed.
            if (this.txtWeight.Text == "")
            {
                MessageBox.Show("请输入重量！");
            }
            else
            {
                // Updates every zentelix_quan row of this type for the logged-in company. A null type
                // or login name is treated as empty. Quotes are doubled for the SQL literals.
                string cmdText = string.Format("update zentelix_quan set quan_product_weight='{0}' where quan_type='{1}' and recin_companyid='{2}'", this.txtWeight.Text.Replace("'", "''"), (this.lq_type ?? "").Replace("'", "''"), (config_login.admin_login_name ?? "").Replace("'", "''"));
                if (ForDbHelper.ExecSqlCmd(cmdText))
                {
                    MessageBox.Show("重量修改成功！");
                }
                else
                {
                    MessageBox.Show("修改重量失败！");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(product_weight));
            this.lbProductType = new Label();
            this.txtWeight = new TextBox();
            this.label15 = new Label();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.lbProductType.AutoSize = true;
            this.lbProductType.Location = new Point(0x59, 0x18);
            this.lbProductType.Name = "lbProductType";
            this.lbProductType.Size = new Size(0x35, 12);
            this.lbProductType.TabIndex = 0;
            this.lbProductType.Text = "产品类型";
            this.txtWeight.Location = new Point(0x7e, 0x47);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new Size(0xaf, 0x15);
            this.txtWeight.TabIndex = 3;
            this.txtWeight.KeyPress += new KeyPressEventHandler(this.txtWeight_KeyPress);
            this.label15.AutoSize = true;
            this.label15.Location = new Point(20, 0x4a);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x65, 12);
            this.label15.TabIndex = 4;
            this.label15.Text = "请输入此套餐重量";
            this.btnOK.Location = new Point(0x7e, 0x71);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(320, 0xa3);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.txtWeight);
            base.Controls.Add(this.label15);
            base.Controls.Add(this.lbProductType);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "product_weight";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请输入产品的重量（单位公斤）";
            base.Load += new EventHandler(this.product_weight_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void product_weight_Load(object sender, EventArgs e)
        {
            this.lbProductType.Text = string.Format("产品类型：{0}", this.lq_type);
        }

        /// <summary>
        /// Only digits, backspace and the period reach the box; any other typed key is marked
        /// handled and dropped.
        /// </summary>
        private void txtWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || ((e.KeyChar == '\b') || (e.KeyChar == '.')))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
