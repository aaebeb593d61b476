/*
 * Base class for custom-drawn buttons. It replaces the standard button face with a plain
 * background, tracks a pressed state, and draws the image and text by their alignment. Subclasses
 * call base.OnPaint first so the client area is cleared to BackColor, then paint their own shape,
 * then call drawLabel last so the image and text sit on top. The selected flag is the state shared
 * with subclasses: mouse down sets it, mouse up clears it, and each change invalidates the control
 * so the next paint uses the pressed or released look.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Rainbow {
    public class CoolButton : Button {
        /// <summary>
        /// True only between a mouse-down and the following mouse-up; subclasses read it to choose
        /// pressed colors and shapes.
        /// </summary>
        protected bool selected = false;

        public Color PaintColor { get; set; }
        public Color SelectedColor { get; set; }
        public Color BorderColor { get; set; }
        /// <summary>
        /// Width in pixels of the ring around the inner shape; subclasses subtract it from each
        /// side, so twice this value comes off the client width and height.
        /// </summary>
        public int Border { get; set; }

        private System.ComponentModel.IContainer components;

        public CoolButton()
        {
            InitializeComponent();
            // Defaults are a sky blue face in both states, a white border color and a 2 pixel
            // ring; setting the properties after construction overrides them.
            PaintColor = Color.SkyBlue;
            SelectedColor = Color.SkyBlue;
            BorderColor = Color.White;
            Border = 2;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Rectangle rect = this.ClientRectangle;
            // base.OnPaint has already drawn the normal button, and filling the whole client
            // rectangle with BackColor hides it so subclasses start on a plain background.
            Brush bkgrBrush = new SolidBrush(BackColor);
            pe.Graphics.FillRectangle(bkgrBrush, rect);
            bkgrBrush.Dispose();
        }

        /// <summary>
        /// Draws Image and then Text over whatever the subclass painted, so it must be the last
        /// call in OnPaint.
        /// </summary>
        protected void drawLabel(PaintEventArgs pevent)
        {
            Rectangle rect = this.ClientRectangle;

            if (Image != null) {
                // Starts at the origin at the image's own size, and the switch only moves it, so
                // an unmatched alignment leaves the image at the top left.
                Rectangle imgR = new Rectangle(0, 0, Image.Width, Image.Height);
                switch (ImageAlign) {
                    case ContentAlignment.TopLeft:
                        imgR.X = rect.Left;
                        imgR.Y = rect.Top;
                        break;
                    case ContentAlignment.TopCenter:
                        // A 100 pixel wide client and a 16 pixel image give X = (100 - 16) / 2 =
                        // 42; an image wider than the client gets a negative offset.
                        imgR.X = rect.Left + (rect.Width - Image.Width)/2;
                        imgR.Y = rect.Top;
                        break;
                    case ContentAlignment.TopRight:
                        imgR.X = rect.Left + rect.Width - Image.Width;
                        imgR.Y = rect.Top;
                        break;
                    case ContentAlignment.MiddleLeft:
                        imgR.X = rect.Left;
                        imgR.Y = rect.Top + (rect.Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.MiddleCenter:
                        imgR.X = rect.Left + (rect.Width - Image.Width) / 2;
                        imgR.Y = rect.Top + (rect.Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.MiddleRight:
                        imgR.X = rect.Left + rect.Width - Image.Width;
                        imgR.Y = rect.Top + (rect.Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                        imgR.X = rect.Left;
                        imgR.Y = rect.Bottom - Image.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        imgR.X = rect.Left + (rect.Width - Image.Width) / 2;
                        imgR.Y = rect.Bottom - Image.Height;
                        break;
                    case ContentAlignment.BottomRight:
                        imgR.X = rect.Left + rect.Width - Image.Width;
                        imgR.Y = rect.Bottom - Image.Height;
                        break;
                    default:
                        break;
                }
                pevent.Graphics.DrawImage(Image, imgR);
            }

            // Null or empty text skips the string drawing, so no format or brush is created.
            if(Text != null && string.Empty != Text) {
                StringFormat format = new StringFormat();
                // With Show, an ampersand in Text underlines the next character instead of being
                // printed.
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                switch (TextAlign) {
                    // Each alignment maps its horizontal part to Alignment and its vertical part
                    // to LineAlignment, with Near, Center and Far meaning left or top, middle, and
                    // right or bottom.
                    case ContentAlignment.TopLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    default:
                        break;
                }

                Brush foreBrush = new SolidBrush(this.ForeColor);
                // The text is laid out in the whole client rectangle, not inside the Border inset.
                pevent.Graphics.DrawString(Text, Font, foreBrush, rect, format);
                foreBrush.Dispose();
                format.Dispose();
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            selected = true;
            // Invalidate only queues a repaint, and the later OnPaint reads the new selected
            // value.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            selected = false;
            // Clearing the flag and repainting restores the released colors.
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and released here only on explicit
            // disposal.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
