// Stand-in for Mono.Android's Android.Graphics: bitmaps decoded from PNG/JPEG/BMP with StbImageSharp, and colours.
using System;
using System.IO;
using StbImageSharp;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        readonly byte[] rgba;

        internal Bitmap(ImageResult image)
        {
            rgba = image.Data;
            Width = image.Width;
            Height = image.Height;
        }

        public int Width { get; }

        public int Height { get; }

        public int GetPixel(int x, int y)
        {
            int i = (y * Width + x) * 4;
            // An x past Width reads into the next row in this stub, where Android rejects
            // out-of-range coordinates.
            return rgba[i + 3] << 24 | rgba[i] << 16 | rgba[i + 1] << 8 | rgba[i + 2];
        }

        public void Recycle()
        {
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeStream(Stream stream)
        {
            try
            {
                return new Bitmap(ImageResult.FromStream(stream, ColorComponents.RedGreenBlueAlpha));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public struct Color
    {
        public Color(int argb)
        {
            A = (byte)(argb >> 24);
            R = (byte)(argb >> 16);
            G = (byte)(argb >> 8);
            B = (byte)argb;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }
}
