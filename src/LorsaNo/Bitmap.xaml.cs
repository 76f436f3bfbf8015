/*
 * On every WPF render frame, builds a 300x300 array filled with one color, encodes it with
 * PngGenerator into a stream and shows that as a new BitmapImage in myImageElement. It also counts
 * frames to update the FPS text. The red, green and blue fields keep their values between frames,
 * so the fill color changes by one step each frame.
 */
namespace LorsaNo
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using InteractSw.GenerateBitmap;

    public partial class Bitmap : UserControl
    {
        int _fps = 0;
        DateTime _lastFPS = DateTime.Now;

        PngGenerator pngGen;
        Color[] map;
        public Bitmap()
        {
            InitializeComponent();

            myImageElement.Width = width;
            myImageElement.Height = height;
            pngGen = new PngGenerator(width, height);

            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
        }

        void CompositionTarget_Rendering(object sender, EventArgs e)
        {


            _fps++;
            // Once at least a second has passed since the last reset, the count is shown and then
            // restarted.
            if ((DateTime.Now - _lastFPS).Seconds >= 1)
            {
                FPS.Text = _fps.ToString() + " FPS";
                _fps = 0;
                _lastFPS = DateTime.Now;
            }

                map = GenerateMyPixels();
                pngGen.SetPixelColorData(map);
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = pngGen.CreateStream();
                bmp.EndInit();
                myImageElement.Source = bmp;
          
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these sizes are already set when
        /// the constructor uses them.
        /// </summary>
        int width = 300, height = 300;
        

        private Color[] GenerateMyPixels()
        {
            Color[] ret = new Color[width * height];

            // From the start values (255, 40, 60), red stays at 255 and green climbs one per frame
            // to 255. Blue then climbs until it reaches 255, and all three drop to 0 in that same
            // call. After that, red rises from 0 first.
            if (red < 255)
                red++;
            if (red == 255 && green < 255)
                green++;
            if (green == 255)
                blue++;
            if(blue == 255)
            {
                red = 0;
                green = 0;
                blue = 0;
            }


            for (int i = 0; i < width * height; i++)
            {
                ret[i] = Color.FromArgb(255, (byte)red,(byte)green,(byte)blue);
            }

            return ret;
        }


        int red = 255, green = 40, blue=60;
    }
}
