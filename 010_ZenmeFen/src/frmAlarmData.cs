/*
 * Shows alarm records in a dockable window, adds new alarms live and pages through search results.
 * AddAlarm stores each incoming alarm through Alarm, puts it at the top of the list and flags the
 * tab until the window is activated. A search dialog or ShowTodayAlarm fills CurrentItem, InitPage
 * sets the page size and count and shows page one, and the page buttons redraw later pages through
 * BackPage. CurPage, PageCount and Pages are shared by all paging code. Printing covers only the
 * rows in the list, and Excel export writes all of CurrentItem.
 */
namespace ZenmeFen
{
    using BLL;
    using ExportData;
    using Module;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// 报警数据窗体
    /// </summary>
    public class frmAlarmData : DockContent
    {
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        /// <summary>
        /// Current page number, counted from 1; it stays 0 until InitPage runs.
        /// </summary>
        private int CurPage;
        /// <summary>
        /// Full result of the last search or today query; paging and export read from here, not
        /// from the list.
        /// </summary>
        private IList<AlarmDHT> CurrentItem = null;
        private ToolStripButton btn_backpage;
        private ToolStripButton btn_botton;
        private Button btn_clear;
        private Button btn_export;
        private Button btn_find;
        private ToolStripButton btn_nextpage;
        private Button btn_print;
        private ToolStripButton btn_top;
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Font for printed text; its line height also sets the printed row spacing.
        /// </summary>
        private Font fongHeight = new Font("宋体", 10f);
        private ImageList imageList1;
        private ToolStripLabel lab_ItemPro;
        private ToolStripLabel lab_page;
        private ListViewColumnSorter lvwColumnSorter;
        private ListView listView1;
        private ToolStripMenuItem menu_clear;
        private ToolStripMenuItem menu_exportExcel;
        private ToolStripMenuItem menu_find;
        private ToolStripMenuItem menu_print;
        /// <summary>
        /// Rows per page, set by InitPage; when everything fits on one page it equals the number of
        /// records.
        /// </summary>
        private int PageCount;
        private PictureBox pictureBox1;
        /// <summary>
        /// Total page count; it stays 0 before any result is loaded.
        /// </summary>
        private int Pages;
        private PrintDocument printDocument1;
        /// <summary>
        /// Print cursor into the list rows, carried from one PrintPage call to the next.
        /// </summary>
        private int Rowindex = 0;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;

        public frmAlarmData()
        {
            this.InitializeComponent();
            // The sorter can only be attached after InitializeComponent has created listView1.
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.listView1.ListViewItemSorter = this.lvwColumnSorter;
        }

        /// <summary>
        /// Saves one alarm and shows it at once. Nothing happens without a database connection or
        /// with a null item.
        /// </summary>
        public void AddAlarm(AlarmDHT item)
        {
            if (!Program.SysParam.Setting.DataBaseSucceed)
            {
                return;
            }
            Alarm alarm = new Alarm(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
            if (item != null)
            {
                ListViewItem row = AlarmRow(item);
                row.Tag = item.ID;
                // Index 0 puts the newest alarm at the top. Only rows added here get the record ID
                // as their Tag.
                this.listView1.Items.Insert(0, row);
                alarm.AddAlarm(item);
                if (base.IsHidden)
                {
                    base.Show();
                }
                // The changed tab title tells the user that new data has come in while the window
                // was in the background; frmAlarmData_Activated restores the title.
                if (!base.IsActivated)
                {
                    base.TabText = "报警数据[有新的报警记录]";
                }
            }
        }

        /// <summary>
        /// 报警列表的一行
        /// </summary>
        private static ListViewItem AlarmRow(AlarmDHT item)
        {
            // Subitems follow the column order: name, address, location, time, type, value, range,
            // SMS. The print code reads them by these indexes (1 to 6).
            ListViewItem row = new ListViewItem();
            row.Text = item.Name;
            // Addresses above 255 are formatted by IPAddress.LongToString; smaller ones are
            // printed as plain numbers.
            if (item.Param.Address > 0xff)
            {
                row.SubItems.Add(IPAddress.LongToString(item.Param.Address));
            }
            else
            {
                row.SubItems.Add(item.Param.Address.ToString());
            }
            row.SubItems.Add(item.FullPath);
            row.SubItems.Add(item.AlarmTime);
            row.SubItems.Add(item.Type);
            row.SubItems.Add(item.AlarmValue.ToString());
            row.SubItems.Add(item.Bound);
            row.SubItems.Add(item.SMS);
            row.ImageIndex = 0;
            return row;
        }

        /// <summary>
        /// Shows any page given by number, not only the previous one; every page button calls it.
        /// Page numbers below 1 and a null list are ignored.
        /// </summary>
        private void BackPage(IList<AlarmDHT> item, int curpage)
        {
            if (curpage >= 1)
            {
                if (item != null)
                {
                    this.CurPage = curpage;
                    int startindex = (this.CurPage - 1) * this.PageCount;
                    int endindex = startindex + this.PageCount;
                    // The last page may be short. With 250 records at 100 per page, page 3 starts
                    // at 200 and its end of 300 is cut to 250.
                    if (endindex > item.Count)
                    {
                        endindex = item.Count;
                    }
                    this.listView1.Items.Clear();
                    for (int i = startindex; i < endindex; i++)
                    {
                        this.listView1.Items.Add(AlarmRow(item[i]));
                    }
                    this.lab_page.Text = this.CurPage.ToString() + " / " + this.Pages.ToString();
                }
            }
        }

        /// <summary>
        /// Clears only the visible rows; CurrentItem stays, so export and the page buttons still
        /// work on the old result.
        /// </summary>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
        }

        /// <summary>
        /// Needs a database connection and an earlier search or today query; otherwise it does
        /// nothing.
        /// </summary>
        private void btn_export_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Program.SysParam.Setting.DataBaseSucceed)
                {
                    return;
                }
                if (this.CurrentItem != null)
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel文件|*.xls";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Exports every record in CurrentItem, not just the page on screen. Any
                        // failure is shown in the message box below.
                        new ExportData().ExportAlarmData(this.CurrentItem, dialog.FileName);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Replaces the current result with the records returned by the find dialog and shows page
        /// one with the record count.
        /// </summary>
        private void btn_find_Click(object sender, EventArgs e)
        {
            if (Program.SysParam.Setting.DataBaseSucceed)
            {
                using (frmFindAlarm findForm = new frmFindAlarm())
                {
                    frmExport progressForm = null;
                    if (findForm.ShowDialog() == DialogResult.OK)
                    {
                        IList<AlarmDHT> findItem = findForm.FindItem;
                        if (findItem != null)
                        {
                            this.listView1.Items.Clear();
                            this.CurrentItem = findItem;
                            progressForm = new frmExport();
                            progressForm.Max = findItem.Count;
                            progressForm.Show();
                            // Lets the progress window paint before InitPage keeps the UI thread
                            // busy building rows.
                            Application.DoEvents();
                            this.InitPage(this.CurrentItem);
                            progressForm.Close();
                            this.lab_ItemPro.Text = "共找到 " + this.CurrentItem.Count + " 条记录";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Before any result, Pages is 0, so CurPage is cut to 0 and BackPage ignores it.
        /// </summary>
        private void btn_nextpage_Click(object sender, EventArgs e)
        {
            this.CurPage++;
            if (this.CurPage > this.Pages)
            {
                this.CurPage = this.Pages;
            }
            this.BackPage(this.CurrentItem, this.CurPage);
        }

        /// <summary>
        /// Prints the rows now in the list, that is, the current page or the live alarms.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            if (this.listView1.Items.Count > 0)
            {
                PrintDialog dialog = new PrintDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.printDocument1.PrinterSettings = dialog.PrinterSettings;
                    // PrintPage carries on from Rowindex, so it must start at 0 each time;
                    // otherwise a second print would start after the last row and print only
                    // headers.
                    this.Rowindex = 0;
                    this.printDocument1.Print();
                }
            }
        }

        /// <summary>
        /// Jumps to page 1. Before any result, CurrentItem is null and BackPage does nothing.
        /// </summary>
        private void btn_top_Click(object sender, EventArgs e)
        {
            this.CurPage = 1;
            this.BackPage(this.CurrentItem, this.CurPage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Removes the new-alarm mark that AddAlarm puts in the tab title.
        /// </summary>
        private void frmAlarmData_Activated(object sender, EventArgs e)
        {
            base.TabText = "报警数据";
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmData));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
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
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader8,
            this.columnHeader2});
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 36);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(1094, 462);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "设备名称";
			this.columnHeader6.Width = 150;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "设备地址";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "设备位置";
			this.columnHeader7.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "报警时间";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader3.Width = 244;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "报警类型";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "报警值";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader5.Width = 115;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "预警范围";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader8.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "短信报警";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 80;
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
			this.imageList1.Images.SetKeyName(0, "50.png");
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// btn_export
			// 
			this.btn_export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_export.Image = global::ZenmeFen.Properties.Resources._46;
			this.btn_export.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_export.Location = new System.Drawing.Point(1014, 4);
			this.btn_export.Name = "btn_export";
			this.btn_export.Size = new System.Drawing.Size(75, 28);
			this.btn_export.TabIndex = 43;
			this.btn_export.Text = "导出(&E)";
			this.btn_export.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_export.UseVisualStyleBackColor = true;
			this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
			// 
			// btn_clear
			// 
			this.btn_clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_clear.Image = global::ZenmeFen.Properties.Resources._00847;
			this.btn_clear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_clear.Location = new System.Drawing.Point(771, 4);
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
			this.btn_print.Location = new System.Drawing.Point(933, 4);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(75, 28);
			this.btn_print.TabIndex = 31;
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
			this.btn_find.Location = new System.Drawing.Point(852, 4);
			this.btn_find.Name = "btn_find";
			this.btn_find.Size = new System.Drawing.Size(75, 28);
			this.btn_find.TabIndex = 30;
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
			this.pictureBox1.Size = new System.Drawing.Size(1094, 36);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 28;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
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
            this.lab_ItemPro});
			this.toolStrip1.Location = new System.Drawing.Point(0, 498);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(1094, 25);
			this.toolStrip1.TabIndex = 44;
			this.toolStrip1.Text = "toolStrip1";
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
			// lab_ItemPro
			// 
			this.lab_ItemPro.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lab_ItemPro.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lab_ItemPro.Name = "lab_ItemPro";
			this.lab_ItemPro.Size = new System.Drawing.Size(0, 22);
			// 
			// frmAlarmData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1094, 523);
			this.Controls.Add(this.btn_export);
			this.Controls.Add(this.btn_clear);
			this.Controls.Add(this.btn_print);
			this.Controls.Add(this.btn_find);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.toolStrip1);
			this.HideOnClose = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAlarmData";
			this.TabText = "报警数据";
			this.Text = "报警数据";
			this.Activated += new System.EventHandler(this.frmAlarmData_Activated);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Works out the page size from the list height and shows page one. A null list is ignored.
        /// </summary>
        private void InitPage(IList<AlarmDHT> item)
        {
            if (item != null)
            {
                // Lists taller than 1000 pixels get one row per 10 pixels plus one, so 1200 gives
                // 121 rows. Any other height gives 100 rows.
                if (this.listView1.Height > 0x3e8)
                {
                    this.PageCount = (this.listView1.Height / 10) + 1;
                }
                else
                {
                    this.PageCount = 100;
                }
                if (item.Count > this.PageCount)
                {
                    // A partial last page counts as a page, so 250 entries at 100 per page give 3
                    // pages and 200 give 2.
                    this.Pages = (item.Count / this.PageCount) + (((item.Count % this.PageCount) > 0) ? 1 : 0);
                }
                else
                {
                    // Everything fits on one page, so the page size is cut to the record count and
                    // the loop below stays in range; 0 records give an empty page "1 / 1".
                    this.Pages = 1;
                    this.PageCount = item.Count;
                }
                this.CurPage = 1;
                this.listView1.Items.Clear();
                for (int i = 0; i < this.PageCount; i++)
                {
                    this.listView1.Items.Add(AlarmRow(item[i]));
                }
                this.lab_page.Text = this.CurPage.ToString() + " / " + this.Pages.ToString();
            }
        }

        /// <summary>
        /// Clicking the same column again reverses the order; a new column starts ascending. Only
        /// the rows on the screen are sorted.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                this.lvwColumnSorter.Order = (this.lvwColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                this.lvwColumnSorter.SortColumn = e.Column;
                this.lvwColumnSorter.Order = SortOrder.Ascending;
            }
            this.listView1.Sort();
        }

        /// <summary>
        /// The context-menu items call PerformClick on their buttons, so both run the same code.
        /// </summary>
        private void menu_clear_Click(object sender, EventArgs e)
        {
            this.btn_clear.PerformClick();
        }

        private void menu_exportExcel_Click(object sender, EventArgs e)
        {
            this.btn_export.PerformClick();
        }

        private void menu_find_Click(object sender, EventArgs e)
        {
            this.btn_find.PerformClick();
        }

        private void menu_print_Click(object sender, EventArgs e)
        {
            this.btn_print.PerformClick();
        }

        private void NextPage(IList<AlarmDHT> item, int curpage)
        {
            if (curpage >= this.PageCount)
            {
                if (item != null)
                {
                    this.CurPage = curpage;
                    int startindex = ((this.CurPage - 1) * this.PageCount) + 1;
                    int endindex = startindex + this.PageCount;
                    this.listView1.Items.Clear();
                    for (int i = startindex; i < endindex; i++)
                    {
                        this.listView1.Items.Add(AlarmRow(item[i]));
                    }
                    this.lab_page.Text = this.CurPage.ToString() + " / " + this.Pages.ToString();
                }
            }
        }

        /// <summary>
        /// Draws the window caption over the stretched header image. The font is made and disposed
        /// on each paint.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            using (Font font = new Font("宋体", 12f, FontStyle.Bold))
            {
                e.Graphics.DrawString("报警数据", font, Brushes.White, 7f, 11f);
            }
        }

        /// <summary>
        /// Called by PrintDocument once per sheet; each call prints the next block of list rows,
        /// starting at Rowindex.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            float yPos = 0f;
            // Number of rows that fit between the margins: margin height divided by the font's
            // line height. For example, 900 units at 15 per line gives 60.
            float InitRow = e.MarginBounds.Height / this.fongHeight.GetHeight(e.Graphics);
            int k = 0;
            // Headers sit 20 units above the top margin. The x offsets match the data columns
            // below; location and SMS are not printed.
            e.Graphics.DrawString("设备名称", this.fongHeight, Brushes.Black, leftMargin + 10f, topMargin - 20f);
            e.Graphics.DrawString("设备地址", this.fongHeight, Brushes.Black, leftMargin + 170f, topMargin - 20f);
            e.Graphics.DrawString("报警时间", this.fongHeight, Brushes.Black, leftMargin + 260f, topMargin - 20f);
            e.Graphics.DrawString("报警类型", this.fongHeight, Brushes.Black, leftMargin + 410f, topMargin - 20f);
            e.Graphics.DrawString("报警值", this.fongHeight, Brushes.Black, leftMargin + 500f, topMargin - 20f);
            e.Graphics.DrawString("设定范围", this.fongHeight, Brushes.Black, leftMargin + 600f, topMargin - 20f);
            // Stops when the sheet is full or when every row has been printed.
            while ((k < InitRow) && (this.Rowindex < this.listView1.Items.Count))
            {
                yPos = topMargin + (k * this.fongHeight.GetHeight(e.Graphics));
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].Text, this.fongHeight, Brushes.Black, leftMargin + 10f, yPos);
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].SubItems[1].Text, this.fongHeight, Brushes.Black, leftMargin + 170f, yPos);
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].SubItems[3].Text, this.fongHeight, Brushes.Black, leftMargin + 260f, yPos);
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].SubItems[4].Text, this.fongHeight, Brushes.Black, leftMargin + 410f, yPos);
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].SubItems[5].Text, this.fongHeight, Brushes.Black, leftMargin + 500f, yPos);
                e.Graphics.DrawString(this.listView1.Items[this.Rowindex].SubItems[6].Text, this.fongHeight, Brushes.Black, leftMargin + 600f, yPos);
                k++;
                this.Rowindex++;
            }
            // Asking for more pages makes PrintDocument call this method again, and it carries on
            // from where Rowindex stopped.
            e.HasMorePages = this.Rowindex < this.listView1.Items.Count;
        }

        /// <summary>
        /// Loads the alarms for one record number, from midnight today until now, into the list. An
        /// empty id or no database connection does nothing.
        /// </summary>
        public void ShowTodayAlarm(string id)
        {
            if (Program.SysParam.Setting.DataBaseSucceed)
            {
                Alarm alarm = new Alarm(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
                if (!string.IsNullOrEmpty(id))
                {
                    if (base.IsHidden)
                    {
                        base.Show();
                    }
                    StringBuilder condition = new StringBuilder();
                    DateTime FromDateTime = DateTime.Today;
                    DateTime ToDateTime = DateTime.Now;
                    // Doubling single quotes keeps an id with a quote inside the string literal.
                    condition.Append("[_number]='" + id.Replace("'", "''") + "'");
                    // The two branches use different date syntax: a true DataBaseType gets
                    // #-delimited date literals, false gets cast(... as datetime) with BETWEEN.
                    // Dates are turned into text in the current culture's default DateTime format.
                    if (Program.SysParam.Setting.DataBaseType)
                    {
                        condition.Append(" and [_alarmtime]>=#" + FromDateTime + "# and [_alarmtime]<=#" + ToDateTime + "#");
                    }
                    else
                    {
                        condition.Append(" and _alarmtime between cast('" + FromDateTime + "' as datetime) and cast('" + ToDateTime + "' as datetime) ");
                    }
                    IList<AlarmDHT> item = alarm.GetModule(condition.ToString());
                    this.listView1.Items.Clear();
                    // With no records the list stays empty, but CurrentItem keeps the previous
                    // result for export and paging.
                    if ((item != null) && (item.Count > 0))
                    {
                        this.CurrentItem = item;
                        this.InitPage(this.CurrentItem);
                        this.lab_ItemPro.Text = "共找到 " + this.CurrentItem.Count + " 条记录";
                        if (base.IsHidden)
                        {
                            base.Show();
                        }
                        base.Activate();
                    }
                    else
                    {
                        MessageBox.Show("未找到符合条件的数据", "查找", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        #region Event

        /// <summary>
        /// Page numbers below 1 are set back to 1.
        /// </summary>
        private void btn_backpage_Click(object sender, EventArgs e)
        {
            this.CurPage--;
            if (this.CurPage < 1)
            {
                this.CurPage = 1;
            }
            this.BackPage(this.CurrentItem, this.CurPage);
        }

        /// <summary>
        /// Jumps to the last page; before any result Pages is 0 and BackPage ignores it.
        /// </summary>
        private void btn_botton_Click(object sender, EventArgs e)
        {
            this.CurPage = this.Pages;
            this.BackPage(this.CurrentItem, this.CurPage);
        }

        #endregion


    }
}
