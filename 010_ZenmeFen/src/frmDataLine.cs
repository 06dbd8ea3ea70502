/*
 * Shows one device's temperature and humidity readings over time as two line charts. ShowDataLine
 * queries the last month for a device, and btn_line_Click re-queries the range picked in the two
 * date pickers. Both build a filter condition with GetSqlString, fetch records through DataItem,
 * and pass them to Show, which clears both charts and calls CreateGraph once per chart. The
 * refresh button reuses the stored ID, so ID must be set, as ShowDataLine does, before the button
 * gives results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Module;
using BLL;
using ZedGraph;

namespace ZenmeFen
{
    public partial class frmDataLine : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Stored by ShowDataLine even when empty, then read back by the refresh button to repeat
        /// the query for the same device.
        /// </summary>
        private string _id;//设备ID

        public frmDataLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        public string ID
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 获取查询SQL语句
        /// </summary>
        /// <param name="id">设备索引号</param>
        /// <param name="tMax">温度最大值</param>
        /// <param name="tMin">温度最小值</param>
        /// <param name="hMax">湿度最大值</param>
        /// <param name="hMin">湿度最小值</param>
        /// <param name="sT">开始时间</param>
        /// <param name="eT">结束时间</param>
        /// <returns>SQL语句</returns>
        public string GetSqlString(string id, float tMax, float tMin, 
                                   float hMax, float hMin, 
                                   DateTime sT, DateTime eT)
        {
            StringBuilder sb = new StringBuilder();
            // Single quotes in the id are doubled so that an id such as O'Hara stays one string
            // literal; a null id becomes an empty string.
            sb.Append(" DevID='" + (id ?? string.Empty).Replace("'", "''") + "' and");
            // Both bounds are inclusive, so a reading exactly at tMin or tMax is kept.
            sb.Append(" ([temp] >= " + tMin + " and  [temp] <=" + tMax + ")");
            // The humidity parenthesis is left open here and is closed by whichever date clause is
            // appended next.
            sb.Append(" and (humi >=" + hMin + " and humi<=" + hMax);
            // When DataBaseType is false the dates are compared with cast(... as datetime) and
            // between; when true they use #-delimited date literals with >= and <=.
            if (!Program.SysParam.Setting.DataBaseType)
            {
                sb.Append(") and ReadTime" + " between cast('" + ConvterTime(sT) + "' as datetime)" + " and cast('" + ConvterTime(eT) + "' as datetime) ");

            }
            else
            {
                sb.Append(") and (ReadTime>=#" + ConvterTime(sT) + "# and ReadTime<=#" + ConvterTime(eT) + "#)");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取SQL语句时间转换
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvterTime(DateTime time)
        {
            StringBuilder text = new StringBuilder();
            // Gives "yyyy-MM-dd HH:mm:ss" with a 24-hour clock: 9:05:07 PM becomes "21:05:07", and
            // each part is padded to two digits.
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
        /// 显示曲线
        /// </summary>
        /// <param name="id">设备索引号</param>
        public void ShowDataLine(string id)
        {
            // The DataItem is created before the id check, so it is built even when the method
            // returns early.
            DataItem dataItem = new DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
            this.ID = id;
            // An empty id is still stored in ID before returning, so a later refresh queries with
            // an empty device id.
            if (string.IsNullOrEmpty(id)) return;
            if (base.IsHidden)
                base.Show();

            IList<DataItemInfo> item;
            // The default window runs from one month before the current time up to the current
            // time.
            DateTime s_t = DateTime.Now.AddMonths(-1);//开始时间
            DateTime e_t = DateTime.Now;              //结束时间
            // Fixed bounds of -50 to 150 for temperature and 0 to 110 for humidity drop readings
            // outside those ranges.
            item = dataItem.GetDataItems(GetSqlString(id, 150F, -50F, 110F, 0.0F, s_t, e_t));//从数据库中获取满足设定条件的记录
            if (item == null || item.Count <= 0)//未找到符合条件的记录
            {
                MessageBox.Show("未找到符合条件的数据", "查找", 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Show(item, id);
        }

        /// <summary>
        /// 生成折线
        /// </summary>
        /// <param name="zgc">ZedGraphControl控件</param>
        /// <param name="item">DataItemInfo类型的列表</param>
        /// <param name="title">曲线的标题</param>
        /// <param name="y_title">y坐标的标题</param>
        private void CreateGraph(ZedGraphControl zgc, IList<DataItemInfo> item,
                                 string title, string y_title)
        {
            try
            {
                #region 获取绘图区对象
                GraphPane myPane = zgc.GraphPane;
                int count = item.Count;
                // Takes the tab caption from the first record; both callers in this form check for
                // a non-empty list first, and an empty list would throw here and land in the
                // catch.
                this.TabText = item[0].DevName;//设备名称
                /*标题*/
                myPane.Title.Text = title;
                /*坐标标题*/
                myPane.XAxis.Title.Text = "时间";
                myPane.YAxis.Title.Text = y_title;
                // The Y scale is fixed at -50 to 150 for both charts, humidity included.
                myPane.YAxis.Scale.Min = -50;
                myPane.YAxis.Scale.Max = 150;
                myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45.0f);
                #endregion

                #region 绘图
                /*数据点*/
                PointPairList pointItem = new PointPairList();
                // The series is chosen by matching this exact title string, so any other y_title
                // draws humidity.
                if (y_title == "温度值")//温度
                {
                    for (int i = 0; i < count; i++)
                    {
                        // XDate turns the reading time into the numeric date value that the
                        // Date-type X axis plots.
                        double x = (double)new XDate(item[i].ReadTime);
                        double y = item[i].Temp;
                        pointItem.Add(x, y);
                    }
                    myPane.AddCurve(title, pointItem,
                                                        System.Drawing.Color.Red, SymbolType.Circle);

                }
                else//湿度
                {
                    for (int i = 0; i < count; i++)
                    {
                        double x = (double)new XDate(item[i].ReadTime);
                        double y = item[i].Humi;
                        pointItem.Add(x, y);
                    }
                    myPane.AddCurve(title, pointItem, 
                                                    System.Drawing.Color.Blue, SymbolType.Circle);
                }

                /*X坐标*/
                myPane.XAxis.Type= AxisType.Date;
                myPane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
                zgc.PointDateFormat = "yyyy-MM-dd HH:mm:ss";
                // Recomputes the axes after the curve is added; the repaint itself happens in
                // Show.
                zgc.AxisChange();
                #endregion
            }
            catch
            {
                // Any exception while building the chart shows only this message, and the chart
                // may be left partly set up.
                MessageBox.Show("加数据载失败!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 显示曲线
        /// </summary>
        /// <param name="item">DataItemInfo类型的列表</param>
        /// <param name="id">设备索引号</param>
        public void Show(IList<DataItemInfo> item, string id)
        {
            // Curves and graph objects are cleared first so repeated refreshes replace the lines
            // instead of stacking them.
            chart_temp.GraphPane.CurveList.Clear();
            chart_temp.GraphPane.GraphObjList.Clear();

            chart_humid.GraphPane.CurveList.Clear();
            chart_humid.GraphPane.GraphObjList.Clear();

            CreateGraph(chart_temp, item, "温度曲线", "温度值");
            CreateGraph(chart_humid, item, "湿度曲线", "湿度值");

            chart_humid.Refresh();
            chart_temp.Refresh();
          
        }

        /// <summary>
        /// 同一节点再刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_line_Click(object sender, EventArgs e)
        {
            DataItem Data = new DataItem(Program.SysParam.Setting.ConnectionString, 
                                            Program.SysParam.Setting.DataBaseType);

            // Equal start and end values are rejected as well as a reversed range.
            if (s_d.Value >= e_d.Value)
            {
                MessageBox.Show("开始日期不能大于或等于结束日期！", "错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IList<DataItemInfo> items;
            DateTime s_t = s_d.Value;
            DateTime e_t = e_d.Value;

            // Uses the same fixed value bounds as ShowDataLine, with the picker times as the
            // window.
            items = Data.GetDataItems(GetSqlString(this.ID, 150f, -50f, 110f, 0f, s_t, e_t));
            if (items == null || items.Count <= 0)//未找到符合条件的记录
            {
                MessageBox.Show("未找到任何数据！", "错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Show(items, this.ID);//有数据，重新画图

        }
    }
}
