/*
 * Returns the clipboard text when ResourceLocation.IsURL accepts it as a URL.
 */
using System.Windows.Forms;

namespace DALTEDOR.Core.UI
{
    public static class ClipboardHelper
    {
        public static string GetURLOnClipboard()
        {
            // The result is an empty string, not null, when the clipboard holds no text or the
            // text is not a URL.
            string FileURL = string.Empty;
            if (Clipboard.ContainsText())
            {
                string FilePageURL = Clipboard.GetText();
                if (ResourceLocation.IsURL(FilePageURL))
                    FileURL = FilePageURL;
            }
            return FileURL;
        }
    }
}
