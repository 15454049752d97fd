namespace Oblelor.Business
{
    /// <summary>
    /// 错误信息
    /// </summary>
    public class ErrorStrings
    {
        /// <summary>
        /// {0} is the text file's path.
        /// </summary>
        public const string CannotLoadTextFile = "Cannot load text file {0}.";
    }
}
