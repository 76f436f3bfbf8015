/*
 * Builds one window whose wrap panel holds a cube, a tetris cube, a bitmap and a canvas of three
 * sprites, then animates one sprite from WPF's per-frame Rendering event. Main fills the shared
 * static fields before attaching the handler, and the handler advances only movingSprite by the
 * wall-clock time since the previous frame.
 */
namespace LorsaNo
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Starts LorsaNo: one window showing every control
    /// </summary>
    public class App
    {
        static Sprite movingSprite;
        /// <summary>
        /// Set when the class is initialised, so the first frame's elapsed time also covers Main's
        /// setup.
        /// </summary>
        static DateTime lastFrame = DateTime.Now;

        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            WrapPanel panel = new WrapPanel();

            Cube cube = new Cube();
            cube.Width = 300;
            cube.Height = 300;
            cube.Background = Brushes.White;
            panel.Children.Add(cube);

            TetrisCube tetrisCube = new TetrisCube();
            tetrisCube.Width = 300;
            tetrisCube.Height = 300;
            tetrisCube.Background = Brushes.White;
            panel.Children.Add(tetrisCube);

            Bitmap bitmap = new Bitmap();
            bitmap.Width = 300;
            bitmap.Height = 300;
            panel.Children.Add(bitmap);

            Canvas canvas = new Canvas();
            canvas.Width = 300;
            canvas.Height = 300;

            movingSprite = new Sprite();
            movingSprite.Position = new Point(20, 20);
            movingSprite.Velocity = new Vector(20, 10);
            canvas.Children.Add(movingSprite);

            TetrisBlock block = new TetrisBlock(Colors.SteelBlue, Colors.Navy);
            block.Width = 40;
            block.Height = 40;
            Sprite blockSprite = new Sprite(block);
            blockSprite.Position = new Point(150, 120);
            blockSprite.RotationAngle = 30;
            canvas.Children.Add(blockSprite);

            Ship ship = new Ship();
            ship.Width = 60;
            ship.Height = 40;
            Sprite shipSprite = new Sprite(ship);
            shipSprite.Position = new Point(100, 220);
            canvas.Children.Add(shipSprite);

            panel.Children.Add(canvas);

            // Attached after movingSprite is assigned, so the handler never reads it as null.
            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);

            Window window = new Window();
            window.Title = "LorsaNo";
            window.Content = panel;
            // Run blocks until the window closes.
            new Application().Run(window);
        }

        static void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Frames 16 ms apart pass a 16 ms TimeSpan.
            movingSprite.Update(now - lastFrame);
            lastFrame = now;
        }
    }
}
