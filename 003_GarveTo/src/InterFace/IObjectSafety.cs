using System.Runtime.InteropServices;

namespace GarveTo.InterFace
{
    /// <summary>
    /// This declares the standard COM IObjectSafety interface by its well-known IID. Method order
    /// must match the COM vtable, so the declarations must not be reordered.
    /// </summary>
    [ComImport, 
    GuidAttribute("CB5BDC81-93C1-11CF-8F20-00805F2CD064"),
    InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig stops the HRESULT from being turned into an exception. Because the methods
        /// return void, the HRESULT is discarded.
        /// </summary>
        [PreserveSig]
        void GetInterfacceSafyOptions(int riid,
            out int pdwSupportedOptions,
            out int pdwEnabledOptions);
        [PreserveSig]
        void SetInterfaceSafetyOptions(int riid,
            int dwOptionsSetMask, int dwEnabledOptions);
    }
}
