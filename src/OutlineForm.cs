using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ScreenSharp.MiscClasses;

namespace ScreenSharp
{
    partial class OutlineForm : Form
    {
        public OutlineForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closing here makes the manager report a cancel and dispose itself.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// The whole form outside this region is clipped away, leaving only the outline ring.
        /// </summary>
        public void UpdateRegion(GraphicsPath GP)
        {
            // Update the Outline form region based on graphicspath
            this.Region = new Region(GP);
        }

        public int OutlineThickness { get; set; } = 5;

        public ScreenSharp.WindowCapture.OutlineStyle OutlineStyle { get; set; } = ScreenSharp.WindowCapture.OutlineStyle.OutlineCenter;

        /// <summary>
        /// Cuts the form down to the ring around a rectangle given in screen coordinates. Each style
        /// adds two nested rectangles, and the path's alternate fill leaves only the ring between
        /// them; Spotlight rings the whole display, leaving the rectangle itself clear.
        /// </summary>
        public void SetOutline(Rectangle screenRect)
        {
            Rectangle rect = DrawHelpers.RectToClient(screenRect);
            int thickness = OutlineThickness;

            using (GraphicsPath GP = new GraphicsPath())
            {
                switch (OutlineStyle)
                {
                    case ScreenSharp.WindowCapture.OutlineStyle.OutlineOuter:
                        GP.AddRectangle(rect);
                        GP.AddRectangle(rect.InflateCentered(thickness));
                        break;
                    case ScreenSharp.WindowCapture.OutlineStyle.OutlineInner:
                        GP.AddRectangle(rect.InflateCentered(-thickness));
                        GP.AddRectangle(rect);
                        break;
                    case ScreenSharp.WindowCapture.OutlineStyle.OutlineCenter:
                        GP.AddRectangle(new RectangleF(rect.X + thickness / 2f, rect.Y + thickness / 2f, rect.Width - thickness, rect.Height - thickness));
                        GP.AddRectangle(new RectangleF(rect.X - thickness / 2f, rect.Y - thickness / 2f, rect.Width + thickness, rect.Height + thickness));
                        break;
                    case ScreenSharp.WindowCapture.OutlineStyle.Spotlight:
                        GP.AddRectangle(rect);
                        GP.AddRectangle(new Rectangle(Point.Empty, DrawHelpers.DisplayBounds.Size));
                        break;
                }

                UpdateRegion(GP);
            }
        }

    }
}
