namespace dranevan
{
    partial class UploadExpressNumberForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadExpressNumberForm));
            this.label10 = new System.Windows.Forms.Label();
            this.dtpDayTo = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpDayFrom = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new System.Windows.Forms.Button();
            this.lvPrint = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.btnUpload = new System.Windows.Forms.Button();
            this.pbUploadExpressNumber = new System.Windows.Forms.ProgressBar();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.cbReUpload = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(187, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 41;
            this.label10.Text = "到";
            // 
            // dtpDayTo
            // 
            this.dtpDayTo.Location = new System.Drawing.Point(209, 14);
            this.dtpDayTo.Name = "dtpDayTo";
            this.dtpDayTo.Size = new System.Drawing.Size(103, 21);
            this.dtpDayTo.TabIndex = 40;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 39;
            this.label9.Text = "打印日期，从";
            // 
            // dtpDayFrom
            // 
            this.dtpDayFrom.Location = new System.Drawing.Point(82, 14);
            this.dtpDayFrom.Name = "dtpDayFrom";
            this.dtpDayFrom.Size = new System.Drawing.Size(103, 21);
            this.dtpDayFrom.TabIndex = 38;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(401, 14);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 42;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lvPrint
            // 
            this.lvPrint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvPrint.FullRowSelect = true;
            this.lvPrint.GridLines = true;
            this.lvPrint.Location = new System.Drawing.Point(0, 45);
            this.lvPrint.Name = "lvPrint";
            this.lvPrint.Size = new System.Drawing.Size(667, 418);
            this.lvPrint.TabIndex = 43;
            this.lvPrint.UseCompatibleStateImageBehavior = false;
            this.lvPrint.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "编号";
            this.columnHeader10.Width = 40;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "快递单号";
            this.columnHeader11.Width = 90;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "打印日期";
            this.columnHeader12.Width = 120;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "券号";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "订购人";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "电话";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "地址";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "产品类型";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "加密ID";
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(482, 14);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(89, 23);
            this.btnUpload.TabIndex = 44;
            this.btnUpload.Text = "上传快递单号";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // pbUploadExpressNumber
            // 
            this.pbUploadExpressNumber.Location = new System.Drawing.Point(577, 14);
            this.pbUploadExpressNumber.Name = "pbUploadExpressNumber";
            this.pbUploadExpressNumber.Size = new System.Drawing.Size(85, 23);
            this.pbUploadExpressNumber.TabIndex = 45;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "快递类型";
            // 
            // cbReUpload
            // 
            this.cbReUpload.AutoSize = true;
            this.cbReUpload.Location = new System.Drawing.Point(316, 18);
            this.cbReUpload.Name = "cbReUpload";
            this.cbReUpload.Size = new System.Drawing.Size(84, 16);
            this.cbReUpload.TabIndex = 46;
            this.cbReUpload.Text = "包含已上传";
            this.cbReUpload.UseVisualStyleBackColor = true;
            // 
            // UploadExpressNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 465);
            this.Controls.Add(this.cbReUpload);
            this.Controls.Add(this.pbUploadExpressNumber);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.lvPrint);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dtpDayTo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dtpDayFrom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadExpressNumberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "上传快递单号（消费者可以查询）";
            this.Load += new System.EventHandler(this.UploadExpressNumberForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtpDayTo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpDayFrom;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ListView lvPrint;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.ProgressBar pbUploadExpressNumber;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.CheckBox cbReUpload;
    }
}
