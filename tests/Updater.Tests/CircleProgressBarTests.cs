/*
 * Checks two things about the progress ring. A property set from a worker thread must reach the UI
 * thread without a cross-thread error. Drawing into a bitmap must keep the rings inside the left
 * square of a wide control.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AlneNex.Controls;
using Xunit;

// Form1's progress ring, shown in a form (needs a display)
public class CircleProgressBarTests
{
    [Fact]
    public void InnerProgressMaximum_SetFromAWorkerThread_IsMarshalledToTheUIThread()
    {
        // The global flag is saved and turned on, so any cross-thread control access throws during
        // this test.
        bool check = Control.CheckForIllegalCrossThreadCalls;
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            using (var form = new Form())
            {
                var ring = new CircleProgressBar();
                form.Controls.Add(ring);
                form.Show();
                Exception error = null;
                // An exception on the worker would not fail the test by itself, so it is caught
                // and checked afterwards.
                var worker = new Thread(() => { try { ring.InnerProgressMaximum = 7; } catch (Exception e) { error = e; } });
                worker.Start();
                // Pumping messages while waiting lets the UI thread run any call the setter
                // marshals to it. A blocking marshal would otherwise deadlock against a plain
                // Join.
                while (!worker.Join(10))
                    Application.DoEvents();

                Assert.Null(error);
                Assert.Equal(7, ring.InnerProgressMaximum);
            }
        }
        finally
        {
            // The saved value is restored even if an assertion fails.
            Control.CheckForIllegalCrossThreadCalls = check;
        }
    }

    // A control wider than high draws its rings in the square at its left, inside the padding
    [Fact]
    public void Paint_WiderControl_KeepsTheRingsInTheLeftSquare()
    {
        // The control is never shown here; DrawToBitmap paints it directly onto the black bitmap.
        using (var ring = new CircleProgressBar { Size = new Size(300, 250), Padding = new Padding(5), BackColor = Color.Black })
        using (var bitmap = new Bitmap(300, 250))
        {
            ring.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 250));

            // The bounds start inverted, so the first non-black pixel sets all four and later
            // pixels only widen them.
            int left = 300, top = 250, right = 0, bottom = 0;
            for (int x = 0; x < 300; x++)
                for (int y = 0; y < 250; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.Black.ToArgb())
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y);
                        right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }

            // The height of 250 less 5 pixels of padding on each side leaves a 240-pixel square,
            // so the painted pixels span 5 to 244 inclusive on both axes.
            Assert.Equal(new[] { 5, 5, 244, 244 }, new[] { left, top, right, bottom });
        }
    }
}
