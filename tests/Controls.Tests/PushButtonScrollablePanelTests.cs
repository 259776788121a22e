/*
 * Subclasses the category panel so the tests can drive its protected mouse handlers, then checks
 * that pushes toggle, that clearing drops the pushed state, and that an off-screen button can be
 * scrolled to and clicked. Each Panel adds itself to the given form, fills its buttons, shows the
 * form and records every PushButtonStateChanged as text in Changed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AlneNex.Controls._PushButtonScrollablePanel;
using Xunit;

// WinForms under Mono (Xlib) crashes when two test classes show forms at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Controls.Tests
{
    // FrmMain's category row shown in a form (needs a display): 28 buttons in 1160 pixels, clicked
    // through the panel's own mouse handling.
    public class PushButtonScrollablePanelTests
    {
        class Panel : AlneNex.Controls.PushButtonScrollablePanel
        {
            /// <summary>
            /// Each entry is the button text plus " pushed" or " released", in the order the events
            /// fire.
            /// </summary>
            public List<string> Changed = new List<string>();

            public Panel(Form form)
            {
                Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
                Gap = 10;
                MinimumButtonWidth = 50;
                OwnerDraw = true;
                Padding = new Padding(9);
                Size = new Size(1160, 49);
                PushButtonStateChanged += (s, e) => Changed.Add(e.PushButton.Text + (e.PushButton.IsPressed ? " pushed" : " released"));
                form.Controls.Add(this);
                // "All" and "#" come first, so "A" is at index 2 and "Z" at index 27, for 28
                // buttons in all.
                foreach (string text in new[] { "All", "#" })
                    PushButtons.Add(new PushButton() { Text = text });
                for (char letter = 'A'; letter <= 'Z'; letter++)
                    PushButtons.Add(new PushButton() { Text = letter.ToString() });
                // The form is shown only after every button is added, so the layout the tests read
                // covers the full set.
                form.Show();
            }

            /// <summary>
            /// Sends down, up and click at the button's centre, taken from its current Location, so
            /// the press follows any scrolling the panel has applied.
            /// </summary>
            public void Press(PushButton pushbutton)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, pushbutton.Location.X + pushbutton.Width / 2, pushbutton.Location.Y + pushbutton.Height / 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
                OnMouseClick(e);
            }
        }

        [Fact]
        public void ClickPushesAndSecondClickReleases()
        {
            using (Form form = new Form() { ClientSize = new Size(1184, 100) })
            {
                Panel panel = new Panel(form);
                PushButton a = panel.PushButtons[2];

                panel.Press(a);
                Assert.Equal(new[] { "A pushed" }, panel.Changed);
                // IsPushed reports the panel-wide state: true while any button is held.
                Assert.True(panel.IsPushed);

                // A second press on the same button is expected to release it, not raise a second
                // push.
                panel.Press(a);
                Assert.Equal(new[] { "A pushed", "A released" }, panel.Changed);
                Assert.False(panel.IsPushed);
            }
        }

        [Fact]
        public void ClearRemovesTheButtons()
        {
            using (Form form = new Form() { ClientSize = new Size(1184, 100) })
            {
                Panel panel = new Panel(form);
                panel.Press(panel.PushButtons[2]);

                // Button "A" is still pushed here, so the check below shows that Clear also resets
                // the panel's pushed state.
                panel.PushButtons.Clear();
                Assert.Empty(panel.PushButtons);
                Assert.False(panel.IsPushed);
            }
        }

        [Fact]
        public void ButtonOutOfViewScrollsIntoViewThenClicks()
        {
            using (Form form = new Form() { ClientSize = new Size(1184, 100) })
            {
                Panel panel = new Panel(form);
                PushButton z = panel.PushButtons[27];
                // The horizontal scroll bar is taken to be the panel's first child control.
                AlneNex.Controls.ScrollBar bar = (AlneNex.Controls.ScrollBar)panel.Controls[0];
                // With 28 buttons and 1160 pixels, "Z" starts past the right edge before any
                // scrolling.
                Assert.True(z.Location.X > panel.Width);
                Assert.True(bar.Visible);

                // Presses on the bar's right arrow scroll to the end: the last button ends at the
                // right padding.
                MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // The x of bar.Width - 3 lands on the right arrow. A hundred presses are more than
                // enough to reach the end, and extra presses past the end must not move the
                // buttons.
                for (int click = 0; click < 100; click++)
                    down.Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bar.Width - 3, bar.Height / 2, 0) });
                // The panel is 1160 wide with 9 pixels of padding, so "Z" must end at x 1151.
                Assert.Equal(panel.Width - panel.Padding.Right, z.Location.X + z.Width);

                // "Z" is now in view, so Press hits it at its scrolled location and it is the only
                // button reported.
                panel.Press(z);
                Assert.Equal(new[] { "Z pushed" }, panel.Changed);
            }
        }
    }
}
