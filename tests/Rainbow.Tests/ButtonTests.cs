/*
 * The theory runs the same check on five CoolButton types. It sets a fixed size and four colours,
 * then renders the button with DrawToBitmap. It checks that a point inside the shape is close to
 * PaintColor and that the corner shows BackColor. It then calls the non-public OnMouseDown and
 * OnMouseUp through reflection and compares full renderings pixel by pixel, expecting a change
 * while the mouse is pressed and the first image again after release.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Rainbow.Tests
{
    public class ButtonTests
    {
        [Theory]
        [InlineData(typeof(RectButton))]
        [InlineData(typeof(ShellRectButton))]
        [InlineData(typeof(CircleButton))]
        [InlineData(typeof(HexaButton))]
        [InlineData(typeof(ShellButon))]
        public void PaintsItsShapeAndThePressedLookUntilMouseUp(Type type)
        {
            using (CoolButton button = (CoolButton)Activator.CreateInstance(type))
            {
                button.Size = new Size(100, 60);
                button.PaintColor = Color.Red;
                button.SelectedColor = Color.Yellow;
                button.BorderColor = Color.Blue;
                button.BackColor = Color.Lime;

                Bitmap normal = Draw(button);
                Color inside = normal.GetPixel(70, 40);
                // The tolerance allows a small colour blend: (240, 5, 5) gives 15 + 5 + 5 = 25,
                // which is below 32 and passes.
                Assert.True(Math.Abs(inside.R - 255) + inside.G + inside.B < 32, "PaintColor inside, found " + inside);
                // The corner lies outside every shape, so it must show exactly the Lime back
                // colour.
                Assert.Equal(Color.Lime.ToArgb(), normal.GetPixel(0, 0).ToArgb());

                MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0);
                Press(button, "OnMouseDown", mouse);
                Assert.False(Same(normal, Draw(button)), "pressed look");
                Press(button, "OnMouseUp", mouse);
                Assert.True(Same(normal, Draw(button)), "normal look after mouse up");
            }
        }

        private static Bitmap Draw(Control button)
        {
            Bitmap bitmap = new Bitmap(button.Width, button.Height);
            button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
            return bitmap;
        }

        private static void Press(Control button, string handler, MouseEventArgs mouse)
        {
            // The handler is looked up on CoolButton itself, so each subclass runs the base
            // class's mouse handling.
            typeof(CoolButton).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { mouse });
        }

        private static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    // Indexes b with a's bounds, which holds because both bitmaps come from the
                    // same button size, and the comparison stops at the first differing pixel.
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
