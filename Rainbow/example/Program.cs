/*
 * Shows one light-blue window holding a row of five buttons, one of each kind listed, each with
 * its fill colour and a pressed or border colour. Application.Run keeps the window's message loop
 * going until the window is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rainbow.Example
{
    /// <summary>
    /// One window with one button of each kind; press one to see its pressed look.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form { Text = "Rainbow", ClientSize = new Size(600, 110), BackColor = Color.LightBlue };
            CoolButton[] buttons =
            {
                new RectButton { Text = "RectButton", PaintColor = Color.Khaki, SelectedColor = Color.Gold },
                new ShellRectButton { Text = "ShellRectButton", PaintColor = Color.White, BorderColor = Color.RoyalBlue },
                new CircleButton { Text = "CircleButton", PaintColor = Color.LightGreen, SelectedColor = Color.Green },
                new HexaButton { Text = "HexaButton", PaintColor = Color.PeachPuff, SelectedColor = Color.Orange },
                new ShellButon { Text = "ShellButon", PaintColor = Color.White, BorderColor = Color.DarkCyan }
            };
            for (int i = 0; i < buttons.Length; i++)
            {
                // Each button is 108 wide with a 10-pixel gap, so the i-th starts at 10 + i*118.
                // The fifth starts at 482 and ends at 590, inside the 600-wide client area; at y
                // 25 and 60 high, each ends at 85 of the 110.
                buttons[i].SetBounds(10 + i * 118, 25, 108, 60);
                // Each button's background matches the window behind it.
                buttons[i].BackColor = form.BackColor;
                form.Controls.Add(buttons[i]);
            }
            Application.Run(form);
        }
    }
}
