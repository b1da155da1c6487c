/*
 * Declares the single operation CheckUpdateClient implements for COM callers, over IUnknown.
 */
namespace Elnerex.CheckUpdate.Client
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICheckUpdateClient
    {
        bool IsProductUpdateAvailable(string URL, string userGUID, string productID);
    }
}
