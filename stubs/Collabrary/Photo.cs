// Stub: a small working replacement for the outside photo library behind "using Collabrary;"
// (a COM library that can't be had here). It holds only the members the bar calls and does the
// work on System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Collabrary
{
    public enum PhotoCopyStyle
    {
        pcsSimple
    }

    public interface IPhoto
    {
        int Width { get; }
        int Height { get; }
        void Resize(int width, int height, bool smooth);
        /// <summary>
        /// Writes the picture in the format its file name's extension names. The last two
        /// arguments are taken and not used here.
        /// </summary>
        void Store(string file, bool flag, int depth);
    }

    public interface Photo : IPhoto
    {
        void Load(string file);
        /// <summary>
        /// Copies the given rectangle into a new photo; all zeros copy the whole picture.
        /// </summary>
        object Copy(int left, int top, int width, int height, PhotoCopyStyle style);
        IntPtr Hbitmap { get; }
    }

    public class PhotoClass : Photo
    {
        private Bitmap bitmap;

        public int Width
        {
            get { return bitmap.Width; }
        }

        public int Height
        {
            get { return bitmap.Height; }
        }

        public IntPtr Hbitmap
        {
            get { return bitmap.GetHbitmap(); }
        }

        /// <summary>
        /// Reads the file through a stream, so the file is not held open afterwards.
        /// </summary>
        public void Load(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            using (Image image = Image.FromStream(fs))
                bitmap = new Bitmap(image);
        }

        public object Copy(int left, int top, int width, int height, PhotoCopyStyle style)
        {
            if (width == 0 || height == 0)
                return new PhotoClass { bitmap = new Bitmap(bitmap) };
            return new PhotoClass { bitmap = bitmap.Clone(new Rectangle(left, top, width, height), bitmap.PixelFormat) };
        }

        public void Resize(int width, int height, bool smooth)
        {
            Bitmap resized = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = smooth ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                g.DrawImage(bitmap, 0, 0, resized.Width, resized.Height);
            }
            bitmap.Dispose();
            bitmap = resized;
        }

        public void Store(string file, bool flag, int depth)
        {
            ImageFormat format;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
                case ".gif":
                    format = ImageFormat.Gif;
                    break;
                case ".bmp":
                    format = ImageFormat.Bmp;
                    break;
                case ".tif":
                case ".tiff":
                    format = ImageFormat.Tiff;
                    break;
                default:
                    format = ImageFormat.Png;
                    break;
            }
            bitmap.Save(file, format);
        }
    }
}
