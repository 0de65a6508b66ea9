/*
 * File helpers for the UI. Reading and writing text returns false or null on any error.
 * SaveControlToImageFile renders a visual to a JPEG file, and its exceptions reach the caller.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace BriraVo.Core.Services
{
    public class FileService : IFileService
    {
        public bool SaveTextToFile(string path, string content)
        {
            try
            {
                // WriteAllText replaces any existing content at the path.
                File.WriteAllText(path, content);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public string LoadFile(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch
            {
                // A null result means the read failed. An existing empty file gives an empty
                // string instead.
                return null;
            }
        }

        public string[] LoadAllLines(string path)
        {
            try
            {
                return File.ReadAllLines(path);
            }
            catch
            {
                return null;
            }
        }

        public void SaveControlToImageFile(string path, Visual target)
        {
            if (target == null)
                return;

            // These are the bounds of the whole visual subtree, in device-independent units of
            // 1/96 inch.
            Rect bounds = VisualTreeHelper.GetDescendantBounds(target);

            double resolution = 200;
            // The size scales from 96 to 200 DPI, truncated: for example, bounds of 300×150 give
            // 300×200/96 = 625 and 150×200/96 = 312.5, which becomes 312 pixels.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)(bounds.Width * resolution / 96), (int)(bounds.Height * resolution / 96), 
                resolution, resolution, PixelFormats.Default);

            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                VisualBrush vb = new VisualBrush(target);
                // Drawing through a VisualBrush into a rectangle placed at the origin puts the
                // content at the bitmap's top-left, even when its bounds do not start at (0,0).
                dc.DrawRectangle(vb, null, new Rect(new Point(), bounds.Size));
            }

            rtb.Render(dv);

            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(rtb));
            // FileMode.Create overwrites an existing file at the path.
            using (var stream = File.Open(path, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }
    }
}
