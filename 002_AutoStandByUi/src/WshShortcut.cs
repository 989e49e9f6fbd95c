/*
 * Declares two COM dispatch interfaces. One is an empty base that IShortcutFactory in App.Shell
 * extends. The other exposes a shortcut's target, arguments, description, icon location, target
 * path, window style and working directory as properties, plus a Save method. Every member is
 * invoked through IDispatch by its dispatch ID, so the DispId values, not the member names or
 * their order, select what runs.
 */
namespace App.Shortcuts
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares no members; casting a COM object to it asks that object for this Guid through
    /// QueryInterface.
    /// </summary>
    [ComImport, Guid("24BE5A30-EDFE-11D2-B933-00104B365C9F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IShortcutBase
    {
    }

    [ComImport, DefaultMember("FullName"), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IShortcutFile
    {
        /// <summary>
        /// Target has only a getter under dispatch ID 0, so it can be read but not assigned; the
        /// writable path is TargetPath at 0x3ed.
        /// </summary>
        [DispId(0)]
        string Target
        {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x3e8)]
        string Arguments
        {
            [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x3e9)]
        string Description
        {
            [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x3eb)]
        string IconLocation
        {
            [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x3ed)]
        string TargetPath
        {
            [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// WindowStyle is passed as a plain int with no marshalling attribute, unlike the string
        /// properties, which travel as BSTRs.
        /// </summary>
        [DispId(0x3ee)]
        int WindowStyle
        {
            [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x3ef)]
        string WorkingDirectory
        {
            [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Save, dispatch ID 0x7d1, takes no arguments and returns nothing, so a failure reaches
        /// the caller as a COM exception rather than as a return value.
        /// </summary>
        [DispId(0x7d1), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
    }
}
