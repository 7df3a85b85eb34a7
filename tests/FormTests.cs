/*
 * Checks the screen-styling and edit-mode helpers on in-memory forms whose controls are named the
 * way the helpers look them up. SetBg is tested for its layout arithmetic, its caption font per
 * language, its use of each form's own width, and its enabling of buttons from a hex rights code.
 * SetControlsInPanel is tested for per-kind styling and recursion. EnableEditing is tested for the
 * switch between browse and edit under several rights and selections, and ClearControls for resets
 * driven by tags. The mandatory-field tests also reuse Add.
 */
using System.Drawing;
using System.Windows.Forms;
using FentaNia.CollapsiblePanel;
using Xunit;

namespace SoltaLix.Utilities.Tests
{
    public class FormTests
    {
        /// <summary>
        /// The helpers key on names and tags, so every control is created with both.
        /// </summary>
        internal static T Add<T>(Control parent, string name, object tag = null) where T : Control, new()
        {
            T ctl = new T { Name = name, Tag = tag };
            parent.Controls.Add(ctl);
            return ctl;
        }

        private static Form NewForm(int width, int height)
        {
            return new Form { Size = new Size(width, height) };
        }

        [Fact]
        public void SetBgStylesTheForm()
        {
            Form form = NewForm(800, 500);
            PictureBox icon = Add<PictureBox>(form, "imgIcon");
            icon.Size = new Size(40, 30);
            PictureBox title = Add<PictureBox>(form, "imgTitle");
            title.Height = 30;
            PictureBox close = Add<PictureBox>(form, "imgClose");
            close.Width = 20;
            PictureBox bottom = Add<PictureBox>(form, "imgBottomLine");
            TextBox upper = Add<TextBox>(form, "txtName");
            TextBox mixed = Add<TextBox>(form, "txtMail", "*");
            Button addNew = Add<Button>(form, "btnAddNew");
            addNew.Text = "Add";
            Button exit = Add<Button>(form, "BTNEXIT", "*");
            exit.Text = "Exit";
            Button print = Add<Button>(form, "btnPrint");
            Panel search = Add<Panel>(form, "pnlSearch");
            Panel main = Add<Panel>(form, "pnlMain");
            Button save = Add<Button>(main, "btnSave");

            FormBgSettings.SetBg(form, "Customers");

            Assert.Equal("Customers", form.Text);
            Assert.Equal(Color.FromArgb(230, 235, 238), form.BackColor);
            Assert.NotNull(form.Icon);
            Assert.NotNull(icon.Image);
            // On 800x500 the title strip starts after the 40-px icon and runs 760 px to the right
            // edge, and the close box sits at 800 − 20 − 2 = 778. The bottom line keeps 5 px on
            // each side (790 wide) and rests on the bottom edge.
            Assert.Equal(new Rectangle(40, 0, 760, 30), title.Bounds);
            Assert.Equal(778, close.Left);
            Assert.Equal(new Rectangle(5, 500 - bottom.Height, 790, bottom.Height), bottom.Bounds);
            // Untagged text boxes are forced to upper case, while tag "*" leaves a box in normal
            // casing.
            Assert.Equal(CharacterCasing.Upper, upper.CharacterCasing);
            Assert.Equal(CharacterCasing.Normal, mixed.CharacterCasing);
            // Bottom-row buttons are 95x26 at y 462. Add-new is at 20, print at 20 + 95 + 5 = 120,
            // and exit at 686, 19 px in from the right. Untagged buttons trade their text for an
            // image, while the "*" exit keeps its text in white; its upper-case name is still
            // found.
            Assert.Equal(new Rectangle(20, 462, 95, 26), addNew.Bounds);
            Assert.Equal("", addNew.Text);
            Assert.NotNull(addNew.BackgroundImage);
            Assert.Equal(new Rectangle(686, 462, 95, 26), exit.Bounds);
            Assert.Equal("Exit", exit.Text);
            Assert.Equal(Color.White, exit.ForeColor);
            Assert.Equal(120, print.Left);
            // The search panel spans x 10 to 790 from y 43; the main panel starts at 72 and is 420
            // high, ending at 492.
            Assert.Equal(new Rectangle(10, 43, 780, search.Height), search.Bounds);
            Assert.Equal(new Rectangle(10, 72, 780, 420), main.Bounds);
            Assert.NotNull(save.BackgroundImage);
        }

        [Fact]
        public void SetBgPicksTheCaptionFontByLanguage()
        {
            // Each language id maps to its own caption font, and the caption also takes the title.
            foreach (var lang in new[] { new { Id = (byte)0, Font = "Shruti" }, new { Id = (byte)2, Font = "Mangal" }, new { Id = (byte)3, Font = "Vrinda" }, new { Id = (byte)1, Font = "Calibri" } })
            {
                Form form = NewForm(400, 300);
                Label caption = Add<Label>(form, "lblFormCaption");
                FormBgSettings.SetBg(form, "Kunden", lang.Id);
                Assert.Equal(lang.Font, caption.Font.OriginalFontName);
                Assert.Equal("Kunden", caption.Text);
            }
        }

        [Fact]
        public void PnlMainTakesItsOwnFormsWidth()
        {
            // The wide form is styled first, so a width carried over from it would show up.
            // pnlMain must come out 400 − 20 = 380 wide, and btnSave lands at 380 − 2·95 − 15 =
            // 175.
            Form wide = NewForm(800, 500);
            Add<Panel>(wide, "pnlSearch");
            Add<Panel>(wide, "pnlMain");
            FormBgSettings.SetBg(wide, "Wide");

            Form narrow = NewForm(400, 300);
            Panel main = Add<Panel>(narrow, "pnlMain");
            Button save = Add<Button>(main, "btnSave");
            FormBgSettings.SetBg(narrow, "Narrow");

            Assert.Equal(380, main.Width);
            Assert.Equal(380 - 2 * 95 - 15, save.Left);
        }

        [Fact]
        public void SetBgAppliesTheUserRightsThenAPlainCallGivesThemBack()
        {
            // "8" is 1000: create only.
            Form form = NewForm(800, 500);
            Button addNew = Add<Button>(form, "btnAddNew");
            Button delete = Add<Button>(form, "btnDelete");
            Button print = Add<Button>(form, "btnPrint");
            Panel main = Add<Panel>(form, "pnlMain");
            Button edit = Add<Button>(main, "btnEdit");
            Button view = Add<Button>(main, "btnView");
            // With "8" only add-new stays enabled; btnEdit and btnView are found inside pnlMain.
            FormBgSettings.SetBg(form, "Customers", "8");
            Assert.Equal(new[] { true, false, false, false }, new[] { addNew.Enabled, edit.Enabled, delete.Enabled, print.Enabled || view.Enabled });

            // "7" is 0111, so every button flips, showing that the earlier call's rights are
            // replaced rather than combined.
            FormBgSettings.SetBg(form, "Customers", "7");
            Assert.Equal(new[] { false, true, true, true }, new[] { addNew.Enabled, edit.Enabled, delete.Enabled, print.Enabled && view.Enabled });

            Form next = NewForm(800, 500);
            Button nextDelete = Add<Button>(next, "btnDelete");
            Button nextAdd = Add<Button>(next, "btnAddNew");
            // A call without a rights code on a new form leaves delete and add-new enabled.
            FormBgSettings.SetBg(next, "Orders");
            Assert.True(nextDelete.Enabled && nextAdd.Enabled);
        }

        [Fact]
        public void SetControlsInPanelStylesEachKindAndRecurses()
        {
            Panel panel = new Panel { Size = new Size(760, 400) };
            Button save = Add<Button>(panel, "btnSave");
            Button cancel = Add<Button>(panel, "btnCancel");
            Button addNew = Add<Button>(panel, "btnAddNew");
            Button addItem = Add<Button>(panel, "btnAddItem");
            Button pop = Add<Button>(panel, "btnPopCustomer");
            Button calc = Add<Button>(panel, "btnCalculate", "*");
            calc.Text = "Sum";
            TextBox text = Add<TextBox>(panel, "txtName");
            ComboBox combo = Add<ComboBox>(panel, "cboCity");
            CheckBox check = Add<CheckBox>(panel, "chkActive");
            check.Text = "active";
            DateTimePicker time = Add<DateTimePicker>(panel, "dtpTime");
            time.CustomFormat = "hh':'mm tt";
            DateTimePicker date = Add<DateTimePicker>(panel, "dtpDate");
            GroupBox group = Add<GroupBox>(panel, "grpMore");
            group.Text = "more";
            Button groupEdit = Add<Button>(group, "btnEdit");
            TabControl tabs = Add<TabControl>(panel, "tabs");
            TabPage page = new TabPage();
            tabs.TabPages.Add(page);
            TextBox pageText = Add<TextBox>(page, "txtNote");
            Panel inner = Add<Panel>(panel, "pnlInner");
            Button innerSearch = Add<Button>(inner, "btnSearch");

            FormBgSettings.SetControlsInPanel(panel);

            // In a 760x400 panel, Save goes to 760 − 2·95 − 15 = 555 and Cancel 5 px after it at
            // 655, both at y 369, 31 px above the bottom. Add-new goes to x 550, and btnAddItem,
            // btnPopCustomer and the group's btnEdit each get their own smaller size.
            Assert.Equal(new Rectangle(555, 369, 95, 26), save.Bounds);
            Assert.Equal(new Rectangle(655, 369, 95, 26), cancel.Bounds);
            Assert.Equal(new Rectangle(550, addNew.Top, 95, 26), addNew.Bounds);
            Assert.Equal(new Size(23, 26), addItem.Size);
            Assert.Equal(new Size(19, 19), pop.Size);
            // A "*" button keeps its text but still gets a background image.
            Assert.Equal("Sum", calc.Text);
            Assert.NotNull(calc.BackgroundImage);
            Assert.Equal(CharacterCasing.Upper, text.CharacterCasing);
            Assert.Equal(FlatStyle.Flat, combo.FlatStyle);
            // Check box and group captions are upper-cased; the picker with the time custom format
            // gets up-down arrows and the other picker does not.
            Assert.Equal("ACTIVE", check.Text);
            Assert.True(time.ShowUpDown);
            Assert.False(date.ShowUpDown);
            Assert.Equal("MORE", group.Text);
            Assert.Equal(new Size(67, 26), groupEdit.Size);
            // Controls inside a tab page and a nested panel are styled too, so the walk descends
            // through group boxes, tab pages and panels.
            Assert.Equal(CharacterCasing.Upper, pageText.CharacterCasing);
            Assert.Equal(new Size(95, 26), innerSearch.Size);
        }

        /// <summary>
        /// Shows the form after styling it, because a child's Visible only reads true while its
        /// form is shown.
        /// </summary>
        private static Form EditScreen(out CollapsiblePanel search, out Panel main)
        {
            Form form = NewForm(800, 500);
            search = Add<CollapsiblePanel>(form, "pnlSearch");
            search.Height = 100;
            Add<Button>(search, "btnSearch");
            main = Add<Panel>(form, "pnlMain");
            Add<Button>(main, "btnSave");
            Add<Button>(main, "btnCancel");
            Add<Button>(form, "btnAddNew");
            Add<Button>(form, "btnPrint");
            Add<Button>(form, "btnExit");
            FormBgSettings.SetBg(form, "Customers");
            form.Show();
            return form;
        }

        private static bool[] States(Form form, params string[] names)
        {
            // btnExit is checked through Visible, since editing hides it. Every other name is
            // searched through the whole tree, including btnSearch inside the search panel, and
            // checked through Enabled.
            return System.Array.ConvertAll(names, n => n == "btnExit" ? form.Controls[n].Visible : form.Controls.Find(n, true)[0].Enabled);
        }

        [Fact]
        public void EnableEditingSwitchesBetweenBrowseAndEdit()
        {
            CollapsiblePanel search;
            Panel main;
            Form form = EditScreen(out search, out main);
            string[] names = { "pnlSearch", "pnlMain", "btnSave", "btnCancel", "btnAddNew", "btnPrint", "btnExit" };

            FormNavigation.EnableEditing(form, true, UserRightsMgmt.UserRights("F"));
            Assert.True(search.Collapse);
            Assert.Equal(24, search.Height);
            // In edit mode with full rights the search panel collapses to its 24-px header and is
            // disabled, pnlMain with Save and Cancel is enabled, add-new and print are off, and
            // exit is hidden.
            Assert.Equal(new[] { false, true, true, true, false, false, false }, States(form, names));
            Assert.NotNull(form.Controls["btnAddNew"].BackgroundImage);

            FormNavigation.EnableEditing(form, false, UserRightsMgmt.UserRights("F"));
            Assert.Equal(new[] { true, false, false, false, true, true, true }, States(form, names));
        }

        [Fact]
        public void EnableEditingFollowsRightsAndSelection()
        {
            CollapsiblePanel search;
            Panel main;
            Form form = EditScreen(out search, out main);
            string[] names = { "btnAddNew", "btnSave", "btnSearch", "btnPrint" };

            // "4" is 0100: modify only, so save works but add-new and search stay off.
            FormNavigation.EnableEditing(form, true, UserRightsMgmt.UserRights("4"));
            Assert.Equal(new[] { false, true, false, false }, States(form, names));
            // The fourth argument is a selected id; with 5, print comes on, while add-new and
            // search stay off under the modify-only right.
            FormNavigation.EnableEditing(form, false, UserRightsMgmt.UserRights("4"), 5);
            Assert.Equal(new[] { false, false, false, true }, States(form, names));

            // No create or modify right: save stays off while editing; no selected id: no print.
            FormNavigation.EnableEditing(form, true, UserRightsMgmt.UserRights("1"), 5);
            Assert.False(main.Controls["btnSave"].Enabled);
            FormNavigation.EnableEditing(form, false, UserRightsMgmt.UserRights("F"), 0);
            // Full rights in browse mode with id 0 turn add-new and search on, and leave save and
            // print off.
            Assert.Equal(new[] { true, false, true, false }, States(form, names));
        }

        [Fact]
        public void ClearControlsResetsInputsByTheirTags()
        {
            Form form = NewForm(400, 300);
            TextBox text = Add<TextBox>(form, "txtName");
            text.Text = "ABC";
            ComboBox first = Add<ComboBox>(form, "cboFirst", "0");
            ComboBox none = Add<ComboBox>(form, "cboNone");
            foreach (ComboBox combo in new[] { first, none })
            {
                combo.Items.AddRange(new object[] { "A", "B" });
                combo.SelectedIndex = 1;
            }
            CheckBox defaultOn = Add<CheckBox>(form, "chkOn", "C");
            CheckBox defaultOff = Add<CheckBox>(form, "chkOff");
            defaultOff.Checked = true;
            RadioButton radio = Add<RadioButton>(form, "rdo");
            radio.Checked = true;
            DateTimePicker date = Add<DateTimePicker>(form, "dtpDate");
            date.Value = new System.DateTime(2001, 1, 1, 10, 0, 0);
            DateTimePicker time = Add<DateTimePicker>(form, "dtpTime");
            time.CustomFormat = "hh':'mm tt";
            time.Value = new System.DateTime(2001, 1, 1, 10, 0, 0);
            CheckedListBox list = Add<CheckedListBox>(form, "clb");
            list.Items.Add("X", true);
            GroupBox group = Add<GroupBox>(form, "grp");
            TextBox groupText = Add<TextBox>(group, "txtInGroup");
            groupText.Text = "G";
            TabControl tabs = Add<TabControl>(form, "tabs");
            tabs.TabPages.Add(new TabPage());
            TextBox pageText = Add<TextBox>(tabs.TabPages[0], "txtInTab");
            pageText.Text = "T";

            // The clock is read one second early, so a time picker reset to the current time is
            // sure to be at or after it.
            System.DateTime before = System.DateTime.Now.AddSeconds(-1);
            FormNavigation.ClearControls(form.Controls);

            // Text boxes are emptied at every depth, including inside the group and the tab page.
            Assert.Equal("", text.Text + groupText.Text + pageText.Text);
            // Tag "0" resets a combo to its first item, and an untagged combo to no selection with
            // empty text. Tag "C" leaves a check box checked, while untagged check boxes and radio
            // buttons are cleared.
            Assert.Equal(0, first.SelectedIndex);
            Assert.Equal(-1, none.SelectedIndex);
            Assert.Equal("", none.Text);
            Assert.True(defaultOn.Checked);
            Assert.False(defaultOff.Checked || radio.Checked);
            // The date picker goes to today at midnight, the custom-format picker goes to the
            // current time, and the checked list loses all its checks.
            Assert.Equal(System.DateTime.Today, date.Value);
            Assert.True(time.Value >= before);
            Assert.Equal(0, list.CheckedItems.Count);
        }
    }
}
