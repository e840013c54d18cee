using SeviceLayer.InterfaceService;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    public class ChangeIcoService
    {
        /// <summary>
        /// Mirrors the header and first entry of an .ico file, so only the first image is read.
        /// </summary>
        private struct ICONDIR
        {
            public short idReserved;
            public short idType;
            public short idCount;
            public ICONDIRENTRY idEntries;
        }

        private struct ICONDIRENTRY
        {
            public byte bWidth;
            public byte bHeight;
            public byte bColorCount;
            public byte bReserved;
            public short wPlanes;
            public short wBitCount;
            public int dwBytesInRes;
            public int dwImageOffset;
        }

        /// <summary>
        /// Group-icon layout stored in an executable: the entry holds a resource ID where the file
        /// entry holds a byte offset. The resource is packed on 2 bytes (6 + 14 = 20 bytes).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private struct GRPICONDIR
        {
            public short idReserved;
            public short idType;
            public short idCount;
            public GRPICONDIRENTRY idEntries;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private struct GRPICONDIRENTRY
        {
            public byte bWidth;
            public byte bHeight;
            public byte bColorCount;
            public byte bReserved;
            public short wPlanes;
            public short wBitCount;
            public int dwBytesInRes;
            public short nID;
        }


        /// <summary>
        /// Copies bytes into unmanaged memory and reads them back as T; index plus the struct size
        /// must fit in the array.
        /// </summary>
        public static T ToStruct<T>(byte[] bytes, int index) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, index, intPtr, size);
                return (T)Marshal.PtrToStructure(intPtr, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }


        public static void ChangeIcon(string exeFilePath, string icoFilePath)
        {
            if (string.IsNullOrWhiteSpace(icoFilePath)) return;
            if (!File.Exists(icoFilePath)) return;
            // Resource types 3 (icon image) and 14 (icon group) are written, both under ID 1, which
            // must be the ID the executable's existing icon uses.
            int oldIconId = 3;
            int oldMainIconId = 11;
            int newMainIconId = oldIconId + oldMainIconId;
            IntPtr updateExe = Win32APIHelper.BeginUpdateResource(exeFilePath, false);

            byte[] iconFile = File.ReadAllBytes(icoFilePath);

            //struct ICONDIR	
            var iconDir = ToStruct<ICONDIR>(iconFile, 0);
            // The first entry starts right after the six-byte header fields.
            var iconDirEntry = ToStruct<ICONDIRENTRY>(iconFile, 6);
            int iconImageSize = iconDirEntry.dwBytesInRes;
            IntPtr iconImage = Marshal.AllocHGlobal(iconImageSize);
            Marshal.Copy(iconFile, iconDirEntry.dwImageOffset, iconImage, iconImageSize);

            GRPICONDIR grpIconDir;
            grpIconDir.idReserved = 0;
            grpIconDir.idType = 1;
            grpIconDir.idCount = 1;   // only the first image is written
            // The file entry is read as a group entry, so its first bytes land in the same fields
            // and the offset's low half is overwritten by nID, the ID the image is written under.
            grpIconDir.idEntries = ToStruct<GRPICONDIRENTRY>(iconFile, 6);
            grpIconDir.idEntries.nID = 1;

            int grpIconDirSize = Marshal.SizeOf(typeof(GRPICONDIR));
            IntPtr grpIconDirPtr = Marshal.AllocHGlobal(grpIconDirSize);
            Marshal.StructureToPtr(grpIconDir, grpIconDirPtr, false);

            // The group entry is written before the image; both updates are committed together by
            // EndUpdateResource.
            Win32APIHelper.UpdateResource(updateExe, newMainIconId.ToString(), "1", 0, grpIconDirPtr, (uint)grpIconDirSize);
            Win32APIHelper.UpdateResource(updateExe, oldIconId.ToString(), "1", 0, iconImage, (uint)iconImageSize);
            Win32APIHelper.EndUpdateResource(updateExe, false);

            Marshal.FreeHGlobal(iconImage);
        }
    }
}
