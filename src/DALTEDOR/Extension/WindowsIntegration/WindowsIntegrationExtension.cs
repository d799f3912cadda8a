/*
 * Registers an extension under a fixed name. Each read of UIExtension returns a new
 * WindowsIntegrationUIExtension.
 */
using DALTEDOR.Core.Extensions;

namespace DALTEDOR.Extension.WindowsIntegration
{
    public class WindowsIntegrationExtension : IExtension
    {
        public string Name
        {
            get { return "WindowsIntegrationExtension"; }
        }

        public IUIExtension UIExtension
        {
            get { return new WindowsIntegrationUIExtension(); }
        }
    }
}
