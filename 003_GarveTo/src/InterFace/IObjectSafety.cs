using System;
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
        /// PreserveSig stops the HRESULT from being turned into an exception; the methods return
        /// it as an int (0 is S_OK), and the interface ID comes in by reference as a GUID.
        /// </summary>
        [PreserveSig]
        int GetInterfacceSafyOptions(ref Guid riid,
            out int pdwSupportedOptions,
            out int pdwEnabledOptions);
        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid,
            int dwOptionsSetMask, int dwEnabledOptions);
    }
}
