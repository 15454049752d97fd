using System.Web.UI.WebControls;

namespace Oblelor.Controls
{
    /// <summary>
    /// 文本框：多行时 Cols 为列数，单行时 Size 为宽度，两者都写入 TextBox 的 Columns
    /// </summary>
    [System.ComponentModel.Designer(typeof(NTextBoxDesigner))]
    public class NTextBox : TextBox
    {
        public int Cols
        {
            get { return Columns; }
            set { Columns = value; }
        }

        public int Size
        {
            get { return Columns; }
            set { Columns = value; }
        }
    }
}
