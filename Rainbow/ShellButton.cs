/*
 * Draws shell-style buttons with a path gradient: PaintColor at a point a quarter of the way into
 * the shape, fading to BorderColor at the edge. ShellButon uses an ellipse, and ShellRectButton
 * uses a rounded rectangle sized by Round from RectButtonBase. When released, the gradient fills
 * the full client shape. While pressed, a ring running from black to BorderColor is filled first,
 * and the gradient covers only the shape inset by Border. The label is drawn last in both classes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rainbow {
    public class ShellButon : CoolButton {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Get the drawing rectangle.
            Rectangle rect = this.ClientRectangle;
            // Ellipse bounds inset by Border, used for the face only while pressed.
            Rectangle border = new Rectangle(rect.X + this.Border, rect.Y + this.Border,
                        rect.Width - 2 * this.Border, rect.Height - 2 * this.Border);

            LinearGradientBrush brush;

            if (this.selected) {
                // The pressed ring fills the whole client ellipse; the smaller face drawn next
                // leaves only its outer band visible.
                brush = new LinearGradientBrush(rect, Color.Black, this.BorderColor, LinearGradientMode.ForwardDiagonal);
                pevent.Graphics.FillEllipse(brush, rect);
                brush.Dispose();
            }

            GraphicsPath path = new GraphicsPath();
            // The same path defines both the gradient and the filled area, so the pressed face
            // shrinks by Border and reveals the ring beneath.
            path.AddEllipse(this.selected ? border : rect);

            PathGradientBrush pgBrush = new PathGradientBrush(path);
            if (this.selected) {
                // The center sits a quarter of the width and height from the top left: (25,10) for
                // a 100x40 client, moved to (27,12) with Border 2 while pressed.
                pgBrush.CenterPoint = new Point(rect.X + rect.Width / 4 + this.Border, rect.Y + rect.Height / 4 + this.Border);
            } else {
                pgBrush.CenterPoint = new Point(rect.X + rect.Width / 4, rect.Y + rect.Height / 4);
            }
            pgBrush.CenterColor = this.PaintColor;
            // A single surround color is used, so the whole boundary fades to BorderColor.
            Color[] colors = { this.BorderColor };
            pgBrush.SetBlendTriangularShape(0.0F);
            pgBrush.SurroundColors = colors;

            pevent.Graphics.FillPath(pgBrush, path);
            pgBrush.Dispose();
            path.Dispose();

            drawLabel(pevent);
        }
    }

    public class ShellRectButton : RectButtonBase {

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Get the drawing rectangle.
            Rectangle rect = this.ClientRectangle;

            // Only the pressed state draws an outer ring. The full rounded path is filled from
            // black to BorderColor, and rect is then inset so the face is built on the smaller
            // rectangle.
            if (this.selected) {
                GraphicsPath path = new GraphicsPath();
                path.AddArc(new Rectangle(rect.Left, rect.Top, Round * 2, Round * 2), -90, -90);
                path.AddLine(rect.Left, rect.Top + Round, rect.Left, rect.Bottom - Round);
                path.AddArc(new Rectangle(rect.Left, rect.Bottom - Round * 2, Round * 2, Round * 2), -180, -90);
                path.AddLine(rect.Left + Round, rect.Bottom, rect.Right - Round, rect.Bottom);
                path.AddArc(new Rectangle(rect.Right - Round * 2, rect.Bottom - Round * 2, Round * 2, Round * 2), -270, -90);
                path.AddLine(rect.Right, rect.Bottom - this.Round, rect.Right, rect.Top + this.Round);
                path.AddArc(new Rectangle(rect.Right - Round * 2, rect.Top, Round * 2, Round * 2), 0, -90);
                path.AddLine(rect.Right - Round, rect.Top, rect.Left + Round, rect.Top);

                LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Black, this.BorderColor, LinearGradientMode.ForwardDiagonal);
                pevent.Graphics.FillPath(brush, path);
                brush.Dispose();
                path.Dispose();

                // This inset changes rect for everything below, including the center point and the
                // face path.
                rect.X += this.Border;
                rect.Y += this.Border;
                rect.Width -= 2 * this.Border;
                rect.Height -= 2 * this.Border;
            }

            GraphicsPath path2 = new GraphicsPath();
            path2.AddArc(new Rectangle(rect.Left, rect.Top, Round * 2, Round * 2), -90, -90);
            path2.AddLine(rect.Left, rect.Top + Round, rect.Left, rect.Bottom - Round);
            path2.AddArc(new Rectangle(rect.Left, rect.Bottom - Round * 2, Round * 2, Round * 2), -180, -90);
            path2.AddLine(rect.Left + Round, rect.Bottom, rect.Right - Round, rect.Bottom);
            path2.AddArc(new Rectangle(rect.Right - Round * 2, rect.Bottom - Round * 2, Round * 2, Round * 2), -270, -90);
            path2.AddLine(rect.Right, rect.Bottom - this.Round, rect.Right, rect.Top + this.Round);
            path2.AddArc(new Rectangle(rect.Right - Round * 2, rect.Top, Round * 2, Round * 2), 0, -90);
            path2.AddLine(rect.Right - Round, rect.Top, rect.Left + Round, rect.Top);

            PathGradientBrush pgBrush = new PathGradientBrush(path2);
            if (this.selected) {
                // rect is already inset at this point, so adding Border shifts the center further.
                // With a 100 pixel width and Border 2, rect X 2 and width 96 give X = 2 + 24 + 2 =
                // 28.
                pgBrush.CenterPoint = new Point(rect.X + rect.Width / 4 + this.Border, rect.Y + rect.Height / 4 + this.Border);
            } else {
                pgBrush.CenterPoint = new Point(rect.X + rect.Width / 4, rect.Y + rect.Height / 4);
            }
            // The center is PaintColor in both states; neither shell class reads SelectedColor.
            pgBrush.CenterColor = this.PaintColor;
            Color[] colors = { this.BorderColor };
            pgBrush.SetBlendTriangularShape(0.0F);
            pgBrush.SurroundColors = colors;

            pevent.Graphics.FillPath(pgBrush, path2);
            pgBrush.Dispose();
            path2.Dispose();

            // Draw string to screen.
            drawLabel(pevent);
        }
    }
}
