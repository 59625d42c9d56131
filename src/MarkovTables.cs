/*
 * Holds two static string-to-int tables, shared process-wide and unassigned here.
 */
using System.Collections.Generic;

class MarkovTables
{
    internal static Dictionary<string, int> FirstTable;
    internal static Dictionary<string, int> SecondTable;
}
