/*
 * Static conversions between strings, ints, bools and WinForms CheckState values that map bad or
 * unexpected input to 0, false or Unchecked instead of throwing.
 */
namespace IxroRix.License.ControlV3.Helper
{
    using System;
    using System.Windows.Forms;

    internal class Converter
    {
        /// <summary>
        /// Only the exact string "1" is true; "true", " 1" and null give false.
        /// </summary>
        internal static bool StringToBoolean(string Value)
        {
            try
            {
                return (Value == "1");
            }
            catch
            {
                return false;
            }
        }

        internal static int EmptyProxyPortToInt(string Value)
        {
            try
            {
                // Convert.ToInt32(null) gives 0, and non-numeric or out-of-range text also ends at
                // 0 through the catch.
                return Convert.ToInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        internal static int CheckStateToInt(CheckState Value)
        {
            // Indeterminate counts as 0, like Unchecked.
            if (Value != CheckState.Checked)
            {
                return 0;
            }
            return 1;
        }

        internal static CheckState IntToCheckState(int Value)
        {
            // Any value other than 1, such as 2 or -1, maps to Unchecked.
            if (Value != 1)
            {
                return CheckState.Unchecked;
            }
            return CheckState.Checked;
        }

        internal static int StringToInt(string Value)
        {
            try
            {
                return Convert.ToInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        internal static int BooleanToInt(bool Value)
        {
            if (!Value)
            {
                return 0;
            }
            return 1;
        }
    }
}
