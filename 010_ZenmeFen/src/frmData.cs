/*
 * Shows stored temperature and humidity readings in a docked window, one page of rows at a time. A
 * search through frmFind, or ShowTodayData, loads a result list into Currentitems. InitPage then
 * sizes the pages and shows page one. The paging buttons redraw other pages through BackPage, and
 * ShowItemInfo writes min, max and average figures to the status strip. Printing and column
 * sorting work only on the rows the list view holds, which is the current page, while Excel export
 * writes the whole of Currentitems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using BLL;
using Module;

namespace ZenmeFen
{
    public partial class frmData : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        //文件打印初始化的行数为0
        int Rowindex = 0;
        //创建打印时需要用到的字体类
        Font fongHeight = new Font("宋体", 10f);
        /// <summary>
        /// CurPage, PageCount and Pages are set by InitPage and read by BackPage and the paging
        /// buttons; before the first load Pages is 0.
        /// </summary>
        int CurPage;         //当前页
        int PageCount;    //每页显示行数
        int Pages;         //总页数
        /// <summary>
        /// Holds the sort column and direction between header clicks; the list view asks it to
        /// compare rows whenever Sort is called.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;
        
        /// <summary>
        /// Full result set of the last search, not just the visible page; null after clearing,
        /// which makes export and paging do nothing.
        /// </summary>
        IList<DataItemInfo> Currentitems;

        public frmData()
        {
            InitializeComponent();
            // The sorter is created and attached after InitializeComponent, so every later Sort
            // call uses it.
            lvwColumnSorter = new ListViewColumnSorter();
            this.listView1.ListViewItemSorter = lvwColumnSorter;
        }
        
        /// <summary>
        /// 数据列表的一行
        /// </summary>
        private static ListViewItem ItemRow(DataItemInfo item)
        {
            // Cells are added in the same order as the designer columns, and the print code relies
            // on that order: model is SubItems[1], temperature [4], humidity [5], read time [8].
            ListViewItem lv = new ListViewItem();
            lv.Text = item.DevName;
            // The device id is kept in Tag so a row can be traced back to its device without a
            // visible column.
            lv.Tag = item.DevID;
            lv.ImageIndex = 0;
            lv.SubItems.Add(item.DevModel);
            lv.SubItems.Add(item.DevLocation);
            lv.SubItems.Add(item.DevAddress);
            lv.SubItems.Add(item.Temp.ToString());
            lv.SubItems.Add(item.Humi.ToString());
            lv.SubItems.Add(item.TempRange);
            lv.SubItems.Add(item.HumiRange);
            lv.SubItems.Add(item.ReadTime.ToString());
            return lv;
        }

        //上一页（倒翻页）
        private void BackPage(IList<DataItemInfo> item, int curpage)
        {
            // Every paging button redraws through this method, so a page number below 1 leaves the
            // list untouched.
            if (curpage < 1)
            {
                return;
            }
            // Currentitems is null after clearing or before any search; the caller may already
            // have changed CurPage by then.
            if (item == null)
                return;
            CurPage = curpage;
            // Pages are 1-based, so with 250 items at 100 per page, page 3 gives start 200, and
            // end 300 is cut to 250.
            int start = (CurPage - 1) * PageCount;
            int end = start + PageCount;
            if (end > item.Count)
                end = item.Count;
            listView1.Items.Clear();
            for (int i = start; i < end; i++)
            {
                listView1.Items.Add(ItemRow(item[i]));
            }
            lab_page.Text = CurPage.ToString() + " / " + Pages.ToString();
        }

        //下页（正翻页）
        private void NextPage(IList<DataItemInfo> item, int curpage)
        {
            if (curpage < PageCount)
            {
                return;
            }
            if (item == null)
                return ;
            CurPage = curpage;
            int start = (CurPage - 1) * PageCount + 1;
            int end = start + PageCount;
            listView1.Items.Clear();
            for (int i = start; i < end; i++)
            {
                listView1.Items.Add(ItemRow(item[i]));
            }
            lab_page.Text = CurPage.ToString() + " / " + Pages.ToString();
        }

        //初始化分页
        private void InitPage(IList<DataItemInfo> item)
        {
            if (item == null)
                return;
            // A list view taller than 1000 pixels gets Height/10+1 rows per page, so 1200 gives
            // 121; otherwise 100.
            if (listView1.Height > 1000)
            {
                PageCount = listView1.Height / 10 + 1;
            }
            else
            {
                PageCount = 100;
            }
            if (item.Count <= PageCount)
            {
                // A result that fits on one page shrinks PageCount to the item count, so the fill
                // loop below stays inside the list. The smaller value stays until the next
                // InitPage.
                Pages = 1;
                PageCount = item.Count;
            }
            else
            {
                // A partial last page counts as a page, so 250 items at 100 per page give 3
                // pages and 200 give 2.
                Pages = item.Count / PageCount + ((item.Count % PageCount > 0) ? 1 : 0);
            }
            // A new result set always starts on page 1, whatever page was shown before.
            CurPage = 1;
            listView1.Items.Clear();
            for (int i = 0; i < PageCount; i++)
            {
                listView1.Items.Add(ItemRow(item[i]));
            }
            lab_page.Text = CurPage.ToString() + " / " + Pages.ToString();
        }

        /// <summary>
        /// 获得数据库查询语句sql
        /// </summary>
        /// <param name="id">设备id</param>
        /// <param name="tMax">温度上限</param>
        /// <param name="tMin">温度下限</param>
        /// <param name="hMax">湿度上限</param>
        /// <param name="hMin">湿度下限</param>
        /// <param name="sT">开始时间</param>
        /// <param name="eT">结束时间</param>
        /// <returns></returns>
        public string GetSqlString(string id, float tMax, float tMin, float hMax, float hMin, DateTime sT,DateTime eT)
        {
            // Returns only the condition text, without WHERE, for DataItem.GetDataItems. It joins
            // device id, inclusive temperature and humidity bounds and a time range.
            StringBuilder Sql = new StringBuilder();
            // Doubling single quotes keeps an id with a quote inside the string literal, so A'1
            // becomes DevID='A''1'; a null id becomes an empty string.
            Sql.Append(" DevID='" + (id ?? string.Empty).Replace("'", "''") + "' and");
            Sql.Append(" ([temp] >= " + tMin + " and  [temp] <=" + tMax);
            Sql.Append(") and (humi >=" + hMin + " and humi<=" + hMax);
            // DataBaseType picks the date literal form. false gives cast('...' as datetime) with
            // BETWEEN; true gives the #...# delimited form with two inclusive comparisons.
            if (!Program.SysParam.Setting.DataBaseType)
            {
                Sql.Append(") and ReadTime between cast('" + ConvterTime(sT) + "' as datetime) and cast('" + ConvterTime(eT) + "' as datetime) ");
            }
            else
            {
                Sql.Append(") and (ReadTime>=#" + ConvterTime(sT) + "# and ReadTime<=#" + ConvterTime(eT) + "#)");
            }
            return Sql.ToString();
        }

        /// <summary>
        /// 按数据库要求和格式转换时间格式
        /// </summary>
        /// <param name="time">输入时间</param>
        /// <returns></returns>
        private string ConvterTime(DateTime time)
        {
            // Builds yyyy-MM-dd HH:mm:ss with two-digit 24-hour fields, so 9:05:07 in the
            // afternoon becomes "21:05:07" after the date.
            StringBuilder text = new StringBuilder();
            text.Append(time.Date.ToString("yyyy-MM-dd"));
            text.Append(" ");
            text.Append(time.Hour.ToString("00"));
            text.Append(":");
            text.Append(time.Minute.ToString("00"));
            text.Append(":");
            text.Append(time.Second.ToString("00"));
            return text.ToString();
        }

        /// <summary>
        /// 数据报警后查询当天数据
        /// </summary>
        /// <param name="id"></param>
        public void ShowTodayData(string id)
        {
            // The data access object takes the connection string and database type from the shared
            // settings, the same values GetSqlString reads.
            DataItem did = new DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            // A form hidden by its close button (HideOnClose) is shown again before results are
            // loaded into it.
            if (this.IsHidden)
            {
                this.Show();
            }
            IList<DataItemInfo> item;
            DateTime start = DateTime.Today;
            DateTime end = DateTime.Now;
            // Bounds of -50 to 150 for temperature and 0 to 110 for humidity keep the filter wide.
            // The query therefore returns the device's readings from midnight today up to now.
            item = did.GetDataItems(GetSqlString(id, 150.0f, -50.0f, 110.0f, 0.0f, start, end));
            this.listView1.Items.Clear();
            // ShowItemInfo reads Data[0], so the statistics run only when the query returned at
            // least one row.
            if (item != null && item.Count > 0)
            {
                Currentitems = item;
                InitPage(Currentitems);
                lab_ItemPro.Text = "共找到 " + Currentitems.Count + " 条记录";
                ShowItemInfo(item);
                this.Activate();
                return;
            }
            else
            {
                MessageBox.Show("未找到符合条件的数据", "查找", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        /// <summary>
        /// 列出统计结果
        /// </summary>
        /// <param name="Data"></param>
        private void ShowItemInfo(IList<DataItemInfo> Data)
        {
            // Needs a non-empty list: minimum and maximum are seeded from the first item, and the
            // averages divide by the count.
            int icount = 0;   //记录总数
            float maxTemp = 0;//最高温度
            float minTemp = 0;//最低温度
            float maxhumi = 0;//最高湿度
            float minhumi = 0;//最低湿度
            float AvgTemp = 0;//平均温度
            float Avghumi = 0;//平均湿度
            // Sums are kept in double and cast to float only for the averages, so long result sets
            // lose less precision.
            double SumTemp = 0;//温度之和
            double Sumhumi = 0;//湿度之和
            icount = Data.Count;
            maxTemp = Data[0].Temp;
            minTemp = Data[0].Temp;
            maxhumi = Data[0].Humi;
            minhumi = Data[0].Humi;
            for (int i = 0; i < icount; i++)
            {
                if (Data[i].Humi > maxhumi) maxhumi = Data[i].Humi;
                if (Data[i].Humi < minhumi) minhumi = Data[i].Humi;
                if (Data[i].Temp > maxTemp) maxTemp = Data[i].Temp;
                if (Data[i].Temp < minTemp) minTemp = Data[i].Temp;

                SumTemp += Data[i].Temp;
                Sumhumi += Data[i].Humi;
            }
            AvgTemp = (float)(SumTemp / icount);
            Avghumi = (float)(Sumhumi / icount);

            // "00.0" pads to two integer digits and one decimal, so 5.2 shows as 05.2 and -3.5 as
            // -03.5.
            lab_P.Text = "     温度最小值: " + minTemp.ToString("00.0") + "   温度最大值: " + maxTemp.ToString("00.0") + "   温度平均值: " + AvgTemp.ToString("00.0")
                + "   湿度最小值: " + minhumi.ToString("00.0") + "   湿度最大值: " + maxhumi.ToString("00.0") + "   湿度平均值: " + Avghumi.ToString("00.0");
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            //判断记录数是否大于零，如果大于零才执行打印操作
            if (listView1.Items.Count <= 0)
                return;
            // The dialog's printer settings are copied to printDocument1 only when the user
            // confirms.
            using (PrintDialog dlgSet = new PrintDialog())
            {
                //如果执行点击确定操作才执行打印消息
                if (dlgSet.ShowDialog() == DialogResult.OK)
                {
                    // Rowindex is reset before Print because PrintPage raises it across pages and
                    // it would otherwise carry over from an earlier job.
                    printDocument1.PrinterSettings = dlgSet.PrinterSettings;
                    //从第0行打印
                    Rowindex = 0;
                    //启动打印事件
                    printDocument1.Print();
                }
            }
        }

        /// <summary>
        /// Runs once per printed page. It draws a five-column header above the top margin, then
        /// rows from Rowindex until the page is full or the list ends.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            //设置原点的坐标
            float x = e.MarginBounds.Left;
            // Rows per page is the margin height divided by the font's line height; the loop's
            // count < finePrintRange test allows a fractional last line.
            float y = e.MarginBounds.Top;
            float yPos = 0;
            //finePrintRange--需要打印的行数
            float finePrintRange = e.MarginBounds.Height / fongHeight.GetHeight(e.Graphics);
            //记录初始的打印行数
           int count = 0;
            //打印表头
            e.Graphics.DrawString("设备名称", fongHeight, Brushes.Black, x + 10, y - 20);
            e.Graphics.DrawString("设备型号", fongHeight, Brushes.Black, x + 180, y - 20);
            e.Graphics.DrawString("温度值", fongHeight, Brushes.Black, x + 300, y - 20);
            e.Graphics.DrawString("湿度值", fongHeight, Brushes.Black, x + 400, y - 20);
            e.Graphics.DrawString("记录时间", fongHeight, Brushes.Black, x + 500, y - 20);
            while (count < finePrintRange && Rowindex < listView1.Items.Count)
            {
                //设置每行数据打印的Y坐标
                yPos = y + count * fongHeight.GetHeight(e.Graphics);
                //打印第一列数据
                e.Graphics.DrawString(listView1.Items[Rowindex].Text, fongHeight, Brushes.Black, x + 10, yPos);
                //打印第二列数据
                e.Graphics.DrawString(listView1.Items[Rowindex].SubItems[1].Text, fongHeight, Brushes.Black, x + 180, yPos);
                //打印第三列数据
                e.Graphics.DrawString(listView1.Items[Rowindex].SubItems[4].Text, fongHeight, Brushes.Black, x + 300, yPos);
                //打印第四列数据
                e.Graphics.DrawString(listView1.Items[Rowindex].SubItems[5].Text, fongHeight, Brushes.Black, x + 400, yPos);
                //打印第五列数据
                e.Graphics.DrawString(listView1.Items[Rowindex].SubItems[8].Text, fongHeight, Brushes.Black, x + 500, yPos);
                // Rowindex is a field, so the next PrintPage call continues from the first row not
                // yet printed.
                count++;
                Rowindex++;
            }
            //如果打印完毕，把打印事件强制关闭
           if (Rowindex >= listView1.Items.Count)
                e.HasMorePages = false;
            else
                e.HasMorePages = true;
        }

        /// <summary>
        /// Runs the search dialog and, on OK, loads its FindItem list into paging and statistics
        /// while a progress window stays open.
        /// </summary>
        private void btn_find_Click(object sender, EventArgs e)
        {
            DataItem did = new DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
            using (frmFind findForm = new frmFind())
            {
                frmExport progressForm=null;
                if (findForm.ShowDialog() == DialogResult.OK)
                {
                    //根据Sql查询结果集显示相应结果到listview中


                    try
                    {
                        // FindItem is read only after the dialog returns OK. A null result leaves
                        // the list empty and Currentitems unchanged.
                        IList<DataItemInfo> item = findForm.FindItem;
                        listView1.Items.Clear();
                        if (item == null)
                        {
                            return;
                        }
                        Currentitems = item;
                        progressForm = new frmExport();
                        progressForm.Max = item.Count;
                        progressForm.Show();
                        // DoEvents lets the progress window paint before InitPage blocks the UI
                        // thread filling the list.
                        Application.DoEvents();
                        InitPage(item);
                        progressForm.Close();
                        lab_ItemPro.Text = "共找到 " + Currentitems.Count + " 条记录";
                        ShowItemInfo(item);
                    }
                    catch
                    {
                        // Any failure while loading closes the progress window; the exception
                        // itself is swallowed and nothing is shown to the user.
                        if (progressForm != null)
                            progressForm.Close();
                    }
                }
            }
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
           // Clears the rows and the stored results; the page and record-count labels keep their
           // last text.
           listView1.Items.Clear();
           Currentitems = null;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the window title in white over the header image; the font is disposed after
            // each paint.
            using (Font font = new Font("宋体", 12f, FontStyle.Bold))
            {
                e.Graphics.DrawString("历史数据", font, Brushes.White, 7f, 11f);
            }
        }

        /// <summary>
        /// The context menu items forward to their buttons, so both paths run the same handler.
        /// </summary>
        private void menu_find_Click(object sender, EventArgs e)
        {
            this.btn_find.PerformClick();
        }

        private void menu_print_Click(object sender, EventArgs e)
        {
            this.btn_print.PerformClick();
        }

        private void menu_clear_Click(object sender, EventArgs e)
        {
            this.btn_clear.PerformClick();
        }

        /// <summary>
        /// Clicking the same column again flips the direction, and a new column starts ascending.
        /// Only the rows of the current page are reordered.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //判断点击列是否与上一次点击相同
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                //如果当前排序为升序
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                //设定新的排序列
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
               
            }
            //开始排序
            this.listView1.Sort();
        }

        private void btn_export_Click(object sender, EventArgs e)
        {
            try
            {
                // Export needs loaded results. It writes every item of the last search, not just
                // the visible page.
                if (this.Currentitems == null)
                    return;
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "Excel文件|*.xls";
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Any failure in the dialog or the export is shown as an error message
                        // instead of leaving the handler.
                        ExportData.ExportData export = new ExportData.ExportData();
                        export.ExportHistoryData(Currentitems, saveFileDialog.FileName);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menu_exportExcel_Click(object sender, EventArgs e)
        {
            btn_export.PerformClick();
        }

        //翻页操作
        private void btn_backpage_Click(object sender, EventArgs e)
        {
            // Clamping to 1 keeps the first page shown when "previous" is pressed on page 1.
            CurPage--;
            if (CurPage < 1)
                CurPage = 1;
            BackPage(Currentitems, CurPage);
        }

        private void btn_nextpage_Click(object sender, EventArgs e)
        {
            // Clamping to Pages keeps the last page shown on repeated "next". Before any search
            // Pages is 0, and BackPage then ignores the resulting page 0.
            CurPage++;
            if (CurPage > Pages)
                CurPage = Pages;
            BackPage(Currentitems, CurPage);
        }

        private void btn_top_Click(object sender, EventArgs e)
        {
            CurPage = 1;
            BackPage(Currentitems, CurPage);
        }

        private void btn_botton_Click(object sender, EventArgs e)
        {
            // Jumps to the last page, which BackPage shortens to the items left, such as 50 rows
            // for 250 items at 100 per page.
            CurPage = Pages;
            BackPage(Currentitems, CurPage);
        }
    }
}
