/*
 * Paints a real form on screen and reads single pixels back to check SetMandatoryFields. Required
 * inputs, tagged "!", sit in a panel, a group box and a tab page. The test expects a red frame
 * while they are empty or blank, no red beside an untagged box, and a grey pixel once they are
 * filled.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SoltaLix.Utilities.Tests
{
    public class MandatoryTests
    {
        /// <summary>
        /// Pumps the message loop for about 100 ms, so pending paints finish before pixels are
        /// read.
        /// </summary>
        private static void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static int FrameColour(Control field)
        {
            Settle();
            using (Bitmap shot = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    // Takes the screen pixel one to the left of the field and 5 below its top, in
                    // the parent's coordinates, which is where the frame is expected.
                    g.CopyFromScreen(field.Parent.PointToScreen(new Point(field.Left - 1, field.Top + 5)), Point.Empty, new Size(1, 1));
                }
                return shot.GetPixel(0, 0).ToArgb();
            }
        }

        [Fact]
        public void SetMandatoryFieldsFramesEmptyRequiredFieldsInPanelsGroupsAndTabs()
        {
            // Placed at the screen origin, so the form is shown at a known spot for screen
            // capture.
            Form form = new Form { Size = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            Panel main = FormTests.Add<Panel>(form, "pnlMain");
            main.Size = new Size(380, 250);
            TextBox name = FormTests.Add<TextBox>(main, "txtName", "!");
            name.Location = new Point(20, 20);
            GroupBox group = FormTests.Add<GroupBox>(main, "grp");
            group.SetBounds(20, 60, 300, 60);
            ComboBox city = FormTests.Add<ComboBox>(group, "cboCity", "!");
            city.Location = new Point(20, 20);
            city.Items.Add("Pune");
            TabControl tabs = FormTests.Add<TabControl>(main, "tabs");
            tabs.SetBounds(20, 130, 300, 100);
            tabs.TabPages.Add(new TabPage());
            TextBox note = FormTests.Add<TextBox>(tabs.TabPages[0], "txtNote", "!");
            note.Location = new Point(20, 20);
            // A value of only whitespace still counts as empty.
            note.Text = "  ";
            TextBox optional = FormTests.Add<TextBox>(main, "txtOptional");
            optional.Location = new Point(200, 20);
            form.Paint += (s, e) => FormBgSettings.SetMandatoryFields(form, e);
            form.Show();
            Settle();

            form.Invalidate();
            // Invalidate forces a repaint so the Paint handler draws the frames before FrameColour
            // settles and samples them.
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Red.ToArgb(), Color.Red.ToArgb() }, new[] { FrameColour(name), FrameColour(city), FrameColour(note) });
            Assert.NotEqual(Color.Red.ToArgb(), FrameColour(optional));

            name.Text = "X";
            city.SelectedIndex = 0;
            note.Text = "Y";
            form.Invalidate();
            int grey = Color.FromArgb(240, 240, 240).ToArgb();
            Assert.Equal(new[] { grey, grey, grey }, new[] { FrameColour(name), FrameColour(city), FrameColour(note) });
        }
    }
}
