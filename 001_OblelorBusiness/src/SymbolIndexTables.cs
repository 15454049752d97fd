using System.Collections.Generic;

class SymbolIndexTables
{
    /// <summary>
    /// Both tables start out null and must be created before any lookup.
    /// </summary>
    internal static Dictionary<string, int> IndexByName;
    internal static Dictionary<string, int> AltIndexByName;
}
