// Part of the stand-in for the Android platform (Mono.Android and the support library): graphics state (no pixels are rendered) and PNG bitmaps.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) => this.argb = argb;
        public int ToArgb() => argb;
    }

    public enum Format { Transparent = -2 }

    public class Point : Java.Lang.Object
    {
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class RectF : Java.Lang.Object
    {
        internal readonly float Left, Top, Right, Bottom;
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Degrees, PivotX, PivotY;
        public void SetRotate(float degrees, float px, float py) { Degrees = degrees; PivotX = px; PivotY = py; }
    }

    public class Path : Java.Lang.Object
    {
        internal readonly List<(RectF oval, float start, float sweep)> Arcs = new();
        internal float Rotation;
        public void Reset() { Arcs.Clear(); Rotation = 0; }
        public void AddArc(RectF oval, float startAngle, float sweepAngle) => Arcs.Add((oval, startAngle, sweepAngle));
        /// <summary>
        /// Only the matrix's rotation angle is added up here, and the arcs stay as they were.
        /// Android maps every point of the path through the whole matrix, pivot included.
        /// </summary>
        public void Transform(Matrix matrix) => Rotation += matrix.Degrees;
    }

    public class MaskFilter : Java.Lang.Object { }

    public class BlurMaskFilter : MaskFilter
    {
        internal readonly float Radius;
        internal readonly Blur Style;
        public BlurMaskFilter(float radius, Blur style) { Radius = radius; Style = style; }
        public enum Blur { Outer = 2 }
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface() { }

        /// <summary>
        /// The asset is opened and closed but never read, so any file gives a Typeface. Android
        /// builds the face from the font data in the file.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using (mgr.Open(path)) return new Typeface();
        }
    }

    public class Paint : Java.Lang.Object
    {
        internal Style PaintStyle;
        internal Typeface Typeface;
        internal MaskFilter MaskFilter;
        public bool AntiAlias { get; set; }
        public Cap StrokeCap { get; set; }
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; }
        public Color Color { get; set; }
        public void SetStyle(Style style) => PaintStyle = style;
        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;
        public MaskFilter SetMaskFilter(MaskFilter maskfilter) => MaskFilter = maskfilter;
        public enum Cap { Round = 1, Square = 2 }
        public enum Style { Fill = 0, Stroke = 1 }
    }

    public class Canvas : Java.Lang.Object
    {
        internal Canvas() { }
        /// <summary>
        /// Both draw calls have empty bodies here, unlike Android, where they paint the path, or
        /// the text along it, onto the canvas.
        /// </summary>
        public void DrawPath(Path path, Paint paint) { }
        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) { }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        readonly int[] pixels;
        internal Bitmap(int width, int height, int[] pixels) { Width = width; Height = height; this.pixels = pixels; }
        public int Width { get; }
        public int Height { get; }
        public int GetPixel(int x, int y) => (uint)x < Width && (uint)y < Height ? pixels[y * Width + x] : throw new ArgumentException("x and y must be inside the bitmap");

        /// <summary>
        /// Reads only 8-bit, non-interlaced PNG and throws NotSupportedException for anything else.
        /// Android's BitmapFactory also decodes other bit depths, interlaced PNGs and other image
        /// formats.
        /// </summary>
        internal static Bitmap DecodePng(byte[] data)
        {
            int pos = 8, w = 0, h = 0, depth = 0, type = 0, interlace = 0;
            byte[] palette = null, alpha = null;
            var idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = BigEndian(data, pos), start = pos + 8;
                switch (Encoding.ASCII.GetString(data, pos + 4, 4))
                {
                    case "IHDR": w = BigEndian(data, start); h = BigEndian(data, start + 4); depth = data[start + 8]; type = data[start + 9]; interlace = data[start + 12]; break;
                    case "PLTE": palette = data[start..(start + len)]; break;
                    case "tRNS": alpha = data[start..(start + len)]; break;
                    case "IDAT": idat.Write(data, start, len); break;
                }
                pos = start + len + 4;
            }
            if (depth != 8 || interlace != 0) throw new NotSupportedException("PNG: only 8-bit, non-interlaced images are decoded");
            int channels = type switch { 0 or 3 => 1, 4 => 2, 2 => 3, 6 => 4, _ => throw new NotSupportedException("PNG: colour type " + type) };
            int stride = w * channels;
            var raw = new byte[h * (stride + 1)];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.ReadExactly(raw);
            var pixels = new int[w * h];
            byte[] prev = new byte[stride], cur = new byte[stride];
            for (int y = 0; y < h; y++)
            {
                int filter = raw[y * (stride + 1)];
                Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? cur[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
                    cur[i] += (byte)(filter switch { 0 => 0, 1 => a, 2 => b, 3 => (a + b) / 2, 4 => Paeth(a, b, c), _ => throw new NotSupportedException("PNG: filter " + filter) });
                }
                for (int x = 0; x < w; x++)
                {
                    int o = x * channels, p = cur[o] * 3;
                    pixels[y * w + x] = type switch
                    {
                        0 => Argb(255, cur[o], cur[o], cur[o]),
                        4 => Argb(cur[o + 1], cur[o], cur[o], cur[o]),
                        2 => Argb(255, cur[o], cur[o + 1], cur[o + 2]),
                        6 => Argb(cur[o + 3], cur[o], cur[o + 1], cur[o + 2]),
                        _ => Argb(alpha != null && cur[o] < alpha.Length ? alpha[cur[o]] : 255, palette[p], palette[p + 1], palette[p + 2]),
                    };
                }
                (prev, cur) = (cur, prev);
            }
            return new Bitmap(w, h, pixels);
        }

        static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
        static int Argb(int a, int r, int g, int b) => a << 24 | r << 16 | g << 8 | b;

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable() { }
    }

    public class BitmapDrawable : Drawable
    {
        readonly string file;
        Bitmap bitmap;
        internal BitmapDrawable(string file) => this.file = file;
        public Bitmap Bitmap => bitmap ??= Bitmap.DecodePng(File.ReadAllBytes(file));
    }
}
