/*
 * Collects orders for invoice printing and prints one page per order. On load, op_ordernumber is
 * split into coupon numbers, each number is queried in sales, and the matching rows go into both
 * fp_dt and the list. op_ordernumber must therefore be set before the form is shown. The print
 * button resets fp_CurrentPage, and each PrintPage call draws row fp_CurrentPage and advances it
 * until every row is printed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 发票打印：列出 op_ordernumber 中的订单（券号，一行一个），每张订单打印一页，打印方式同 forsfexpress。
    /// </summary>
    public class FpDy : Form
    {
        // 要打印发票的订单券号，每行一个
        public string op_ordernumber = "";

        private ListView lvFp;
        private Button btnPrint;
        /// <summary>
        /// Stays null until some coupon number matches. After that it holds exactly the rows shown
        /// in lvFp, one row per printed page.
        /// </summary>
        private DataTable fp_dt;
        /// <summary>
        /// Index of the next fp_dt row to draw. It is shared between btnPrint_Click and
        /// printFp_PrintPage.
        /// </summary>
        private int fp_CurrentPage = 0;

        public FpDy()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lvFp = new ListView();
            this.btnPrint = new Button();
            this.SuspendLayout();
            this.lvFp.Columns.Add("券号", 100);
            this.lvFp.Columns.Add("收件人", 70);
            this.lvFp.Columns.Add("电话", 95);
            this.lvFp.Columns.Add("收件地址", 220);
            this.lvFp.Columns.Add("套餐类型", 110);
            this.lvFp.Columns.Add("快递单号", 100);
            this.lvFp.FullRowSelect = true;
            this.lvFp.GridLines = true;
            this.lvFp.Location = new Point(10, 10);
            this.lvFp.Name = "lvFp";
            this.lvFp.Size = new Size(710, 250);
            this.lvFp.View = View.Details;
            this.btnPrint.Location = new Point(10, 268);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(90, 25);
            this.btnPrint.Text = "打印发票";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.ClientSize = new Size(730, 300);
            this.Controls.Add(this.lvFp);
            this.Controls.Add(this.btnPrint);
            this.Name = "FpDy";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "发票打印";
            this.Load += new EventHandler(this.FpDy_Load);
            this.ResumeLayout(false);
        }

        private void FpDy_Load(object sender, EventArgs e)
        {
            fp_dt = null;
            lvFp.Items.Clear();
            // RemoveEmptyEntries drops blank lines, so "A\r\n\r\nB" yields A and B. Numbers
            // separated only by "\n" are not split and are queried as one string.
            foreach (string cardno in op_ordernumber.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                DataSet ds = ForDbHelper.getParamDataSet("select * from sales where sales_orderinfo_ewm=@p0", cardno);
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    // Numbers with no matching order are skipped without any message.
                    continue;
                }
                if (fp_dt == null)
                {
                    // Clone copies only the schema, taken from the first result that has rows, so
                    // ImportRow can add rows from each later query.
                    fp_dt = ds.Tables[0].Clone();
                }
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    fp_dt.ImportRow(r);
                    lvFp.Items.Add(new ListViewItem(new string[] { r["sales_orderinfo_ewm"].ToString(), r["sales_oderinfo_user"].ToString(), r["sales_orderinfo_phone"].ToString(),
                        r["sales_orderinfo_address"].ToString(), r["sales_orderinfo_type"].ToString(), r["sales_express_number"].ToString() }));
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (fp_dt == null || fp_dt.Rows.Count == 0)
            {
                MessageBox.Show("没有要打印发票的订单");
                return;
            }
            try
            {
                // Reset so that printing again starts from the first order.
                fp_CurrentPage = 0;
                PrintDocument fpd = new PrintDocument();
                fpd.PrintPage += new PrintPageEventHandler(printFp_PrintPage);
                PrintDialog pd1 = new PrintDialog();
                pd1.Document = fpd;
                if (pd1.ShowDialog() == DialogResult.OK)
                {
                    // The printer chosen in the dialog is applied before Print, which raises
                    // PrintPage once per page.
                    fpd.PrinterSettings = pd1.PrinterSettings;
                    fpd.DocumentName = "发票打印";
                    fpd.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印发票时发生错误\r\n详细错误：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 一页一张订单：开票单位（发件人信息），券号、套餐类型、数量，收件人、电话、地址，打印日期。
        /// </summary>
        private void printFp_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Font font = new Font("宋体", 11, FontStyle.Regular);
            Font font_bold = new Font("宋体", 14, FontStyle.Bold);
            Brush brush = new SolidBrush(Color.Black);
            // Page n prints row n. For example, the third PrintPage call uses row 2.
            DataRow r = fp_dt.Rows[fp_CurrentPage];
            string seller = "";
            // The seller stays empty when dzxfh.companyinfo_ds has no row.
            if (dzxfh.companyinfo_ds != null && dzxfh.companyinfo_ds.Tables[0].Rows.Count > 0)
            {
                seller = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_name"].ToString();
            }
            ev.Graphics.DrawString("发  票", font_bold, brush, new Point(300, 30));
            ev.Graphics.DrawString("开票单位：" + seller, font, brush, new Point(60, 80));
            ev.Graphics.DrawString("券号：" + r["sales_orderinfo_ewm"].ToString(), font, brush, new Point(60, 110));
            // The quantity is always printed as 1, whatever the order holds.
            ev.Graphics.DrawString("套餐类型：" + r["sales_orderinfo_type"].ToString() + "\t数量：1", font, brush, new Point(60, 140));
            ev.Graphics.DrawString("收件人：" + r["sales_oderinfo_user"].ToString() + "\t电话：" + r["sales_orderinfo_phone"].ToString(), font, brush, new Point(60, 170));
            ev.Graphics.DrawString("地址：" + r["sales_orderinfo_address"].ToString(), font, brush, new Point(60, 200));
            ev.Graphics.DrawString("打印日期：" + DateTime.Now.ToString(ForSetting.datetimefmt), font, brush, new Point(60, 230));
            fp_CurrentPage++;
            // With 3 rows, the third call raises fp_CurrentPage to 3, HasMorePages becomes false,
            // and the job ends.
            ev.HasMorePages = fp_CurrentPage < fp_dt.Rows.Count;
        }
    }
}
