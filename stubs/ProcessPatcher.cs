// Stand-in for the string-hiding runtime that the program's hidden strings are read through.
// It decodes nothing: every id comes back as its own decimal digits.
namespace ProcessMemory
{
    public static class ProcessPatcher
    {
        public static string DecryptString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
