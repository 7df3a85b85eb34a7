/*
 * These tests check the number, text, rights and validation helpers through their public results.
 * Key filters are driven through Dropped, which treats a handled key as one the filter rejects.
 * Some tests share the static Box or change the thread culture, so parallel test runs are turned
 * off for the whole assembly.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoltaLix.Utilities.Tests
{
    public class NumberTests
    {
        /// <summary>
        /// Shared by the selection-aware overloads. Each test sets its text and selection before
        /// use, because the previous test leaves them as they were.
        /// </summary>
        private static readonly TextBox Box = new TextBox();

        // True when the filter drops the key.
        private static bool Dropped(Action<KeyPressEventArgs> filter, char key)
        {
            // A fresh event per key, so a Handled flag from one key can't carry over to the next.
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            filter(e);
            return e.Handled;
        }

        [Fact]
        public void NumberChecksTellNumericWholeAndIntegerValues()
        {
            // A thousands separator is accepted, letters are rejected, and null gives false rather
            // than an exception.
            Assert.Equal(new[] { true, false, false }, new[] { NumChecking.IsNumeric("1,234.5"), NumChecking.IsNumeric("12a"), NumChecking.IsNumeric(null) });
            // 70000 is whole but still fails, so IsWholeNumber applies a smaller bound than
            // IsInteger does.
            Assert.Equal(new[] { true, false, false }, new[] { NumChecking.IsWholeNumber("5"), NumChecking.IsWholeNumber("70000"), NumChecking.IsWholeNumber("5.5") });
            // 3000000000 is above Int32.MaxValue (2,147,483,647), while -70000 fits within it.
            Assert.Equal(new[] { true, false }, new[] { NumChecking.IsInteger("-70000"), NumChecking.IsInteger("3000000000") });
        }

        [Fact]
        public void FloatFilterLetsNumbersThroughAndDropsLetters()
        {
            Action<KeyPressEventArgs> filter = e => NumChecking.HandleKeyPressForFloat(e);
            // Enter and backspace must pass the filter so editing and submitting still work.
            Assert.Equal(new[] { false, false, false, false, true }, new[] { Dropped(filter, '7'), Dropped(filter, '.'), Dropped(filter, '\r'), Dropped(filter, '\b'), Dropped(filter, 'a') });
        }

        [Fact]
        public void FloatFiltersAllowOneDotAndOneMinus()
        {
            // Each factory captures the current text and builds a filter for one key, so all three
            // overloads face the same five cases.
            Func<string, Action<KeyPressEventArgs>>[] filters =
            {
                txt => e => NumChecking.HandleKeyPressForFloat(e, txt),
                txt => e => NumChecking.HandleKeyPressForFloatDecimal(e, txt, 3),
                txt => e => NumChecking.HandleKeyPressForFloat(e, txt, true, 3, txt.Length)
            };
            foreach (var filter in filters)
            {
                // A dot is allowed only when none is present yet. A minus is allowed on empty text
                // but not when one is already there.
                Assert.Equal(new[] { false, true, false, true, true }, new[] { Dropped(filter("12"), '.'), Dropped(filter("1.2"), '.'), Dropped(filter(""), '-'), Dropped(filter("-1"), '-'), Dropped(filter("1"), 'x') });
            }
        }

        [Fact]
        public void DecimalFiltersCapTheDecimalPlaces()
        {
            // "12.34" already has two decimals, so a third is dropped. "12.3" has room for one
            // more, and backspace always passes.
            Assert.True(Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(e, "12.34", 2), '5'));
            Assert.False(Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(e, "12.3", 2), '5'));
            Assert.False(Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(e, "12.34", 2), '\b'));

            // The caret-aware overload caps only a digit typed after the dot.
            Assert.False(Dropped(e => NumChecking.HandleKeyPressForFloat(e, "12.34", true, 2, 1), '5'));
            // Caret 5 falls after the dot, so the cap applies. Caret 1 is before the dot, so the
            // digit goes into the whole part.
            Assert.True(Dropped(e => NumChecking.HandleKeyPressForFloat(e, "12.34", true, 2, 5), '5'));
            // With false and zero places, the dot is dropped.
            Assert.True(Dropped(e => NumChecking.HandleKeyPressForFloat(e, "12", false, 0, 2), '.'));
            // With false, the minus is dropped even on text that has no sign yet.
            Assert.True(Dropped(e => NumChecking.HandleKeyPressForFloat(e, "12", false, 2, 2), '-'));

            // Fully selected text is replaced by the key, so it counts as empty.
            Box.Text = "12.34";
            Box.SelectAll();
            // The whole text is selected, so the length limit is checked as if the box were empty.
            Assert.False(Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(Box, e, "12.34", 2), '5'));
            Box.Select(0, 0);
            // With the selection cleared, the full "12.34" counts again and the digit is dropped.
            Assert.True(Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(Box, e, "12.34", 2), '5'));

            // The last argument decides whether a minus is allowed at all. Even when it is, only
            // one minus is accepted.
            Assert.Equal(new[] { true, false, true }, new[]
            {
                Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(Box, e, "1", 2, false), '-'),
                Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(Box, e, "", 2, true), '-'),
                Dropped(e => NumChecking.HandleKeyPressForFloatDecimal(Box, e, "-1", 2, true), '-')
            });
        }

        [Fact]
        public void IntegerFiltersDropDotsAndAllowMinusOnlyWhenAsked()
        {
            Action<KeyPressEventArgs> plain = e => NumChecking.HandleKeyPressForInteger(e);
            // The plain integer filter drops both the dot and the minus.
            Assert.Equal(new[] { false, false, true, true }, new[] { Dropped(plain, '4'), Dropped(plain, '\b'), Dropped(plain, '.'), Dropped(plain, '-') });
            // A minus passes only when allowed and the text is empty. A dot is dropped whatever
            // the flag says.
            Assert.Equal(new[] { false, true, true, true }, new[]
            {
                Dropped(e => NumChecking.HandleKeyPressForInteger(Box, e, "", true), '-'),
                Dropped(e => NumChecking.HandleKeyPressForInteger(Box, e, "-4", true), '-'),
                Dropped(e => NumChecking.HandleKeyPressForInteger(Box, e, "", false), '-'),
                Dropped(e => NumChecking.HandleKeyPressForInteger(Box, e, "", true), '.')
            });
        }

        [Fact]
        public void GetFormattedValueRoundsToTheGivenPlaces()
        {
            // Rounding 2.345 to two places gives 2.35, so the midpoint rounds up rather than to
            // even, which would give 2.34. Seven places gives "2.345" with no padding, and
            // unparsable text gives "0".
            Assert.Equal(new[] { "2.3450", "2.345", "2.35", "2.3", "2", "2.345", "0" }, new[]
            {
                NumChecking.GetFormattedValue(2.345m, 4), NumChecking.GetFormattedValue(2.345m, 3), NumChecking.GetFormattedValue(2.345m, 2),
                NumChecking.GetFormattedValue(2.345m, 1), NumChecking.GetFormattedValue(2.345m, 0), NumChecking.GetFormattedValue(2.345m, 7),
                NumChecking.GetFormattedValue("two", 2)
            });
            // Exponent notation and accounting parentheses parse, so "(5)" becomes -5.00.
            Assert.Equal(new[] { "1000.00", "-5.00" }, new[] { NumChecking.GetFormattedValue("1e3", 2), NumChecking.GetFormattedValue("(5)", 2) });

            // A comma-decimal culture still reads the dot as the decimal point.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is swapped in a try and restored in finally, so later tests see the
            // original culture even if the assertion fails.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The input is read with a dot as the decimal point, while the output uses the
                // culture's comma.
                Assert.Equal("2,50", NumChecking.GetFormattedValue("2.5", 2));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ShowNumericalMessageShowsAnErrorAndGivesFocusBack()
        {
            Form form = new Form();
            TextBox amount = new TextBox();
            Button other = new Button();
            form.Controls.AddRange(new Control[] { other, amount });
            form.Show();
            // Focus starts on another control so the test can show that the call moves focus back
            // to amount.
            other.Focus();
            string caption = null;
            // Snapshot of the windows open before the call, so the tick can find the single new
            // one.
            var before = new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>());
            // The call doesn't return until its window closes, so this timer, ticking on the UI
            // thread, closes that window and records its caption.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!before.Contains(open))
                    {
                        caption = open.Text;
                        open.Close();
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            NumChecking.ShowNumericalMessage(amount, "Amount");
            // The caption shown must be the field name that was passed in.
            Assert.Equal("Amount", caption);
            Assert.True(amount.Focused);
        }

        [Fact]
        public void TextHelpersQuoteAndTitleCase()
        {
            // Each single quote is doubled.
            Assert.Equal("it''s", NumChecking.CheckQuotes("it's"));
            TextBox name = new TextBox();
            // The first key in an empty box and the key after a space are uppercased. A key in the
            // middle of a word is left as typed.
            foreach (var typed in new[] { new { Text = "", Key = 'j', Result = 'J' }, new { Text = "john ", Key = 's', Result = 'S' }, new { Text = "jo", Key = 'h', Result = 'h' } })
            {
                name.Text = typed.Text;
                KeyPressEventArgs e = new KeyPressEventArgs(typed.Key);
                NumChecking.HandleKeyPressForTitleCase(e, name);
                Assert.Equal(typed.Result, e.KeyChar);
            }
        }

        [Fact]
        public void UserRightsReadsHexCodeMostSignificantBitFirst()
        {
            // Each hex digit gives four flags. "B" is 1011 and "3" is 0011, read from the highest
            // bit down.
            Assert.Equal(new[] { true, false, true, true }, UserRightsMgmt.UserRights("B"));
            Assert.Equal(new[] { false, false, true, true }, UserRightsMgmt.UserRights("3"));
        }

        [Fact]
        public void ValidationsAcceptOnlyPlainAddressesAndWebLinks()
        {
            // Only a bare address passes. The display-name form and an address with no domain
            // fail.
            Assert.Equal(new[] { true, false, false }, new[] { Validations.IsValidEmail("a.b@example.test"), Validations.IsValidEmail("A <a@example.test>"), Validations.IsValidEmail("a@") });
            // Only http and https pass. Other schemes and text with no scheme fail.
            Assert.Equal(new[] { true, true, false, false }, new[] { Validations.IsValidUrl("http://example.test/a"), Validations.IsValidUrl("https://example.test"), Validations.IsValidUrl("ftp://example.test"), Validations.IsValidUrl("example.test") });
        }
    }
}
