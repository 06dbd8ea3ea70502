namespace ZenmeFen
{
    partial class frmData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmData));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_find = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_print = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_exportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_clear = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_find = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_export = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_botton = new System.Windows.Forms.ToolStripButton();
            this.btn_nextpage = new System.Windows.Forms.ToolStripButton();
            this.lab_page = new System.Windows.Forms.ToolStripLabel();
            this.btn_backpage = new System.Windows.Forms.ToolStripButton();
            this.btn_top = new System.Windows.Forms.ToolStripButton();
            this.lab_ItemPro = new System.Windows.Forms.ToolStripLabel();
            this.lab_P = new System.Windows.Forms.ToolStripLabel();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader10,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader7,
            this.columnHeader9,
            this.columnHeader8,
            this.columnHeader4});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 36);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(716, 436);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "名称";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "设备型号";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "设备位置";
            this.columnHeader6.Width = 195;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "设备地址";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 186;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "温度值 ℃";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 180;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "湿度值 %RH";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 100;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "温度报警范围";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 100;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "湿度报警范围";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "读取时间";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 223;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_find,
            this.toolStripSeparator1,
            this.menu_print,
            this.menu_exportExcel,
            this.toolStripSeparator2,
            this.menu_clear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 104);
            // 
            // menu_find
            // 
            this.menu_find.Image = global::ZenmeFen.Properties.Resources._00025;
            this.menu_find.Name = "menu_find";
            this.menu_find.Size = new System.Drawing.Size(136, 22);
            this.menu_find.Text = "查找";
            this.menu_find.Click += new System.EventHandler(this.menu_find_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // menu_print
            // 
            this.menu_print.Image = global::ZenmeFen.Properties.Resources._00986;
            this.menu_print.Name = "menu_print";
            this.menu_print.Size = new System.Drawing.Size(136, 22);
            this.menu_print.Text = "打印数据";
            this.menu_print.Click += new System.EventHandler(this.menu_print_Click);
            // 
            // menu_exportExcel
            // 
            this.menu_exportExcel.Name = "menu_exportExcel";
            this.menu_exportExcel.Size = new System.Drawing.Size(136, 22);
            this.menu_exportExcel.Text = "导出到Excel";
            this.menu_exportExcel.Click += new System.EventHandler(this.menu_exportExcel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // menu_clear
            // 
            this.menu_clear.Image = global::ZenmeFen.Properties.Resources._00847;
            this.menu_clear.Name = "menu_clear";
            this.menu_clear.Size = new System.Drawing.Size(136, 22);
            this.menu_clear.Text = "清空列表";
            this.menu_clear.Click += new System.EventHandler(this.menu_clear_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "37.png");
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // btn_clear
            // 
            this.btn_clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_clear.Image = global::ZenmeFen.Properties.Resources._00847;
            this.btn_clear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_clear.Location = new System.Drawing.Point(393, 4);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 28);
            this.btn_clear.TabIndex = 41;
            this.btn_clear.Text = "清空(&C)";
            this.btn_clear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_print
            // 
            this.btn_print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_print.Image = global::ZenmeFen.Properties.Resources._00986;
            this.btn_print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_print.Location = new System.Drawing.Point(555, 4);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(75, 28);
            this.btn_print.TabIndex = 35;
            this.btn_print.Text = "打印(&P)";
            this.btn_print.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_print.UseVisualStyleBackColor = true;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_find
            // 
            this.btn_find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_find.Image = global::ZenmeFen.Properties.Resources._00025;
            this.btn_find.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_find.Location = new System.Drawing.Point(474, 4);
            this.btn_find.Name = "btn_find";
            this.btn_find.Size = new System.Drawing.Size(75, 28);
            this.btn_find.TabIndex = 34;
            this.btn_find.Text = "查找(&F)";
            this.btn_find.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_find.UseVisualStyleBackColor = true;
            this.btn_find.Click += new System.EventHandler(this.btn_find_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(716, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // btn_export
            // 
            this.btn_export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_export.Image = global::ZenmeFen.Properties.Resources._46;
            this.btn_export.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_export.Location = new System.Drawing.Point(636, 4);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(75, 28);
            this.btn_export.TabIndex = 42;
            this.btn_export.Text = "导出(&E)";
            this.btn_export.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_export.UseVisualStyleBackColor = true;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_botton,
            this.btn_nextpage,
            this.lab_page,
            this.btn_backpage,
            this.btn_top,
            this.lab_ItemPro,
            this.lab_P});
            this.toolStrip1.Location = new System.Drawing.Point(0, 472);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(716, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_botton
            // 
            this.btn_botton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_botton.Image = global::ZenmeFen.Properties.Resources._37;
            this.btn_botton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_botton.Name = "btn_botton";
            this.btn_botton.Size = new System.Drawing.Size(49, 22);
            this.btn_botton.Text = "最后";
            this.btn_botton.Click += new System.EventHandler(this.btn_botton_Click);
            // 
            // btn_nextpage
            // 
            this.btn_nextpage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_nextpage.Image = global::ZenmeFen.Properties.Resources._31;
            this.btn_nextpage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_nextpage.Name = "btn_nextpage";
            this.btn_nextpage.Size = new System.Drawing.Size(61, 22);
            this.btn_nextpage.Text = "下一页";
            this.btn_nextpage.Click += new System.EventHandler(this.btn_nextpage_Click);
            // 
            // lab_page
            // 
            this.lab_page.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lab_page.Name = "lab_page";
            this.lab_page.Size = new System.Drawing.Size(35, 22);
            this.lab_page.Text = "0 / 0";
            // 
            // btn_backpage
            // 
            this.btn_backpage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_backpage.Image = global::ZenmeFen.Properties.Resources._32;
            this.btn_backpage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_backpage.Name = "btn_backpage";
            this.btn_backpage.Size = new System.Drawing.Size(61, 22);
            this.btn_backpage.Text = "上一页";
            this.btn_backpage.Click += new System.EventHandler(this.btn_backpage_Click);
            // 
            // btn_top
            // 
            this.btn_top.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_top.Image = global::ZenmeFen.Properties.Resources._38;
            this.btn_top.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_top.Name = "btn_top";
            this.btn_top.Size = new System.Drawing.Size(49, 22);
            this.btn_top.Text = "最前";
            this.btn_top.Click += new System.EventHandler(this.btn_top_Click);
            // 
            // lab_ItemPro
            // 
            this.lab_ItemPro.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_ItemPro.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lab_ItemPro.Name = "lab_ItemPro";
            this.lab_ItemPro.Size = new System.Drawing.Size(0, 22);
            // 
            // lab_P
            // 
            this.lab_P.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_P.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lab_P.Name = "lab_P";
            this.lab_P.Size = new System.Drawing.Size(0, 22);
            // 
            // frmData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 497);
            this.Controls.Add(this.btn_export);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btn_find);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.toolStrip1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmData";
            this.TabText = "历史数据";
            this.Text = "历史数据";
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Button btn_find;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_find;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_print;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_clear;
        private System.Windows.Forms.Button btn_export;
        private System.Windows.Forms.ToolStripMenuItem menu_exportExcel;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_botton;
        private System.Windows.Forms.ToolStripButton btn_nextpage;
        private System.Windows.Forms.ToolStripLabel lab_page;
        private System.Windows.Forms.ToolStripButton btn_backpage;
        private System.Windows.Forms.ToolStripButton btn_top;
        private System.Windows.Forms.ToolStripLabel lab_ItemPro;
        private System.Windows.Forms.ToolStripLabel lab_P;
    }
}
