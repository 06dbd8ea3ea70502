/*
 * Draws one transducer as a PictureBox with two vertical bars, temperature on the left and
 * humidity on the right, over a coloured panel with the device name underneath. Readings come in
 * through SetValue or the Item setter. Both store each value minus its configured minimum, so the
 * stored value is the bar height in units above the scale floor. Columnar_Paint scales those
 * heights into the area between the margins, using colours from the GDI_Info held in ColorInfo. It
 * switches a bar to an alarm colour when the Transducer flags say so, and draws a grey panel with
 * only the name when the item reports an error. A click raises GClick with the current Transducer
 * as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Module;
using System.Drawing.Drawing2D;

namespace ZenmeFen
{
	/// <summary>
	/// 虚拟终端显示类
	/// </summary>
    public class Columnar : PictureBox
    {
        #region 变量属性方法
        /// <summary>
        /// Backing delegate for GClick; Columnar_Click invokes it with _Item, not the control, as
        /// the sender.
        /// </summary>
        private event EventHandler gClickHandler;
        /// <summary>
        /// Scale limits. The defaults give a temperature span of 150 - (-50) = 200 and a humidity
        /// span of 100 - 0 = 100. Columnar_Paint divides the bar height by these spans, and the
        /// value setters subtract the minimums.
        /// </summary>
        private float m_max_temp_value = 150;
        private float m_max_humnid_value = 100;
        private float m_min_temp_value = -50;
        private float m_min_humnid_value = 0;

        private Color m_temp_normal_color;
        private Color m_humnid_normal_color;
        private Color m_temp_max_alarm_color;
        private Color m_humnid_max_alarm_color;
        private Color m_temp_min_alarm_color;
        private Color m_humnid_min_alarm_color;

        private Color m_backcolor;

        /// <summary>
        /// Held as reading minus the minimum at the time it was set, e.g. 25 ℃ with minimum -50 is
        /// stored as 75; Columnar_Paint adds the minimum back for the label.
        /// </summary>
        private float m_temp_value;
        private float m_humnid_value;
        private string m_name;
        /// <summary>
        /// Frame pen whose colour is overwritten from m_color_info.Frame_color on every paint.
        /// </summary>
        private Pen pen = new Pen(Color.FromArgb(218, 101, 103));
        /// <summary>
        /// Tooltip whose text is rebuilt each time a non-null Item is assigned.
        /// </summary>
        private ToolTip tip = new ToolTip();

        //颜色配置参数
        private Font m_font;
        private SolidBrush font_sb;
        /// <summary>
        /// Supplies every colour Columnar_Paint uses for the bars, alarms, panel, background and
        /// frame.
        /// </summary>
        private GDI_Info m_color_info;
        private Transducer _Item;

        public event EventHandler GClick
        {
            add { this.gClickHandler += value; }
            remove { this.gClickHandler -= value; }
        }

		/// <summary>
		/// 最高温度值
		/// </summary>
        public float Temp_Max
        {
            // No repaint here; a new limit shows on the next paint.
            set 
            {
                this.m_max_temp_value = value;
            }
            get 
            {
                return m_max_temp_value;
            }
        }

		/// <summary>
		/// 最高湿度值
		/// </summary>
        public float Humnid_Max
        {
            set 
            {
                this.m_max_humnid_value = value;
            }
            get 
            {
                return m_max_humnid_value;
            }
        }

		/// <summary>
		/// 最低温度值
		/// </summary>
        public float Temp_Min
        {
            // The minimum is subtracted when a value is stored, so a value stored earlier keeps
            // the old offset. Set the minimums before calling SetValue or assigning Item.
            set 
            {
                this.m_min_temp_value = value;
            }
            get 
            {
                return m_min_temp_value;
            }
        }

		/// <summary>
		/// 最低湿度
		/// </summary>
        public float Humnid_Min
        {
            set 
            {
                this.m_min_humnid_value = value;
            }
            get 
            {
                return m_min_humnid_value;
            }
        }

        /// <summary>
        /// Only stores the colour in m_backcolor, without calling the PictureBox base.
        /// Columnar_Paint fills the background from m_color_info.Back_color instead.
        /// </summary>
        public override Color BackColor
        {
            set
            {
                this.m_backcolor = value;
            }
            get
            {
                return this.m_backcolor;
            }
        }

		/// <summary>
		/// 温度超过最大值报警颜色
		/// </summary>
        public Color Temp_Max_Alarm_Color
        {
            // This and the other alarm and normal colour properties only store a value;
            // Columnar_Paint takes its colours from the GDI_Info fields, not from them.
            set 
            {
                this.m_temp_max_alarm_color = value;
            }
            get 
            {
                return m_temp_max_alarm_color;
            }
        }

		/// <summary>
		/// 湿度超过最大值报警颜色
		/// </summary>
        public Color Humnid_Max_Alarm_Color
        {
            set 
            {
                this.m_humnid_max_alarm_color = value;
            }
            get 
            {
                return m_humnid_max_alarm_color;
            }
        }

		/// <summary>
		/// 温度正常颜色
		/// </summary>
        public Color Temp_Normal_Color
        {
            set 
            {
                this.m_temp_normal_color = value;
            }
            get 
            {
                return m_temp_normal_color;
            }
        }

		/// <summary>
		/// 湿度正常颜色
		/// </summary>
        public Color Humnid_Normal_Color
        {
            set 
            {
                this.m_humnid_normal_color = value;
            }
            get 
            {
                return m_humnid_normal_color;
            }
        }

		/// <summary>
		/// 温度低于最小值报警颜色
		/// </summary>
        public Color Temp_Min_Alarm_Color
        {
            set 
            {
                this.m_temp_min_alarm_color = value;
            }
            get 
            {
                return m_temp_min_alarm_color;
            }
        }

		/// <summary>
		/// 湿度低于最小值报警颜色
		/// </summary>
        public Color Humnid_Min_Alarm_Color
        {
            set 
            {
                this.m_humnid_min_alarm_color = value;
            }
            get 
            {
                return m_humnid_min_alarm_color;
            }
        }

        /// <summary>
        /// Write-only; replaces the colour set and repaints at once.
        /// </summary>
        public GDI_Info ColorInfo
        {
            set 
            {
                m_color_info = value;
                this.Refresh();
            }
        }

		/// <summary>
		/// 变送器属性
		/// </summary>
        public Transducer Item
        {
            // Copies the readings and name into the drawing fields, builds the tooltip and
            // repaints.
            set 
            {
                StringBuilder sb = new StringBuilder();
                _Item = value;
                // With null, _Item becomes null but the old values, name and tooltip stay and no
                // repaint happens; Columnar_Paint later puts a new Transducer in its place.
                if (value != null)
                {
                    // Same offset as SetValue, e.g. a reading of 30 % humidity with minimum 0
                    // stays 30.
                    m_temp_value = _Item.TempValue - m_min_temp_value;
                    m_humnid_value = _Item.HumiValue - m_min_humnid_value;
                    m_name = _Item.Name;
                    // Tooltip lines are separated by '\r'.
                    sb.Append("温度值：" + _Item.TempValue.ToString() + "℃ 湿度值：" + _Item.HumiValue.ToString() + "%rh");
                    sb.Append('\r');
                    sb.Append("---------------------------------");
                    sb.Append('\r');
                    sb.Append("设备名称：" + _Item.Name);
                    sb.Append('\r');
                    sb.Append("设备型号：" + _Item.Param.DevType);
                    sb.Append('\r');
                    sb.Append("设备位置：" + _Item.FullPath);
                    sb.Append('\r');
                    // Ethernet devices show Param.IPAddress formatted by IPAddress.LongToString;
                    // every other address type shows Param.Address.
                    if (_Item.AddrType == Program.ETH_TYPE)
                        sb.Append("设备地址：" + IPAddress.LongToString(_Item.Param.IPAddress));
                    else
                        sb.Append("设备地址：" + _Item.Param.Address.ToString());
                    sb.Append('\r');
                    sb.Append("温度上限报警值：" + _Item.Param.TempBuzzerVal_Max.ToString());
                    sb.Append('\r');
                    sb.Append("温度下限报警值：" + _Item.Param.TempBuzzerVal_Min.ToString());
                    sb.Append('\r');
                    sb.Append("湿度上限报警值：" + _Item.Param.HumiBuzzerVal_Max.ToString());
                    sb.Append('\r');
                    sb.Append("湿度下限报警值：" + _Item.Param.HumiBuzzerVal_Min.ToString());
                    sb.Append('\r');
                    tip.SetToolTip(this, sb.ToString());

                    // Repaints only on the non-null path.
                    this.Refresh();
                }
            }
            get 
            {
                return _Item;
            }
        }
    #endregion

        #region 组件代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the hand cursor, between BeginInit/EndInit and a suspended layout.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Cursor = Cursors.Hand;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// 构造函数
		/// </summary>
        public Columnar()
        {
            // Fields are initialised here, so Columnar_Paint never meets a null colour set, brush
            // or name before the first Item.
            InitializeComponent();
            this.m_backcolor = Color.White;
            this.m_humnid_value = 0;
            this.m_temp_value = 0;
            _Item = new Transducer();
            this.m_name = "未命名";
            m_color_info = new GDI_Info();
            // Painting and clicking are wired as ordinary event handlers, not through OnPaint or
            // OnClick overrides.
            Paint += new PaintEventHandler(Columnar_Paint);
            Click += new EventHandler(Columnar_Click);
            _Item = new Transducer();
            font_sb = new SolidBrush(Color.White);
        }

		/// <summary>
		/// 单击显示设备属性－子级属性
		/// </summary>
        private void Columnar_Click(object sender, EventArgs e)
        {

            // Raises GClick only when something is subscribed.
            if (gClickHandler != null)
            {
                gClickHandler(_Item, e);
            }

        }

        /// <summary>
        /// Stores the readings offset by the minimums and repaints, e.g. temp_val 25 with Temp_Min
        /// -50 stores 75, and humnid_val 60 with Humnid_Min 0 stores 60.
        /// </summary>
        public void SetValue(float temp_val, float humnid_val)
        {
            this.m_temp_value = temp_val - m_min_temp_value;
            this.m_humnid_value = humnid_val - m_min_humnid_value;
            this.Refresh();
        }

		/// <summary>
		/// 绘图
		/// </summary>
        private void Columnar_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush drawBrush;
            float tempSpan, humnidSpan;

            // The width is split into fifths: temperature fills the second fifth and humidity the
            // fourth, e.g. Width 150 gives barWidth 30, with bars at x 30 and x 90.
            int barWidth = this.Width / 5;
            // The bars use the panel height; the panel starts at y 10 and leaves 30 px below it
            // for the name.
            float barHeight = this.Height - 40;
            tempSpan = m_max_temp_value - m_min_temp_value;
            humnidSpan = m_max_humnid_value - m_min_humnid_value;
            // A span of zero, when min equals max, is replaced by 1 so the scale below does not
            // divide by zero.
            if (tempSpan == 0)
                tempSpan = 1;
            if (humnidSpan == 0)
                humnidSpan = 1;
            // Pixels per unit, e.g. Height 240 gives barHeight 200: humidity 200 / 100 = 2 px per
            // %, temperature 200 / 200 = 1 px per degree.
            float onepx_valueofhumnid = (barHeight / humnidSpan);
            float onepx_valueoftemp = (barHeight / tempSpan);

            SolidBrush brush_T = new SolidBrush(m_color_info.T_normal_color);
            SolidBrush brush_H = new SolidBrush(m_color_info.H_normal_color);
            SolidBrush brush_P = new SolidBrush(m_color_info.Panel_color);
            Pen whitePen = new Pen(Color.White);
            Font nameFont = new System.Drawing.Font("黑体", 12);
            pen.Color = m_color_info.Frame_color;
            font_sb.Color = Color.White;
            // Keeps the flag checks below from dereferencing null after Item was set to null.
            if(_Item == null)
                _Item = new Transducer();
            
            // The alarm colour is used only when the sound-out flag is set; the alarm flag then
            // picks the upper-limit colour, otherwise the lower-limit colour.
            if (_Item.Humi_Sound_Out)
            {
                if (_Item.Humi_Alarm)
                    brush_H.Color = m_color_info.H_max_alarm_color;
                else
                    brush_H.Color = m_color_info.H_min_alarm_color;
            }

            if (_Item.Temp_Sound_Out)
            {
                if (_Item.Temp_Alarm)
                    brush_T.Color = m_color_info.T_max_alarm_color;
                else
                    brush_T.Color = m_color_info.T_min_alarm_color;
            }

            // barWidth / 4 is integer division, e.g. 30 / 4 = 7. Both branches below dispose this
            // font and brush and repaint the background themselves.
            m_font = new Font("宋体", (float)(barWidth / 4));
            drawBrush = new LinearGradientBrush(this.ClientRectangle, Color.White, m_color_info.Back_color, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(drawBrush, this.ClientRectangle);
            e.Graphics.FillRectangle(brush_P, 10, 10, this.Width - 20, this.Height - 40);


            // Normal state: draws both bars, their value labels and the name.
            if (!_Item.Error)
            {
                m_font.Dispose();
                drawBrush.Dispose();
                m_font = new Font("Arial", barWidth / 4.5f);
                drawBrush = new LinearGradientBrush(this.ClientRectangle, Color.White, m_color_info.Back_color, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(drawBrush, this.ClientRectangle);
                e.Graphics.FillRectangle(brush_P, 10, 10, this.Width - 20, this.Height - 40);
                // The bar top is barHeight - height + 10, so the bar rests on the panel bottom,
                // e.g. stored 75 at 1 px per degree gives y 135 and height 75.
                e.Graphics.FillRectangle(brush_T, (float)barWidth, (float)(barHeight - onepx_valueoftemp * m_temp_value) + 10, (float)barWidth, onepx_valueoftemp * m_temp_value);
                e.Graphics.FillRectangle(brush_H, (float)barWidth * 3, (float)(barHeight - onepx_valueofhumnid * m_humnid_value) + 10, (float)barWidth, onepx_valueofhumnid * m_humnid_value);
                // The label is drawn near the bar's vertical middle, and the displayed value adds
                // the minimum back to give the original reading.
                e.Graphics.DrawString(Convert.ToString(m_humnid_value + m_min_humnid_value) + "%", m_font, font_sb, (float)(barWidth * 3), barHeight - onepx_valueofhumnid * m_humnid_value / 2);
                e.Graphics.DrawString(Convert.ToString(m_temp_value + m_min_temp_value) + "℃", m_font, font_sb, (float)barWidth, barHeight - onepx_valueoftemp * m_temp_value / 2);
                // Centring estimates the text width as character count times font size.
                e.Graphics.DrawString(m_name, nameFont, font_sb, (this.Width - m_name.Length * nameFont.Size) / 2, this.Height - 20);
            }
            else
            {
                // Error state: silver background, slate-grey panel and the name only, with no bars
                // or values.
                m_font.Dispose();
                drawBrush.Dispose();
                m_font = new Font("Arial Black", (float)(barWidth / 4));
                drawBrush = new LinearGradientBrush(this.ClientRectangle, Color.White, Color.Silver, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(drawBrush, this.ClientRectangle);
                e.Graphics.FillRectangle(Brushes.SlateGray, 10, 10, this.Width - 20, this.Height - 40);
                e.Graphics.DrawString(m_name, nameFont, font_sb, (this.Width - m_name.Length * nameFont.Size) / 2, this.Height - 20);
            }
            // The frame is drawn last so it sits on top in both states.
            e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            // All GDI objects created in this paint are released; pen and font_sb are fields and
            // are kept.
            m_font.Dispose();
            drawBrush.Dispose();
            brush_T.Dispose();
            brush_H.Dispose();
            brush_P.Dispose();
            whitePen.Dispose();
            nameFont.Dispose();
        }

    }
}
