/*
 * Switches a data-entry form between browsing and editing by walking the form's top-level controls
 * and enabling, disabling, hiding or re-imaging those whose names match a fixed set, compared
 * case-insensitively. EnableEditing handles the form-level buttons itself and passes the search
 * panel and main panel to EnableControlsInPanel and EnableDisableSaveButton, which look only at
 * direct Button children. A caller-supplied bool array of rights gates the add-new, save and
 * search buttons, so it needs at least four entries whenever a search button exists. ClearControls
 * resets input controls to their defaults, recursing into group boxes and tab pages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FentaNia.CollapsiblePanel;

namespace SoltaLix.Utilities
{
    public class FormNavigation
    {
        /// <summary>
        /// Editing and browsing are opposite states. When IsEnable is true, the main panel with
        /// save and cancel comes alive, while search, add-new and print go dark and exit is hidden;
        /// false reverses each of these. Only direct children of the form are matched, so a button
        /// nested in another container is not touched here.
        /// </summary>
        public static void EnableEditing(Form objForm, bool IsEnable, bool[] ButtonUserRights)
        {
            foreach (Control c in objForm.Controls)
            {
                // Names are compared after ToUpper, so pnlSearch, PNLSEARCH and PnlSearch all
                // match.
                if (c.Name.ToUpper() == "PNLSEARCH")
                {
                    // A control with this name must be a CollapsiblePanel or the cast throws
                    // InvalidCastException. The panel is folded on entering edit mode but left as
                    // it is when editing ends.
                    if ((IsEnable) && (((CollapsiblePanel)c).Collapse == false))
                    {
                        ((CollapsiblePanel)c).Collapse = true;
                    }
                    c.Enabled = !IsEnable;
                    EnableControlsInPanel(c, IsEnable, ButtonUserRights);
                }
                else if (c.Name.ToUpper() == "PNLMAIN")
                {
                    c.Enabled = (IsEnable);
                    EnableDisableSaveButton(c, IsEnable, ButtonUserRights);
                }
                else if (c.Name.ToUpper() == "BTNADDNEW")
                {
                    // Without index 0 the button stays disabled with add_new_d in both modes. With
                    // it, IsEnable true gives disabled with add_new_d, and false gives enabled
                    // with add_new.
                    if (ButtonUserRights[0]) //Create rights
                    {
                        c.Enabled = !IsEnable;
                        if (IsEnable)
                        {
                            c.BackgroundImage = ImageResource.add_new_d;
                        }
                        else
                        {
                            c.BackgroundImage = ImageResource.add_new;
                        }
                    }
                    else //Remove Create Rights
                    {
                        c.Enabled = false;
                        c.BackgroundImage = ImageResource.add_new_d;
                    }
                }
                else if (c.Name.ToUpper() == "BTNPRINT")
                {
                    c.Enabled = !IsEnable;
                    if (IsEnable)
                    {
                        c.BackgroundImage = ImageResource.btn_preview_d;
                    }
                    else
                    {
                        c.BackgroundImage = ImageResource.btn_preview;
                    }
                }
                else if (c.Name.ToUpper() == "BTNEXIT")
                {
                    c.Visible = !IsEnable;
                }
            }
        }
        /// <summary>
        /// Same as the overload above except for print, which also needs SelectedIDVal above zero
        /// before it follows the mode.
        /// </summary>
        public static void EnableEditing(Form objForm, bool IsEnable, bool[] ButtonUserRights, long SelectedIDVal)
        {
            foreach (Control c in objForm.Controls)
            {
                if (c.Name.ToUpper() == "PNLSEARCH")
                {
                    if ((IsEnable) && (((CollapsiblePanel)c).Collapse == false))
                    {
                        ((CollapsiblePanel)c).Collapse = true;
                    }
                    c.Enabled = !IsEnable;
                    EnableControlsInPanel(c, IsEnable, ButtonUserRights);
                }
                else if (c.Name.ToUpper() == "PNLMAIN")
                {
                    c.Enabled = (IsEnable);
                    EnableDisableSaveButton(c, IsEnable, ButtonUserRights);
                }
                else if (c.Name.ToUpper() == "BTNADDNEW")
                {
                    if (ButtonUserRights[0]) //Create rights
                    {
                        c.Enabled = !IsEnable;
                        if (IsEnable)
                        {
                            c.BackgroundImage = ImageResource.add_new_d;
                        }
                        else
                        {
                            c.BackgroundImage = ImageResource.add_new;
                        }
                    }
                    else //Remove Create Rights
                    {
                        c.Enabled = false;
                        c.BackgroundImage = ImageResource.add_new_d;
                    }
                }
                else if (c.Name.ToUpper() == "BTNPRINT")
                {
                    // Example: IsEnable false with SelectedIDVal 0 still leaves print disabled
                    // with btn_preview_d; with SelectedIDVal 42 it is enabled with btn_preview.
                    if (SelectedIDVal > 0)
                    {
                        c.Enabled = !IsEnable;
                        if (IsEnable)
                        {
                            c.BackgroundImage = ImageResource.btn_preview_d;
                        }
                        else
                        {
                            c.BackgroundImage = ImageResource.btn_preview;
                        }
                    }
                    else
                    {
                        c.Enabled = false;
                        c.BackgroundImage = ImageResource.btn_preview_d;
                    }
                    
                }
                else if (c.Name.ToUpper() == "BTNEXIT")
                {
                    c.Visible = !IsEnable;
                }
            }
        }

        /// <summary>
        /// Only a search button among the panel's direct Button children is changed, and its state
        /// follows !IsEnable only when index 3 of the rights is true; the array is read only if
        /// such a button exists.
        /// </summary>
        public static void EnableControlsInPanel(Control ctl, bool IsEnable, bool[] ButtonUserRights)
        {
            foreach (Control c in ctl.Controls)
            {
                if (c is Button)
                {
                    if (c.Name.ToUpper() == "BTNSEARCH")
                    {
                        if (ButtonUserRights[3]) //Search Rights
                        {
                            c.Enabled = !IsEnable;
                        }
                        else
                        {
                            c.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save and cancel inside the main panel follow IsEnable, the opposite of the search side.
        /// </summary>
        private static void EnableDisableSaveButton(Control pnl, bool IsEnable, bool[] ButtonUserRights)
        {
            foreach (Control c in pnl.Controls)
            {
                if (c is Button)
                {
                    if (c.Name.ToUpper() == "BTNSAVE")
                    {
                        // Either index 0 or index 1 is enough; with neither, save stays disabled
                        // with save_d even in edit mode.
                        if ((ButtonUserRights[0]) || (ButtonUserRights[1])) //Create or modify rights
                        {
                            c.Enabled = (IsEnable);
                            if (IsEnable)
                            {
                                c.BackgroundImage = ImageResource.save_a;
                            }
                            else
                            {
                                c.BackgroundImage = ImageResource.save_d;
                            }
                        }
                        else
                        {
                            c.Enabled = (false);
                            c.BackgroundImage = ImageResource.save_d;
                        }
                    }
                    else if (c.Name.ToUpper() == "BTNCANCEL")
                    {
                        // Cancel has no rights check, so in edit mode it is enabled for every
                        // user.
                        c.Enabled = (IsEnable);
                    }
                }
            }
        }

        /// <summary>
        /// Matches by exact runtime type, via the type-name string or typeof equality, so
        /// subclasses such as a derived TextBox are skipped. Only GroupBox and TabControl
        /// containers are descended into.
        /// </summary>
        public static void ClearControls(Control.ControlCollection ctl)
        {
            foreach (Control c in ctl)
            {
                if (c.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    c.Text = "";
                }
                else if (c.GetType().ToString() == "System.Windows.Forms.ComboBox")
                {
                    // Convert.ToString turns a null Tag into an empty string, so untagged combos
                    // are blanked. Any Tag containing the digit 0, such as "0" or "10", selects
                    // the first item instead, which needs the list to hold at least one item.
                    if (!Convert.ToString(c.Tag).Contains("0"))
                    {
                        ((ComboBox)c).SelectedIndex = -1;
                        c.Text = "";
                    }
                    else
                    {
                        ((ComboBox)c).SelectedIndex = 0;
                    }
                }
                else if (c.GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    // Only a Tag of exactly "C" leaves the box checked after clearing; every other
                    // Tag, including null, unchecks it.
                    if (Convert.ToString(c.Tag) != "C")
                    {
                        ((CheckBox)c).Checked = false;
                    }
                    else
                    {
                        ((CheckBox)c).Checked = true;
                    }
                }
                else if (c.GetType().ToString() == "System.Windows.Forms.RadioButton")
                {
                    ((RadioButton)c).Checked = false;
                }
                else if (c.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                {
                    ((DateTimePicker)c).Value = DateTime.Today;
                    // Pickers are first reset to today at midnight; one whose CustomFormat is
                    // exactly "hh':'mm tt" shows hours and minutes, so it gets the current clock
                    // time instead.
                    if (((DateTimePicker)c).CustomFormat == "hh':'mm tt")
                    {
                        ((DateTimePicker)c).Value = DateTime.Now;
                    }

                   
                }
                else if (c.GetType() == typeof(CheckedListBox))
                {
                    var clsbx = (CheckedListBox)c;
                    // Items stay in the list; only their check state is reset.
                    for (int i = 0; i < clsbx.Items.Count; i++)
                    {
                        clsbx.SetItemCheckState(i, CheckState.Unchecked);
                    }
                }
                else if (c.GetType() == typeof(GroupBox))
                {
                    ClearControls(c.Controls);
                }
                else if (c.GetType() == typeof(TabControl))
                {
                    // Every page is cleared, including pages not currently shown.
                    foreach (TabPage tabPage in ((TabControl)c).TabPages)
                    {
                        ClearControls(tabPage.Controls);
                    }
                }
            }
        }
    }
}
