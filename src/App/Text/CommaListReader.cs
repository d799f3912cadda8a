#pragma warning disable 1591

namespace App.Text
{
    internal class CommaListReader
    {
        public static string[] GetCommaSeparatedValues(){
            string text = ProcessMemory.ProcessPatcher.DecryptString(45246);
            char[] separator = new char[1]
            {
            ','
            };
            // Entries are not trimmed, and repeated commas keep empty entries; empty text returns
            // one empty element.
            return text.Split(separator);
        }
    }
}
