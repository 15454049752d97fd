using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        #region Method

        /// <summary>
        /// Formats a date for display according to a numeric type code, using the date's own local
        /// time fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDataTimeStr(int dateTimeType, DateTime dt)
        {
            string dateText = "";
            switch (dateTimeType)
            {
                // Codes 1 to 3 cut the text progressively: code 2 drops minutes, so 14:05 gives
                // 14, and code 3 keeps only year and month.
                case 1: dateText = dt.ToString("yyyy-MM-dd HH:mm"); break;
                case 2: dateText = dt.ToString("yyyy-MM-dd HH"); break;
                case 3: dateText = dt.ToString("yyyy-MM"); break;
                // Every other code, including zero and negatives, takes its format string from a
                // stored resource read at call time.
                default: dateText = dt.ToString((string)InternString(GetIndexedValue(Oblelor.Support.ProcessMemory.LoadResourceString(115524), 447309263))); break;
            }
            return dateText;
        }
        #endregion
    }
}
