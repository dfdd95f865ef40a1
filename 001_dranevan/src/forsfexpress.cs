/*
 * Prints waybills for a run of consecutive express numbers and marks each one as printed. print
 * checks the count. New_CheckIsAllCanPrint then looks up every number in sales, stepping through
 * them with sf_express.Gen_Next_Sf_ExpressNumber, and returns null if any number is missing. Each
 * row becomes one page: PrintDocument raises printSF_PrintPage for each page. The handler draws
 * the sender fields from dzxfh.companyinfo_ds and the recipient fields from the current row,
 * records the print, and advances SF_CurrentPage.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Drawing;

namespace dranevan
{
    class forsfexpress
    {
        /// <summary>
        /// These counters are static, so all instances share them. print sets both before each job,
        /// and the page handler advances SF_CurrentPage.
        /// </summary>
        private static int SF_PageCount = 0;
        private static int SF_CurrentPage = 0;
        /// <summary>
        /// Holds the rows to print, one page each, in the order the express numbers were generated.
        /// </summary>
        private DataTable SF_dt;
        private PrintDocument SFpd;
        /// <summary>
        /// Subtracted from the y position of every field except the express number at the top,
        /// which moves those fields up together. For example, the first sender line is drawn at 120
        /// - 20 = 100.
        /// </summary>
        private static int height_offset = 20;
        /// <summary>
        /// PrintDocument calls this once per page. It draws the row at SF_CurrentPage and then
        /// updates that sale's sales_is_print and sales_print_date, so a page is marked printed
        /// when it is drawn, not when the paper comes out. Positions are in the page's Graphics
        /// units, by default hundredths of an inch.
        /// </summary>
        private void printSF_PrintPage(object sender, PrintPageEventArgs ev) {

            // Fonts, brush and pen are created for each page and freed in finally, so nothing
            // stays allocated between pages.
            Font printFont_Small = new Font("宋体", 9, FontStyle.Regular);
            Font printFont_Middle = new Font("宋体", 12, FontStyle.Regular);
            Font printFont_Big = new Font("宋体", 13, FontStyle.Bold);
            Font printFont_Xbig = new Font("宋体", 13, FontStyle.Regular);
            Brush printBrush = new SolidBrush(Color.Black);
            Pen blackPen = new Pen(Color.Black);
            System.Drawing.Point l_point = new Point(10, 10);

            try
            {
                l_point = new Point(170, 30);
                string output = "快递单号:" + SF_dt.Rows[SF_CurrentPage]["sales_express_number"].ToString();
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);


                l_point = new Point(95, 120 - height_offset);
                // Sender fields always come from row 0 of table 0 of dzxfh.companyinfo_ds. If that
                // table is empty the index throws, and the catch abandons the page.
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);


                l_point = new Point(95 , 145 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_name"].ToString()+"\t"+ dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);

                l_point = new Point(600, 155 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString(); 
                ev.Graphics.DrawString(output, printFont_Big, printBrush, l_point);

                l_point = new Point(80, 180 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_address"].ToString(); 
                // A sender address longer than 20 characters breaks after the 20th character onto
                // a second line; for example, a 26-character address prints as 20 characters and
                // then 6.
                if (output.Length > 20) {
                    output = output.Substring(0, 20) + "\r\n"+output.Substring(20);
                }
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);


                l_point = new Point(80, 235 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_ac"].ToString()+"\t\t"+ dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_phone"].ToString()  + "\t\t是";
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);

                l_point = new Point(600, 275 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_sfexpress_people"].ToString(); 
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);
                

                l_point = new Point(100, 305 - height_offset);
                output = SF_dt.Rows[SF_CurrentPage]["sales_oderinfo_user"].ToString();
                ev.Graphics.DrawString(output, printFont_Big, printBrush, l_point);

                l_point = new Point(670, 330 - height_offset);
                output = dzxfh.companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString(); 
                ev.Graphics.DrawString(output, printFont_Big, printBrush, l_point);



                l_point = new Point(95 , 330 - height_offset);
                output = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_address"].ToString();
                // The recipient address wraps only when it is longer than 20 characters, but the
                // break comes after the 12th character. A 21-character address prints as 12 and
                // then 9 characters, while one of exactly 20 characters stays on one line.
                if (output.Length > 20)
                {
                    output = output.Substring(0, 12) + "\r\n" + output.Substring(12);
                }
                ev.Graphics.DrawString(output, printFont_Big, printBrush, l_point);

                l_point = new Point(520, 370 - height_offset);
                output = "\t打印日期：" + System.DateTime.Now.ToString(ForSetting.datetimefmt);
                ev.Graphics.DrawString(output, printFont_Small, printBrush, l_point);



                l_point = new Point(140, 380 - height_offset);
                output = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_phone"].ToString();
                ev.Graphics.DrawString(output, printFont_Big, printBrush, l_point);

                l_point = new Point(90, 450 - height_offset);
                output = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_type"].ToString()+ "\t数量：1";
                ev.Graphics.DrawString(output, printFont_Xbig, printBrush, l_point);

                // Single quotes in the number are doubled so the value stays inside its SQL string
                // literal. This update runs through ForDbHelper, not through ForSetting.
                string sqlcmd = string.Format("update sales set sales_is_print=1,sales_print_date='{0}' where sales_express_number='{1}'"
                    , System.DateTime.Now.ToString(ForSetting.datetimefmt),
                    SF_dt.Rows[SF_CurrentPage]["sales_express_number"].ToString().Replace("'", "''"));
                ForDbHelper.ExecSqlCmd(sqlcmd);
               
            }
            catch(Exception err)
            {
                // Returning here skips the counter update and leaves HasMorePages at its default
                // of false. The job therefore ends on this page, and later rows are neither drawn
                // nor marked.
                MessageBox.Show("必要时请记录以下错误信息，打印时发生错误\r\n详细错误：" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            finally
            {
                printFont_Small.Dispose(); printFont_Middle.Dispose(); printFont_Big.Dispose(); printFont_Xbig.Dispose(); printBrush.Dispose(); blackPen.Dispose();
            }

            // The counter moves on only after a page succeeds. With 3 rows, pages 0 and 1 set
            // HasMorePages to true, and page 2 sets it to false, which ends the job.
            SF_CurrentPage++;
            if (SF_CurrentPage < SF_PageCount)
            {
                ev.HasMorePages = true;
            }
            else {
                ev.HasMorePages = false;
            }
        }
        /// <summary>
        /// The entry point. It rejects a count of zero or less, builds the page table and shows the
        /// print dialog, and nothing prints if the user cancels. Any exception while the table is
        /// built or the job starts, such as a non-numeric sales_send_sms, is caught and shown as a
        /// message.
        /// </summary>
        public void print(string FirstExpressNumber,int ExpressCount)
        {
            try
            {
                if (ExpressCount <= 0)
                {
                    MessageBox.Show("请输入正确的打印数量，谢谢！");
                    return;
                }
                SF_dt = New_CheckIsAllCanPrint(FirstExpressNumber, ExpressCount);
                if (SF_dt == null)
                {
                    return;
                }
                // The counters are static and still hold the end of the previous job, so they must
                // be reset here before Print raises the first page.
                SF_PageCount = SF_dt.Rows.Count;
                SF_CurrentPage = 0;
                SFpd = new PrintDocument();
                SFpd.PrintPage += new PrintPageEventHandler(printSF_PrintPage);

                PrintDialog pd1 = new PrintDialog();
                pd1.Document = SFpd;
                if (pd1.ShowDialog() == DialogResult.OK)
                {
                    SFpd.PrinterSettings = pd1.PrinterSettings;

                    // PaperSize is given in hundredths of an inch, so 848 by 549 is about 8.5 by
                    // 5.5 inches.
                    SFpd.DefaultPageSettings.PaperSize = new PaperSize("Custom waybill", 848, 549);

                    SFpd.DocumentName = "顺丰发货快递打印";
                    SFpd.Print();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查您输入的单号及数量是否有误\r\n详细错误：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       /// <summary>
       /// Builds the page table for ExpressCount numbers starting at FirstExpressNumber. Each
       /// number is looked up in sales, and only the first matching row is copied. If any number is
       /// missing, the user is told which one and null is returned, so a run prints completely or
       /// not at all. For ExpressCount 3 it checks the first number, the number
       /// Gen_Next_Sf_ExpressNumber gives after it, and the number after that.
       /// </summary>
       protected DataTable New_CheckIsAllCanPrint(string FirstExpressNumber, int ExpressCount)
        {
            DataTable dtnew = new DataTable();

            // Creates ten non-null columns with empty-string or 0 defaults. The column names match
            // those read from sales, so values copy across by name. The page handler reads
            // sales_oderinfo_user under that same spelling.
            DataColumn dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_express_number";
            dc.ColumnName = "sales_express_number";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_oderinfo_user";
            dc.ColumnName = "sales_oderinfo_user";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_address";
            dc.ColumnName = "sales_orderinfo_address";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_phone";
            dc.ColumnName = "sales_orderinfo_phone";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);



            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_type";
            dc.ColumnName = "sales_orderinfo_type";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_ipaddress";
            dc.ColumnName = "sales_orderinfo_ipaddress";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_ewm";
            dc.ColumnName = "sales_orderinfo_ewm";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_fwm";
            dc.ColumnName = "sales_orderinfo_fwm";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.AllowDBNull = false;
            dc.Caption = "sales_orderinfo_date";
            dc.ColumnName = "sales_orderinfo_date";
            dc.DefaultValue = "";
            dtnew.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.AllowDBNull = false;
            dc.Caption = "sales_send_sms";
            dc.ColumnName = "sales_send_sms";
            dc.DefaultValue = 0;
            dtnew.Columns.Add(dc);

            string new_expressnumber = FirstExpressNumber;
            string sqlcmd = "";
            for (int i = 0; i < ExpressCount; i++)
            {
               
                sqlcmd = string.Format("select * from sales where sales_express_number='{0}'", new_expressnumber.Replace("'", "''"));
                DataSet dstmp = ForDbHelper.getDataSet(sqlcmd);
                if (dstmp != null && dstmp.Tables[0].Rows.Count != 0)
                {
                    DataRow dr = dtnew.NewRow();
                    dr["sales_express_number"] = dstmp.Tables[0].Rows[0]["sales_express_number"].ToString();
                    dr["sales_oderinfo_user"] = dstmp.Tables[0].Rows[0]["sales_oderinfo_user"].ToString();
                    dr["sales_orderinfo_address"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_address"].ToString();
                    dr["sales_orderinfo_phone"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString();
                    dr["sales_orderinfo_type"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_type"].ToString();
                    dr["sales_orderinfo_ipaddress"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_ipaddress"].ToString();
                    dr["sales_orderinfo_ewm"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_ewm"].ToString();
                    dr["sales_orderinfo_fwm"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_fwm"].ToString();
                    dr["sales_orderinfo_date"] = dstmp.Tables[0].Rows[0]["sales_orderinfo_date"].ToString();
                    // sales_send_sms is parsed as an integer. A null or non-numeric value throws
                    // here, which aborts the whole lookup and reaches the catch in print.
                    dr["sales_send_sms"] = int.Parse(dstmp.Tables[0].Rows[0]["sales_send_sms"].ToString());
                 
                    dtnew.Rows.Add(dr);
                }
                else
                {
                    MessageBox.Show(string.Format("快递单号：{0}不能打印，请确认是否存在该单号。", new_expressnumber));
                    return null;
                }
                // The successor of each number comes from Gen_Next_Sf_ExpressNumber, so the run
                // follows whatever sequence that method produces.
                new_expressnumber = sf_express.Gen_Next_Sf_ExpressNumber(new_expressnumber);
            }
            return dtnew;
        }
    }
}
