using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace SoltaLix.Utilities
{
    public static class ComboUtils
    {

        /// <summary>
        /// Fills the Combo Box with Data Source
        /// </summary>
        /// <param name="cmb">Combo Box Control</param>
        /// <param name="obj">Takes Dataset,DataTable,List<> as parameter</param>
        /// <param name="valFieldRequired">Takes true or false true to set ValueField</param>
        /// <param name="dispField">Sets Display Name of Combo box</param>
        /// <param name="valField">Sets Value Field of Comboxbox</param>
        public static void FillComboBox(ComboBox cmb, Object obj, bool valFieldRequired, string dispField, string valField)
        {

            //Check to Make COmbo Box Empty first
            cmb.DataSource = null;

            // The type is matched by its exact full name, so a class derived from DataSet (a typed
            // DataSet, for example) fails this test and every later one, and the box stays empty.
            // The checks are separate ifs rather than else-ifs. A null obj throws here, after the
            // binding has already been cleared.
            if (obj.GetType().ToString() == "System.Data.DataSet")
            {
                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }
                // Only the first table is bound. A DataSet with no tables throws here.
                cmb.DataSource = ((DataSet)obj).Tables[0];

            }

            //For Binding List Value
            if (obj.GetType().ToString().StartsWith("System.Collections.Generic.List"))
            {

                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }

                cmb.DataSource = obj;
            }

            //For Binding Array
            if (obj.GetType().BaseType.ToString() == "System.Array")
            {

                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }

                cmb.DataSource = obj;
            }


            //For Binding DataViewManager
            if (obj.GetType().ToString() == "System.Data.DataViewManager")
            {

                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }

                cmb.DataSource = obj;
            }

            //For Binding DataRowView
            if (obj.GetType().BaseType.ToString() == "System.Data.DataRowView")
            {

                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }

                cmb.DataSource = obj;
            }
            //For Binding DataTable
            if (obj.GetType().ToString() == "System.Data.DataTable")
            {
                cmb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    cmb.ValueMember = valField;
                }

                cmb.DataSource = obj;
            }


            // This runs even when no branch matched. It clears the first item that binding selects
            // automatically, so the box starts with nothing chosen.
            cmb.SelectedIndex = -1;


        }


        /// <summary>
        /// Function to Fill Combo box with Enum Values
        /// </summary>
        /// <param name="cmb">Comobox Control</param>
        /// <param name="enmValues">Enumeratory Type</param>
        /// <param name="valFieldRequired">True if Value Field Requird </param>
        /// <param name="dispField">Display Name</param>
        /// <param name="valField">Value Field</param>
        public static void FillComboBox(ComboBox cmb, Array enmValues, bool valFieldRequired, string dispField, string valField)
        {
            // A caller whose argument is typed as Array, such as the result of Enum.GetValues,
            // gets this overload rather than the Object one. Unlike that overload, it does not
            // clear DataSource first.
            cmb.DisplayMember = dispField;

            if (valFieldRequired == true)
            {
                cmb.ValueMember = valField;
            }
            cmb.DataSource = enmValues;
            cmb.SelectedIndex = -1;
        }


        /// <summary>
        /// Fills ListBox
        /// </summary>
        /// <param name="lb">ListBox</param>
        /// <param name="obj">Receives DataSet or List or Array or DataViewManager</param>
        /// <param name="valFieldRequired">True to set Value Field</param>
        /// <param name="dispField">Display Field Name</param>
        /// <param name="valField">Value Field Name</param>
        public static void FillListBox(ListBox lb, Object obj, bool valFieldRequired, string dispField, string valField)
        {
            // Nothing is cleared first, and there is no DataTable branch. An unmatched type leaves
            // any earlier binding in place.
            if (obj.GetType().ToString() == "System.Data.DataSet")
            {
                lb.DataSource = ((DataSet)obj).Tables[0];
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }

            if (obj.GetType().ToString().StartsWith("System.Collections.Generic.List"))
            {
                lb.DataSource = obj;
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }

            if (obj.GetType().BaseType.ToString() == "System.Array")
            {
                lb.DataSource = obj;
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }

            }

            if (obj.GetType().ToString() == "System.Data.DataViewManager")
            {
                lb.DataSource = obj;

                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }
        }


        /// <summary>
        /// Fills CheckedListBox
        /// </summary>
        /// <param name="lb">CheckListbox Object</param>
        /// <param name="obj">Takes DataSet or List or Array as Param</param>
        /// <param name="valFieldRequired">True to fill Value Field as well as Display Field</param>
        /// <param name="dispField">Specify Display Field </param>
        /// <param name="valField">Specify Value Field if valFieldRequired is true</param>
        public static void FillCheckListBox(CheckedListBox lb, Object obj, bool valFieldRequired, string dispField, string valField)
        {

            // This clears the old binding first, so an unmatched type leaves the list empty rather
            // than showing stale items.
            lb.DataSource = null;

            if (obj.GetType().ToString() == "System.Data.DataSet")
            {
                lb.DataSource = ((DataSet)obj).Tables[0];
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }

            if (obj.GetType().ToString().StartsWith("System.Collections.Generic.List"))
            {
                lb.DataSource = obj;
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }

            if (obj.GetType().BaseType.ToString() == "System.Array")
            {
                lb.DataSource = obj;
                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }

            }

            if (obj.GetType().ToString() == "System.Data.DataViewManager")
            {
                lb.DataSource = obj;

                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }


            if (obj.GetType().ToString() == "System.Data.DataTable")
            {
                lb.DataSource = obj;

                lb.DisplayMember = dispField;

                if (valFieldRequired == true)
                {
                    lb.ValueMember = valField;
                }
            }

        }


        /// <summary>
        /// Function to Auto Complete a Combo Box whose items start with a prefix
        /// </summary>
        public static void AutoCompleteCombo(ComboBox cbo, KeyEventArgs e, string prefix)
        {
            // Ignore backspace and delete

            switch (e.KeyCode)
            {
                // Editing and caret keys return early, so a deletion or a cursor move is not
                // undone by completing the text again.
                case
                      Keys.Back:
                case
                      Keys.Left:
                case
                      Keys.Up:
                case
                      Keys.Right:
                case
                      Keys.Down:
                case
                      Keys.Delete:
                case
                      Keys.Capital:
                case
                      Keys.Shift:
                    return;
                default:
                    break;
            }

            // Escape clears only non-empty text. With empty text it falls through and completes to
            // the first matching item.
            if (e.KeyCode == Keys.Escape)
            {
                if (!string.IsNullOrEmpty(cbo.Text))
                {
                    cbo.SelectedIndex = -1;
                    cbo.Text = "";
                    return;
                }

            }
            // After a first completion the box text already begins with the prefix.
            string text = cbo.Text.StartsWith(prefix) ? cbo.Text.Substring(prefix.Length) : cbo.Text;

            // find the first item in the collection that starts with the same text as the one the user is typing
            int matchindex = cbo.FindString(prefix + text);

            // if this is a valid index (and not -1)...
            if (matchindex >= 0)
            {
                // pull out the item at that index
                {
                    var item = cbo.Items[matchindex];

                    // get the text of this item, irrespective of what type it actually is
                    string ItemText = cbo.GetItemText(item);
                    // carve off whatever's past the end of what the user's typed in, giving you just the bit that's been
                    // auto-added
                    string post = ItemText.Substring(prefix.Length + text.Length);

                    cbo.Text = prefix + text + post;

                    // select from the typed bit to the end, so that when the user presses another key it's immediately gone and replaced
                    // with the text they then type. To do that, start the selection right after the cursor position; the position being the index of the first
                    // character of the auto-appended bit
                    cbo.SelectionStart = prefix.Length + text.Length;

                    // and end it after the last character of the auto-appended bit
                    cbo.SelectionLength = post.Length;
                }
            }
        }
        public static bool CanAutoCompleteCombo(ComboBox cbo, string prefix)
        {

            // The first prefix.Length characters are dropped whatever they are, so Text must
            // already begin with the prefix. Text shorter than the prefix throws.
            int matchindex = cbo.FindStringExact(prefix + cbo.Text.Substring(prefix.Length));
            // This selects the exact match, or clears the selection with -1, as a side effect of
            // the check.
            cbo.SelectedIndex = matchindex;
            if (matchindex >= 0)
            {
                return true;
            }

            return false;


        }
        /// <summary>
        /// Function to AutoComplete a Combo Box, when the source is dataview or array
        /// </summary>
        public static void AutoCompleteCombo(ComboBox cbo, KeyEventArgs e)
        {
            // Ignore backspace and delete




            switch (e.KeyCode)
            {
                case
                    Keys.Back:
                case
                    Keys.Left:
                case
                    Keys.Up:
                case
                    Keys.Right:
                case
                    Keys.Down:
                case
                    Keys.Delete:
                    return;
                default:
                    break;
            }

            if (e.KeyCode == Keys.Escape)
            {
                if (!string.IsNullOrEmpty(cbo.Text))
                {
                    cbo.SelectedIndex = -1;
                    cbo.Text = "";
                    return;
                }

            }
            // The whole typed text is the search key. FindString ignores case, but the typed
            // characters are kept as they were entered.
            string text = cbo.Text;

            // find the first item in the collection that starts with the same text as the one the user is typing
            int matchindex = cbo.FindString(text);

            // if this is a valid index (and not -1)...
            if (matchindex >= 0)
            {
                // pull out the item at that index
                {
                    var item = cbo.Items[matchindex];

                    // get the text of this item, irrespective of what type it actually is
                    string ItemText = cbo.GetItemText(item);
                    // carve off whatever's past the end of what the user's typed in, giving you just the bit that's been
                    // auto-added
                    string post = ItemText.Substring(text.Length);

                    cbo.Text = text + post;

                    // select from the typed bit to the end, so that when the user presses another key it's immediately gone and replaced
                    // with the text they then type. To do that, start the selection right after the cursor position; the position being the index of the first
                    // character of the auto-appended bit
                    cbo.SelectionStart = text.Length;

                    // and end it after the last character of the auto-appended bit
                    cbo.SelectionLength = post.Length;
                }
            }
        }

        /// <summary>
        /// If combo box has an item exactly matching to Combo Text, then "TRUE" is returned
        /// </summary>
        /// <param name="cbo">Combo whose text has to be checked </param>
        /// <returns>True or False</returns>
        public static bool CanAutoCompleteCombo(ComboBox cbo)
        {

            int matchindex = cbo.FindStringExact(cbo.Text);
            // An exact match, ignoring case, selects that item. Otherwise the selection is
            // cleared.
            cbo.SelectedIndex = matchindex;
            if (matchindex != -1)
            {
                return true;
            }

            return false;


        }
        /// <summary>
        /// Function to Auto Complete a CheckList Box, when the source is dataview or array
        /// </summary>
        public static void AutoCompleteCheckbox(CheckedListBox cbo, KeyEventArgs e)
        {
            // Ignore backspace and delete


            switch (e.KeyCode)
            {
                case
                    Keys.Back:
                case
                    Keys.Left:
                case
                    Keys.Up:
                case
                    Keys.Right:
                case
                    Keys.Down:
                case
                    Keys.Delete:
                    return;
                default:
                    break;
            }



            // Unlike the ComboBox versions, this has no Escape handling and sets no selection
            // range.
            string text = cbo.Text;

            // find the first item in the collection that starts with the same text as the one the user is typing
            int matchindex = cbo.FindString(text);

            // if this is a valid index (and not -1)...
            if (matchindex >= 0)
            {

                {
                    var item = cbo.Items[matchindex];

                    // get the text of this item, irrespective of what type it actually is
                    string ItemText = cbo.GetItemText(item);
                    // carve off whatever's past the end of what the user's typed in, giving you just the bit that's been
                    // auto-added
                    string post = ItemText.Substring(text.Length);

                    cbo.Text = text + post;



                }
            }
        }

        /// <summary>
        /// Every checked item must be a DataRowView, and ValueMember must name one of its columns.
        /// Checked IDs 3 and 7 give "3, 7". No checked items give an empty string.
        /// </summary>
        public static string GetIDStringFromChkList(CheckedListBox chk)
        {
            string strID = "";
            foreach (DataRowView rw in chk.CheckedItems)
            {

                strID = strID + rw[chk.ValueMember] + ", ";

            }
            //To Remove Extra , sign at the end of the string
            if (strID != "")
            {
                // This cuts the string at the last separator, so "3, 7, " becomes "3, 7".
                strID = strID.Remove(strID.LastIndexOf(", "));
            }
            return strID;
        }

        public static void CheckItemsInListBoxByIDs(CheckedListBox chkLst, string strIDs)
        {
            //Split Comma Seperated Values in String of ID and stores in an Array

            char[] delimiter = new char[] { ',' };
            // Input in the form "3, 7" splits into "3" and " 7". Int64.Parse accepts the leading
            // space, but an entry made only of spaces, such as in "3, , 7", throws
            // FormatException.
            string[] arrStr = strIDs.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            //Convert string array to integer array
            long[] arrIDs = Array.ConvertAll(arrStr, new Converter<string, Int64>(Int64.Parse));


            //Loop through the CheckedList Box to Check Items to be checked
            for (int i = 0; i < chkLst.Items.Count; i++)
            {
                for (int j = 0; j < arrIDs.Length; j++)
                {
                    //Compare the item's ID with the passed ID as long values

                    if (Convert.ToInt64(((System.Data.DataRowView)(chkLst.Items[i]))[chkLst.ValueMember]) == arrIDs[j])
                    {
                        // Items are only ever checked here, never unchecked, so earlier checks
                        // remain. The break stops the inner loop at the first matching ID.
                        chkLst.SetItemChecked(i, true);
                        break;
                    }

                }

            }
        }

        /// <summary>
        /// Check or Uncheck all items in a checklistbox based on ChkStatus value
        /// </summary>
        /// <param name="chkLst">Check box List Whose items are to be checked</param>
        /// <param name="ChkStatus">True to Check all Items in the List False to Uncheck all items in the Lst</param>
        public static void CheckAllItems(CheckedListBox chkLst, bool ChkStatus)
        {

            for (int i = 0; i < chkLst.Items.Count; i++)
            {
                chkLst.SetItemChecked(i, ChkStatus);
            }
        }
    }
}
