/*
 * Subclasses the table so the tests can press its protected mouse handler and record the events it
 * raises, in order. One test checks that a click both raises MouseDown and selects the row under
 * the pointer, and that SelectedRow can be set from code. The other checks that clearing the rows
 * does not leave the scroll bar hidden once enough rows return.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._TableView.Columns;
using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;
using Xunit;

namespace Controls.Tests
{
    // FrmMain's rom table shown in a form (needs a display), clicked through its own mouse
    // handling. One header 30 high; rows are 45 high, so row 0 is at y 30..75.
    public class TableViewTests
    {
        class Table : AlneNex.Controls.TableView
        {
            /// <summary>
            /// Records MouseDown and SelectedRowChanged as text in one list, so their relative
            /// order can be asserted.
            /// </summary>
            public List<string> Raised = new List<string>();

            public Table(Form form)
            {
                Size = new Size(300, 300);
                MouseDown += (s, e) => Raised.Add("MouseDown " + e.Location);
                SelectedRowChanged += (s, e) => Raised.Add("Row " + ((RowItem)e.Item).Index);
                form.Controls.Add(this);
                form.Show();
                // The header is added after the form is shown, so the layout has to update for a
                // header that arrives late.
                Headers.Add(new HeaderItem("Filename", -1, TextFormatFlags.VerticalCenter));
            }

            /// <summary>
            /// Each row gets one column named "Disk" plus its index, which matches the single
            /// header.
            /// </summary>
            public void AddRows(int count)
            {
                for (int index = 0; index < count; index++)
                {
                    RowItem row = new RowItem();
                    row.Columns.Add(new ColumnItem("Disk " + index));
                    Rows.Add(row);
                }
            }

            /// <summary>
            /// Sends only a mouse-down, which is enough for the table to select a row.
            /// </summary>
            public void Press(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        [Fact]
        public void ClickRaisesMouseDownAndSelectsRowWhichCanAlsoBeSet()
        {
            using (Form form = new Form() { ClientSize = new Size(300, 300) })
            {
                Table table = new Table(form);
                table.AddRows(3);

                // Row 0 covers y 30 to 75 and row 1 covers y 75 to 120, so y 80 selects row 1.
                // MouseDown must be raised before the row change.
                table.Press(50, 80);
                Assert.Equal(new[] { "MouseDown {X=50,Y=80}", "Row 1" }, table.Raised);
                Assert.Same(table.Rows[1], table.SelectedRow);

                // Setting SelectedRow from code must take effect just as a click does.
                table.SelectedRow = table.Rows[2];
                Assert.Same(table.Rows[2], table.SelectedRow);
            }
        }

        [Fact]
        public void RowsAddedAfterRowsClearStillShowTheScrollBar()
        {
            using (Form form = new Form() { ClientSize = new Size(300, 300) })
            {
                Table table = new Table(form);
                table.AddRows(2);
                // Clearing two rows first means the ten rows below are added to a table that has
                // already been emptied.
                table.Rows.Clear();

                // Ten rows of 45 do not fit in 300 pixels.
                table.AddRows(10);
                // The table's scroll bar is taken to be its first child control.
                Assert.True(((AlneNex.Controls.ScrollBar)table.Controls[0]).Visible);
            }
        }
    }
}
