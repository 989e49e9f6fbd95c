/*
 * Declares a late-bound COM interface whose single call, CreateShortcut at dispatch ID 0x3ea,
 * takes a path as a BSTR and returns the created object as an untyped IDispatch reference.
 */
namespace App.Shell
{
    using App.Shortcuts;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("41904400-BE18-11D3-A28B-00104BD35090"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IShortcutFactory : IShortcutBase
    {
        [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string shortcutPath);
    }
}
