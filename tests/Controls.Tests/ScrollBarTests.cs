/*
 * Subclasses the scroll bar so the tests can read the bounds handed to its Draw event and feed it
 * dialog keys. One test checks that a value set in code moves the thumb; the other checks that
 * arrow keys are consumed while Tab and Enter pass on to the form.
 */
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._ScrollBar;
using Xunit;

namespace Controls.Tests
{
    // The bar shown in a form (needs a display); OwnerDraw hands the laid-out bounds to Draw.
    public class ScrollBarTests
    {
        class Bar : AlneNex.Controls.ScrollBar
        {
            /// <summary>
            /// Holds only the most recent Draw arguments, so a Refresh just before reading them
            /// gives the current layout.
            /// </summary>
            public DrawScrollBarEventArgs Drawn;

            public Bar(Form form, ScrollOrientation orientation)
            {
                Orientation = orientation;
                OwnerDraw = true;
                Draw += (s, e) => Drawn = e;
                form.Controls.Add(this);
            }

            /// <summary>
            /// Exposes the protected ProcessDialogKey; a true result means the bar handled the key
            /// itself.
            /// </summary>
            public bool Key(Keys key)
            {
                return ProcessDialogKey(key);
            }
        }

        [Fact]
        public void HorizontalThumbFollowsValueSetInCode()
        {
            using (Form form = new Form())
            {
                Bar bar = new Bar(form, ScrollOrientation.HorizontalScroll) { Width = 200 };
                form.Show();

                bar.Value = bar.Maximum;
                bar.Refresh();
                // At the maximum value, the thumb's right edge must touch the left edge of the
                // lower arrow, with no gap.
                Assert.Equal(bar.Drawn.ArrowLowerBounds.Left, bar.Drawn.ThumbBounds.Right);
            }
        }

        [Fact]
        public void ArrowKeysScrollAndDialogKeysReachTheForm()
        {
            using (Form form = new Form())
            {
                Bar bar = new Bar(form, ScrollOrientation.VerticalScroll);
                TextBox box = new TextBox() { Location = new Point(50, 0) };
                Button ok = new Button() { Location = new Point(50, 50) };
                int clicks = 0;
                ok.Click += (s, e) => clicks++;
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.Show();

                form.ActiveControl = bar;
                Assert.True(bar.Key(Keys.Down));
                // The expected 51 rests on the bar's default value and step, which this test does
                // not set.
                Assert.Equal(51, bar.Value);
                // Tab is not kept by the bar; focus must move on to the text box, the next control
                // in tab order.
                bar.Key(Keys.Tab);
                Assert.Same(box, form.ActiveControl);

                form.ActiveControl = bar;
                // Enter must reach the form's AcceptButton, so exactly one click is counted.
                bar.Key(Keys.Enter);
                Assert.Equal(1, clicks);
            }
        }
    }
}
