/*
 * Holds an ordered list of Node handles, reports which one lies under the cursor, and converts
 * them into centre points.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SS = ScreenSharp;

namespace ScreenSharp
{
    class NodeSet
    {
        private List<Node> _nodes = new List<Node>();

        private Pen _pathPen = new Pen(SS.Properties.Settings.Default.OutlineColor, 1.5f);

        /// <summary>
        /// Pushing onto a Stack reverses order, so nodes [n0, n1, n2] yield their centres as [n2,
        /// n1, n0].
        /// </summary>
        public Point[] ToPointArray()
        {
            var points = new Stack<Point>();

            //convert each node into a point
            for (int i = 0; i < this._nodes.Count; i++)
            {
                points.Push(this._nodes[i].Center);
            }

            //convert our stack into an array
            return points.ToArray();
        }

        /// <summary>
        /// Returns the live list, so callers' additions and removals change this set directly.
        /// </summary>
        public List<Node> Nodes
        {
            get { return this._nodes; }
        }

        public Node HoveredNode
        {
            get
            {
                // Scans in list order and returns the first node containing the cursor, so where
                // nodes overlap the earliest one wins. Returns null when no node contains it.
                foreach (Node node in this._nodes)
                {
                    if (node.Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position)))
                        return node;
                }

                return null;
            }
        }

        public int HoveredNodeIndex
        {
            get
            {
                for (int i = 0; i < this._nodes.Count; i++)
                {
                    if (this._nodes[i].Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position)))
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        public Node this[int index]
        {
            get { return this._nodes[index]; }
            set { this._nodes[index] = value; }
        }
    }
}
