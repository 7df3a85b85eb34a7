/*
 * Gives data-entry forms a shared look: colours, fonts chosen by a language number, title-bar and
 * border images placed at computed positions, sized image buttons, and button Enabled states taken
 * from four stored user rights. SetBg walks the form's top-level controls in three passes, because
 * the side borders need heights measured in the first pass and the panels need the title-bar
 * height. It hands Panels, GroupBoxes and TabPages to SetControlsInPanel, which recurses through
 * nested containers so the whole tree is styled. The rights live in the static ButtonUserRights
 * array: the overloads that take UserModuleRight fill it and clear ToReset so the styling pass
 * that follows keeps them, while a plain SetBg call first restores all four to true.
 * SetMandatoryFields is a separate pass that outlines mandatory text and combo boxes in red while
 * they are empty and paints over the outline once they hold a value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SoltaLix.Utilities
{
    /// <summary>
    /// Static helper that styles every data-entry form the same way. It keeps the user's button
    /// rights in a static field, so a rights-aware call hands them to the styling call it makes.
    /// </summary>
    public static class FormBgSettings
    {
        /// <summary>
        /// Passes language number 1, which reaches the English Calibri branches because only 0, 2
        /// and 3 have fonts of their own.
        /// </summary>
        public static void SetBg(Form objForm, string strCaption)
        {
            SetBg(objForm, strCaption, 1);
        }
        /// <summary>
        /// Main styling pass. LangID picks fonts: 0 Shruti, 2 Mangal, 3 Vrinda, and any other value
        /// Calibri. The three loops over objForm.Controls run in this order because later loops
        /// read sizes that earlier ones record: icon and title sizes come from the first loop and
        /// are used for the borders in the second and the panels in the third.
        /// </summary>
        public static void SetBg(Form objForm, string strCaption, byte LangID)
        {
            // ToReset is false only right after an overload with UserModuleRight has loaded
            // rights; in every other call, rights left over from an earlier form are set back to
            // all true before any button reads them.
            if (ToReset)
            {
                ResetButtonStatus();
            }
            // Set back to true at once, so loaded rights serve this one call only and the next
            // plain SetBg call clears them. Until then the values stay in the array, so a direct
            // SetControlsInPanel call made in between still uses them.
            ToReset = true;

            // Filled in by the first loop and read by the later loops; each stays 0 when its
            // picture box is missing, and the dependent controls are then placed as if that image
            // had no size.
            int formTitleWidth = 0;
            int formTitleHeight = 0;
            int titleBarHeight = 0;
            int pnlSearchWidth = 0;

            objForm.BackColor = Color.FromArgb(230, 235, 238);
            objForm.Text = strCaption;
            objForm.Icon = ImageResource.FormIcon;

            //Set controls in Top Rigth corner
            foreach (Control ctl in objForm.Controls)
            {
                if (ctl is PictureBox)
                {
                    // Placement depends on collection order: imgTitle reads formTitleWidth, so
                    // imgIcon must come earlier in objForm.Controls, or the title strip starts at
                    // x = 0 and spans the whole form width.
                    if (ctl.Name == "imgIcon")
                    {
                        ctl.Left = 0;
                        ctl.Top = 0;
                        formTitleWidth = ctl.Width;
                        formTitleHeight = ctl.Height;

                        ctl.BringToFront();
                        ((PictureBox)ctl).Image = ImageResource.Icon;
                    }
                    else if (ctl.Name == "imgTitle")
                    {
                        ctl.Left = formTitleWidth;
                        ctl.Top = 0;
                        // The title strip fills the width to the right of the icon; a form 800
                        // wide with a 40 px icon gives left 40 and width 760.
                        ctl.Width = objForm.Width - formTitleWidth;
                        titleBarHeight = ctl.Height;
                        ctl.BackgroundImage = ImageResource.TitleBar;
                    }
                    else if (ctl.Name == "imgClose")
                    {
                        ctl.Top = 0;
                        // The close box sits 2 px from the right edge: a form width of 800 and a
                        // box width of 20 give left 778.
                        ctl.Left = objForm.Width - ctl.Width - 2;
                        ctl.BackgroundImage = ImageResource.ico_window_close;
                    }
                    else if (ctl.Name == "imgMin")
                    {
                        ctl.Top = 0;
                        // The minimise box sits one box width further left: 800 - 2 * 20 - 2 =
                        // 758. It lines up beside the close box only when both boxes have the same
                        // width.
                        ctl.Left = objForm.Width - 2 * ctl.Width - 2;
                        ctl.BringToFront();
                        ctl.BackgroundImage = ImageResource.ico_window_minimize;
                    }
                }
                else if (ctl is TextBox)
                {
                    ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    // Convert.ToString turns a null Tag into an empty string, so untagged text
                    // boxes are forced to upper case; a Tag containing "*" keeps the case the user
                    // types.
                    if (!Convert.ToString(ctl.Tag).Contains("*"))
                    {
                        ((TextBox)ctl).CharacterCasing = CharacterCasing.Upper;
                    }
                }
                else if (ctl is Label)
                {
                    if (ctl.Name == "lblFormCaption")
                    {
                        ctl.Top = 4;
                        ctl.AutoSize = true;
                        ctl.Text = strCaption;

                        // This width is measured while AutoSize is on and the label still has its
                        // earlier font, before the language font is set below; the non-English
                        // branches then fix the size at that width plus 20 and a height of 16.
                        int txtWidth = ctl.Width;

                        if (LangID == 0) //Bengali
                        {
                            ctl.AutoSize = false;
                            ctl.Width = txtWidth + 20;
                            ctl.Height = 16;
                            ctl.Font = new Font("Shruti", 9, FontStyle.Bold);
                            ctl.Height = 16;
                        }
                        else if (LangID == 2)// Hindi
                        {
                            ctl.AutoSize = false;
                            ctl.Width = txtWidth + 20;
                            ctl.Height = 16;
                            ctl.Font = new Font("Mangal", 9, FontStyle.Bold);
                            ctl.Height = 16;
                        }
                        else if (LangID == 3)// Hindi
                        {
                            ctl.AutoSize = false;
                            ctl.Width = txtWidth + 20;
                            ctl.Height = 16;
                            ctl.Font = new Font("Vrinda", 9, FontStyle.Bold);
                            ctl.Height = 16;
                        }

                        else//English
                        {
                            // English leaves AutoSize on, so the caption resizes itself to the new
                            // font.
                            ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                        }
                    }
                }
                else if (ctl is Button)
                {

                    ctl.BackgroundImageLayout = ImageLayout.Stretch;

                    // A Tag of exactly "*" marks a text button drawn on the blank background image
                    // with white text in the language font; every other button has its text
                    // cleared, so its background image alone shows what it does.
                    if (Convert.ToString(ctl.Tag) == "*")
                    {
                        ctl.BackgroundImage = ImageResource.btn_blank;
                        if (LangID == 0)//Bengali
                        {
                            ctl.Font = new Font("Shruti", 10, FontStyle.Bold);
                        }
                        else if (LangID == 2)
                        {
                            ctl.Font = new Font("Mangal", 10, FontStyle.Bold);//Hindi
                        }
                        else if (LangID == 3)
                        {
                            ctl.Font = new Font("Vrinda", 10, FontStyle.Bold);//Hindi
                        }
                        else//English
                        {
                            ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                        }
                        ctl.ForeColor = Color.White;
                    }
                    else
                    {
                        ctl.Text = "";
                    }

                    ((Button)ctl).FlatStyle = FlatStyle.Flat;
                    ((Button)ctl).FlatAppearance.BorderSize = 0;

                    // Bottom-row buttons on the form itself: top = form height - 26 - 12, so a 600
                    // px form puts them at 562.
                    if (ctl.Name.ToUpper() == "BTNADDNEW")
                    {
                        ctl.Width = 95;
                        ctl.Height = 26;
                        ctl.Left = 20;
                        ctl.Top = objForm.Height - ctl.Height - 12;
                        ctl.BackgroundImage = ImageResource.add_new;
                        // Index 0 of ButtonUserRights is the add-new right; index 1 (edit), 2
                        // (delete) and 3 (print and view) are read below and in
                        // SetControlsInPanel.
                        ctl.Enabled = ButtonUserRights[0];
                    }
                    else if (ctl.Name.ToUpper() == "BTNEXIT")
                    {
                        ctl.Width = 95;
                        ctl.Height = 26;
                        // Exit is right-aligned with a 19 px margin: 800 - 95 - 19 = 686. No right
                        // is read for it, so its Enabled state is left as it was.
                        ctl.Left = objForm.Width - ctl.Width - 19;
                        ctl.Top = objForm.Height - ctl.Height - 12;
                        ctl.BackgroundImage = ImageResource.btn_exit;
                    }
                    else if (ctl.Name.ToUpper() == "BTNPRINT")
                    {
                        ctl.Width = 95;
                        ctl.Height = 26;
                        ctl.Left = 120;
                        ctl.Top = objForm.Height - ctl.Height - 12;
                        ctl.BackgroundImage = ImageResource.btn_preview;
                        ctl.Enabled = ButtonUserRights[3];
                    }
                    else if (ctl.Name.ToUpper() == "BTNDELETE")
                    {
                        // Delete at form level gets only its size, image and right; its position
                        // stays where the form put it.
                        ctl.Width = 77;
                        ctl.Height = 26;
                        ctl.BackgroundImage = ImageResource.btn_Delete;
                        ctl.Enabled = ButtonUserRights[2];
                    }

                }
                else if (ctl is GroupBox)
                {
                    if (LangID == 0)//Bengali
                    {
                        ctl.Font = new Font("Shruti", 10, FontStyle.Bold);
                    }
                    else if (LangID == 2)
                    {
                        ctl.Font = new Font("Mangal", 10, FontStyle.Bold);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        ctl.Font = new Font("Vrinda", 10, FontStyle.Bold);//Hindi
                    }
                    else//English
                    {
                        ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                    // The caption is upper-cased after the font is set, and the group's children
                    // are then styled with the same language.
                    ctl.Text = ctl.Text.ToUpper();
                    ctl.ForeColor = Color.FromArgb(0, 0, 0);
                    SetControlsInPanel(ctl, LangID);
                }
                else if (ctl is MenuStrip)
                {
                    if (LangID == 0)//Bengali
                    {
                        ctl.Font = new Font("Shruti", 10, FontStyle.Bold);
                    }
                    else if (LangID == 2)
                    {
                        ctl.Font = new Font("Mangal", 10, FontStyle.Bold);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        ctl.Font = new Font("Vrinda", 10, FontStyle.Bold);//Hindi
                    }
                    else//English
                    {
                        ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                }
                else if (ctl is DataGridView)
                {
                    // Only columns present at this moment get the font; columns added after SetBg
                    // keep the grid's default cell style.
                    int colCnt = ((DataGridView)ctl).ColumnCount;
                    for (int di = 0; di < colCnt; di++)
                    {
                        ((DataGridView)ctl).Columns[di].DefaultCellStyle.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                }
            }

            //Set controls fromTop and Left edges
            foreach (Control ctl in objForm.Controls)
            {
                // Second loop: side and bottom borders need titleBarHeight and formTitleHeight,
                // which are only complete after the first loop has seen every control.
                if (ctl is PictureBox)
                {
                    if (ctl.Name == "imgLeftLine")
                    {
                        ctl.Left = 0;
                        // Example: a 600 px form, a 40 px tall icon and a 30 px title bar give a
                        // line that starts at y 30 and is 555 tall. The top follows the title bar
                        // while the height follows the icon height.
                        ctl.Height = objForm.Height - formTitleHeight - 5;
                        ctl.Top = titleBarHeight;
                        ctl.BackgroundImage = ImageResource.LeftLine;
                    }
                    else if (ctl.Name == "imgBottomLeftCorner")
                    {
                        ctl.Left = 0;
                        ctl.Top = objForm.Height - ctl.Height;
                        ctl.BackgroundImage = ImageResource.BottomLeftCorner;
                    }
                    else if (ctl.Name == "imgRightLine")
                    {
                        ctl.Top = titleBarHeight;
                        ctl.Height = objForm.Height - formTitleHeight - 5;
                        ctl.Left = objForm.Width - ctl.Width;
                        ctl.BackgroundImage = ImageResource.RightLine;
                    }
                    else if (ctl.Name == "imgBottomRightCorner")
                    {
                        ctl.Top = objForm.Height - ctl.Height;
                        ctl.Left = objForm.Width - ctl.Width;
                        ctl.BackgroundImage = ImageResource.BottomRightCorner;
                    }
                    else if (ctl.Name == "imgBottomLine")
                    {
                        ctl.Top = objForm.Height - ctl.Height;
                        ctl.Left = 5;
                        // The bottom line spans the form width less 5 px at each end, leaving the
                        // ends to the two corner images.
                        ctl.Width = objForm.Width - 10;
                        ctl.BackgroundImage = ImageResource.BottomLine;
                    }
                }

                // Tab pages are styled one at a time through SetControlsInPanel with the same
                // language; controls on the TabControl that are not TabPages are skipped.
                if (ctl is System.Windows.Forms.TabControl)
                {
                    ctl.BackColor = Color.FromArgb(240, 240, 240);
                    foreach (Control _ctl in ctl.Controls)
                    {
                        if (_ctl is System.Windows.Forms.TabPage)
                        {
                            _ctl.BackColor = Color.FromArgb(240, 240, 240);
                            SetControlsInPanel(_ctl, LangID);
                        }
                    }
                }
            }


            // Third loop: panels go below the title bar, so this loop runs after titleBarHeight
            // has been recorded.
            foreach (Control ctl in objForm.Controls)
            {
                if (ctl is Panel)
                {
                    if (ctl.Name.ToUpper() == "PNLSEARCH")
                    {
                        // The search panel sits 13 px below the title bar with a 10 px margin on
                        // each side: a form width of 800 gives width 780 at left 10.
                        ctl.Top = titleBarHeight + 13;
                        ctl.BackColor = Color.FromArgb(176, 199, 213);
                        ctl.Width = objForm.Width - 20;
                        // Stored so that PNLMAIN can take the same width.
                        pnlSearchWidth = ctl.Width;
                        ctl.Left = 10;
                    }
                    else if (ctl.Name.ToUpper() == "PNLMAIN")
                    {
                        // The fallback applies when the form has no search panel. It uses the
                        // same 10 px side margins.
                        if (pnlSearchWidth == 0)
                        {
                            pnlSearchWidth = objForm.Width - 20;
                        }

                        ctl.Left = 10;
                        // Both ways of getting this width give form width - 20, so the order of
                        // the two panels in Controls does not change the result.
                        ctl.Width = pnlSearchWidth;
                        // The height leaves 50 px beyond the title bar: a 600 px form with a 30 px
                        // title bar gives 520.
                        ctl.Height = objForm.Height - titleBarHeight - 50;

                        ((Panel)ctl).BorderStyle = BorderStyle.FixedSingle;
                        // Top = title bar + 13 (the search panel's own offset) + 24 + 5; with a 30
                        // px title bar that is 72, a fixed distance below the search panel's top
                        // whatever that panel's real height is.
                        ctl.Top = titleBarHeight + 13 + 24 + 5;
                    }
                    // Every top-level Panel, named or not, has its children styled.
                    SetControlsInPanel(ctl, LangID);
                }

                else if (ctl is FentaNia.CollapsiblePanel.CollapsiblePanel)
                {
                    // A collapsible search panel gets the same position, width and colour as a
                    // plain one, but its children are not passed to SetControlsInPanel here.
                    if (ctl.Name.ToUpper() == "PNLSEARCH")
                    {
                        ctl.Top = titleBarHeight + 13;
                        ctl.BackColor = Color.FromArgb(176, 199, 213);
                        ctl.Width = objForm.Width - 20;
                        pnlSearchWidth = ctl.Width;
                        ctl.Left = 10;
                    }
                }
            }

        }
        public static void SetControlsInPanel(Control ctl)
        {
            // Passes language number 1, so the English font branches apply.
            SetControlsInPanel(ctl, 1);
        }
        /// <summary>
        /// Styles the direct children of ctl and recurses into nested Panels, GroupBoxes and
        /// TabControl pages, so one call covers a whole container tree. Button positions here are
        /// relative to the parent container ctl, not the form. Button Enabled states read
        /// ButtonUserRights as SetBg last left them.
        /// </summary>
        public static void SetControlsInPanel(Control ctl, byte LangID)
        {
            foreach (Control _ctl in ctl.Controls)
            {
                if (_ctl is Button)
                {
                    _ctl.BackgroundImageLayout = ImageLayout.Stretch;
                    if (Convert.ToString(_ctl.Tag) == "*")
                    {
                        _ctl.BackgroundImage = ImageResource.btn_blank;
                        if (LangID == 0)//Bengali
                        {
                            _ctl.Font = new Font("Shruti", 10, FontStyle.Regular);
                        }
                        else if (LangID == 2)
                        {
                            _ctl.Font = new Font("Mangal", 10, FontStyle.Regular);//Hindi
                        }
                        else if (LangID == 3)
                        {
                            _ctl.Font = new Font("Vrinda", 10, FontStyle.Regular);//Hindi
                        }
                        else//English
                        {
                            _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                        }
                        _ctl.ForeColor = Color.White;
                    }
                    else
                    {
                        _ctl.Text = "";
                    }
                    ((Button)_ctl).FlatStyle = FlatStyle.Flat;
                    ((Button)_ctl).FlatAppearance.BorderSize = 0;

                    // Branch order matters: BTNADDNEW and BTNADDTOLIST are tested before the
                    // BTNADD prefix branch, which would otherwise take them, and exact names are
                    // tested before the BTNPOP prefix.
                    if (_ctl.Name.ToUpper() == "BTNADDNEW")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        // Placed two button slots from the parent's right edge: a parent width of
                        // 780 gives 780 - 2 * (95 + 10) = 570. Only the left edge is set; the top
                        // stays as it was.
                        _ctl.Left = ctl.Width - 2 * (_ctl.Width + 10);
                        _ctl.BackgroundImage = ImageResource.add_new;
                        _ctl.Enabled = ButtonUserRights[0];
                    }
                    else if (_ctl.Name.ToUpper() == "BTNVIEW")
                    {
                        _ctl.Width = 67;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.view_a;
                        _ctl.Enabled = ButtonUserRights[3];
                    }
                    else if (_ctl.Name.ToUpper() == "BTNEDIT")
                    {
                        _ctl.Width = 67;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.edit_a;
                        _ctl.Enabled = ButtonUserRights[1];
                    }
                    else if (_ctl.Name.ToUpper() == "BTNSAVE")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        // Save and Cancel sit 5 px above the parent's bottom edge: a 520 px panel
                        // gives top 489. With width 780, Save's left is 780 - 190 - 15 = 575 and
                        // Cancel's is 780 - 95 - 10 = 675, which leaves 5 px between them.
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.Left = ctl.Width - 2 * (_ctl.Width) - 15;
                        _ctl.BackgroundImage = ImageResource.save_a;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNCANCEL")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.Left = ctl.Width - _ctl.Width - 10;
                        _ctl.BackgroundImage = ImageResource.cancel_a;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNSEARCH")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_Search;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNLOADMORE")
                    {
                        _ctl.Width = 101;
                        _ctl.Height = 26;
                        // Load-more sits at the bottom, right-aligned 30 px from the edge: 780 -
                        // 101 - 30 = 649.
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.btnLoadMore;
                        _ctl.Left = ctl.Width - _ctl.Width - 30;
                    }
                    else if (_ctl.Name.ToUpper().StartsWith("BTNPOP"))
                    {
                        // Every name starting with BTNPOP becomes a small 19 px square image
                        // button.
                        _ctl.Width = 19;
                        _ctl.Height = 19;
                        _ctl.BackgroundImage = ImageResource.form_a;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNADDTOLIST")
                    {
                        // This exact name must stay above the BTNADD prefix branch below.
                        _ctl.Width = 50;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_AddToList;
                    }
                    else if (_ctl.Name.ToUpper().StartsWith("BTNADD"))
                    {
                        // Catches every remaining name that starts with BTNADD and makes it a
                        // narrow 23 px button.
                        _ctl.Width = 23;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_AddList;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNCOPY")
                    {
                        _ctl.Width = 50;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_copy;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNLOGIN")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        // Login and change-password get only a bottom-aligned top; their left edge
                        // stays as it was.
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.Login;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNCHANGEPASS")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.btn_ChgPwd;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNAPPROVE")
                    {
                        _ctl.Width = 76;
                        _ctl.Height = 26;
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.btn_Approve;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNREJECT")
                    {
                        _ctl.Width = 76;
                        _ctl.Height = 26;
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.btn_Reject;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNGENERATE")
                    {
                        _ctl.Width = 67;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_Generate;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNPKTERR")
                    {
                        _ctl.Width = 96;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_PacketError;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNPENDINGORDER")
                    {
                        _ctl.Width = 105;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_PendingOrder;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNPACKETSUMMARY")
                    {
                        _ctl.Width = 77;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_summary;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNDELETE")
                    {
                        _ctl.Width = 77;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_Delete;
                        _ctl.Enabled = ButtonUserRights[2];
                    }
                    else if (_ctl.Name.ToUpper() == "BTNPRINT")
                    {
                        // Print inside a container is 77 px wide with a print image, unlike the 95
                        // px preview button SetBg puts on the form, but both read right 3.
                        _ctl.Width = 77;
                        _ctl.Height = 26;
                        _ctl.Top = ctl.Height - _ctl.Height - 5;
                        _ctl.BackgroundImage = ImageResource.btn_Print;
                        _ctl.Enabled = ButtonUserRights[3];
                    }
                    else if (_ctl.Name.ToUpper() == "BTNSENDMAIL")
                    {
                        _ctl.Width = 95;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_Email;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNSPLIT")
                    {
                        _ctl.Width = 50;
                        _ctl.Height = 26;
                        _ctl.BackgroundImage = ImageResource.btn_Split;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNSHOWPENDINGQTY")
                    {
                        _ctl.Width = 25;
                        _ctl.Height = 25;
                        _ctl.BackgroundImage = ImageResource.btn_PendingQty;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNLOADUNCLOSED")
                    {
                        _ctl.Width = 110;
                        _ctl.Height = 25;
                        _ctl.BackgroundImage = ImageResource.btn_LoadUnclosed;
                    }
                    else if (_ctl.Name.ToUpper() == "BTNCALCULATE")
                    {
                        _ctl.Width = 110;
                        _ctl.Height = 25;
                        // It shows text only when its Tag is "*", since the text of other buttons
                        // was cleared above.
                        _ctl.BackgroundImage = ImageResource.btn_blank;
                    }
                }
                else if (_ctl is Label)
                {
                    // Inside containers the non-English fonts are Regular, while SetBg's form
                    // caption and top-level group captions use Bold; English stays Calibri 11 bold
                    // everywhere.
                    if (LangID == 0)//Bengali
                    {
                        _ctl.Font = new Font("Shruti", 10, FontStyle.Regular);
                    }
                    else if (LangID == 2)
                    {
                        _ctl.Font = new Font("Mangal", 10, FontStyle.Regular);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        _ctl.Font = new Font("Vrinda", 10, FontStyle.Regular);//Hindi
                    }
                    else//English
                    {
                        _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                }
                else if (_ctl is TextBox)
                {
                    _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    // Inside containers text boxes also get the light grey back colour and a
                    // single-line border, which top-level text boxes in SetBg do not get.
                    _ctl.BackColor = Color.FromArgb(240, 240, 240);
                    ((TextBox)_ctl).BorderStyle = BorderStyle.FixedSingle;

                    // Same case rule as SetBg: only a Tag containing "*" keeps the typed case.
                    if (!Convert.ToString(_ctl.Tag).Contains("*"))
                    {
                        ((TextBox)_ctl).CharacterCasing = CharacterCasing.Upper;
                    }
                }
                else if (_ctl is ComboBox)
                {
                    _ctl.BackColor = Color.FromArgb(240, 240, 240);
                    ((ComboBox)_ctl).FlatStyle = FlatStyle.Flat;
                    _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                }
                else if (_ctl is CheckBox)
                {
                    if (LangID == 0)//Bengali
                    {
                        _ctl.Font = new Font("Shruti", 10, FontStyle.Regular);
                    }
                    else if (LangID == 2)
                    {
                        _ctl.Font = new Font("Mangal", 10, FontStyle.Regular);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        _ctl.Font = new Font("Vrinda", 10, FontStyle.Regular);//Hindi
                    }
                    else//English
                    {
                        _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                    // The caption text itself is rewritten in upper case, so the change persists
                    // after this call.
                    _ctl.Text = _ctl.Text.ToUpper();
                }
                else if (_ctl is RadioButton)
                {
                    if (LangID == 0)//Bengali
                    {
                        _ctl.Font = new Font("Shruti", 10, FontStyle.Regular);
                    }
                    else if (LangID == 2)
                    {
                        _ctl.Font = new Font("Mangal", 10, FontStyle.Regular);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        _ctl.Font = new Font("Vrinda", 10, FontStyle.Regular);//Hindi
                    }
                    else//English
                    {
                        _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                    _ctl.Text = _ctl.Text.ToUpper();
                }
                else if (_ctl is CheckedListBox)
                {
                    ((CheckedListBox)_ctl).CheckOnClick = true;
                }
                else if (_ctl is ListBox)
                {
                    // CheckedListBox derives from ListBox and is caught by the branch above, so
                    // only other list boxes reach this colour change.
                    _ctl.BackColor = Color.FromArgb(240, 240, 240);
                }
                else if (_ctl is DateTimePicker)
                {
                    _ctl.BackColor = Color.FromArgb(240, 240, 240);
                    // Only this exact 12-hour custom format switches the picker to an up-down
                    // spinner in place of the calendar drop-down.
                    if (((DateTimePicker)_ctl).CustomFormat == "hh':'mm tt")
                    {
                        ((DateTimePicker)_ctl).ShowUpDown = true;
                    }
                    _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                }
                else if (_ctl is TabControl)
                {
                    _ctl.BackColor = Color.FromArgb(240, 240, 240);
                    foreach (Control ctl1 in _ctl.Controls)
                    {
                        if (ctl1 is System.Windows.Forms.TabPage)
                        {
                            ctl1.BackColor = Color.FromArgb(240, 240, 240);
                            // Each tab page gets the same grey and is recursed into with the same
                            // language.
                            SetControlsInPanel(ctl1, LangID);
                        }
                    }
                }
                else if (_ctl is Panel)
                {
                    // A nested panel gets no styling of its own, only its children.
                    SetControlsInPanel(_ctl, LangID);
                }
                else if (_ctl is GroupBox)
                {
                    if (LangID == 0)//Bengali
                    {
                        _ctl.Font = new Font("Shruti", 10, FontStyle.Regular);
                    }
                    else if (LangID == 2)
                    {
                        _ctl.Font = new Font("Mangal", 10, FontStyle.Regular);//Hindi
                    }
                    else if (LangID == 3)
                    {
                        _ctl.Font = new Font("Vrinda", 10, FontStyle.Regular);//Hindi
                    }
                    else//English
                    {
                        _ctl.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                    _ctl.Text = _ctl.Text.ToUpper();
                    _ctl.ForeColor = Color.FromArgb(0, 0, 0);
                    // The group's caption is restyled first and then its children are handled by
                    // the same recursion.
                    SetControlsInPanel(_ctl, LangID);
                }
                else if (_ctl is DataGridView)
                {
                    int colCnt = ((DataGridView)_ctl).ColumnCount;
                    for (int di = 0; di < colCnt; di++)
                    {
                        ((DataGridView)_ctl).Columns[di].DefaultCellStyle.Font = new Font("Calibri", 11, FontStyle.Bold);
                    }
                }
            }
        }
        public static void SetBg(Form objForm, string strCaption, string UserModuleRight)
        {
            // Passes language number 1, so the English font branches apply.
            SetBg(objForm, strCaption, UserModuleRight, 1);
        }
        /// <summary>
        /// Loads the rights for UserModuleRight before styling so that button Enabled states use
        /// them; setting ToReset to false stops SetBg from restoring all four to true at its start.
        /// </summary>
        public static void SetBg(Form objForm, string strCaption, string UserModuleRight, byte LangID)
        {
            EnableDisableButtons(UserRightsMgmt.UserRights(UserModuleRight));
            ToReset = false;
            SetBg(objForm, strCaption, LangID);
        }
        /// <summary>
        /// Copies the rights in order into ButtonUserRights. The input may hold at most four
        /// entries; a shorter array leaves the remaining rights at their earlier values.
        /// </summary>
        private static void EnableDisableButtons(bool[] buttonEnable)
        {
            for (int i = 0; i < buttonEnable.Length; i++)
            {
                ButtonUserRights[i] = buttonEnable[i];
            }
        }
        private static void ResetButtonStatus()
        {
            // Restores all four rights to enabled.
            for (int i = 0; i < ButtonUserRights.Length; i++)
            {
                ButtonUserRights[i] = true;
            }
        }
        /// <summary>
        /// Index 0 add new, 1 edit, 2 delete, 3 print and view. Being static, it is shared by every
        /// form and keeps its values between calls.
        /// </summary>
        private static bool[] ButtonUserRights = new bool[] { true, true, true, true };
        /// <summary>
        /// True means the next SetBg call restores full rights before styling.
        /// </summary>
        private static bool ToReset = true;

        ///Resetting Mandatory Fields Starts
        public static void SetMandatoryFields(Form objForm, PaintEventArgs e)
        {
            // Only top-level Panels are searched; group boxes and tab pages inside them are
            // reached by the private overload. A control is mandatory when its Tag contains "!".
            foreach (Control ctl in objForm.Controls)
            {
                if (ctl is Panel)
                {
                    SetMandatoryFields(ctl, e);
                }
            }
        }
        /// <summary>
        /// Draws a filled rectangle, 1 px larger on every side than each mandatory child, on the
        /// parent's surface behind it: red while a text box is blank after trimming or a combo box
        /// has no selected item, light grey once it has a value. The drawing uses CreateGraphics,
        /// so the control does not keep it and it lasts only until the parent repaints; calling
        /// again after each paint keeps it visible.
        /// </summary>
        private static void SetMandatoryFields(Control ctl, PaintEventArgs e)
        {
            foreach (Control _ctl in ctl.Controls)
            {
                if (_ctl is TextBox)
                {
                    if (Convert.ToString(_ctl.Tag).Contains("!") && (_ctl).Text.Trim() == "")
                    {

                        // Drawing happens only when the direct parent is a Panel or a GroupBox;
                        // TabPage derives from Panel, so tab pages are included.
                        if (ctl is System.Windows.Forms.Panel)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.Red))
                                {
                                    // Example: a text box at (20, 40) with a client size of 200 x
                                    // 21 gets a rectangle from (19, 39) of 202 x 23, which shows
                                    // around the box as a 1 px frame.
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                        else if (ctl is System.Windows.Forms.GroupBox)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.Red))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                    }
                    else if (Convert.ToString(_ctl.Tag).Contains("!") && (_ctl).Text.Trim() != "")
                    {
                        if (ctl is System.Windows.Forms.Panel)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                // Painting the same area grey covers the earlier red frame once
                                // the field is filled.
                                using (Brush br = new SolidBrush(Color.FromArgb(240, 240, 240)))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                        else if (ctl is System.Windows.Forms.GroupBox)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.FromArgb(240, 240, 240)))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                    }
                }
                else if (_ctl is ComboBox)
                {
                    // For combo boxes, empty means no item is selected, that is SelectedIndex
                    // below 0.
                    if (Convert.ToString(_ctl.Tag).Contains("!") && ((ComboBox)_ctl).SelectedIndex < 0)
                    {
                        if (ctl is System.Windows.Forms.Panel)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.Red))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                        else if (ctl is System.Windows.Forms.GroupBox)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.Red))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                    }
                    else if (Convert.ToString(_ctl.Tag).Contains("!") && ((ComboBox)_ctl).SelectedIndex >= 0)
                    {
                        if (ctl is System.Windows.Forms.Panel)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.FromArgb(240, 240, 240)))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                        else if (ctl is System.Windows.Forms.GroupBox)
                        {
                            using (Graphics g = ctl.CreateGraphics())
                            {
                                using (Brush br = new SolidBrush(Color.FromArgb(240, 240, 240)))
                                {
                                    g.FillRectangle(br, _ctl.Location.X - 1, _ctl.Location.Y - 1, _ctl.ClientSize.Width + 2, _ctl.ClientSize.Height + 2);
                                }
                            }
                        }
                    }
                }
                else if (_ctl is System.Windows.Forms.TabControl)
                {
                    foreach (Control ctl1 in _ctl.Controls)
                    {
                        if (ctl1 is System.Windows.Forms.TabPage)
                        {
                            // Each tab page is searched with the tab page itself as the surface to
                            // draw on.
                            SetMandatoryFields(ctl1, e);
                        }
                    }
                }
                else if (_ctl is System.Windows.Forms.GroupBox)
                {
                    // Nested group boxes are searched the same way, with the group box as the
                    // drawing surface.
                    SetMandatoryFields(_ctl, e);
                }
            }
        }
        ///Resetting Mandatory Fields Ends
    }
}
