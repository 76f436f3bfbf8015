// Stand-in for InteractSw.GenerateBitmap, which no registry serves.
// Only the members Bitmap calls; the PNG itself is made by WPF's own encoder.
namespace InteractSw.GenerateBitmap
{
    using System.IO;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class PngGenerator
    {
        int width;
        int height;
        byte[] pixels;

        public PngGenerator(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// Sets width * height colours, row by row from the top left
        /// </summary>
        public void SetPixelColorData(Color[] colors)
        {
            for (int i = 0; i < width * height; i++)
            {
                pixels[i * 4] = colors[i].B;
                pixels[i * 4 + 1] = colors[i].G;
                pixels[i * 4 + 2] = colors[i].R;
                pixels[i * 4 + 3] = colors[i].A;
            }
        }

        /// <summary>
        /// A new stream, at position 0, holding a PNG of the colours last set
        /// </summary>
        public Stream CreateStream()
        {
            BitmapSource source = BitmapSource.Create(width, height, 96, 96, PixelFormats.Bgra32, null, pixels, width * 4);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
