using System;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Windows resource-update calls (kernel32) used to change an executable's icon.</summary>
    public static class Win32APIHelper
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr BeginUpdateResource(string pFileName, [MarshalAs(UnmanagedType.Bool)] bool bDeleteExistingResources);

        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "UpdateResourceW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool UpdateResource(IntPtr hUpdate, IntPtr lpType, IntPtr lpName, ushort wLanguage, IntPtr lpData, uint cbData);

        /// <summary>Type and name are resource numbers written as text (3 = icon, 14 = icon group), passed as integer IDs.</summary>
        public static bool UpdateResource(IntPtr hUpdate, string lpType, string lpName, ushort wLanguage, IntPtr lpData, uint cbData)
        {
            return UpdateResource(hUpdate, (IntPtr)ushort.Parse(lpType), (IntPtr)ushort.Parse(lpName), wLanguage, lpData, cbData);
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EndUpdateResource(IntPtr hUpdate, [MarshalAs(UnmanagedType.Bool)] bool fDiscard);
    }
}
