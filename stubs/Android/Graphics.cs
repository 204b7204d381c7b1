// Stand-in for Android.Graphics and Android.Graphics.Drawables of Mono.Android: bitmaps know their size, read from real PNG/JPEG bytes.
using System;
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { Argb = argb; }
        public int Argb { get; }
        public static Color Black => new Color(unchecked((int)0xFF000000));
    }

    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        // Reads the size from a PNG header or a JPEG start-of-frame; anything else is not a picture (null).
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            // Only PNG and JPEG give a bitmap, and it holds just the size, no pixels; Android also
            // decodes GIF, WebP and BMP.
            if (data == null || length < 24) return null;
            var d = new ReadOnlySpan<byte>(data, offset, length);
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return new Bitmap(BigEndian(d, 16, 4), BigEndian(d, 20, 4));
            if (d[0] != 0xFF || d[1] != 0xD8) return null;
            var i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) return null;
                var marker = d[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return new Bitmap(BigEndian(d, i + 7, 2), BigEndian(d, i + 5, 2));
                i += 2 + BigEndian(d, i + 2, 2);
            }
            return null;
        }

        public static Bitmap DecodeFile(string pathName) =>
            File.Exists(pathName) ? DecodeByteArray(File.ReadAllBytes(pathName), 0, (int)new FileInfo(pathName).Length) : null;

        // Reads Resources/drawable/NAME.png of the app's output.
        public static Bitmap DecodeResource(Resources res, int id) =>
            DecodeFile(Android.App.LayoutReader.DrawablePath(id));

        static int BigEndian(ReadOnlySpan<byte> d, int at, int count)
        {
            var v = 0;
            for (var k = 0; k < count; k++) v = (v << 8) | d[at + k];
            return v;
        }
    }
}

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object { }

    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        /// <summary>
        /// The resources argument is ignored.
        /// </summary>
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    [Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }
}
