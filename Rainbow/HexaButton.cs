/*
 * Draws the button as an octagon with 5 pixel corner cuts. The outer octagon is filled with a
 * diagonal gradient from BorderColor to the de-grayed face color, or with solid black while
 * pressed. A second octagon, inset by Border on every side, is then filled with the face color.
 * The label is drawn last, over both shapes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rainbow {
    public class HexaButton : CoolButton {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Get the drawing rectangle.
            Rectangle rect = this.ClientRectangle;
            GraphicsPath path = new GraphicsPath();
            // Each corner is cut by a diagonal reaching this many pixels along both edges. The
            // eight points walk round the rectangle, starting just right of the top left corner.
            int slant = 5;
            Point[] points = new Point[] {
                        new Point(rect.Left + slant, rect.Top),
                        new Point(rect.Left, rect.Top + slant),
                        new Point(rect.Left, rect.Bottom - slant),
                        new Point(rect.Left + slant, rect.Bottom),
                        new Point(rect.Right - slant, rect.Bottom),
                        new Point(rect.Right, rect.Bottom - slant),
                        new Point(rect.Right, rect.Top + slant),
                        new Point(rect.Right - slant, rect.Top)
                    };

            path.AddPolygon(points);

            GraphicsPath path2 = new GraphicsPath();
            // Same outline moved inward by Border on every side. For example, with Border 2 and
            // Left at 0, the first point moves from (5,0) to (7,2).
            Point[] points2 = new Point[] {
                        new Point(rect.Left + slant + this.Border, rect.Top + this.Border),
                        new Point(rect.Left + this.Border, rect.Top + slant + this.Border),
                        new Point(rect.Left + this.Border, rect.Bottom - slant - this.Border),
                        new Point(rect.Left + slant + this.Border, rect.Bottom - this.Border),
                        new Point(rect.Right - slant - this.Border, rect.Bottom - this.Border),
                        new Point(rect.Right - this.Border, rect.Bottom - slant - this.Border),
                        new Point(rect.Right - this.Border, rect.Top + slant + this.Border),
                        new Point(rect.Right - slant - this.Border, rect.Top + this.Border)
                    };
            path2.AddPolygon(points2);

            var color = this.selected ? this.SelectedColor : this.PaintColor;
            int gray = color.R < color.G ? color.R : color.G;
            gray = color.B < gray ? color.B : gray;
            // Face color with its smallest channel taken from all three channels, used as the
            // gradient's end color.
            var c2 = Color.FromArgb(color.R - gray, color.G - gray, color.B - gray);
            Brush brushB = this.selected ?
                new SolidBrush(Color.Black) :
                new LinearGradientBrush(rect, this.BorderColor, c2, LinearGradientMode.ForwardDiagonal);
            pevent.Graphics.FillPath(brushB, path);
            brushB.Dispose();
            path.Dispose();

            // The inner fill reuses the color chosen above, so it follows the pressed state.
            SolidBrush brush = new SolidBrush(color);
            pevent.Graphics.FillPath(brush, path2);
            brush.Dispose();
            path2.Dispose();

            drawLabel(pevent);
        }
    }
}
