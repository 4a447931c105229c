// Stand-in for the obfuscator's string lookups (StringTable.GetString, b.ac, StringResources.i).
// The program's own strings are hidden behind these numbers; nothing is decoded here: each lookup
// returns the number it is given, as text.

public static class StringTable
{
    public static string GetString(int id) { return id.ToString(); }
}

public static class b
{
    public static string ac(int id) { return id.ToString(); }
}

public static class StringResources
{
    public static string i(int id) { return id.ToString(); }
}
