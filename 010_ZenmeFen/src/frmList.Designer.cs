namespace ZenmeFen
{
    partial class frmList
    {
        #region 窗体设计

        /// <summary>
        /// 设计器中的实例
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmList));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_showline = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_todayalarm = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_todaydata = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_line = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DownloadData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_DeleteData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_restScan = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_getType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_syntime = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_downloadparam = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_uploadparam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_delete_dev = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_refsush = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chk_lowTemp = new System.Windows.Forms.CheckBox();
            this.chk_topHumi = new System.Windows.Forms.CheckBox();
            this.chk_topTemp = new System.Windows.Forms.CheckBox();
            this.chk_lowHumi = new System.Windows.Forms.CheckBox();
            this.num_humiAlarmMinErr = new System.Windows.Forms.NumericUpDown();
            this.num_humiAlarmMinVal = new System.Windows.Forms.NumericUpDown();
            this.num_humiAlarmMaxVal = new System.Windows.Forms.NumericUpDown();
            this.num_tempAlarmMinVal = new System.Windows.Forms.NumericUpDown();
            this.num_tempAlarmMaxVal = new System.Windows.Forms.NumericUpDown();
            this.num_tempAlarmMaxErr = new System.Windows.Forms.NumericUpDown();
            this.num_humiAlarmMaxErr = new System.Windows.Forms.NumericUpDown();
            this.num_tempAlarmMinErr = new System.Windows.Forms.NumericUpDown();
            this.btn_addtel = new System.Windows.Forms.Button();
            this.lst_list = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.btn_addEmail = new System.Windows.Forms.Button();
            this.lst_mail = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.chk_showhumi = new System.Windows.Forms.CheckBox();
            this.chk_softAdjust = new System.Windows.Forms.CheckBox();
            this.chk_smsalarm = new System.Windows.Forms.CheckBox();
            this.chk_use = new System.Windows.Forms.CheckBox();
            this.chk_emailalarm = new System.Windows.Forms.CheckBox();
            this.chk_showtemp = new System.Windows.Forms.CheckBox();
            this.num_freq = new System.Windows.Forms.NumericUpDown();
            this.num_humiAdjust = new System.Windows.Forms.NumericUpDown();
            this.num_tempAdjust = new System.Windows.Forms.NumericUpDown();
            this.num_port = new System.Windows.Forms.NumericUpDown();
            this.num_groupNo = new System.Windows.Forms.NumericUpDown();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.num_delay = new System.Windows.Forms.NumericUpDown();
            this.num_SaveFrq = new System.Windows.Forms.NumericUpDown();
            this.num_SmsCount = new System.Windows.Forms.NumericUpDown();
            this.num_topHumi = new System.Windows.Forms.NumericUpDown();
            this.num_lowTemp = new System.Windows.Forms.NumericUpDown();
            this.num_lowHumi = new System.Windows.Forms.NumericUpDown();
            this.num_topTemp = new System.Windows.Forms.NumericUpDown();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new ZenmeFen.Chart();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contex_menu_tempLine = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_menu_humidLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contex_menu_grid = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_menu_mouse = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_menu_Line = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_menu_colorset = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_submenu_tempcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_submenu_humidcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_submenu_pointcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_submenu_backcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.contex_submenu_licolor = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_list = new System.Windows.Forms.Panel();
            this.panel_gdi = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.groupType = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.rdi_type485 = new System.Windows.Forms.RadioButton();
            this.rdi_type_433 = new System.Windows.Forms.RadioButton();
            this.rdi_typeEth = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmd_SaveType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_path = new ZenmeFen.MyTextBox();
            this.txt_name = new ZenmeFen.MyTextBox();
            this.txt_Address = new System.Windows.Forms.MaskedTextBox();
            this.txt_memo = new ZenmeFen.MyTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lab_group = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btn_newdev = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_save = new System.Windows.Forms.Button();
            this.lab_title = new System.Windows.Forms.Label();
            this.panel_map = new System.Windows.Forms.Panel();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTool_newDev = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_downParam = new System.Windows.Forms.ToolStripMenuItem();
            this.上传参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMinErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMinVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMinVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMaxErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMaxErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMinErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_freq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_groupNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SaveFrq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SmsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_topHumi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lowTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lowHumi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_topTemp)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.panel_list.SuspendLayout();
            this.panel_gdi.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupType.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_showline,
            this.menu_todayalarm,
            this.menu_todaydata,
            this.menu_line,
            this.toolStripMenuItem1,
            this.toolStripSeparator2,
            this.menu_restScan,
            this.menu_getType,
            this.toolStripSeparator1,
            this.menu_syntime,
            this.menu_downloadparam,
            this.menu_uploadparam,
            this.toolStripSeparator4,
            this.menu_delete_dev,
            this.menu_refsush});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 286);
            // 
            // menu_showline
            // 
            this.menu_showline.Image = global::ZenmeFen.Properties.Resources._00422;
            this.menu_showline.Name = "menu_showline";
            this.menu_showline.Size = new System.Drawing.Size(181, 22);
            this.menu_showline.Text = "显示曲线";
            this.menu_showline.Click += new System.EventHandler(this.menu_showline_Click);
            // 
            // menu_todayalarm
            // 
            this.menu_todayalarm.Name = "menu_todayalarm";
            this.menu_todayalarm.Size = new System.Drawing.Size(181, 22);
            this.menu_todayalarm.Text = "查看当天报警";
            this.menu_todayalarm.Click += new System.EventHandler(this.menu_todayalarm_Click);
            // 
            // menu_todaydata
            // 
            this.menu_todaydata.Name = "menu_todaydata";
            this.menu_todaydata.Size = new System.Drawing.Size(181, 22);
            this.menu_todaydata.Text = "查看当天记录";
            this.menu_todaydata.Click += new System.EventHandler(this.menu_todaydata_Click);
            // 
            // menu_line
            // 
            this.menu_line.Name = "menu_line";
            this.menu_line.Size = new System.Drawing.Size(181, 22);
            this.menu_line.Text = "查看历史曲线";
            this.menu_line.ToolTipText = "查看当月的所有历史记录";
            this.menu_line.Click += new System.EventHandler(this.menu_line_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_DownloadData,
            this.toolStripSeparator5,
            this.menu_DeleteData});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItem1.Text = "远程设备记录";
            // 
            // menu_DownloadData
            // 
            this.menu_DownloadData.Name = "menu_DownloadData";
            this.menu_DownloadData.Size = new System.Drawing.Size(148, 22);
            this.menu_DownloadData.Text = "下载记录";
            this.menu_DownloadData.Click += new System.EventHandler(this.menu_DownloadData_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(145, 6);
            // 
            // menu_DeleteData
            // 
            this.menu_DeleteData.Name = "menu_DeleteData";
            this.menu_DeleteData.Size = new System.Drawing.Size(148, 22);
            this.menu_DeleteData.Text = "删除远程记录";
            this.menu_DeleteData.Click += new System.EventHandler(this.menu_DeleteData_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // menu_restScan
            // 
            this.menu_restScan.Name = "menu_restScan";
            this.menu_restScan.Size = new System.Drawing.Size(181, 22);
            this.menu_restScan.Text = "扫描设备";
            this.menu_restScan.Click += new System.EventHandler(this.menu_restScan_Click);
            // 
            // menu_getType
            // 
            this.menu_getType.Name = "menu_getType";
            this.menu_getType.Size = new System.Drawing.Size(181, 22);
            this.menu_getType.Text = "更新设备型号";
            this.menu_getType.Click += new System.EventHandler(this.menu_getType_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // menu_syntime
            // 
            this.menu_syntime.Name = "menu_syntime";
            this.menu_syntime.Size = new System.Drawing.Size(181, 22);
            this.menu_syntime.Text = "时间同步设备";
            this.menu_syntime.Click += new System.EventHandler(this.menu_syntime_Click);
            // 
            // menu_downloadparam
            // 
            this.menu_downloadparam.Name = "menu_downloadparam";
            this.menu_downloadparam.Size = new System.Drawing.Size(181, 22);
            this.menu_downloadparam.Text = "参数同步 PC->设备";
            this.menu_downloadparam.Click += new System.EventHandler(this.menu_downParam_Click);
            // 
            // menu_uploadparam
            // 
            this.menu_uploadparam.Name = "menu_uploadparam";
            this.menu_uploadparam.Size = new System.Drawing.Size(181, 22);
            this.menu_uploadparam.Text = "参数同步 设备->PC";
            this.menu_uploadparam.Click += new System.EventHandler(this.上传参数ToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(178, 6);
            // 
            // menu_delete_dev
            // 
            this.menu_delete_dev.Image = global::ZenmeFen.Properties.Resources._01088;
            this.menu_delete_dev.Name = "menu_delete_dev";
            this.menu_delete_dev.Size = new System.Drawing.Size(181, 22);
            this.menu_delete_dev.Text = "删除设备";
            this.menu_delete_dev.Click += new System.EventHandler(this.menu_delete_dev_Click);
            // 
            // menu_refsush
            // 
            this.menu_refsush.Image = global::ZenmeFen.Properties.Resources._00037;
            this.menu_refsush.Name = "menu_refsush";
            this.menu_refsush.Size = new System.Drawing.Size(181, 22);
            this.menu_refsush.Text = "刷新";
            this.menu_refsush.Click += new System.EventHandler(this.menu_refsush_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "50.png");
            this.imageList1.Images.SetKeyName(1, "02.png");
            this.imageList1.Images.SetKeyName(2, "08.png");
            this.imageList1.Images.SetKeyName(3, "33.png");
            // 
            // chk_lowTemp
            // 
            this.chk_lowTemp.AutoSize = true;
            this.chk_lowTemp.Location = new System.Drawing.Point(196, 43);
            this.chk_lowTemp.Name = "chk_lowTemp";
            this.chk_lowTemp.Size = new System.Drawing.Size(48, 16);
            this.chk_lowTemp.TabIndex = 53;
            this.chk_lowTemp.Text = "启用";
            this.toolTip1.SetToolTip(this.chk_lowTemp, "使用或禁用设备");
            this.chk_lowTemp.UseVisualStyleBackColor = true;
            // 
            // chk_topHumi
            // 
            this.chk_topHumi.AutoSize = true;
            this.chk_topHumi.Location = new System.Drawing.Point(196, 70);
            this.chk_topHumi.Name = "chk_topHumi";
            this.chk_topHumi.Size = new System.Drawing.Size(48, 16);
            this.chk_topHumi.TabIndex = 66;
            this.chk_topHumi.Text = "启用";
            this.toolTip1.SetToolTip(this.chk_topHumi, "使用或禁用设备");
            this.chk_topHumi.UseVisualStyleBackColor = true;
            // 
            // chk_topTemp
            // 
            this.chk_topTemp.AutoSize = true;
            this.chk_topTemp.Location = new System.Drawing.Point(196, 17);
            this.chk_topTemp.Name = "chk_topTemp";
            this.chk_topTemp.Size = new System.Drawing.Size(48, 16);
            this.chk_topTemp.TabIndex = 64;
            this.chk_topTemp.Text = "启用";
            this.toolTip1.SetToolTip(this.chk_topTemp, "使用或禁用设备");
            this.chk_topTemp.UseVisualStyleBackColor = true;
            // 
            // chk_lowHumi
            // 
            this.chk_lowHumi.AutoSize = true;
            this.chk_lowHumi.Location = new System.Drawing.Point(196, 96);
            this.chk_lowHumi.Name = "chk_lowHumi";
            this.chk_lowHumi.Size = new System.Drawing.Size(48, 16);
            this.chk_lowHumi.TabIndex = 65;
            this.chk_lowHumi.Text = "启用";
            this.toolTip1.SetToolTip(this.chk_lowHumi, "使用或禁用设备");
            this.chk_lowHumi.UseVisualStyleBackColor = true;
            // 
            // num_humiAlarmMinErr
            // 
            this.num_humiAlarmMinErr.DecimalPlaces = 1;
            this.num_humiAlarmMinErr.Location = new System.Drawing.Point(203, 93);
            this.num_humiAlarmMinErr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.num_humiAlarmMinErr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_humiAlarmMinErr.Name = "num_humiAlarmMinErr";
            this.num_humiAlarmMinErr.Size = new System.Drawing.Size(46, 21);
            this.num_humiAlarmMinErr.TabIndex = 41;
            this.num_humiAlarmMinErr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_humiAlarmMinErr, "设置湿度上限预警的偏差值");
            this.num_humiAlarmMinErr.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // num_humiAlarmMinVal
            // 
            this.num_humiAlarmMinVal.DecimalPlaces = 1;
            this.num_humiAlarmMinVal.Location = new System.Drawing.Point(94, 92);
            this.num_humiAlarmMinVal.Name = "num_humiAlarmMinVal";
            this.num_humiAlarmMinVal.Size = new System.Drawing.Size(52, 21);
            this.num_humiAlarmMinVal.TabIndex = 77;
            this.num_humiAlarmMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_humiAlarmMinVal, "设置温度上限预警的偏差值");
            // 
            // num_humiAlarmMaxVal
            // 
            this.num_humiAlarmMaxVal.DecimalPlaces = 1;
            this.num_humiAlarmMaxVal.Location = new System.Drawing.Point(94, 66);
            this.num_humiAlarmMaxVal.Name = "num_humiAlarmMaxVal";
            this.num_humiAlarmMaxVal.Size = new System.Drawing.Size(52, 21);
            this.num_humiAlarmMaxVal.TabIndex = 76;
            this.num_humiAlarmMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_humiAlarmMaxVal, "设置温度下限预警的偏差值");
            // 
            // num_tempAlarmMinVal
            // 
            this.num_tempAlarmMinVal.DecimalPlaces = 1;
            this.num_tempAlarmMinVal.Location = new System.Drawing.Point(94, 41);
            this.num_tempAlarmMinVal.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_tempAlarmMinVal.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.num_tempAlarmMinVal.Name = "num_tempAlarmMinVal";
            this.num_tempAlarmMinVal.Size = new System.Drawing.Size(52, 21);
            this.num_tempAlarmMinVal.TabIndex = 75;
            this.num_tempAlarmMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_tempAlarmMinVal, "设置温度上限预警的偏差值");
            // 
            // num_tempAlarmMaxVal
            // 
            this.num_tempAlarmMaxVal.DecimalPlaces = 1;
            this.num_tempAlarmMaxVal.Location = new System.Drawing.Point(94, 16);
            this.num_tempAlarmMaxVal.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_tempAlarmMaxVal.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.num_tempAlarmMaxVal.Name = "num_tempAlarmMaxVal";
            this.num_tempAlarmMaxVal.Size = new System.Drawing.Size(52, 21);
            this.num_tempAlarmMaxVal.TabIndex = 74;
            this.num_tempAlarmMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_tempAlarmMaxVal, "设置温度下限预警的偏差值");
            // 
            // num_tempAlarmMaxErr
            // 
            this.num_tempAlarmMaxErr.DecimalPlaces = 1;
            this.num_tempAlarmMaxErr.Location = new System.Drawing.Point(203, 15);
            this.num_tempAlarmMaxErr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.num_tempAlarmMaxErr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_tempAlarmMaxErr.Name = "num_tempAlarmMaxErr";
            this.num_tempAlarmMaxErr.Size = new System.Drawing.Size(46, 21);
            this.num_tempAlarmMaxErr.TabIndex = 7;
            this.num_tempAlarmMaxErr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_tempAlarmMaxErr, "设置温度下限预警的偏差值");
            this.num_tempAlarmMaxErr.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // num_humiAlarmMaxErr
            // 
            this.num_humiAlarmMaxErr.DecimalPlaces = 1;
            this.num_humiAlarmMaxErr.Location = new System.Drawing.Point(203, 67);
            this.num_humiAlarmMaxErr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.num_humiAlarmMaxErr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_humiAlarmMaxErr.Name = "num_humiAlarmMaxErr";
            this.num_humiAlarmMaxErr.Size = new System.Drawing.Size(46, 21);
            this.num_humiAlarmMaxErr.TabIndex = 8;
            this.num_humiAlarmMaxErr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_humiAlarmMaxErr, "设置湿度下限预警的偏差值");
            this.num_humiAlarmMaxErr.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // num_tempAlarmMinErr
            // 
            this.num_tempAlarmMinErr.DecimalPlaces = 1;
            this.num_tempAlarmMinErr.Location = new System.Drawing.Point(203, 41);
            this.num_tempAlarmMinErr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.num_tempAlarmMinErr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_tempAlarmMinErr.Name = "num_tempAlarmMinErr";
            this.num_tempAlarmMinErr.Size = new System.Drawing.Size(46, 21);
            this.num_tempAlarmMinErr.TabIndex = 40;
            this.num_tempAlarmMinErr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_tempAlarmMinErr, "设置温度上限预警的偏差值");
            this.num_tempAlarmMinErr.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // btn_addtel
            // 
            this.btn_addtel.Image = global::ZenmeFen.Properties.Resources._48;
            this.btn_addtel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_addtel.Location = new System.Drawing.Point(165, 195);
            this.btn_addtel.Name = "btn_addtel";
            this.btn_addtel.Size = new System.Drawing.Size(81, 25);
            this.btn_addtel.TabIndex = 34;
            this.btn_addtel.Text = "添加号码";
            this.btn_addtel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_addtel, "退出本窗口");
            this.btn_addtel.UseVisualStyleBackColor = true;
            this.btn_addtel.Click += new System.EventHandler(this.btn_addtel_Click);
            // 
            // lst_list
            // 
            this.lst_list.CheckBoxes = true;
            this.lst_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11});
            this.lst_list.FullRowSelect = true;
            this.lst_list.GridLines = true;
            this.lst_list.Location = new System.Drawing.Point(3, 3);
            this.lst_list.Name = "lst_list";
            this.lst_list.Size = new System.Drawing.Size(243, 186);
            this.lst_list.TabIndex = 9;
            this.toolTip1.SetToolTip(this.lst_list, "可用的报警电话");
            this.lst_list.UseCompatibleStateImageBehavior = false;
            this.lst_list.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "号码";
            this.columnHeader10.Width = 134;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "说明";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader11.Width = 372;
            // 
            // btn_addEmail
            // 
            this.btn_addEmail.Image = global::ZenmeFen.Properties.Resources._00162;
            this.btn_addEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_addEmail.Location = new System.Drawing.Point(143, 195);
            this.btn_addEmail.Name = "btn_addEmail";
            this.btn_addEmail.Size = new System.Drawing.Size(100, 25);
            this.btn_addEmail.TabIndex = 35;
            this.btn_addEmail.Text = "添加邮件地址";
            this.btn_addEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btn_addEmail, "退出本窗口");
            this.btn_addEmail.UseVisualStyleBackColor = true;
            this.btn_addEmail.Click += new System.EventHandler(this.btn_addEmail_Click);
            // 
            // lst_mail
            // 
            this.lst_mail.CheckBoxes = true;
            this.lst_mail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14});
            this.lst_mail.FullRowSelect = true;
            this.lst_mail.GridLines = true;
            this.lst_mail.Location = new System.Drawing.Point(3, 3);
            this.lst_mail.Name = "lst_mail";
            this.lst_mail.Size = new System.Drawing.Size(243, 189);
            this.lst_mail.TabIndex = 10;
            this.toolTip1.SetToolTip(this.lst_mail, "可用的报警电话");
            this.lst_mail.UseCompatibleStateImageBehavior = false;
            this.lst_mail.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "邮件地址";
            this.columnHeader13.Width = 133;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "说明";
            this.columnHeader14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader14.Width = 372;
            // 
            // chk_showhumi
            // 
            this.chk_showhumi.AutoSize = true;
            this.chk_showhumi.Location = new System.Drawing.Point(91, 135);
            this.chk_showhumi.Name = "chk_showhumi";
            this.chk_showhumi.Size = new System.Drawing.Size(72, 16);
            this.chk_showhumi.TabIndex = 49;
            this.chk_showhumi.Text = "屏蔽湿度";
            this.toolTip1.SetToolTip(this.chk_showhumi, "关闭湿度的显示和报警信息");
            this.chk_showhumi.UseVisualStyleBackColor = true;
            // 
            // chk_softAdjust
            // 
            this.chk_softAdjust.AutoSize = true;
            this.chk_softAdjust.Location = new System.Drawing.Point(61, 86);
            this.chk_softAdjust.Name = "chk_softAdjust";
            this.chk_softAdjust.Size = new System.Drawing.Size(72, 16);
            this.chk_softAdjust.TabIndex = 82;
            this.chk_softAdjust.Text = "软件校正";
            this.toolTip1.SetToolTip(this.chk_softAdjust, "关闭湿度的显示和报警信息");
            this.chk_softAdjust.UseVisualStyleBackColor = true;
            this.chk_softAdjust.Visible = false;
            // 
            // chk_smsalarm
            // 
            this.chk_smsalarm.AutoSize = true;
            this.chk_smsalarm.Location = new System.Drawing.Point(174, 135);
            this.chk_smsalarm.Name = "chk_smsalarm";
            this.chk_smsalarm.Size = new System.Drawing.Size(72, 16);
            this.chk_smsalarm.TabIndex = 3;
            this.chk_smsalarm.Text = "短信报警";
            this.toolTip1.SetToolTip(this.chk_smsalarm, "当发生报警时是否自动发送短信到指定的手机号码");
            this.chk_smsalarm.UseVisualStyleBackColor = true;
            // 
            // chk_use
            // 
            this.chk_use.AutoSize = true;
            this.chk_use.Location = new System.Drawing.Point(12, 110);
            this.chk_use.Name = "chk_use";
            this.chk_use.Size = new System.Drawing.Size(72, 16);
            this.chk_use.TabIndex = 4;
            this.chk_use.Text = "使用设备";
            this.toolTip1.SetToolTip(this.chk_use, "使用或禁用设备");
            this.chk_use.UseVisualStyleBackColor = true;
            // 
            // chk_emailalarm
            // 
            this.chk_emailalarm.AutoSize = true;
            this.chk_emailalarm.Location = new System.Drawing.Point(174, 110);
            this.chk_emailalarm.Name = "chk_emailalarm";
            this.chk_emailalarm.Size = new System.Drawing.Size(72, 16);
            this.chk_emailalarm.TabIndex = 5;
            this.chk_emailalarm.Text = "邮件报警";
            this.toolTip1.SetToolTip(this.chk_emailalarm, "当有报警信息时拨打指定的电话号码");
            this.chk_emailalarm.UseVisualStyleBackColor = true;
            // 
            // chk_showtemp
            // 
            this.chk_showtemp.AutoSize = true;
            this.chk_showtemp.Location = new System.Drawing.Point(91, 110);
            this.chk_showtemp.Name = "chk_showtemp";
            this.chk_showtemp.Size = new System.Drawing.Size(72, 16);
            this.chk_showtemp.TabIndex = 48;
            this.chk_showtemp.Text = "屏蔽温度";
            this.toolTip1.SetToolTip(this.chk_showtemp, "关闭温度的显示和报警信息");
            this.chk_showtemp.UseVisualStyleBackColor = true;
            // 
            // num_freq
            // 
            this.num_freq.Location = new System.Drawing.Point(67, 167);
            this.num_freq.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.num_freq.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_freq.Name = "num_freq";
            this.num_freq.Size = new System.Drawing.Size(51, 21);
            this.num_freq.TabIndex = 1;
            this.num_freq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_freq, "设置发送短信的频率");
            this.num_freq.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // num_humiAdjust
            // 
            this.num_humiAdjust.DecimalPlaces = 1;
            this.num_humiAdjust.Location = new System.Drawing.Point(137, 41);
            this.num_humiAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num_humiAdjust.Name = "num_humiAdjust";
            this.num_humiAdjust.Size = new System.Drawing.Size(51, 21);
            this.num_humiAdjust.TabIndex = 90;
            this.num_humiAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_humiAdjust, "湿度校正值");
            this.num_humiAdjust.Visible = false;
            // 
            // num_tempAdjust
            // 
            this.num_tempAdjust.DecimalPlaces = 1;
            this.num_tempAdjust.Location = new System.Drawing.Point(259, 41);
            this.num_tempAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num_tempAdjust.Name = "num_tempAdjust";
            this.num_tempAdjust.Size = new System.Drawing.Size(51, 21);
            this.num_tempAdjust.TabIndex = 88;
            this.num_tempAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_tempAdjust, "温度校正值");
            this.num_tempAdjust.Visible = false;
            // 
            // num_port
            // 
            this.num_port.Location = new System.Drawing.Point(189, 167);
            this.num_port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_port.Name = "num_port";
            this.num_port.Size = new System.Drawing.Size(51, 21);
            this.num_port.TabIndex = 91;
            this.num_port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_port, "网络端口");
            this.num_port.Value = new decimal(new int[] {
            8083,
            0,
            0,
            0});
            // 
            // num_groupNo
            // 
            this.num_groupNo.Location = new System.Drawing.Point(186, 46);
            this.num_groupNo.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.num_groupNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_groupNo.Name = "num_groupNo";
            this.num_groupNo.Size = new System.Drawing.Size(54, 21);
            this.num_groupNo.TabIndex = 93;
            this.num_groupNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_groupNo, "设置温度下限预警的偏差值");
            this.num_groupNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_groupNo.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::ZenmeFen.Properties.Resources.process;
            this.pictureBox1.Location = new System.Drawing.Point(271, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 87;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "功能菜单");
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // num_delay
            // 
            this.num_delay.Location = new System.Drawing.Point(94, 118);
            this.num_delay.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.num_delay.Name = "num_delay";
            this.num_delay.Size = new System.Drawing.Size(52, 21);
            this.num_delay.TabIndex = 79;
            this.num_delay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_delay, "设置温度下限预警的偏差值");
            // 
            // num_SaveFrq
            // 
            this.num_SaveFrq.Location = new System.Drawing.Point(189, 201);
            this.num_SaveFrq.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_SaveFrq.Name = "num_SaveFrq";
            this.num_SaveFrq.Size = new System.Drawing.Size(51, 21);
            this.num_SaveFrq.TabIndex = 96;
            this.num_SaveFrq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_SaveFrq, "设置远程设备的记录周期（单位：秒）");
            this.num_SaveFrq.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // num_SmsCount
            // 
            this.num_SmsCount.Location = new System.Drawing.Point(90, 234);
            this.num_SmsCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_SmsCount.Name = "num_SmsCount";
            this.num_SmsCount.Size = new System.Drawing.Size(150, 21);
            this.num_SmsCount.TabIndex = 98;
            this.num_SmsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.num_SmsCount, "设置远程设备的记录周期（单位：秒）");
            this.num_SmsCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // num_topHumi
            // 
            this.num_topHumi.DecimalPlaces = 1;
            this.num_topHumi.Location = new System.Drawing.Point(93, 67);
            this.num_topHumi.Name = "num_topHumi";
            this.num_topHumi.Size = new System.Drawing.Size(97, 21);
            this.num_topHumi.TabIndex = 69;
            this.num_topHumi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // num_lowTemp
            // 
            this.num_lowTemp.DecimalPlaces = 1;
            this.num_lowTemp.Location = new System.Drawing.Point(93, 40);
            this.num_lowTemp.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_lowTemp.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.num_lowTemp.Name = "num_lowTemp";
            this.num_lowTemp.Size = new System.Drawing.Size(97, 21);
            this.num_lowTemp.TabIndex = 60;
            this.num_lowTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // num_lowHumi
            // 
            this.num_lowHumi.DecimalPlaces = 1;
            this.num_lowHumi.Location = new System.Drawing.Point(93, 93);
            this.num_lowHumi.Name = "num_lowHumi";
            this.num_lowHumi.Size = new System.Drawing.Size(97, 21);
            this.num_lowHumi.TabIndex = 67;
            this.num_lowHumi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // num_topTemp
            // 
            this.num_topTemp.DecimalPlaces = 1;
            this.num_topTemp.Location = new System.Drawing.Point(93, 14);
            this.num_topTemp.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_topTemp.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.num_topTemp.Name = "num_topTemp";
            this.num_topTemp.Size = new System.Drawing.Size(97, 21);
            this.num_topTemp.TabIndex = 62;
            this.num_topTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // listView1
            // 
            this.listView1.CausesValidation = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader17,
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader15,
            this.columnHeader16});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.LabelEdit = true;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(300, 132);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 10;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "名称";
            this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader12.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "设备地址";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 95;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "设备位置";
            this.columnHeader3.Width = 300;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "温度值 ℃";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "湿度值 RH%";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 80;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "温度最小值";
            this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader17.Width = 80;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "温度最大值";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "湿度最小值";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "湿度最大值";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 80;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "报警累计";
            this.columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader15.Width = 80;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "状态";
            this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader16.Width = 80;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(300, 408);
            this.splitContainer1.SplitterDistance = 132;
            this.splitContainer1.TabIndex = 11;
            // 
            // chart1
            // 
            this.chart1.ContextMenuStrip = this.contextMenuStrip2;
            this.chart1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.EndColor = System.Drawing.Color.Black;
            this.chart1.LeftOffset = 40;
            this.chart1.LinearGradient = true;
            this.chart1.LineColor = System.Drawing.Color.LawnGreen;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Max = 0F;
            this.chart1.Min = 100F;
            this.chart1.Name = "chart1";
            this.chart1.RightOffset = 150;
            this.chart1.SetAutoSize = true;
            this.chart1.SetBackColor = System.Drawing.Color.Black;
            this.chart1.SetLineColor = System.Drawing.Color.LawnGreen;
            this.chart1.SetMousePoint = true;
            this.chart1.SetPointCount = 500;
            this.chart1.ShowGrid = false;
            this.chart1.Size = new System.Drawing.Size(300, 272);
            this.chart1.StartColor = System.Drawing.Color.Gray;
            this.chart1.TabIndex = 0;
            this.chart1.TabStop = false;
            this.chart1.Title = null;
            this.chart1.Resize += new System.EventHandler(this.chart1_Resize);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contex_menu_tempLine,
            this.contex_menu_humidLine,
            this.toolStripSeparator3,
            this.contex_menu_grid,
            this.contex_menu_mouse,
            this.contex_menu_Line,
            this.contex_menu_colorset});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(149, 142);
            // 
            // contex_menu_tempLine
            // 
            this.contex_menu_tempLine.Checked = true;
            this.contex_menu_tempLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contex_menu_tempLine.Name = "contex_menu_tempLine";
            this.contex_menu_tempLine.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_tempLine.Text = "显示温度曲线";
            this.contex_menu_tempLine.Click += new System.EventHandler(this.contex_menu_tempLine_Click);
            // 
            // contex_menu_humidLine
            // 
            this.contex_menu_humidLine.Checked = true;
            this.contex_menu_humidLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contex_menu_humidLine.Name = "contex_menu_humidLine";
            this.contex_menu_humidLine.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_humidLine.Text = "显示湿度曲线";
            this.contex_menu_humidLine.Click += new System.EventHandler(this.contex_menu_humidLine_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // contex_menu_grid
            // 
            this.contex_menu_grid.Name = "contex_menu_grid";
            this.contex_menu_grid.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_grid.Text = "显示网格";
            this.contex_menu_grid.Click += new System.EventHandler(this.contex_menu_grid_Click);
            // 
            // contex_menu_mouse
            // 
            this.contex_menu_mouse.Checked = true;
            this.contex_menu_mouse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contex_menu_mouse.Name = "contex_menu_mouse";
            this.contex_menu_mouse.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_mouse.Text = "显示鼠标坐标";
            this.contex_menu_mouse.Click += new System.EventHandler(this.contex_menu_mouse_Click);
            // 
            // contex_menu_Line
            // 
            this.contex_menu_Line.Checked = true;
            this.contex_menu_Line.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contex_menu_Line.Name = "contex_menu_Line";
            this.contex_menu_Line.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_Line.Text = "渐变背景色";
            this.contex_menu_Line.Click += new System.EventHandler(this.contex_menu_Line_Click);
            // 
            // contex_menu_colorset
            // 
            this.contex_menu_colorset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contex_submenu_tempcolor,
            this.contex_submenu_humidcolor,
            this.contex_submenu_pointcolor,
            this.contex_submenu_backcolor,
            this.contex_submenu_licolor});
            this.contex_menu_colorset.Name = "contex_menu_colorset";
            this.contex_menu_colorset.Size = new System.Drawing.Size(148, 22);
            this.contex_menu_colorset.Text = "颜色设置";
            // 
            // contex_submenu_tempcolor
            // 
            this.contex_submenu_tempcolor.Name = "contex_submenu_tempcolor";
            this.contex_submenu_tempcolor.Size = new System.Drawing.Size(148, 22);
            this.contex_submenu_tempcolor.Text = "温度颜色";
            this.contex_submenu_tempcolor.Click += new System.EventHandler(this.contex_submenu_tempcolor_Click);
            // 
            // contex_submenu_humidcolor
            // 
            this.contex_submenu_humidcolor.Name = "contex_submenu_humidcolor";
            this.contex_submenu_humidcolor.Size = new System.Drawing.Size(148, 22);
            this.contex_submenu_humidcolor.Text = "湿度颜色";
            this.contex_submenu_humidcolor.Click += new System.EventHandler(this.contex_submenu_humidcolor_Click);
            // 
            // contex_submenu_pointcolor
            // 
            this.contex_submenu_pointcolor.Name = "contex_submenu_pointcolor";
            this.contex_submenu_pointcolor.Size = new System.Drawing.Size(148, 22);
            this.contex_submenu_pointcolor.Text = "坐标颜色";
            this.contex_submenu_pointcolor.Click += new System.EventHandler(this.contex_submenu_pointcolor_Click);
            // 
            // contex_submenu_backcolor
            // 
            this.contex_submenu_backcolor.Name = "contex_submenu_backcolor";
            this.contex_submenu_backcolor.Size = new System.Drawing.Size(148, 22);
            this.contex_submenu_backcolor.Text = "背景颜色";
            this.contex_submenu_backcolor.Click += new System.EventHandler(this.contex_submenu_backcolor_Click);
            // 
            // contex_submenu_licolor
            // 
            this.contex_submenu_licolor.Name = "contex_submenu_licolor";
            this.contex_submenu_licolor.Size = new System.Drawing.Size(148, 22);
            this.contex_submenu_licolor.Text = "渐变结束颜色";
            this.contex_submenu_licolor.Click += new System.EventHandler(this.contex_submenu_licolor_Click);
            // 
            // panel_list
            // 
            this.panel_list.Controls.Add(this.splitContainer1);
            this.panel_list.Location = new System.Drawing.Point(487, 20);
            this.panel_list.Name = "panel_list";
            this.panel_list.Size = new System.Drawing.Size(300, 408);
            this.panel_list.TabIndex = 16;
            // 
            // panel_gdi
            // 
            this.panel_gdi.AutoScroll = true;
            this.panel_gdi.Controls.Add(this.num_tempAdjust);
            this.panel_gdi.Controls.Add(this.groupBox2);
            this.panel_gdi.Controls.Add(this.num_humiAdjust);
            this.panel_gdi.Controls.Add(this.chk_softAdjust);
            this.panel_gdi.Controls.Add(this.label14);
            this.panel_gdi.Controls.Add(this.label1);
            this.panel_gdi.Location = new System.Drawing.Point(31, 15);
            this.panel_gdi.Name = "panel_gdi";
            this.panel_gdi.Size = new System.Drawing.Size(420, 301);
            this.panel_gdi.TabIndex = 17;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.num_delay);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.num_humiAlarmMinErr);
            this.groupBox2.Controls.Add(this.num_humiAlarmMinVal);
            this.groupBox2.Controls.Add(this.num_humiAlarmMaxVal);
            this.groupBox2.Controls.Add(this.num_tempAlarmMinVal);
            this.groupBox2.Controls.Add(this.num_tempAlarmMaxVal);
            this.groupBox2.Controls.Add(this.num_tempAlarmMaxErr);
            this.groupBox2.Controls.Add(this.num_humiAlarmMaxErr);
            this.groupBox2.Controls.Add(this.num_tempAlarmMinErr);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(146, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 146);
            this.groupBox2.TabIndex = 80;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "控制输出设置";
            this.groupBox2.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 122);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 78;
            this.label10.Text = "控制输出延时：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(153, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "回差值：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(153, 98);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 73;
            this.label12.Text = "回差值：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(153, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 72;
            this.label13.Text = "回差值：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(153, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 71;
            this.label23.Text = "回差值：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "温度上限输出：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "温度下限输出：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "湿度上限输出：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "湿度下限输出：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(196, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 89;
            this.label1.Text = "温度校正：";
            this.label1.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(74, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 87;
            this.label14.Text = "湿度校正：";
            this.label14.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1.Controls.Add(this.lab_title);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel_map);
            this.splitContainer2.Panel2.Controls.Add(this.panel_list);
            this.splitContainer2.Panel2.Controls.Add(this.panel_gdi);
            this.splitContainer2.Size = new System.Drawing.Size(1208, 670);
            this.splitContainer2.SplitterDistance = 294;
            this.splitContainer2.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.groupType);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.btn_newdev);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.btn_save);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 642);
            this.panel1.TabIndex = 86;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(77, 807);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 88;
            this.label16.Text = "2541";
            this.label16.Visible = false;
            // 
            // groupType
            // 
            this.groupType.Controls.Add(this.label24);
            this.groupType.Controls.Add(this.cmbType);
            this.groupType.Controls.Add(this.rdi_type485);
            this.groupType.Controls.Add(this.rdi_type_433);
            this.groupType.Controls.Add(this.rdi_typeEth);
            this.groupType.Enabled = false;
            this.groupType.Location = new System.Drawing.Point(12, 13);
            this.groupType.Name = "groupType";
            this.groupType.Size = new System.Drawing.Size(257, 45);
            this.groupType.TabIndex = 87;
            this.groupType.TabStop = false;
            this.groupType.Text = "设备类型";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(11, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 82;
            this.label24.Text = "设备选择：";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "5485型    【RS485】",
            "5045型    【网络型】",
            "NEWPORT 【网络型】"});
            this.cmbType.Location = new System.Drawing.Point(77, 16);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(163, 20);
            this.cmbType.TabIndex = 81;
            // 
            // rdi_type485
            // 
            this.rdi_type485.AutoSize = true;
            this.rdi_type485.Checked = true;
            this.rdi_type485.Location = new System.Drawing.Point(22, 20);
            this.rdi_type485.Name = "rdi_type485";
            this.rdi_type485.Size = new System.Drawing.Size(65, 16);
            this.rdi_type485.TabIndex = 52;
            this.rdi_type485.TabStop = true;
            this.rdi_type485.Tag = "1";
            this.rdi_type485.Text = "RS485型";
            this.rdi_type485.UseVisualStyleBackColor = true;
            this.rdi_type485.Visible = false;
            this.rdi_type485.Click += new System.EventHandler(this.rdi_type_433_Click);
            // 
            // rdi_type_433
            // 
            this.rdi_type_433.AutoSize = true;
            this.rdi_type_433.Location = new System.Drawing.Point(176, 20);
            this.rdi_type_433.Name = "rdi_type_433";
            this.rdi_type_433.Size = new System.Drawing.Size(59, 16);
            this.rdi_type_433.TabIndex = 51;
            this.rdi_type_433.Tag = "3";
            this.rdi_type_433.Text = "无线型";
            this.rdi_type_433.UseVisualStyleBackColor = true;
            this.rdi_type_433.Click += new System.EventHandler(this.rdi_type_433_Click);
            this.rdi_type_433.CheckedChanged += new System.EventHandler(this.rdi_type_433_CheckedChanged);
            // 
            // rdi_typeEth
            // 
            this.rdi_typeEth.AutoSize = true;
            this.rdi_typeEth.Location = new System.Drawing.Point(102, 20);
            this.rdi_typeEth.Name = "rdi_typeEth";
            this.rdi_typeEth.Size = new System.Drawing.Size(59, 16);
            this.rdi_typeEth.TabIndex = 50;
            this.rdi_typeEth.Tag = "2";
            this.rdi_typeEth.Text = "网络型";
            this.rdi_typeEth.UseVisualStyleBackColor = true;
            this.rdi_typeEth.Click += new System.EventHandler(this.rdi_type_433_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.num_SmsCount);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.num_SaveFrq);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.cmd_SaveType);
            this.groupBox4.Controls.Add(this.num_groupNo);
            this.groupBox4.Controls.Add(this.num_port);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txt_path);
            this.groupBox4.Controls.Add(this.txt_name);
            this.groupBox4.Controls.Add(this.txt_Address);
            this.groupBox4.Controls.Add(this.txt_memo);
            this.groupBox4.Controls.Add(this.chk_showhumi);
            this.groupBox4.Controls.Add(this.chk_smsalarm);
            this.groupBox4.Controls.Add(this.chk_use);
            this.groupBox4.Controls.Add(this.chk_emailalarm);
            this.groupBox4.Controls.Add(this.chk_showtemp);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.num_freq);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.lab_group);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Location = new System.Drawing.Point(12, 62);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 330);
            this.groupBox4.TabIndex = 87;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "基本设置";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(2, 239);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(89, 12);
            this.label25.TabIndex = 99;
            this.label25.Text = "短信发送次数：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(124, 206);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 97;
            this.label18.Text = "记录周期：";
            // 
            // cmd_SaveType
            // 
            this.cmd_SaveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmd_SaveType.FormattingEnabled = true;
            this.cmd_SaveType.Items.AddRange(new object[] {
            "关闭",
            "打开",
            "自动"});
            this.cmd_SaveType.Location = new System.Drawing.Point(67, 200);
            this.cmd_SaveType.Name = "cmd_SaveType";
            this.cmd_SaveType.Size = new System.Drawing.Size(51, 20);
            this.cmd_SaveType.TabIndex = 81;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(124, 172);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 92;
            this.label15.Text = "网络端口：";
            // 
            // txt_path
            // 
            this.txt_path.DefaultText = "";
            this.txt_path.ForeColor = System.Drawing.Color.LightGray;
            this.txt_path.Location = new System.Drawing.Point(77, 76);
            this.txt_path.MaxLength = 20;
            this.txt_path.Name = "txt_path";
            this.txt_path.Size = new System.Drawing.Size(163, 21);
            this.txt_path.TabIndex = 12;
            // 
            // txt_name
            // 
            this.txt_name.DefaultText = "";
            this.txt_name.ForeColor = System.Drawing.Color.LightGray;
            this.txt_name.Location = new System.Drawing.Point(77, 16);
            this.txt_name.MaxLength = 15;
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(163, 21);
            this.txt_name.TabIndex = 11;
            // 
            // txt_Address
            // 
            this.txt_Address.Enabled = false;
            this.txt_Address.Location = new System.Drawing.Point(77, 45);
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(163, 21);
            this.txt_Address.TabIndex = 11;
            this.txt_Address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_memo
            // 
            this.txt_memo.DefaultText = "备注信息在这里输入";
            this.txt_memo.ForeColor = System.Drawing.Color.LightGray;
            this.txt_memo.Location = new System.Drawing.Point(6, 265);
            this.txt_memo.MaxLength = 100;
            this.txt_memo.Multiline = true;
            this.txt_memo.Name = "txt_memo";
            this.txt_memo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_memo.Size = new System.Drawing.Size(234, 59);
            this.txt_memo.TabIndex = 86;
            this.txt_memo.Text = "备注信息在这里输入";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 36;
            this.label9.Text = "设备名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "设备位置：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "设备地址：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 172);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "报警频率：";
            // 
            // lab_group
            // 
            this.lab_group.AutoSize = true;
            this.lab_group.Location = new System.Drawing.Point(148, 50);
            this.lab_group.Name = "lab_group";
            this.lab_group.Size = new System.Drawing.Size(41, 12);
            this.lab_group.TabIndex = 94;
            this.lab_group.Text = "组号：";
            this.lab_group.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 203);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 95;
            this.label17.Text = "存储模式：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.num_topHumi);
            this.groupBox3.Controls.Add(this.chk_lowTemp);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.num_lowTemp);
            this.groupBox3.Controls.Add(this.num_lowHumi);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.num_topTemp);
            this.groupBox3.Controls.Add(this.chk_topHumi);
            this.groupBox3.Controls.Add(this.chk_topTemp);
            this.groupBox3.Controls.Add(this.chk_lowHumi);
            this.groupBox3.Location = new System.Drawing.Point(9, 398);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 121);
            this.groupBox3.TabIndex = 81;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "报警器设置";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 45);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 12);
            this.label20.TabIndex = 61;
            this.label20.Text = "低温报警值：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 72);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 12);
            this.label21.TabIndex = 70;
            this.label21.Text = "高湿报警值：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 12);
            this.label19.TabIndex = 63;
            this.label19.Text = "高温报警值：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 98);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 68;
            this.label22.Text = "低湿报警值：";
            // 
            // btn_newdev
            // 
            this.btn_newdev.Location = new System.Drawing.Point(114, 780);
            this.btn_newdev.Name = "btn_newdev";
            this.btn_newdev.Size = new System.Drawing.Size(73, 29);
            this.btn_newdev.TabIndex = 84;
            this.btn_newdev.Text = "新建设备";
            this.btn_newdev.UseVisualStyleBackColor = true;
            this.btn_newdev.Click += new System.EventHandler(this.btn_newdev_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(9, 525);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(257, 249);
            this.tabControl1.TabIndex = 85;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btn_addtel);
            this.tabPage1.Controls.Add(this.lst_list);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(249, 223);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "短信报警";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btn_addEmail);
            this.tabPage2.Controls.Add(this.lst_mail);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(249, 223);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "邮件报警";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(193, 780);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(73, 29);
            this.btn_save.TabIndex = 83;
            this.btn_save.Text = "保存参数";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // lab_title
            // 
            this.lab_title.BackColor = System.Drawing.Color.DimGray;
            this.lab_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.lab_title.ForeColor = System.Drawing.Color.White;
            this.lab_title.Location = new System.Drawing.Point(0, 0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Padding = new System.Windows.Forms.Padding(5);
            this.lab_title.Size = new System.Drawing.Size(294, 28);
            this.lab_title.TabIndex = 1;
            this.lab_title.Text = "设备信息";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_map
            // 
            this.panel_map.Location = new System.Drawing.Point(31, 328);
            this.panel_map.Name = "panel_map";
            this.panel_map.Size = new System.Drawing.Size(439, 281);
            this.panel_map.TabIndex = 18;
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTool_newDev,
            this.menu_downParam,
            this.上传参数ToolStripMenuItem,
            this.保存参数ToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(182, 92);
            // 
            // menuTool_newDev
            // 
            this.menuTool_newDev.Name = "menuTool_newDev";
            this.menuTool_newDev.Size = new System.Drawing.Size(181, 22);
            this.menuTool_newDev.Text = "新建设备";
            this.menuTool_newDev.Click += new System.EventHandler(this.btn_newdev_Click);
            // 
            // menu_downParam
            // 
            this.menu_downParam.Name = "menu_downParam";
            this.menu_downParam.Size = new System.Drawing.Size(181, 22);
            this.menu_downParam.Text = "参数同步 PC->设备";
            this.menu_downParam.Click += new System.EventHandler(this.menu_downParam_Click);
            // 
            // 上传参数ToolStripMenuItem
            // 
            this.上传参数ToolStripMenuItem.Name = "上传参数ToolStripMenuItem";
            this.上传参数ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.上传参数ToolStripMenuItem.Text = "参数同步 设备->PC";
            this.上传参数ToolStripMenuItem.Click += new System.EventHandler(this.上传参数ToolStripMenuItem_Click);
            // 
            // 保存参数ToolStripMenuItem
            // 
            this.保存参数ToolStripMenuItem.Name = "保存参数ToolStripMenuItem";
            this.保存参数ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.保存参数ToolStripMenuItem.Text = "保存参数";
            this.保存参数ToolStripMenuItem.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // frmList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1208, 670);
            this.CloseButton = false;
            this.Controls.Add(this.splitContainer2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "设备列表";
            this.Text = "设备列表";
            this.Load += new System.EventHandler(this.frmList_Load);
            this.Resize += new System.EventHandler(this.frmList_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMinErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMinVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMinVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMaxErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAlarmMaxErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAlarmMinErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_freq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_humiAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_tempAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_groupNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SaveFrq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SmsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_topHumi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lowTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_lowHumi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_topTemp)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel_list.ResumeLayout(false);
            this.panel_gdi.ResumeLayout(false);
            this.panel_gdi.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupType.ResumeLayout(false);
            this.groupType.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
