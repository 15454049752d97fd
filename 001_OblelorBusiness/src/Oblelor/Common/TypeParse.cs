namespace Oblelor.Common
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public class TypeParse
    {
        /// <summary>
        /// True when the value's text is a whole number that int.Parse accepts.
        /// </summary>
        public static bool IsNumeric(object expression)
        {
            int result;
            return expression != null && int.TryParse(expression.ToString(), out result);
        }

        /// <summary>
        /// The number in str, or defValue when str is null or not a whole number.
        /// </summary>
        public static int StrToInt(string str, int defValue)
        {
            int result;
            return int.TryParse(str, out result) ? result : defValue;
        }

        /// <summary>
        /// The flag in str ("True" or "False", any case), or defValue for anything else.
        /// </summary>
        public static bool StrToBool(string str, bool defValue)
        {
            bool result;
            return bool.TryParse(str, out result) ? result : defValue;
        }
    }
}
