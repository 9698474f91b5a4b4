// Stand-in for the external DevIL .NET wrapper, which no package registry serves: the one member the
// program calls, DevIL.LoadBitmap, written over the real DevIL library (Debian's libdevil1c2, libIL.so.1).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DevIL
{
    public static class DevIL
    {
        private const int IL_BGRA = 0x80E1;
        private const int IL_UNSIGNED_BYTE = 0x1401;
        private const int IL_IMAGE_WIDTH = 0x0DE4;
        private const int IL_IMAGE_HEIGHT = 0x0DE5;
        private const int IL_ORIGIN_SET = 0x0600;
        private const int IL_ORIGIN_UPPER_LEFT = 0x0602;
        private const string Lib = "libIL.so.1";

        [DllImport(Lib)] private static extern void ilInit();
        [DllImport(Lib)] private static extern uint ilGenImage();
        [DllImport(Lib)] private static extern void ilBindImage(uint image);
        [DllImport(Lib)] private static extern void ilDeleteImage(uint image);
        [DllImport(Lib)] private static extern bool ilLoadImage([MarshalAs(UnmanagedType.LPStr)] string fileName);
        [DllImport(Lib)] private static extern bool ilConvertImage(int format, int type);
        [DllImport(Lib)] private static extern int ilGetInteger(int mode);
        [DllImport(Lib)] private static extern IntPtr ilGetData();
        [DllImport(Lib)] private static extern bool ilEnable(int mode);
        [DllImport(Lib)] private static extern bool ilOriginFunc(int mode);

        private static readonly object sync = new object();
        private static bool initialized;

        /// <summary>
        /// Loads an image file (DDS, PNG, ...) into a 32bpp bitmap; null when the file cannot be loaded.
        /// Windows separators are turned into '/', since the native library does not see Mono's path mapping.
        /// </summary>
        public static Bitmap LoadBitmap(string path)
        {
            lock (sync)
            {
                if (!initialized)
                {
                    ilInit();
                    ilEnable(IL_ORIGIN_SET);
                    ilOriginFunc(IL_ORIGIN_UPPER_LEFT);
                    initialized = true;
                }
                uint image = ilGenImage();
                ilBindImage(image);
                try
                {
                    if (!ilLoadImage(path.Replace('\\', '/')) || !ilConvertImage(IL_BGRA, IL_UNSIGNED_BYTE))
                    {
                        return null;
                    }
                    int width = ilGetInteger(IL_IMAGE_WIDTH);
                    int height = ilGetInteger(IL_IMAGE_HEIGHT);
                    var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    var pixels = new byte[width * height * 4];
                    Marshal.Copy(ilGetData(), pixels, 0, pixels.Length);
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(pixels, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
                    }
                    bitmap.UnlockBits(data);
                    return bitmap;
                }
                finally
                {
                    ilDeleteImage(image);
                }
            }
        }
    }
}
