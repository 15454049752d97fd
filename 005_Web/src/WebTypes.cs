// Types the pages use that are defined nowhere else; each holds only the members the pages read.
// The texts of GlobalString and GlobalMessages are not in the source: each key holds its own name.

public static class RequestParm
{
    public const string PageID = "PageID";
}

public static class GlobalMessages
{
    public const string SendMessage = "SendMessage";
    public const string DeleteMessage = "DeleteMessage";
    public const string Member = "Member";
    public const string Administrator = "Administrator";
}

namespace Oblelor.Web
{
    public static class XX
    {
        public const string rDo = "rDo";
        public const string rCode = "rCode";
        public const string rName = "rName";
        public const string rNum = "rNum";
        public const string DoThread = "DoThread";
    }

    public enum EnumIssuss
    {
        UserNotLogin
    }

    public static class GlobalString
    {
        public const string Msg_Err = "Msg_Err";
        public const string Msg_Ok = "Msg_Ok";
        public const string Msg_Warn = "Msg_Warn";
        public const string Msg_Back = "Msg_Back";
    }
}
