/*
 * Serializable holder for left and right cell background colour strings and a text style id, each
 * a plain property over its field with no checks.
 */
namespace Oblelor.Common
{
    [System.Serializable]
    public class PartDownShowInfo
    {
        private string _leftCellBgColor;
        private string _rightCellBgColor;
        /// <summary>
        /// Reads as 0 until set.
        /// </summary>
        private int _textStyleID;
        public string LeftCellBgColor
        {
            get => _leftCellBgColor;
            set => _leftCellBgColor = value;
        }

        public string RightCellBgColor
        {
            get => _rightCellBgColor;
            set => _rightCellBgColor = value;
        }

        public int TextStyleID
        {
            get => _textStyleID;
            set => _textStyleID = value;
        }
    }
}
