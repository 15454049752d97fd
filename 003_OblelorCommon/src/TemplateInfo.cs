/*
 * Pairs a TemplateType enum value with a template name as two plain get/set properties, with no
 * other logic.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 模板信息应用类的摘要说明。 
    /// </summary>
    public class TemplateInfo
    {
        /// <summary>
        /// It holds the enum's zero value until set, while the name starts as null.
        /// </summary>
        private TemplateType _templatetype;
        /// <summary>
        /// 模板类型
        /// </summary>
        public TemplateType TemplateType
        {
            get { return _templatetype; }
            set { _templatetype = value; }
        }

        private string _templatename;
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get { return _templatename; }
            set { _templatename = value; }
        }

        public TemplateInfo()
        {
        }
    }
}
