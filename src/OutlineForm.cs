using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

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

    }
}
