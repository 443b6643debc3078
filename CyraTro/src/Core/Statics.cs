/*
 * Shared helpers for text cleanup and input validation. The string validators return true for null
 * input and false when parsing fails. The control validators also colour the control: Window when
 * valid, red when not.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CyraTro.Core
{
    public static class Statics
    {
        public static string RemoveDiacriticsFromString(string data)
        {
            // FormD splits accented letters into a base letter plus combining marks, e.g. "é" into
            // "e" and a combining acute. Dropping NonSpacingMark characters then leaves "e", and
            // FormC recomposes what remains. Null input throws.
            string formD = data.Normalize(System.Text.NormalizationForm.FormD);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int ich = 0; ich < formD.Length; ich++)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(formD[ich]) != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(formD[ich]);
                }
            }

            return (sb.ToString().Normalize(System.Text.NormalizationForm.FormC));
        }

        // if data is empty - true

        public static bool ValidatePhoneNumberIfIsNumber(string data)
        {
            if (data == null)
            {
                return true;
            }

            // NUL characters are removed first, so a string of only NUL characters counts as empty
            // and passes.
            data = data.Replace("\0", "");

            if (data == "")
            {
                return true;
            }

            // is data number

            try
            {
                // Any text long.Parse rejects, including letters or numbers beyond the long range,
                // returns false via the catch.
                if (long.Parse(data) < 0)
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }


        public static bool ValidateDateTimeMMSS(string data, int minutesMin, int minutesMax, int secondsMin, int secondsMax, int maxTimeInSecs)
        {
            if (data == null)
            {
                return true;
            }

            try
            {
                // The character at position 2 is never checked. Text shorter than five characters
                // makes Substring throw, which gives false.
                short minutes = short.Parse(data.Substring(0, 2));

                short seconds = short.Parse(data.Substring(3, 2));

                if (minutes < minutesMin || minutes > minutesMax || seconds < secondsMin || seconds > secondsMax)
                {
                    return false;
                }

                // Checks the combined length against the cap, e.g. "59:59" gives 59*60+59 = 3599.
                if (minutes * 60 + seconds > maxTimeInSecs)
                {
                    return false;
                }

            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        // check is "hh:mm:ss" in format time interval
        public static bool ValidateDateTimeHHMMSS(string data, int hoursMin, int hoursMax, int minutesMin, int minutesMax, int secondsMin, int secondsMax, int maxTimeInSec)
        {
            if (data == null)
            {
                return true;
            }

            try
            {
                // Fields are read at positions 0, 3 and 6; the separators are not checked. For
                // example, "01:00:00" gives 3600 s.
                short hours = short.Parse(data.Substring(0, 2));

                short minutes = short.Parse(data.Substring(3, 2));

                short seconds = short.Parse(data.Substring(6, 2));

                if (hours < hoursMin || hours > hoursMax || minutes < minutesMin || minutes > minutesMax || seconds < secondsMin || seconds > secondsMax)
                {
                    return false;
                }

                if (hours * 3600 + minutes * 60 + seconds > maxTimeInSec)
                {
                    return false;
                }

            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }


        #region ValidateTextBox

        public static bool ValidateTextBoxInt(TextBox tb, int min, int max)
        {
            try
            {
                // Parsed as long, so text beyond the int range still compares correctly against
                // min and max instead of failing to parse.
                long dat = long.Parse(tb.Text);

                if (dat >= min && dat <= max)
                {
                    tb.BackColor = SystemColors.Window;
                    return true;
                }
                else
                {
                    tb.BackColor = Color.Red;
                    return false;
                }
            }
            catch (System.Exception)
            {
                tb.BackColor = Color.Red;

                return (false);
            }
        }

        public static bool ValidateNumUpAndDown(NumericUpDown tb, int min, int max)
        {
            try
            {
                // Value is compared against min and max independently of the control's own Minimum
                // and Maximum.
                decimal dat = tb.Value;

                if (dat >= min && dat <= max)
                {
                    tb.BackColor = SystemColors.Window;
                    return true;
                }
                else
                {
                    tb.BackColor = Color.Red;
                    return false;
                }
            }
            catch (System.Exception)
            {
                tb.BackColor = Color.Red;

                return (false);
            }
        }
        #endregion
    }
}
