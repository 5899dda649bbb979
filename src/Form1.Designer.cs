namespace zhCoord
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSjscdw = new System.Windows.Forms.Label();
            this.textBoxSjscdw = new System.Windows.Forms.TextBox();
            this.labelJldw = new System.Windows.Forms.Label();
            this.textBoxJldw = new System.Windows.Forms.TextBox();
            this.labelZbx = new System.Windows.Forms.Label();
            this.textBoxZbx = new System.Windows.Forms.TextBox();
            this.labelTylx = new System.Windows.Forms.Label();
            this.textBoxTylx = new System.Windows.Forms.TextBox();
            this.labelJdfd = new System.Windows.Forms.Label();
            this.textBoxJdfd = new System.Windows.Forms.TextBox();
            this.labelDh = new System.Windows.Forms.Label();
            this.textBoxDh = new System.Windows.Forms.TextBox();
            this.labelJd = new System.Windows.Forms.Label();
            this.textBoxJd = new System.Windows.Forms.TextBox();
            this.labelZhcs = new System.Windows.Forms.Label();
            this.textBoxZhcs = new System.Windows.Forms.TextBox();
            this.columnSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnParcelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnBoundaryPointCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTransform = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLandUse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSjscdw
            // 
            this.labelSjscdw.AutoSize = true;
            this.labelSjscdw.Location = new System.Drawing.Point(12, 18);
            this.labelSjscdw.Name = "labelSjscdw";
            this.labelSjscdw.Text = "数据产生单位";
            // 
            // textBoxSjscdw
            // 
            this.textBoxSjscdw.Location = new System.Drawing.Point(102, 15);
            this.textBoxSjscdw.Name = "textBoxSjscdw";
            this.textBoxSjscdw.Size = new System.Drawing.Size(160, 21);
            // 
            // labelJldw
            // 
            this.labelJldw.AutoSize = true;
            this.labelJldw.Location = new System.Drawing.Point(282, 18);
            this.labelJldw.Name = "labelJldw";
            this.labelJldw.Text = "计量单位";
            // 
            // textBoxJldw
            // 
            this.textBoxJldw.Location = new System.Drawing.Point(372, 15);
            this.textBoxJldw.Name = "textBoxJldw";
            this.textBoxJldw.Size = new System.Drawing.Size(160, 21);
            // 
            // labelZbx
            // 
            this.labelZbx.AutoSize = true;
            this.labelZbx.Location = new System.Drawing.Point(12, 48);
            this.labelZbx.Name = "labelZbx";
            this.labelZbx.Text = "坐标系";
            // 
            // textBoxZbx
            // 
            this.textBoxZbx.Location = new System.Drawing.Point(102, 45);
            this.textBoxZbx.Name = "textBoxZbx";
            this.textBoxZbx.Size = new System.Drawing.Size(160, 21);
            // 
            // labelTylx
            // 
            this.labelTylx.AutoSize = true;
            this.labelTylx.Location = new System.Drawing.Point(282, 48);
            this.labelTylx.Name = "labelTylx";
            this.labelTylx.Text = "投影类型";
            // 
            // textBoxTylx
            // 
            this.textBoxTylx.Location = new System.Drawing.Point(372, 45);
            this.textBoxTylx.Name = "textBoxTylx";
            this.textBoxTylx.Size = new System.Drawing.Size(160, 21);
            // 
            // labelJdfd
            // 
            this.labelJdfd.AutoSize = true;
            this.labelJdfd.Location = new System.Drawing.Point(12, 78);
            this.labelJdfd.Name = "labelJdfd";
            this.labelJdfd.Text = "几度分带";
            // 
            // textBoxJdfd
            // 
            this.textBoxJdfd.Location = new System.Drawing.Point(102, 75);
            this.textBoxJdfd.Name = "textBoxJdfd";
            this.textBoxJdfd.Size = new System.Drawing.Size(160, 21);
            // 
            // labelDh
            // 
            this.labelDh.AutoSize = true;
            this.labelDh.Location = new System.Drawing.Point(282, 78);
            this.labelDh.Name = "labelDh";
            this.labelDh.Text = "带号";
            // 
            // textBoxDh
            // 
            this.textBoxDh.Location = new System.Drawing.Point(372, 75);
            this.textBoxDh.Name = "textBoxDh";
            this.textBoxDh.Size = new System.Drawing.Size(160, 21);
            // 
            // labelJd
            // 
            this.labelJd.AutoSize = true;
            this.labelJd.Location = new System.Drawing.Point(12, 108);
            this.labelJd.Name = "labelJd";
            this.labelJd.Text = "精度";
            // 
            // textBoxJd
            // 
            this.textBoxJd.Location = new System.Drawing.Point(102, 105);
            this.textBoxJd.Name = "textBoxJd";
            this.textBoxJd.Size = new System.Drawing.Size(160, 21);
            // 
            // labelZhcs
            // 
            this.labelZhcs.AutoSize = true;
            this.labelZhcs.Location = new System.Drawing.Point(282, 108);
            this.labelZhcs.Name = "labelZhcs";
            this.labelZhcs.Text = "转换参数";
            // 
            // textBoxZhcs
            // 
            this.textBoxZhcs.Location = new System.Drawing.Point(372, 105);
            this.textBoxZhcs.Name = "textBoxZhcs";
            this.textBoxZhcs.Size = new System.Drawing.Size(160, 21);
            // 
            // columnSerialNumber
            // 
            this.columnSerialNumber.DataPropertyName = "SerialNumber";
            this.columnSerialNumber.HeaderText = "地块编号";
            this.columnSerialNumber.Name = "columnSerialNumber";
            this.columnSerialNumber.ReadOnly = true;
            // 
            // columnParcelName
            // 
            this.columnParcelName.DataPropertyName = "ParcelName";
            this.columnParcelName.HeaderText = "地块名称";
            this.columnParcelName.Name = "columnParcelName";
            // 
            // columnBoundaryPointCount
            // 
            this.columnBoundaryPointCount.DataPropertyName = "BoundaryPointCount";
            this.columnBoundaryPointCount.HeaderText = "界址点数";
            this.columnBoundaryPointCount.Name = "columnBoundaryPointCount";
            this.columnBoundaryPointCount.ReadOnly = true;
            // 
            // columnArea
            // 
            this.columnArea.DataPropertyName = "Area";
            this.columnArea.HeaderText = "地块面积";
            this.columnArea.Name = "columnArea";
            this.columnArea.ReadOnly = true;
            // 
            // columnTransform
            // 
            this.columnTransform.DataPropertyName = "Transform";
            this.columnTransform.HeaderText = "图幅号";
            this.columnTransform.Name = "columnTransform";
            this.columnTransform.ReadOnly = true;
            // 
            // columnLandUse
            // 
            this.columnLandUse.DataPropertyName = "LandUse";
            this.columnLandUse.HeaderText = "地块用途";
            this.columnLandUse.Name = "columnLandUse";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnSerialNumber,
            this.columnParcelName,
            this.columnBoundaryPointCount,
            this.columnArea,
            this.columnTransform,
            this.columnLandUse});
            this.dataGridView1.Location = new System.Drawing.Point(12, 140);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(696, 330);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(560, 13);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 23);
            this.buttonSave.Text = "保存参数";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(560, 43);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(100, 23);
            this.buttonExport.Text = "导出";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(720, 482);
            this.Controls.Add(this.labelSjscdw);
            this.Controls.Add(this.textBoxSjscdw);
            this.Controls.Add(this.labelJldw);
            this.Controls.Add(this.textBoxJldw);
            this.Controls.Add(this.labelZbx);
            this.Controls.Add(this.textBoxZbx);
            this.Controls.Add(this.labelTylx);
            this.Controls.Add(this.textBoxTylx);
            this.Controls.Add(this.labelJdfd);
            this.Controls.Add(this.textBoxJdfd);
            this.Controls.Add(this.labelDh);
            this.Controls.Add(this.textBoxDh);
            this.Controls.Add(this.labelJd);
            this.Controls.Add(this.textBoxJd);
            this.Controls.Add(this.labelZhcs);
            this.Controls.Add(this.textBoxZhcs);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonExport);
            this.Name = "Form1";
            this.Text = "地块坐标导出";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSjscdw;
        private System.Windows.Forms.TextBox textBoxSjscdw;
        private System.Windows.Forms.Label labelJldw;
        private System.Windows.Forms.TextBox textBoxJldw;
        private System.Windows.Forms.Label labelZbx;
        private System.Windows.Forms.TextBox textBoxZbx;
        private System.Windows.Forms.Label labelTylx;
        private System.Windows.Forms.TextBox textBoxTylx;
        private System.Windows.Forms.Label labelJdfd;
        private System.Windows.Forms.TextBox textBoxJdfd;
        private System.Windows.Forms.Label labelDh;
        private System.Windows.Forms.TextBox textBoxDh;
        private System.Windows.Forms.Label labelJd;
        private System.Windows.Forms.TextBox textBoxJd;
        private System.Windows.Forms.Label labelZhcs;
        private System.Windows.Forms.TextBox textBoxZhcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnParcelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnBoundaryPointCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTransform;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLandUse;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonExport;
    }
}
