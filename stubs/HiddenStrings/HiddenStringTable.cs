// Stand-in for the obfuscator's hidden string table. Its data is not part of the source, so every
// member refuses with NotSupportedException; nothing here decodes or returns plain text.
using System;

namespace HiddenStrings
{
    internal static class HiddenStringTable
    {
        internal static NotSupportedException Refuse()
        {
            return new NotSupportedException("The hidden string table is not part of the source.");
        }
    }
}

namespace ResourceStrings2
{
    public static class ResourceStrings
    {
        public static object DOehxFLVV(int offset) { throw HiddenStrings.HiddenStringTable.Refuse(); }
        public static object GetData(int offset) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace Codec
{
    public static class StringDecoder
    {
        public static object Decode(object data, int key) { throw HiddenStrings.HiddenStringTable.Refuse(); }
        public static string DecodeString(object data, int key) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace StringTable
{
    public static class ResourceStrings
    {
        public static object QH4fcW7Dk(int offset) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace Oblelor.Support
{
    public static class ProcessMemory
    {
        public static object LoadResourceString(int offset) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace Text.Decoding
{
    public static class PackedStringReader
    {
        public static object ReadPackedString(object data, int key) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace Oblelor.Common.Utility
{
    public static class Language
    {
        public static object GetSQLResource(int key) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace OEhwCculI7Nfm536pp
{
    public static class i
    {
        public static object hd(int offset) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}

namespace HG6n4NvXesrVilggaU
{
    public static class ULhkUJ5IoY6XBG4b7b
    {
        public static object QCKt1rmQ1(object data, int key) { throw HiddenStrings.HiddenStringTable.Refuse(); }
    }
}
