/*
 * Describes an image or Flash block: its size, which kind to show, the picture and Flash file
 * names, a Flash effect code, horizontal and vertical alignment, and a background image. The type
 * is marked Serializable so its fields can be serialized together. Its properties are plain field
 * wrappers with no checks, so every value is returned exactly as it was assigned.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// '图片/Flash切片实体类
    /// </summary>
    [Serializable()]
    public class PartPhotoFlashInfo
    {
        /// <summary>
        /// Width and height are strings, so values are stored as given, with no numeric parsing.
        /// </summary>
        private string _Width;
        /// <summary>
        /// 宽
        /// </summary>
        public string Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        private string _Height;
        /// <summary>
        /// 高
        /// </summary>
        public string Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        /// <summary>
        /// PhotoFlashType and FlashType are plain ints with no range check, and each defaults to 0.
        /// </summary>
        private int _PhotoFlashType;
        /// <summary>
        /// 显示类型
        /// </summary>
        public int PhotoFlashType
        {
            get { return _PhotoFlashType; }
            set { _PhotoFlashType = value; }
        }
        private string _PhotoName;     
        /// <summary>
        /// 图片No
        /// </summary>
        public string PhotoName
        {
            get { return _PhotoName; }
            set { _PhotoName = value; }
        }
        private string _FlashName;   
        /// <summary>
        /// Flash核心文件
        /// </summary>
        public string FlashName
        {
            get { return _FlashName; }
            set { _FlashName = value; }
        }
        private int _FlashType;      
        /// <summary>
        /// Flash显示效果
        /// </summary>
        public int FlashType
        {
            get { return _FlashType; }
            set { _FlashType = value; }
        }
        /// <summary>
        /// The alignment fields start at their enums' zero values until they are assigned.
        /// </summary>
        private AlignType _AlignType;
        /// <summary>
        /// 文字对齐方式
        /// </summary>
        public AlignType AlignType
        {
            get { return _AlignType; }
            set { _AlignType = value; }
        }
        private VAlignType _VAlignType;
        /// <summary>
        /// 垂直方式对齐方式
        /// </summary>
        public VAlignType VAlignType
        {
            get { return _VAlignType; }
            set { _VAlignType = value; }
        }
        /// <summary>
        /// This is null until set, like the other string fields.
        /// </summary>
        private string _TableBgImg;
        /// <summary>
        /// 背景图片
        /// </summary>
        public string TableBgImg
        {
            get { return _TableBgImg; }
            set { _TableBgImg = value; }
        }
    }

  
}
