/*
 * Provides KeyPress filters that judge each typed key against the box's text and, in one overload,
 * the caret position, plus parse checks, fixed-decimal formatting and small text helpers. The
 * filter overloads are layered: the TextBox overloads add a whole-selection or negative-number
 * rule, then delegate to plainer ones. Enter returns early from most filters without touching
 * Handled. Every filter accepts backspace.
 */
using System.Windows.Forms;
using System.Globalization;
using System;

namespace SoltaLix.Utilities
{
    /// <summary>
    /// Keystroke filters and number helpers. Setting e.Handled to true drops the typed key, and
    /// leaving it false lets it through. The parsers use the invariant culture, so the decimal
    /// point is always '.'.
    /// </summary>
    public static class NumChecking
    {
        /// <summary>
        /// NumberStyles.Any admits signs, thousands separators, parentheses, exponents and
        /// surrounding spaces, so "1,234.5", "(7)" and "2e3" all count as numeric; null converts to
        /// an empty string and gives false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            double retNum;

            return Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        }

        /// <summary>
        /// Accepts only what fits an unsigned 16-bit value, 0 to 65535, so "70000" and "-5" both
        /// give false.
        /// </summary>
        public static bool IsWholeNumber(object Expression)
        {
            UInt16 retNum;

            return UInt16.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        }
        /// <summary>
        /// Same test against the Int32 range; "2147483648" fails by one.
        /// </summary>
        public static bool IsInteger(object Expression)
        {
            int retNum;

            return int.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        }

        /// <summary>
        /// Lets digits, backspace and '.' through and drops anything else, including '-'. The
        /// number of points is not counted here; the txt overloads do that. Char.IsDigit also
        /// accepts Unicode digits from other scripts.
        /// </summary>
        public static void HandleKeyPressForFloat(KeyPressEventArgs e)
        {
            //do nothing for enter key
            if (e.KeyChar == (char)Keys.Enter)
                return;
            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                e.Handled = true;
        }

        public static void HandleKeyPressForFloat(KeyPressEventArgs e, string txt)
        {
            //do nothing for enter key
            if (e.KeyChar == (char)Keys.Enter)
                return;
            // A minus is accepted once: on empty text it always passes, otherwise only if the text
            // has no '-' yet. The caret position is not checked, so the sign can go in mid-number.
            if (e.KeyChar == '-')
            {
                if (txt.Length == 0)
                {
                    if (txt.StartsWith("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (txt.Length > 0)
                {
                    if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
            else if (e.KeyChar == '.')
            {
                // A point is accepted on empty text or when the text has none; for non-empty text
                // without '.', control falls out of the if with Handled left false, which also
                // accepts it.
                if (txt.Length > 0)
                {
                    if (txt.Contains("."))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = false;
                    return;
                }
            }
            else
            {
                if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Adds a limit on fraction digits to the txt filter above, and passes backspace before any
        /// check.
        /// </summary>
        public static void HandleKeyPressForFloatDecimal(KeyPressEventArgs e, string txt, int intDigits)
        {
            //do nothing for enter key
            if (e.KeyChar == (char)Keys.Enter)
                return;
            if (e.KeyChar == (char)Keys.Back)
                return;
            if (e.KeyChar == '-')
            {
                if (txt.Length == 0)
                {
                    if (txt.StartsWith("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (txt.Length > 0)
                {
                    if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
            else if (e.KeyChar == '.')
            {
                if (txt.Length > 0)
                {
                    if (txt.Contains("."))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = false;
                    return;
                }
            }
            else
            {
                if (txt.Length > 0)
                {
                    if (txt.Contains("."))
                    {
                        // Counts the characters after the first '.', whatever the caret position.
                        // Example: txt "12.34" with intDigits 2 gives "34", length 2, so every
                        // remaining key is dropped, even a digit meant for the integer part;
                        // intDigits 0 blocks all digits once a point exists.
                        if (txt.Substring(txt.IndexOf('.') + 1).Length >= intDigits)
                        {
                            e.Handled = true;
                            return;
                        }
                        else
                        {
                            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                            {
                                e.Handled = true;
                                return;
                            }
                            else
                            {
                                e.Handled = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            e.Handled = true;
                            return;
                        }
                        else
                        {
                            e.Handled = false;
                            return;
                        }
                    }
                }
                else
                {
                    if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        e.Handled = true;
                }
            }

        }

        public static void HandleKeyPressForFloatDecimal(TextBox sender, KeyPressEventArgs e, string txt, int intDigits)
        {
            // When the whole text is selected the typed key replaces it, so the limits are judged
            // against empty text. Example: "9.99" fully selected with intDigits 2 would have a
            // digit dropped at the fraction check, but with txt cleared the digit is accepted.
            if (sender.SelectedText == txt)
                txt = "";
            HandleKeyPressForFloatDecimal(e, txt, intDigits);
        }


        /// <summary>
        /// ,bool AllowNegative
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="txt"></param>
        /// <param name="intDigits"></param>
        /// <param name="AllowNegative"></param>
        public static void HandleKeyPressForFloatDecimal(TextBox sender, KeyPressEventArgs e, string txt, int intDigits, bool AllowNegative)
        {
            // With negatives allowed, '-' is accepted once: always on empty text, and on non-empty
            // text only when none is present, in which case control falls through with Handled
            // unchanged. This path skips the whole-selection reset done by the overload used
            // below.
            if (AllowNegative && e.KeyChar == '-')//To allow Negative
            {
                if (txt.Length == 0)
                {
                    if (txt.StartsWith("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (txt.Length > 0)
                {
                    if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else//To restrict Negative
            {
                // A minus is dropped here when negatives are disallowed, so the delegate's own
                // minus rule does not come into play.
                if (e.KeyChar == '-' && !AllowNegative)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    HandleKeyPressForFloatDecimal(sender, e, txt, intDigits);
                }
            }
        }

        /// <summary>
        /// (KeyPressEventArgs e, string txt, bool AllowNegative, int intDigits)
        /// </summary>
        /// <param name="e"></param>
        /// <param name="txt"></param>
        /// <param name="AllowNegative"></param>
        /// <param name="intDigits"></param>
        public static void HandleKeyPressForFloat(KeyPressEventArgs e, string txt, bool AllowNegative, int intDigits, int SelStart)
        {
            //do nothing for enter key
            if (e.KeyChar == (char)Keys.Enter)
                return;

            // '-' is handled here only when AllowNegative is true; otherwise it drops to the digit
            // checks below, fails Char.IsDigit and is rejected.
            if (AllowNegative && e.KeyChar == '-')
            {
                if (txt.Length == 0)
                {
                    if (txt.StartsWith("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (txt.Length > 0)
                {
                    if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                if (e.KeyChar == '.')
                {
                    // intDigits below 1 bans the point entirely, and only one point is allowed:
                    // with intDigits 2, "5" accepts '.', "5.2" rejects it.
                    if (intDigits < 1 || (txt.Length > 0 && txt.Contains(".")))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else
                {

                    if (txt.Length > 0)
                    {
                        if (txt.Contains("."))
                        {
                            // SelStart limits the fraction check to typing after the point.
                            // Example: "5.25" with intDigits 2 and SelStart 4 has the point at 1 <
                            // 4 and a fraction of length 2, so a digit is dropped; with SelStart 0
                            // or 1 the test fails and the digit goes into the integer part.
                            if (txt.IndexOf('.') < SelStart && txt.Substring(txt.IndexOf('.') + 1).Length >= intDigits && e.KeyChar != (char)Keys.Back) //Handle Key Backspace
                            {
                                e.Handled = true;
                                return;
                            }
                            else
                            {
                                if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                                {
                                    e.Handled = true;
                                    return;
                                }
                                else
                                {
                                    e.Handled = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                            {
                                e.Handled = true;
                                return;
                            }
                            else
                            {
                                e.Handled = false;
                                return;
                            }
                        }
                    }
                    else
                    {

                        // On empty text, keys other than digits, backspace and '.' are dropped,
                        // and accepted keys leave Handled as it was.
                        if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                            e.Handled = true;
                    }

                }



            }
        }

        /// <summary>
        /// Accepts digits and backspace only, so '-' and '.' are both dropped.
        /// </summary>
        public static void HandleKeyPressForInteger(KeyPressEventArgs e)
        {
            //do nothing for enter key
            if (e.KeyChar == (char)Keys.Enter)
                return;

            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back)
                e.Handled = true;
        }

        public static void HandleKeyPressForInteger(TextBox sender, KeyPressEventArgs e, string txt, bool AllowNegative)
        {
            // Minus handling matches the float overload: once, at any position, and only when
            // AllowNegative is true; other keys go through the plain integer filter.
            if (AllowNegative && e.KeyChar == '-')//To allow Negative
            {
                if (txt.Length == 0)
                {
                    if (txt.StartsWith("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (txt.Length > 0)
                {
                    if (txt.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else//To restrict Negative
            {
                if (e.KeyChar == '-' && !AllowNegative)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    HandleKeyPressForInteger(e);
                }
            }
        }

        /// <summary>
        /// Non-numeric input, including null, gives "0". For digits 0 to 4 the value goes through
        /// Decimal.Parse and a fixed pattern, e.g. "3.14159" with 2 gives "3.14" and "7" with 3
        /// gives "7.000". Any other digits value returns expression.ToString() unformatted.
        /// </summary>
        public static string GetFormattedValue(object expression, int digits)
        {
            string retVal = "0";
            if (IsNumeric(expression))
            {
                if (digits == 4)
                {
                    // Parsing is invariant, but ToString(pattern) uses the current culture, so the
                    // output's decimal separator follows the user's settings. A value IsNumeric
                    // accepts as a double but beyond decimal's range, such as "1e30", makes
                    // Decimal.Parse throw OverflowException.
                    retVal = Decimal.Parse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo).ToString("0.0000");
                }
                else if (digits == 3)
                {
                    retVal = Decimal.Parse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo).ToString("0.000");
                }
                else if (digits == 2)
                {
                    retVal = Decimal.Parse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo).ToString("0.00");
                }
                else if (digits == 1)
                {
                    retVal = Decimal.Parse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo).ToString("0.0");
                }
                else if (digits == 0)
                {
                    retVal = Decimal.Parse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo).ToString("0");
                }
                else
                {
                    retVal = expression.ToString();
                }
            }
            return retVal;
        }

        public static void ShowNumericalMessage(Control ctrl, string msgCaption)
        {
            MessageBox.Show("Please enter numerical values", msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Focus returns to the given control once the modal box is closed.
            ctrl.Focus();
        }

        public static string CheckQuotes(string Expression)
        {
            // Doubles each single quote, so it's becomes it''s; a null argument throws
            // NullReferenceException.
            return Expression.Replace("'", "''");
        }

        public static void HandleKeyPressForTitleCase(KeyPressEventArgs e, TextBox TB)
        {
            // Capital keys pass untouched; any other key is raised to upper case when the box is
            // empty or its text ends with a space or newline. The test reads the end of TB.Text,
            // not the caret, so a key typed mid-text follows the last character. Example: "new "
            // then 'y' gives 'Y'.
            if (! Char.IsUpper(e.KeyChar)) 
            {
                if (TB.Text.Length == 0)
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);
                }
                else
                {
                    if (TB.Text.EndsWith(" ") || TB.Text.EndsWith(Environment.NewLine))
                    {
                        e.KeyChar = Char.ToUpper(e.KeyChar);
                    }                    
                }
            }

        }
    }
}
