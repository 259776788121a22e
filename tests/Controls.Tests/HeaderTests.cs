/*
 * Puts a header control in a form and records what its owner-draw events report, then checks the
 * layout after a title and four columns are set. Each DrawTitle and DrawColumn call becomes one
 * string, so a single list comparison checks both the drawing order and every bound.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._Header;
using Xunit;

namespace Controls.Tests
{
    // FrmMain's game header shown in a form (needs a display), filled after it is shown.
    public class HeaderTests
    {
        [Fact]
        public void DrawsTitleAndOneCellPerColumn()
        {
            using (Form form = new Form() { ClientSize = new Size(848, 200) })
            {
                AlneNex.Controls.Header header = new AlneNex.Controls.Header() { BackColor = Color.Transparent, Dock = DockStyle.Top, OwnerDraw = true, Size = new Size(848, 80) };
                List<string> drawn = new List<string>();
                header.DrawTitle += (s, e) => drawn.Add(e.Title + " " + e.Bounds);
                header.DrawColumn += (s, e) => drawn.Add(e.Title + " " + e.Value + " " + e.TitleBounds + " " + e.ValueBounds);
                form.Controls.Add(header);
                form.Show();

                header.Text = "Turrican";
                foreach (string title in new[] { "year", "developer", "publisher", "genre" })
                    header.Columns.Add(new ColumnItem() { Text = title, Value = "unknown" });
                // Clearing here keeps only the calls made by the Refresh below, whatever earlier
                // paints recorded.
                drawn.Clear();
                header.Refresh();

                // The 848-pixel width split over four columns gives 212 each, so column n starts
                // at 212 × n (0, 212, 424, 636). The 80-pixel height splits into a 40-high title
                // band, then 20 for the column titles at y 40 and 20 for the values at y 60.
                Assert.Equal(new[] {
                    "Turrican {X=0,Y=0,Width=848,Height=40}",
                    "year unknown {X=0,Y=40,Width=212,Height=20} {X=0,Y=60,Width=212,Height=20}",
                    "developer unknown {X=212,Y=40,Width=212,Height=20} {X=212,Y=60,Width=212,Height=20}",
                    "publisher unknown {X=424,Y=40,Width=212,Height=20} {X=424,Y=60,Width=212,Height=20}",
                    "genre unknown {X=636,Y=40,Width=212,Height=20} {X=636,Y=60,Width=212,Height=20}" }, drawn);
            }
        }
    }
}
