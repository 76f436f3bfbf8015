/*
 * Draws a wireframe cube as twelve 3D edges projected onto a canvas, rebuilt on every rendering
 * frame, and lets the user spin it by dragging with the left button. The mouse handlers only
 * record a drag offset and a rotate flag. Each frame clears the canvas and turns the drag movement
 * since the last frame into rotations about the Y and X axes, which rewrite the stored edge
 * coordinates in place. It then adds one new line shape per visible edge, ten times over at
 * receding camera depths.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace LorsaNo
{
    public partial class Cube : UserControl
    {
        /// <summary>
        /// Press position, then the pointer's offset from it in whole pixels; xMouse and yMouse are
        /// relative to the press point.
        /// </summary>
        public int xMouseOriginal, yMouseOriginal, xMouse, yMouse;
        public bool toRotate;
        /// <summary>
        /// Camera offset subtracted from every endpoint before projection; only camz changes,
        /// inside the render loop.
        /// </summary>
        public int camx, camy, camz;
        public int numLines;
        /// <summary>
        /// Part of the drag offset already turned into rotation, so each frame rotates only by the
        /// new movement.
        /// </summary>
        public double rotateAmountX, rotateAmountY;
        /// <summary>
        /// Pivot for both rotations; z 150 is the middle of the cube, whose depth spans 100 to 200,
        /// so it turns in place.
        /// </summary>
        public int centX, centY, centZ;
        /// <summary>
        /// Each entry is one edge as x1, y1, z1, x2, y2, z2; rotations overwrite these values, so
        /// orientation accumulates here.
        /// </summary>
        private List<double[]> Lines;
        private double radians_converter = Math.PI / 180;

        public Cube()
        {
            InitializeComponent();

            Lines = new List<double[]>();
            // Twelve edges of a cube with side 100, spanning x and y from -50 to 50 and z from 100
            // to 200.
            double[] a = { -50, 50, 100, -50, 50, 200 };
            Lines.Add(a);
            double[] b = { 50, 50, 100, 50, 50, 200 };
            Lines.Add(b);
            double[] c = { -50, -50, 100, -50, -50, 200 };
            Lines.Add(c);
            double[] d = { -50, -50, 100, 50, -50, 100 };
            Lines.Add(d);
            double[] e = { -50, 50, 100, 50, 50, 100 };
            Lines.Add(e);
            double[] f = { -50, 50, 200, 50, 50, 200 };
            Lines.Add(f);
            double[] g = { 50, -50, 100, 50, -50, 200 };
            Lines.Add(g);
            double[] h = { -50, -50, 200, 50, -50, 200 };
            Lines.Add(h);
            double[] i = { -50, 50, 100, -50, -50, 100 };
            Lines.Add(i);
            double[] j = { 50, 50, 100, 50, -50, 100 };
            Lines.Add(j);
            double[] k = { -50, 50, 200, -50, -50, 200 };
            Lines.Add(k);
            double[] l = { 50, 50, 200, 50, -50, 200 };
            Lines.Add(l);

            numLines = 12;
            camx = camy = camz = 0;
            toRotate = false;
            xMouse = yMouse = 0;
            centX = 0;
            centY = 0;
            centZ = 150;
            
            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);

            MouseMove += new MouseEventHandler(Cube_MouseMove);
            MouseLeftButtonDown += new MouseButtonEventHandler(Cube_MouseLeftButtonDown);
            MouseLeftButtonUp += new MouseButtonEventHandler(Cube_MouseLeftButtonUp);
            MouseLeave += new MouseEventHandler(Cube_MouseLeave);
        }

        private void Cube_MouseLeave(object sender, MouseEventArgs e)
        {
            toRotate = false;
        }

        private void Cube_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            toRotate = false;
        }

        /// <summary>
        /// Zeroes both the offset and the applied amount, so a new drag starts with no jump from
        /// the previous one.
        /// </summary>
        private void Cube_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            xMouseOriginal = (int)e.GetPosition(null).X;
            yMouseOriginal = (int)e.GetPosition(null).Y;
            xMouse = yMouse = 0;
            rotateAmountX = rotateAmountY = 0;
            toRotate = true;
        }

        /// <summary>
        /// Updates the offset even with no button held; it only has an effect while toRotate is
        /// set.
        /// </summary>
        private void Cube_MouseMove(object sender, MouseEventArgs e)
        {
            xMouse = (int)e.GetPosition(null).X - xMouseOriginal;
            yMouse = (int)e.GetPosition(null).Y - yMouseOriginal;
        }

        private int _fps = 0;
        private DateTime _lastFPS = DateTime.Now;

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            clearCanvas();
            _fps++;
            if ((DateTime.Now - _lastFPS).Seconds >= 1)
            {
                FPS.Text = _fps.ToString() + " FPS";
                _fps = 0;
                _lastFPS = DateTime.Now;
            }

            if (toRotate)
            {
                // One degree per 7 pixels; for example, 70 pixels right since the last frame gives
                // rotateY(-10).
                rotateY((xMouse - rotateAmountX) / -7);
                rotateAmountX = xMouse;
                rotateX((yMouse - rotateAmountY) / 7);
                rotateAmountY = yMouse;
            }
            // Each pass draws at the current camz, then lowers it by r * 50, so the passes use
            // camz 0, 0, -50, -150, -300, -500, -750, -1050, -1400 and -1800; lower camz raises
            // every depth, giving smaller copies nearer the centre.
            for (int r = 0; r < 10; r++)
            {
                for (int j = 0; j < Lines.Count; j++)
                {
                    line3d(Lines[j][0], Lines[j][1], Lines[j][2], Lines[j][3], Lines[j][4], Lines[j][5], Color.FromArgb(255, 255, 0, 0));
                }
                camz -= r * 50;
            }
            // Restores camz so the next frame's passes start from zero again.
            camz = 0;
        }

        /// <summary>
        /// Shifts each endpoint so the pivot (centX, centZ) is the origin, rotates it in the x-z
        /// plane and shifts it back; y is unchanged.
        /// </summary>
        public void rotateY(double degrees)
        {
            double cosRY = Math.Cos(degrees * radians_converter), senRY = Math.Sin(degrees * radians_converter);
            for (int t = 0; t < Lines.Count; t++)
            {
                {
                    double temp0 = Lines[t][0] - centX, temp2 = Lines[t][2] - centZ;
                    double nx0 = temp0 * cosRY + temp2 * senRY, nz = -temp0 * senRY + temp2 * cosRY;
                    Lines[t][0] = nx0 + centX;
                    Lines[t][2] = nz + centZ;
                    temp0 = Lines[t][3] - centX;
                    temp2 = Lines[t][5] - centZ;
                    nx0 = temp0 * cosRY + temp2 * senRY; nz = -temp0 * senRY + temp2 * cosRY;
                    Lines[t][3] = nx0 + centX;
                    Lines[t][5] = nz + centZ;
                }
            }
        }

        /// <summary>
        /// Same steps as rotateY, in the y-z plane about (centY, centZ); x is unchanged.
        /// </summary>
        public void rotateX(double degrees)
        {
            double cosRX = Math.Cos(degrees * radians_converter), senRX = Math.Sin(degrees * radians_converter);
            for (int t = 0; t < Lines.Count; t++)
            {
                {
                    double temp1 = Lines[t][1] - centY, temp2 = Lines[t][2] - centZ;
                    double ny1 = temp1 * cosRX + temp2 * senRX, nz = -temp1 * senRX + temp2 * cosRX;
                    Lines[t][1] = ny1 + centY;
                    Lines[t][2] = nz + centZ;
                    temp1 = Lines[t][4] - centY;
                    temp2 = Lines[t][5] - centZ;
                    ny1 = temp1 * cosRX + temp2 * senRX; nz = -temp1 * senRX + temp2 * cosRX;
                    Lines[t][4] = ny1 + centY;
                    Lines[t][5] = nz + centZ;
                }
            }
        }

        public void line3d(double x1, double y1, double z1, double x2, double y2, double z2, Color c)
        {
            // Tests the stored z before camz is subtracted and skips the edge unless both ends are
            // at depth 1 or more; as camz never goes above zero here, the divisors below are then
            // at least 1.
            if (z1 >= 1 && z2 >= 1)
            {
                x1 -= camx;
                x2 -= camx;
                y1 -= camy;
                y2 -= camy;
                z1 -= camz;
                z2 -= camz;

                // A corner at x 50 and z 100 with camz 0 lands 50 * 256 / 100 = 128 pixels right
                // of centre.
                var nx1 = x1 * 256 / z1 + Width / 2;
                var nx2 = x2 * 256 / z2 + Width / 2;
                // y is negated because canvas y grows downward.
                var ny1 = -y1 * 256 / z1 + Height / 2;
                var ny2 = -y2 * 256 / z2 + Height / 2;

                var line1 = new Line();
                line1.X1 = (int)nx1;
                line1.Y1 = (int)ny1;
                line1.X2 = (int)nx2;
                line1.Y2 = (int)ny2;
                line1.Stroke = new SolidColorBrush(c);
                line1.StrokeThickness = 1;
                mainCanvas.Children.Add(line1);
            }
        }

        /// <summary>
        /// Removes the previous frame's lines so only this frame's edges remain.
        /// </summary>
        private void clearCanvas()
        {
            while(mainCanvas.Children.Count > 0)
                mainCanvas.Children.RemoveAt(0);
        }
    }
}
