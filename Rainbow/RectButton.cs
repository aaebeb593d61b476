/*
 * Draws rounded-rectangle buttons. RectButtonBase adds the corner radius Round. RectButton builds
 * a path of four quarter arcs joined by straight edges and fills it with a diagonal gradient, or
 * with solid black while pressed. It then shrinks the rectangle by Border and fills the same shape
 * in the face color, before drawing the label.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rainbow
{
    public class RectButtonBase : CoolButton {
        /// <summary>
        /// Corner radius in pixels. Each arc lies in a square of side 2 * Round, so the straight
        /// edges have non-negative length only while the rectangle is at least that wide and high.
        /// </summary>
        public int Round { get; set; }

        /// <summary>
        /// Protected, so only subclasses construct it; the default radius is 10.
        /// </summary>
        protected RectButtonBase()
        {
            Round = 10;
        }
    }

    public class RectButton : RectButtonBase {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Get the drawing rectangle.
            Rectangle rect = this.ClientRectangle;
            GraphicsPath path = new GraphicsPath();
            // Each arc sweeps -90 degrees from its start angle: top-left from -90 to -180,
            // bottom-left from -180 to -270, bottom-right from -270 to -360, and top-right from 0
            // to -90. The lines join the arc ends into one closed outline.
            path.AddArc(new Rectangle(rect.Left, rect.Top, Round * 2, Round * 2), -90, -90);
            path.AddLine(rect.Left, rect.Top + Round, rect.Left, rect.Bottom - Round);
            path.AddArc(new Rectangle(rect.Left, rect.Bottom - Round * 2, Round * 2, Round * 2), -180, -90);
            path.AddLine(rect.Left + Round, rect.Bottom, rect.Right - Round, rect.Bottom);
            path.AddArc(new Rectangle(rect.Right - Round * 2, rect.Bottom - Round * 2, Round * 2, Round * 2), -270, -90);
            path.AddLine(rect.Right, rect.Bottom - this.Round, rect.Right, rect.Top + this.Round);
            path.AddArc(new Rectangle(rect.Right - Round * 2, rect.Top, Round * 2, Round * 2), 0, -90);
            path.AddLine(rect.Right - Round, rect.Top, rect.Left + Round, rect.Top);

            var color = this.selected ? this.SelectedColor : this.PaintColor;
            int gray = color.R < color.G ? color.R : color.G;
            gray = color.B < gray ? color.B : gray;
            var c2 = Color.FromArgb(color.R-gray, color.G-gray, color.B-gray);
            Brush brushB = this.selected? 
                new SolidBrush(Color.Black) :
                new LinearGradientBrush(rect, this.BorderColor, c2, LinearGradientMode.ForwardDiagonal);
            pevent.Graphics.FillPath(brushB, path);
            brushB.Dispose();
            path.Dispose();

            // Inset by Border on each side, so a 100x40 client with Border 2 gives an inner
            // rectangle from (2,2) to (98,38). The inner path keeps the same Round.
            rect.X += this.Border;
            rect.Y += this.Border;
            rect.Width -= 2 * this.Border;
            rect.Height -= 2 * this.Border;

            GraphicsPath path2 = new GraphicsPath();
            path2.AddArc(new Rectangle(rect.Left, rect.Top, Round * 2, Round * 2), -90, -90);
            path2.AddLine(rect.Left, rect.Top + Round, rect.Left, rect.Bottom - Round);
            path2.AddArc(new Rectangle(rect.Left, rect.Bottom - Round * 2, Round * 2, Round * 2), -180, -90);
            path2.AddLine(rect.Left + Round, rect.Bottom, rect.Right - Round, rect.Bottom);
            path2.AddArc(new Rectangle(rect.Right - Round * 2, rect.Bottom - Round * 2, Round * 2, Round * 2), -270, -90);
            path2.AddLine(rect.Right, rect.Bottom - this.Round, rect.Right, rect.Top + this.Round);
            path2.AddArc(new Rectangle(rect.Right - Round * 2, rect.Top, Round * 2, Round * 2), 0, -90);
            path2.AddLine(rect.Right - Round, rect.Top, rect.Left + Round, rect.Top);

            // Face color follows the pressed state, like the outer fill.
            SolidBrush brush = new SolidBrush(this.selected ? this.SelectedColor : this.PaintColor);
            pevent.Graphics.FillPath(brush, path2);
            brush.Dispose();
            path2.Dispose();

            drawLabel(pevent);
        }
    }
}
