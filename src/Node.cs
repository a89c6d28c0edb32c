/*
 * Models a square handle of side diameter centred on a point. It can be moved by its centre,
 * tested against the cursor, and compared with other nodes by its bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp
{
    /// <summary>
    /// A rectangle starting from center and going outwards by diameter pixels.
    /// </summary>
    class Node
    {
        private int _diameter;

        public Rectangle Bounds { get; private set; }

        public override int GetHashCode()
        {
            // Equal nodes have equal bounds, so they share this value.
            return Bounds.X ^ Bounds.Y;
        }

        public override bool Equals(object obj)
        {
            var node = obj as Node;
            return node != null && node.Bounds == this.Bounds;
        }

        /// <summary> Creates a new instance of the Node class. </summary>
        public Node(Point center, int diameter)
        {
            // Integer halving places the corner. Centre (100, 100) with diameter 9 gives 9 / 2 =
            // 4, so Bounds is (96, 96, 9, 9), and Center reads back 96 + 4 = 100.
            _diameter = diameter;
            int x = center.X - (diameter / 2);
            int y = center.Y - (diameter / 2);
            Bounds = new Rectangle(x, y, diameter, diameter);
        }

        /// <summary>
        /// The Stack reverses order, so the node for the last point comes first in the result.
        /// </summary>
        public static Node[] PointsToNodes(Point[] points, int nodeDiam)
        {
            var nodes = new System.Collections.Generic.Stack<Node>();
            foreach (var point in points)
            {
                nodes.Push(new Node(point, nodeDiam));
            }

            return nodes.ToArray();
        }

        public bool MouseOver
        {
            get { return Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position)); }
        }

        public Point Center
        {
            get
            {
                int x = Bounds.X + Bounds.Width / 2;
                int y = Bounds.Y + Bounds.Height / 2;

                return new Point(x, y);
            }
            set
            {
                // Keeps the diameter given at construction and recomputes Bounds with the same
                // halving as the constructor.
                int x = value.X - _diameter / 2;
                int y = value.Y - _diameter / 2;

                Bounds = new Rectangle(x, y, _diameter, _diameter);
            }
        }
    }
}
