// P/Invoke declarations for the calls that frmMain.OpenImageWindow makes into the native FreeImage
// library (Debian's libfreeimage3). FileEyes' App.config maps the name "FreeImage" to it under Mono.
using System;
using System.Runtime.InteropServices;

namespace FreeImageAPI
{
    /// <summary>
    /// A format is FreeImage's FREE_IMAGE_FORMAT code (-1 for unknown); a dib is its FIBITMAP handle.
    /// </summary>
    public static class FreeImage
    {
        private const string FreeImageLibrary = "FreeImage";

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetFileType")]
        public static extern int GetFileType(string filename, int size);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetFIFFromFilename")]
        public static extern int GetFIFFromFilename(string filename);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_Load")]
        public static extern IntPtr Load(int format, string filename, int flags);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_ConvertTo32Bits")]
        public static extern IntPtr ConvertTo32Bits(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_ConvertTo8Bits")]
        public static extern IntPtr ConvertTo8Bits(IntPtr dib);

        /// <summary>Gives a 24-bit copy of a high dynamic range picture; operator 0 is Drago's.</summary>
        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_ToneMapping")]
        public static extern IntPtr ToneMapping(IntPtr dib, int toneMappingOperator, double first, double second);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_FlipVertical")]
        public static extern bool FlipVertical(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetWidth")]
        public static extern uint GetWidth(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetHeight")]
        public static extern uint GetHeight(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetPitch")]
        public static extern uint GetPitch(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_GetBits")]
        public static extern IntPtr GetBits(IntPtr dib);

        [DllImport(FreeImageLibrary, EntryPoint = "FreeImage_Unload")]
        public static extern void Unload(IntPtr dib);
    }
}
