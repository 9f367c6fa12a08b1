/*
 * Converts a flag between bool and int in both directions, with true as 1 and false as 0.
 */
namespace IxroRix.DoMyJob.Framework.Helper
{
    internal class converter
    {
        internal static int BooleanToInt32(bool value)
        {
            try
            {
                return value ? 1 : 0;
            }
            catch
            {
                return 0;
            }
        }

        internal static bool Int32ToBoolean(int value)
        {
            try
            {
                // Only exactly 1 maps to true; 0, 2 and -1 all give false.
                return value == 1 ? true : false;
            }
            catch
            {
                return false;
            }
        }
    }
}
