using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AeccCollaborationInterop.Shell
{
    /// <summary>
    /// A file's thumbnail as base64 PNG, or null when it has none. The system shell's thumbnail
    /// handlers are not at hand here: a picture file is scaled down, other files have none.
    /// </summary>
    public static class ThumbnailProvider
    {
        private const int Size = 96;

        public static string GetThumbnail(string filePath)
        {
            try
            {
                using (var image = Image.FromFile(filePath))
                {
                    var scale = Math.Min(1.0, (double)Size / Math.Max(image.Width, image.Height));
                    using (var thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                    using (var png = new MemoryStream())
                    {
                        thumbnail.Save(png, ImageFormat.Png);
                        return Convert.ToBase64String(png.ToArray());
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
