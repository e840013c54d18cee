using System;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Windows resource-update calls (kernel32) used to change an executable's icon.</summary>
    public static class Win32APIHelper
    {
        /// <summary>
        /// Returns IntPtr.Zero on failure. Nothing reaches the file until EndUpdateResource is
        /// called with fDiscard false; true throws the pending changes away.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr BeginUpdateResource(string pFileName, [MarshalAs(UnmanagedType.Bool)] bool bDeleteExistingResources);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UpdateResource(IntPtr hUpdate, string lpType, string lpName, ushort wLanguage, IntPtr lpData, uint cbData);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EndUpdateResource(IntPtr hUpdate, [MarshalAs(UnmanagedType.Bool)] bool fDiscard);
    }
}
