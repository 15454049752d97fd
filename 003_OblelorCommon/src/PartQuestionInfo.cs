using System;
using System.Collections.Generic;
using System.Web;

namespace Oblelor.Common
{
    /// <summary>
    ///问题类
    /// </summary>
    public class JsonQuestionInfo
    {
        /// <summary>
        /// Each entry pairs one answer's text with the votes it has received.
        /// </summary>
        public string QuestionName { get; set; }
        public int VoteCount { get; set; }
    }

    /// <summary>
    /// 问题集合类
    /// </summary>
    [Serializable()]
    public class PartQuestionInfo
    {
        public PartQuestionInfo()
        {
            // Starts as an empty list, so a new poll can take questions without a null check; the
            // public setter can still set it to null.
            List = new List<JsonQuestionInfo>();
        }

        /// <summary>
        /// 问卷标题
        /// </summary>
        public string QuestionTitle
        {
            get;
            set;
        }
        /// <summary>
        /// 展示样式(0=>图片,1=>图片+状态条,2=>文字+状态条)
        /// </summary>
        public int ShowType { get; set; }
        /// <summary>
        /// 投票结果显示宽度
        /// </summary>
        public string TableWidth
        {
            // Kept as text, so no number range or unit is checked here.
            get;
            set;
        }
        /// <summary>
        /// 同一个IP每天投票限制(1,每天只能投票一次,0,不限制次数)
        /// </summary>
        public bool IpOnly
        {
            // True stands for the "1" in the summary above (one vote per IP per day) and false for
            // "0" (no limit).
            get;
            set;
        }
        /// <summary>
        /// 表格部分背景色
        /// </summary>
        public string TableBgColor { get; set; }
        /// <summary>
        /// 表格外部框线色
        /// </summary>
        public string TableBorderColor { get; set; }
        /// <summary>
        /// 单元格背景色
        /// </summary>
        public string CellBgColor
        {
            get;
            set;
        }
        /// <summary>
        /// 单元格边框线颜色
        /// </summary>
        public string CellBorderColor
        {
            get;
            set;
        }
        /// <summary>
        /// 问题实体
        /// </summary>
        public List<JsonQuestionInfo> List { get; set; }
        /// <summary>
        /// 文字样式ID
        /// </summary>
        public int TextStyleID { get; set; }
    }
}
