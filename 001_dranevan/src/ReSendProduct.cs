/*
 * Creates a reissue order from an existing one. The Load handler lists the product types in
 * zentelix_quan for the configured company. The OK button inserts a new sales row from the public
 * text boxes plus fields copied from the row whose sales_guid is in txtGuid.
 */
namespace dranevan
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 补发订单：ModifyForm 填入原订单的卡号、密码、收货人、电话、地址和 guid，
    /// 选择补发的产品后，为同一张卡、同一收货人新建一条待发货的订单（sales_is_resend=1）。
    /// </summary>
    public class ReSendProduct : Form
    {
        public TextBox txtCardNo;
        public TextBox txtPwd;
        public TextBox txtOrderName;
        public TextBox txtOrderPhone;
        public TextBox txtAddress;
        public TextBox txtGuid;
        private ComboBox cbProduct;
        private Button btnOK;

        public ReSendProduct()
        {
            this.InitializeComponent();
        }

        private void ReSendProduct_Load(object sender, EventArgs e)
        {
            // A null DataSet leaves the drop-down empty, and the OK handler then refuses to
            // insert.
            DataSet ds = ForDbHelper.getParamDataSet("select distinct quan_type from zentelix_quan where recin_companyid=@p0", config_login.admin_login_name);
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    this.cbProduct.Items.Add(row["quan_type"].ToString());
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cbProduct.Text == "")
            {
                MessageBox.Show("请选择补发的产品！");
                return;
            }
            // 新订单沿用原订单的公司、省市和发货门店，今天即可发货。
            string sql = "insert into sales (sales_guid,recin_companyid,sales_orderinfo_ewm,sales_orderinfo_fwm,sales_oderinfo_user,sales_orderinfo_phone,sales_orderinfo_address,sales_orderinfo_type,sales_d_province,sales_d_city,sales_which_mengdian_print,sales_orderinfo_date,sales_pre_express_date,sales_is_resend,sales_resend_product,sales_remark) "
                + "select @p0,recin_companyid,@p1,@p2,@p3,@p4,@p5,@p6,sales_d_province,sales_d_city,sales_which_mengdian_print,@p7,@p8,1,@p6,@p9 from sales where sales_guid=@p10";
            // Parameters are positional. @p6 is the chosen product and fills both
            // sales_orderinfo_type and sales_resend_product. @p7 and @p8 are the current time in
            // datetimefmt and datefmt. @p9 is a remark naming the original guid, and @p10 selects
            // the source row.
            if (ForDbHelper.ExecParamSqlCmd(sql, Guid.NewGuid().ToString(), this.txtCardNo.Text, this.txtPwd.Text, this.txtOrderName.Text, this.txtOrderPhone.Text,
                this.txtAddress.Text, this.cbProduct.Text, DateTime.Now.ToString(ForSetting.datetimefmt), DateTime.Now.ToString(ForSetting.datefmt), "补发，原订单：" + this.txtGuid.Text, this.txtGuid.Text))
            {
                MessageBox.Show("补发订单成功！");
                // Setting DialogResult closes the form when it is shown modally, and the caller
                // sees OK.
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("补发订单失败：" + ForDbHelper.DB_ERROR);
            }
        }

        /// <summary>
        /// Builds the form in code. Each label shares a row with its input, and rows are 30 pixels
        /// apart. The order of inputs must match the order of labels.
        /// </summary>
        private void InitializeComponent()
        {
            string[] labels = { "卡号", "密码", "收货人", "电话", "地址", "原订单", "补发产品" };
            this.txtCardNo = new TextBox();
            this.txtPwd = new TextBox();
            this.txtOrderName = new TextBox();
            this.txtOrderPhone = new TextBox();
            this.txtAddress = new TextBox();
            this.txtGuid = new TextBox();
            this.cbProduct = new ComboBox();
            this.btnOK = new Button();
            base.SuspendLayout();
            Control[] inputs = { this.txtCardNo, this.txtPwd, this.txtOrderName, this.txtOrderPhone, this.txtAddress, this.txtGuid, this.cbProduct };
            for (int i = 0; i < inputs.Length; i++)
            {
                Label lb = new Label();
                lb.AutoSize = true;
                lb.Location = new Point(20, 24 + i * 30);
                lb.Text = labels[i] + "：";
                inputs[i].Location = new Point(100, 20 + i * 30);
                inputs[i].Size = new Size(260, 21);
                base.Controls.Add(lb);
                base.Controls.Add(inputs[i]);
            }
            this.txtGuid.ReadOnly = true;
            this.cbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnOK.Location = new Point(150, 235);
            this.btnOK.Size = new Size(100, 25);
            this.btnOK.Text = "确定补发";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.Controls.Add(this.btnOK);
            base.ClientSize = new Size(390, 275);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "补发订单";
            base.Load += new EventHandler(this.ReSendProduct_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
