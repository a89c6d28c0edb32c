/*
 * Holds an ordered list of nodes and reports which one lies under the mouse cursor. Hit tests run
 * in list order, so where nodes overlap the earliest one wins. HoveredNode and HoveredNodeIndex
 * always pick the same node.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ScreenSharp.MiscClasses;
using System.Drawing;

namespace ScreenSharp.DrawnCapture
{
    class NodeSet
    {
        #region Fields

        readonly List<Node> _nodes = new List<Node>();

        #endregion

        #region Methods
        /// <summary>
        /// Pushing onto a stack reverses order, so the last node's center comes first in the
        /// result.
        /// </summary>
        public Point[] ToPointArray()
        {
            Stack<Point> points = new Stack<Point>();
            foreach(Node node in _nodes)
            {
                points.Push(node.Center);
            }

            return points.ToArray();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list rather than a copy, so callers add and remove nodes directly.
        /// </summary>
        public List<Node> Nodes
        {
            get
            {
                return _nodes;
            }
        }

        public Node HoveredNode
        {
            get
            {
                foreach (Node node in _nodes)
                {
                    if (node.Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position)))
                        return node;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns -1 when the cursor is over no node.
        /// </summary>
        public int HoveredNodeIndex
        {
            get
            {
                for (int i = 0; i < _nodes.Count; i++ )
                {
                    if (_nodes[i].Bounds.Contains(DrawHelpers.PointToClient(Cursor.Position)))
                        return i;
                }

                return -1;
            }
        }

        /// <summary>
        /// An out-of-range index throws from the underlying List.
        /// </summary>
        public Node this[int index]
        {
            set
            {
                _nodes[index] = value;
            }

            get
            {
                return _nodes[index];
            }
        }
        #endregion
    }
}
