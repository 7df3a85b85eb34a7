/*
 * Checks the list-binding and type-ahead helpers against real Windows Forms list controls. Each
 * control is first parented to a shared form and then filled from a three-city table or from
 * another source. The tests read back Items, SelectedIndex, SelectedValue and Text to see what the
 * helpers bound or selected. The type-ahead tests set the text, send a single key through Press,
 * and then inspect the resulting text and selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace SoltaLix.Utilities.Tests
{
    public class BindingTests
    {
        private enum Colour { Red, Green }

        private readonly Form form = new Form();

        /// <summary>
        /// The Name column holds strings and the ID column holds ints, so SelectedValue comes back
        /// as a boxed int that compares equal to int literals.
        /// </summary>
        private static DataTable Cities()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("ID", typeof(int));
            table.Rows.Add("Pune", 1);
            table.Rows.Add("Delhi", 2);
            table.Rows.Add("Agra", 3);
            return table;
        }

        /// <summary>
        /// Parenting the control to the form gives it a BindingContext; a data-bound list without
        /// one fills no items and reports no selection.
        /// </summary>
        private T OnForm<T>(T ctl) where T : Control
        {
            form.Controls.Add(ctl);
            return ctl;
        }

        /// <summary>
        /// Sets the text as if it had been typed, then sends one key; a null prefix calls the
        /// overload without a prefix, so the same tests cover both overloads.
        /// </summary>
        private static void Press(ComboBox cbo, string text, Keys key, string prefix = null)
        {
            cbo.Text = text;
            if (prefix == null)
            {
                ComboUtils.AutoCompleteCombo(cbo, new KeyEventArgs(key));
            }
            else
            {
                ComboUtils.AutoCompleteCombo(cbo, new KeyEventArgs(key), prefix);
            }
        }

        [Fact]
        public void FillComboBoxBindsADataTableWithNothingSelected()
        {
            ComboBox cbo = OnForm(new ComboBox());
            cbo.Items.Add("old");
            ComboUtils.FillComboBox(cbo, Cities(), true, "Name", "ID");
            // Three items mean the table replaced the stale "old" item instead of being appended
            // to it.
            Assert.Equal(3, cbo.Items.Count);
            Assert.Equal(-1, cbo.SelectedIndex);
            cbo.SelectedIndex = 1;
            Assert.Equal("Delhi", cbo.Text);
            Assert.Equal(2, cbo.SelectedValue);
        }

        [Fact]
        public void FillComboBoxTakesEachKindOfSource()
        {
            DataSet set = new DataSet();
            set.Tables.Add(Cities());
            // The sources are a DataSet whose single table is bound, a generic list and an array,
            // each holding a Pune/1 entry; the pairs bind through their Key and Value properties.
            object[] sources = { set, new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("Pune", 1) }, new[] { new KeyValuePair<string, int>("Pune", 1) } };
            foreach (object source in sources)
            {
                ComboBox cbo = OnForm(new ComboBox());
                bool isTable = source is DataSet;
                ComboUtils.FillComboBox(cbo, source, true, isTable ? "Name" : "Key", isTable ? "ID" : "Value");
                Assert.Equal(-1, cbo.SelectedIndex);
                cbo.SelectedIndex = 0;
                Assert.Equal("Pune", cbo.Text);
                Assert.Equal(1, cbo.SelectedValue);
            }

            ComboBox colours = OnForm(new ComboBox());
            // Enum values bind with false and empty member names, and the items are the enum
            // values themselves rather than their names.
            ComboUtils.FillComboBox(colours, Enum.GetValues(typeof(Colour)), false, "", "");
            Assert.Equal(new object[] { Colour.Red, Colour.Green }, new[] { colours.Items[0], colours.Items[1] });
            Assert.Equal(-1, colours.SelectedIndex);

            ComboBox managed = OnForm(new ComboBox());
            ComboUtils.FillComboBox(managed, set.DefaultViewManager, false, "", "");
            // The view manager is expected to become the DataSource itself, as the very same
            // instance.
            Assert.Same(set.DefaultViewManager, managed.DataSource);
        }

        [Fact]
        public void FillListBoxBindsADataSet()
        {
            DataSet set = new DataSet();
            set.Tables.Add(Cities());
            ListBox list = OnForm(new ListBox());
            ComboUtils.FillListBox(list, set, true, "Name", "ID");
            list.SelectedIndex = 2;
            Assert.Equal("Agra", list.Text);
            Assert.Equal(3, list.SelectedValue);

            ListBox managed = OnForm(new ListBox());
            ComboUtils.FillListBox(managed, set.DefaultViewManager, false, "", "");
            Assert.Same(set.DefaultViewManager, managed.DataSource);
        }

        [Fact]
        public void CheckedIdsRoundTripThroughACheckedListBox()
        {
            CheckedListBox list = OnForm(new CheckedListBox());
            ComboUtils.FillCheckListBox(list, Cities(), true, "Name", "ID");
            Assert.Equal("Delhi", list.GetItemText(list.Items[1]));

            // IDs arrive as a comma-and-space list; reading back returns them in list order in the
            // same format, and an empty string when nothing is checked.
            ComboUtils.CheckItemsInListBoxByIDs(list, "2, 3");
            Assert.Equal("2, 3", ComboUtils.GetIDStringFromChkList(list));
            ComboUtils.CheckAllItems(list, false);
            Assert.Equal("", ComboUtils.GetIDStringFromChkList(list));
            ComboUtils.CheckAllItems(list, true);
            Assert.Equal("1, 2, 3", ComboUtils.GetIDStringFromChkList(list));

            // The ID is the first column here.
            CheckedListBox idFirst = OnForm(new CheckedListBox());
            // ToTable puts ID before Name, so matching must follow the ID member name and not the
            // column's position.
            ComboUtils.FillCheckListBox(idFirst, Cities().DefaultView.ToTable(false, "ID", "Name"), true, "Name", "ID");
            ComboUtils.CheckItemsInListBoxByIDs(idFirst, "3");
            Assert.Equal("3", ComboUtils.GetIDStringFromChkList(idFirst));

            DataSet set = new DataSet();
            set.Tables.Add(Cities());
            CheckedListBox managed = OnForm(new CheckedListBox());
            ComboUtils.FillCheckListBox(managed, set.DefaultViewManager, false, "", "");
            Assert.Same(set.DefaultViewManager, managed.DataSource);
        }

        [Fact]
        public void AutoCompleteComboCompletesTheTypedTextAndSelectsAnExactMatch()
        {
            ComboBox cbo = OnForm(new ComboBox());
            cbo.Items.AddRange(new object[] { "Apple", "Banana", "Blueberry" });
            // Completes to the first item that starts with "Bl" and selects the added part: start
            // 2 is the typed length, and length 7 is the 9 letters of Blueberry minus those 2.
            Press(cbo, "Bl", Keys.L);
            Assert.Equal("Blueberry", cbo.Text);
            Assert.Equal(2, cbo.SelectionStart);
            Assert.Equal(7, cbo.SelectionLength);

            cbo.Text = "Banana";
            // An exact match is selected (Banana, index 1) and reported true; a bare prefix such
            // as "Ban" gives false and clears the selection to -1.
            Assert.True(ComboUtils.CanAutoCompleteCombo(cbo));
            Assert.Equal(1, cbo.SelectedIndex);
            cbo.Text = "Ban";
            Assert.False(ComboUtils.CanAutoCompleteCombo(cbo));
            Assert.Equal(-1, cbo.SelectedIndex);
        }

        [Fact]
        public void AutoCompleteComboIgnoresEditingKeysAndClearsOnEscape()
        {
            ComboBox cbo = OnForm(new ComboBox());
            cbo.Items.AddRange(new object[] { "Apple", "INV-001", "INV-002" });
            // Deletion and caret keys must not trigger completion, with or without a prefix;
            // Escape, tested after the loop, empties the text in both overloads.
            foreach (Keys key in new[] { Keys.Back, Keys.Delete, Keys.Left, Keys.Down })
            {
                Press(cbo, "ap", key);
                Assert.Equal("ap", cbo.Text);
                Press(cbo, "00", key, "INV-");
                Assert.Equal("00", cbo.Text);
            }
            Press(cbo, "ap", Keys.Escape);
            Assert.Equal("", cbo.Text);
            Press(cbo, "ap", Keys.Escape, "INV-");
            Assert.Equal("", cbo.Text);
        }

        [Fact]
        public void AutoCompleteComboWithAPrefixCompletesAfterIt()
        {
            ComboBox cbo = OnForm(new ComboBox());
            cbo.Items.AddRange(new object[] { "ORD-001", "INV-001", "INV-002" });
            // The typed "00" is matched after the "INV-" prefix, skipping ORD-001; SelectionStart
            // 6 is the length of "INV-00", which leaves the trailing "1" selected.
            Press(cbo, "00", Keys.D0, "INV-");
            Assert.Equal("INV-001", cbo.Text);
            Assert.Equal(6, cbo.SelectionStart);
            // The next key: the text now begins with the prefix.
            Press(cbo, "INV-00", Keys.D0, "INV-");
            Assert.Equal("INV-001", cbo.Text);
            Assert.Equal(6, cbo.SelectionStart);

            cbo.Text = "INV-002";
            // With the prefix, INV-002 is an exact match and index 2 is selected; "INV-9" matches
            // nothing.
            Assert.True(ComboUtils.CanAutoCompleteCombo(cbo, "INV-"));
            Assert.Equal(2, cbo.SelectedIndex);
            cbo.Text = "INV-9";
            Assert.False(ComboUtils.CanAutoCompleteCombo(cbo, "INV-"));
        }

        [Fact]
        public void AutoCompleteCheckboxSelectsTheFirstItemStartingWithTheText()
        {
            CheckedListBox list = OnForm(new CheckedListBox());
            list.Items.AddRange(new object[] { "Apple", "Banana", "Blueberry" });
            list.Text = "bl";
            // Matching ignores case, so "bl" selects Blueberry at index 2.
            ComboUtils.AutoCompleteCheckbox(list, new KeyEventArgs(Keys.L));
            Assert.Equal(2, list.SelectedIndex);
            list.Text = "ba";
            // Backspace is ignored, so the selection stays on Blueberry even though "ba" would
            // match Banana.
            ComboUtils.AutoCompleteCheckbox(list, new KeyEventArgs(Keys.Back));
            Assert.Equal(2, list.SelectedIndex);
        }
    }
}
