/*
 * Keeps a scrolling polyline of evenly spaced points and exposes it as a GraphicsPath for drawing.
 * Init lays out the points, and each AddPoint shifts every Y one slot left, appends the new value
 * and rebuilds the path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Control
{
	internal class Line: ILine
	{
		private Point[] _points;
		GraphicsPath gp;
		int _max;
		private Color _color = Color.Red;

		public Line(int width, int h)
		{
			gp = new GraphicsPath();
			Init(width, h, 0);
		}

		public void Init(int width, int h, int count)
		{
			// Points are 2 pixels apart, so a width of 200 gives 100 points at X = 0 to 198.
			_max = width / 2;

			_points = new Point[_max];
			for (int a = 0; a < _max; a++)
			{
				_points[a].X = a * 2;
				_points[a].Y = h - 50 * h / 175;//不能用count去除h,会有间隙
			}
		}

		public int PosCount
		{
			get
			{
				return _max;
			}
		}
		public Color LineColor
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}
		public void ClearLines()
		{
			gp.Reset();
		}

		public GraphicsPath GPath
		{
			get
			{
				return gp;
			}
		}

		public int AddPoint
		{
			set
			{
				// Only Y scrolls and X stays fixed, so the newest value is drawn at the rightmost
				// point.
				for (int a = 0; a < _max - 1; a++)
				{
					_points[a].Y = _points[a + 1].Y;
				}
				_points[_max - 1].Y = value;
				gp.Reset(); // use reset() for speed improvement instead of new()
				gp.AddLines(_points);
			}
		}
		
		public Point this[int index]
		{
			get
			{
				return _points[index];
			}
			set
			{
				_points[index] = value;
			}
		}
		public int Width
		{
			get
			{
				return _max;
			}
		}
	}
}
