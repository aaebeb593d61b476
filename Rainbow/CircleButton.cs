/*
 * Draws the button as a filled ellipse. The outer ellipse gets a diagonal gradient, or solid black
 * while pressed. An ellipse inset by Border is then filled in the face color, and the label goes
 * on top through CoolButton's drawLabel.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rainbow {
    public class CircleButton : CoolButton {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Get the drawing rectangle.
            Rectangle rect = this.ClientRectangle;
            Rectangle border = new Rectangle(rect.X + this.Border, rect.Y + this.Border,
                        rect.Width - 2 * this.Border, rect.Height - 2 * this.Border);

            var color = this.selected ? this.SelectedColor : this.PaintColor;
            // gray is the smallest of R, G and B, and subtracting it from each channel removes the
            // gray part while keeping the hue. For example, SkyBlue (135,206,235) becomes
            // (0,71,100).
            int gray = color.R < color.G ? color.R : color.G;
            gray = color.B < gray ? color.B : gray;
            var c2 = Color.FromArgb(color.R - gray, color.G - gray, color.B - gray);

            Brush brushB = this.selected ?
                new SolidBrush(Color.Black) :
                new LinearGradientBrush(rect, this.BorderColor, c2, LinearGradientMode.ForwardDiagonal);
            pevent.Graphics.FillEllipse(brushB, rect);
            brushB.Dispose();
            
            SolidBrush brush = new SolidBrush(this.selected ? this.SelectedColor : this.PaintColor);
            pevent.Graphics.FillEllipse(brush, border);
            brush.Dispose();

            drawLabel(pevent);
        }
    }
}
