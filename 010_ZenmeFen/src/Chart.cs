/*
 * Draws live scrolling curves. Each curve keeps its raw float values and a Control.Line whose
 * points form the GraphicsPath that is painted. AddValue stores a value and trims the history;
 * Rescale then recomputes every point from the current range and feeds the newest through
 * AddPoint. OnResize re-sizes the lines and rebuilds them the same way. The extern alias reaches
 * the Control namespace of the aliased assembly, whose name would otherwise clash with
 * System.Windows.Forms.Control.
 */
extern alias ControlLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ControlLib::Control;

namespace ZenmeFen
{
    /// <summary>
    /// 实时曲线：每条曲线一个 Control.Line，新值从右侧进入并向左滚动
    /// </summary>
    public class Chart : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Values is the source of truth, and the Line's points are rebuilt from it, so a hidden
        /// curve keeps collecting values.
        /// </summary>
        private class Curve
        {
            public ILine Line;
            public string Name;
            public bool Visible = true;
            public List<float> Values = new List<float>();
        }

        /// <summary>
        /// Entries are sorted by index, so legend rows and drawing order follow ascending index,
        /// with later curves painting over earlier ones.
        /// </summary>
        private readonly SortedDictionary<int, Curve> curves = new SortedDictionary<int, Curve>();
        private Point mouse = Point.Empty;

        public Chart()
        {
            DoubleBuffered = true;
            StartColor = Color.Gray;
            EndColor = Color.Black;
            SetBackColor = Color.Black;
            LineColor = Color.LawnGreen;
            SetLineColor = Color.LawnGreen;
            LeftOffset = 40;
            RightOffset = 150;
            SetPointCount = 500;
            Min = 0;
            Max = 100;
        }

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        /// <summary>网格颜色</summary>
        public Color LineColor { get; set; }
        /// <summary>坐标颜色</summary>
        public Color SetLineColor { get; set; }
        public Color SetBackColor { get; set; }
        public bool LinearGradient { get; set; }
        /// <summary>按数据自动调整纵坐标范围</summary>
        public bool SetAutoSize { get; set; }
        /// <summary>显示鼠标位置的坐标值</summary>
        public bool SetMousePoint { get; set; }
        public bool ShowGrid { get; set; }
        public int LeftOffset { get; set; }
        public int RightOffset { get; set; }
        /// <summary>每条曲线保留的最多点数</summary>
        public int SetPointCount { get; set; }
        public float Max { get; set; }
        public float Min { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The empty bodies satisfy ISupportInitialize for designer-generated BeginInit and EndInit
        /// calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        private Rectangle Plot
        {
            // Example: a 400×200 control with offsets 40 and 150 gives a plot at (40, 20) sized
            // 210×160; the 2-pixel floor keeps sizes positive on tiny controls.
            get { return new Rectangle(LeftOffset, 20, Math.Max(Width - LeftOffset - RightOffset, 2), Math.Max(Height - 40, 2)); }
        }

        /// <summary>
        /// 建立（或替换）一条曲线
        /// </summary>
        public void CreateCurve(int index, string name, Color color)
        {
            // The Line is sized to the plot at creation time; reusing an index discards the old
            // curve and its values.
            Curve curve = new Curve { Line = new Line(Plot.Width, Plot.Height), Name = name };
            curve.Line.LineColor = color;
            curves[index] = curve;
            Invalidate();
        }

        public Color GetCurveColor(int index)
        {
            return curves[index].Line.LineColor;
        }

        public void SetCurveColor(int index, Color color)
        {
            curves[index].Line.LineColor = color;
            Invalidate();
        }

        public void ShowCurve(int index, bool show)
        {
            curves[index].Visible = show;
            Invalidate();
        }

        /// <summary>
        /// 清除所有曲线的点
        /// </summary>
        public void Clear()
        {
            foreach (Curve c in curves.Values)
            {
                c.Values.Clear();
                c.Line.ClearLines();
            }
            Invalidate();
        }

        /// <summary>
        /// 曲线 index 增加一个新值
        /// </summary>
        public void AddValue(int index, float value)
        {
            Curve curve = curves[index];
            curve.Values.Add(value);
            // History is capped by both SetPointCount and the line's slot count. With PosCount 210
            // and the default 500, the last 210 values stay; with PosCount 0, all values are
            // dropped.
            int keep = Math.Min(SetPointCount, curve.Line.PosCount);
            if (curve.Values.Count > keep) curve.Values.RemoveRange(0, curve.Values.Count - keep);
            Rescale();
            Invalidate();
        }

        /// <summary>
        /// 曲线 index 的路径（最右侧为最新值）
        /// </summary>
        public GraphicsPath GetPath(int index)
        {
            return curves[index].Line.GPath;
        }

        private float Low { get { return Math.Min(Min, Max); } }
        private float High { get { return Math.Max(Min, Max); } }

        private int ToY(float value)
        {
            // Example: with Low 0, High 100 and plot height 160, a value of 25 maps to 160 -
            // 25×160/100 = 120; Low maps to the bottom edge and High to 0. Equal bounds use a span
            // of 1 to avoid dividing by zero.
            float span = High - Low == 0 ? 1 : High - Low;
            return (int)(Plot.Height - (value - Low) * Plot.Height / span);
        }

        /// <summary>
        /// 按当前坐标范围重建所有曲线的点（Line.AddPoint 先左移再放入最新值）
        /// </summary>
        private void Rescale()
        {
            if (SetAutoSize)
            {
                bool any = false;
                float lo = 0, hi = 0;
                foreach (Curve c in curves.Values)
                {
                    foreach (float v in c.Values)
                    {
                        if (!any || v < lo) lo = v;
                        if (!any || v > hi) hi = v;
                        any = true;
                    }
                }
                if (any)
                {
                    // The bounds snap outward to tens plus a margin of 10, overwriting Min and
                    // Max. Values 23 to 47 give 10 and 60, and a low of -3 gives -20. Without any
                    // values, the range is left as it was.
                    Min = (float)Math.Floor(lo / 10) * 10 - 10;
                    Max = (float)Math.Ceiling(hi / 10) * 10 + 10;
                }
            }
            foreach (Curve c in curves.Values)
            {
                int max = c.Line.PosCount, count = c.Values.Count;
                if (max < 2 || count == 0) continue;
                for (int slot = 1; slot < max; slot++)
                {
                    // Slot s takes the value that is max - s readings before the newest; slots
                    // older than the history get Plot.Height, the bottom edge. Example with max 4
                    // and values a, b: slots 1 and 2 go to the bottom, slot 3 gets a, and AddPoint
                    // then supplies b.
                    int fromNewest = max - slot;
                    int y = fromNewest <= count - 1 ? ToY(c.Values[count - 1 - fromNewest]) : Plot.Height;
                    c.Line[slot] = new Point(c.Line[slot].X, y);
                }
                c.Line.AddPoint = ToY(c.Values[count - 1]);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Curve c in curves.Values)
            {
                // Lines are re-sized to the new plot and cleared; Rescale then rebuilds them from
                // Values, so the history survives a resize.
                c.Line.Init(Plot.Width, Plot.Height, 0);
                c.Line.ClearLines();
            }
            Rescale();
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            mouse = e.Location;
            if (SetMousePoint) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle plot = Plot;
            if (LinearGradient && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, StartColor, EndColor, LinearGradientMode.Vertical))
                    graphics.FillRectangle(brush, ClientRectangle);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(SetBackColor)) graphics.FillRectangle(brush, ClientRectangle);
            }
            using (Pen axis = new Pen(SetLineColor))
            using (Pen grid = new Pen(LineColor) { DashStyle = DashStyle.Dot })
            using (SolidBrush text = new SolidBrush(SetLineColor))
            {
                // Six labels run from High at the plot top to Low at the bottom. A 0..100 range on
                // a 160-pixel plot puts 100, 80, … 0 every 32 pixels, starting at y 20.
                for (int i = 0; i <= 5; i++)
                {
                    int y = plot.Top + plot.Height * i / 5;
                    float value = High - (High - Low) * i / 5;
                    graphics.DrawString(value.ToString("0"), Font, text, 2, y - 6);
                    if (ShowGrid) graphics.DrawLine(grid, plot.Left, y, plot.Right, y);
                }
                if (ShowGrid)
                {
                    for (int x = plot.Left; x <= plot.Right; x += 40) graphics.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                }
                graphics.DrawRectangle(axis, plot);
                if (!string.IsNullOrEmpty(Title)) graphics.DrawString(Title, Font, text, plot.Left, 2);
                int legend = plot.Top;
                // Every curve gets a legend row, hidden ones included, spaced 20 pixels apart to
                // the right of the plot and showing its latest value or "--".
                foreach (Curve c in curves.Values)
                {
                    string last = c.Values.Count > 0 ? c.Values[c.Values.Count - 1].ToString("0.0") : "--";
                    using (SolidBrush brush = new SolidBrush(c.Line.LineColor))
                        graphics.DrawString(c.Name + "  " + last, Font, brush, plot.Right + 10, legend);
                    legend += 20;
                }
                if (SetMousePoint && plot.Contains(mouse))
                {
                    // This is the inverse of ToY: with range 0..100, plot top 20 and height 160, a
                    // mouse at y 60 reads 100 - 40×100/160 = 75.0.
                    float value = High - (mouse.Y - plot.Top) * (High - Low) / plot.Height;
                    graphics.DrawString(value.ToString("0.0"), Font, text, mouse.X + 8, mouse.Y - 16);
                }
            }
            // Paths use plot-local coordinates, so drawing translates to the plot corner and clips
            // to it; Save and Restore undo both.
            GraphicsState state = graphics.Save();
            graphics.SetClip(plot);
            graphics.TranslateTransform(plot.Left, plot.Top);
            foreach (Curve c in curves.Values)
            {
                if (!c.Visible || c.Values.Count == 0) continue;
                using (Pen pen = new Pen(c.Line.LineColor, 2)) graphics.DrawPath(pen, c.Line.GPath);
            }
            graphics.Restore(state);
        }
    }
}
