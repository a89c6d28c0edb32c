/*
 * Represents a square handle of fixed diameter that is positioned by its center point and can be
 * hit-tested. Bounds is the stored state and Center is derived from it, so moving a node rebuilds
 * Bounds around the new center and keeps the diameter. Equality and hashing both rest on Bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ScreenSharp.MiscClasses;

namespace ScreenSharp.DrawnCapture
{
    class Node
    {
        private readonly int _diameter;


        /// <summary>
        /// Integer halving places the corner: center (10,10) with diameter 7 gives Bounds
        /// (7,7,7,7), and Center reads back (10,10). With diameter 8 the corner is (6,6) and Center
        /// is again (10,10).
        /// </summary>
        public Node(Point center, int diameter)
        {
            _diameter = diameter;

            int x = center.X - (diameter / 2);
            int y = center.Y - (diameter / 2);

            Bounds = new Rectangle(x, y, diameter, diameter);   
        }

        /// <summary>
        /// Nodes with equal Bounds have equal X and Y, so this hash agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Bounds.X ^ Bounds.Y;
        }

        public override bool Equals(object obj)
        {
            var node = obj as Node;
            return node != null && node.Bounds == Bounds;
        }


        /// <summary>
        /// The stack reverses order, so points a, b, c come back as nodes c, b, a.
        /// </summary>
        public static Node[] PointsToNodes(Point[] points, int nodeDiam)
        {
            Stack<Node> nodes = new Stack<Node>();

            foreach (Point point in points)
                nodes.Push(new Node(point, nodeDiam));

            return nodes.ToArray();
        }


        public bool MouseOver
        {
            get
            {
                // Cursor.Position is in screen coordinates and is passed through
                // DrawHelpers.PointToClient before the Bounds test.
                return Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position));
            }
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
                int newX = (value.X - (_diameter / 2));
                int newY = (value.Y - (_diameter / 2));

                Bounds = new Rectangle(newX, newY, _diameter, _diameter);
            }
        }

        public Rectangle Bounds
        {
            get;
            private set;
        }
    }
}
