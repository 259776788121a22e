using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Controls.Tests
{
    // FrmMain's scan throbber shown in a form (needs a display), painted into a bitmap. Segment 0
    // starts at 0 degrees (pointing right) and turns clockwise; it has colour index 0, ColourFrom.
    public class ThrobberTests
    {
        class Spinner : AlneNex.Controls.Throbber
        {
            public Color ColourAt(double degrees)
            {
                using (Bitmap bitmap = new Bitmap(Width, Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                        OnPaint(new PaintEventArgs(graphics, ClientRectangle));
                    // Halfway through the segment band, which runs from 0.75 to 1 of the radius.
                    double radius = Math.Min(Width, Height) * 0.5 * 0.875, angle = degrees * Math.PI / 180;
                    return bitmap.GetPixel((int)(Width * 0.5 + Math.Cos(angle) * radius), (int)(Height * 0.5 + Math.Sin(angle) * radius));
                }
            }
        }

        [Fact]
        public void SegmentsKeepTheSetColoursAndCount()
        {
            using (Form form = new Form())
            {
                Spinner spinner = new Spinner();
                form.Controls.Add(spinner);
                form.Show();
                spinner.ColourFrom = Color.Blue;
                spinner.ColourTo = Color.Lime;

                spinner.Size = new Size(120, 120);
                Assert.Equal(Color.Blue.ToArgb(), spinner.ColourAt(25).ToArgb());

                // Seven does not divide 360; no eighth segment may cover the first.
                spinner.NumberOfSegments = 7;
                Assert.Equal(Color.Blue.ToArgb(), spinner.ColourAt(25).ToArgb());
            }
        }
    }
}
