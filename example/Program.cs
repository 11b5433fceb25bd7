/*
 * Opens a window with one PictureButton whose four pictures are solid squares of different
 * colours, plus a check box that sets the button's Enabled property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Example
{
    public static class Program
    {
        private static Image Square(Color color)
        {
            // Sized to match the 64 by 64 button; the Graphics is disposed but the bitmap is
            // returned for the button to use.
            var image = new Bitmap(64, 64);
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(color);
            }
            return image;
        }

        [STAThread]
        public static void Main()
        {
            var button = new PictureButton.PictureButton
            {
                Location = new Point(20, 20),
                Size = new Size(64, 64),
                Image = Square(Color.Red),
                HotImage = Square(Color.Lime),
                MouseDownImage = Square(Color.Blue),
                DisabledImage = Square(Color.Gray),
                ToolTip = "A PictureButton"
            };

            var enabled = new CheckBox { Text = "Enabled", Checked = true, Location = new Point(20, 100) };
            enabled.CheckedChanged += (sender, e) => button.Enabled = enabled.Checked;

            var form = new Form { Text = "PictureButton example", ClientSize = new Size(200, 140) };
            form.Controls.Add(button);
            form.Controls.Add(enabled);
            // Blocks until the form is closed.
            Application.Run(form);
        }
    }
}
