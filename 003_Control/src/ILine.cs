/*
 * Declares the contract a scrolling chart line exposes; InternalsVisibleTo lets the ZenmeFen
 * assembly, where Chart drives it, use this internal interface.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZenmeFen")]

namespace Control
{
    /// <summary>
    /// 滚动曲线：一条曲线的点和路径
    /// </summary>
    internal interface ILine
    {
        void Init(int width, int h, int count);
        int PosCount { get; }
        Color LineColor { get; set; }
        void ClearLines();
        GraphicsPath GPath { get; }
        int AddPoint { set; }
        Point this[int index] { get; set; }
        int Width { get; }
    }
}
