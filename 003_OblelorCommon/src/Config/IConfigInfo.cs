namespace Oblelor.Common.Config
{
    /// <summary>
    /// 配置信息类接口
    /// </summary>
    public interface IConfigInfo
    {
    }
}
