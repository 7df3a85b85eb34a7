/*
 * Builds a borderless customer-entry screen and passes its styling, rights, list filling,
 * edit-mode switching and required-field checks to the utility library. The constructor only
 * creates controls under the names the library looks up, and wires the events. Layout and rights
 * are applied later, in the Load handler, once every control is in place. Clicks then move the
 * screen between browse and edit mode. Cancel empties the inputs in pnlMain before leaving edit
 * mode, and each repaint redraws the frames around required fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FentaNia.CollapsiblePanel;
using SoltaLix.Utilities;

namespace Example
{
    /// <summary>
    /// One data-entry screen wired to the library the way a program's screens use it.
    /// </summary>
    public class CustomerForm : Form
    {
        // Hex rights code: create, modify, delete, print/search.
        private const string RightsCode = "F";
        /// <summary>
        /// Decoded once for the whole type; "F" sets every bit of the code, so this screen holds
        /// all four rights.
        /// </summary>
        private static readonly bool[] Rights = UserRightsMgmt.UserRights(RightsCode);

        /// <summary>
        /// Starts 60 high so btnSearch at y 28 fits below the header strip; collapsing shrinks the
        /// panel to that strip.
        /// </summary>
        private readonly CollapsiblePanel pnlSearch = new CollapsiblePanel { Name = "pnlSearch", Height = 60 };
        private readonly Panel pnlMain = new Panel { Name = "pnlMain" };
        private readonly ComboBox cboCity = new ComboBox { Name = "cboCity", Location = new Point(130, 80), Width = 200 };
        private readonly TextBox txtAmount = new TextBox { Name = "txtAmount", Location = new Point(130, 120), Width = 200 };

        public CustomerForm()
        {
            // The library draws the title bar and frame itself.
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(800, 500);
            Controls.Add(new PictureBox { Name = "imgIcon", Size = new Size(30, 30) });
            Controls.Add(new PictureBox { Name = "imgTitle", Height = 30 });
            Controls.Add(new PictureBox { Name = "imgClose", Size = new Size(20, 20) });
            Controls.Add(new PictureBox { Name = "imgMin", Size = new Size(20, 20) });
            Controls.Add(new Label { Name = "lblFormCaption", Left = 40 });
            pnlSearch.Controls.Add(new Button { Name = "btnSearch", Text = "Search", Location = new Point(10, 28) });
            Controls.Add(pnlSearch);
            pnlMain.Controls.Add(new Label { Text = "Name", Location = new Point(20, 42) });
            // Tag "!" marks the field as required, so SetMandatoryFields frames it while it is
            // empty.
            pnlMain.Controls.Add(new TextBox { Name = "txtName", Tag = "!", Location = new Point(130, 40), Width = 200 });
            pnlMain.Controls.Add(new Label { Text = "City", Location = new Point(20, 82) });
            pnlMain.Controls.Add(cboCity);
            pnlMain.Controls.Add(new Label { Text = "Amount", Location = new Point(20, 122) });
            pnlMain.Controls.Add(txtAmount);
            Button btnSave = new Button { Name = "btnSave" };
            Button btnCancel = new Button { Name = "btnCancel" };
            pnlMain.Controls.AddRange(new Control[] { btnSave, btnCancel });
            // The bottom-row buttons go before pnlMain, so they stay in front of it where it reaches under them.
            Button btnAddNew = new Button { Name = "btnAddNew" };
            Button btnExit = new Button { Name = "btnExit" };
            Controls.AddRange(new Control[] { btnAddNew, new Button { Name = "btnPrint" }, btnExit });
            Controls.Add(pnlMain);

            Load += (s, e) =>
            {
                // Runs at Load rather than in the constructor, so the controls added above exist
                // and the 800x500 size set earlier is what the layout is computed from.
                FormBgSettings.SetBg(this, "Customers", RightsCode);
                DataTable cities = new DataTable();
                cities.Columns.Add("Name");
                cities.Columns.Add("ID", typeof(int));
                cities.Rows.Add("Pune", 1);
                cities.Rows.Add("Delhi", 2);
                // Binds the table with Name shown and ID as the value; as the binding tests show,
                // the combo then starts with no city selected.
                ComboUtils.FillComboBox(cboCity, cities, true, "Name", "ID");
            };
            btnAddNew.Click += (s, e) => FormNavigation.EnableEditing(this, true, Rights);
            btnSave.Click += (s, e) => FormNavigation.EnableEditing(this, false, Rights);
            btnCancel.Click += (s, e) =>
            {
                // Clearing comes before leaving edit mode, and each input in pnlMain is reset
                // according to its tag.
                FormNavigation.ClearControls(pnlMain.Controls);
                FormNavigation.EnableEditing(this, false, Rights);
            };
            txtAmount.KeyPress += (s, e) => NumChecking.HandleKeyPressForFloatDecimal(txtAmount, e, txtAmount.Text, 2);
            Paint += (s, e) => FormBgSettings.SetMandatoryFields(this, e);
            btnExit.Click += (s, e) => Close();
        }

        [STAThread]
        private static void Main()
        {
            Application.Run(new CustomerForm());
        }
    }
}
