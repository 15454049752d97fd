/*
 * Editor modes from Full down to Simple, plus AutoSites, numbered 0 to 3 in declared order.
 */
namespace Oblelor.Controls
{
    /// <summary>
    /// 编辑器的类型
    /// </summary>
    public enum EditorType
    {
        Full,
        Normal,
        Simple,
        AutoSites
    }
}
