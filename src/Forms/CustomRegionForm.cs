using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.DrawnCapture;
using ScreenSharp.MiscClasses;

namespace ScreenSharp.Forms
{
	/// <summary>
	/// Drawn-region capture over the frozen desktop: each left click adds a corner of the polygon,
	/// a node can be dragged, Enter or a double click finishes the shape; Esc or a right click
	/// cancels. Nodes and lines are drawn in BackColor.
	/// </summary>
	public class CustomRegionForm : FreezeForm
	{
		private const int _NODE_DIAMETER = 8;
		private readonly NodeSet _nodeSet = new NodeSet();
		private int _dragIndex = -1;
		private Point[] _points;

		public CustomRegionForm()
		{
			Cursor = Cursors.Cross;
			Text = "Drawn Region Capture";
			KeyPreview = true;
		}

		public bool Cancelled { get; set; }

		/// <summary>
		/// Cuts the frozen desktop under the polygon's bounding rectangle, the outside of the
		/// polygon masked. Call it before the form is disposed.
		/// </summary>
		public Bitmap CaptureRegion()
		{
			Rectangle bounds;
			using (var path = new GraphicsPath())
			{
				path.AddPolygon(_points);
				bounds = Rectangle.Round(path.GetBounds());
			}
			bounds.Width = System.Math.Max(bounds.Width, 1);
			bounds.Height = System.Math.Max(bounds.Height, 1);

			var bitmap = GetBitmapPortion(bounds);

			using (var mask = new GraphicsPath())
			{
				mask.AddRectangle(new Rectangle(Point.Empty, bitmap.Size));
				mask.AddPolygon(_points.Select(p => new Point(p.X - bounds.X, p.Y - bounds.Y)).ToArray());
				DrawHelpers.ApplyMask(bitmap, mask);
			}
			return bitmap;
		}

		private void Finish(bool cancel)
		{
			Cancelled = cancel || _nodeSet.Nodes.Count < 3;
			_points = _nodeSet.ToPointArray();
			Close();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape)
				Finish(true);
			else if (e.KeyCode == Keys.Enter)
				Finish(false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				_dragIndex = _nodeSet.HoveredNodeIndex;
				if (_dragIndex == -1)
				{
					_nodeSet.Nodes.Add(new Node(e.Location, _NODE_DIAMETER));
					Invalidate();
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragIndex != -1 && e.Button == MouseButtons.Left)
			{
				_nodeSet[_dragIndex].Center = e.Location;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragIndex = -1;
			if (e.Button == MouseButtons.Right)
				Finish(true);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button == MouseButtons.Left)
				Finish(false);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (var pen = new Pen(BackColor, 2f))
			using (var brush = new SolidBrush(BackColor))
			{
				var centers = _nodeSet.Nodes.Select(node => node.Center).ToArray();
				if (centers.Length > 1)
					e.Graphics.DrawPolygon(pen, centers);
				foreach (Node node in _nodeSet.Nodes)
					e.Graphics.FillRectangle(brush, node.Bounds);
			}
		}
	}
}
