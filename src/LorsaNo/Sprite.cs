namespace LorsaNo
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;

    /// <summary>
    /// The sprite class contains and XAML object and has support for transforms while updateing the position relative to the canvas
    /// </summary>
    public class Sprite : UserControl
    {
        /// <summary>
        /// Position of the Sprite
        /// </summary>
        Point position;

        /// <summary>
        /// Velocity of the Sprite
        /// </summary>
        public Vector Velocity;

        RotateTransform _rotate;
        ScaleTransform _scale;

        /// <summary>
        /// Offset subtracted from Position when placing on the canvas. For example, (25,25) centers
        /// the default 50x50 square on Position.
        /// </summary>
        Point origin; 

        /// <summary>
        /// Constructor
        /// </summary>
        public Sprite()
        {
            AddTransforms();

            Rectangle rect = new Rectangle();
            rect.Width = 50;
            rect.Height = 50;

            rect.Fill = new SolidColorBrush(Colors.Red);

            // With no content given, the sprite shows a 50x50 red square.
            SetContent(rect);
        }

        /// <summary>
        /// Changing Origin does not move the sprite until Position is set again.
        /// </summary>
        public Point Origin { get { return origin; } set { origin = value; } }


        /// <summary>
        /// Constructor
        /// </summary>
        public Sprite (FrameworkElement content)
        {
            AddTransforms();

            SetContent(content);
        }
        


        private void AddTransforms()
        {
            _rotate = new RotateTransform();
            _scale = new ScaleTransform();

            TransformGroup transforms = new TransformGroup();

            transforms.Children.Add(_rotate);
            transforms.Children.Add(_scale);

            // Render transforms apply after layout, so rotating or scaling leaves Canvas.Left and
            // Canvas.Top unchanged.
            RenderTransform = transforms;
        }
        
        /// <summary>
        /// Used to Set the Content
        /// </summary>
        /// <param name="content"></param>
        public virtual void SetContent(FrameworkElement content)
        {
            this.Content = content;
            // The sprite copies the content's explicit size; content without a set Width or Height
            // passes NaN.
            this.Width = content.Width;
            this.Height = content.Height;
        }

        /// <summary>
        /// The Position of the Sprite
        /// </summary>
        public virtual Point Position
        {
            set
            {
                position = value;

                // These attached properties only take effect while the sprite is a child of a
                // Canvas.
                SetValue(Canvas.LeftProperty, value.X- Origin.X );
                SetValue(Canvas.TopProperty, value.Y - Origin.Y);
            }
            get
            {
                return position;
            }
        }
        public virtual Vector Scale
        {
            get { return new Vector(_scale.ScaleX, _scale.ScaleY); }
            set { _scale.ScaleX = value.X; _scale.ScaleY = value.Y; }
        }

        public double RotationAngle
        {
            get { return _rotate.Angle; }
            set { _rotate.Angle = value; }
        }

        /// <summary>
        /// Will update the sprite based on Velocity
        /// </summary>
        /// <param name="ElapsedTime">The time that has passed since the last frame</param>
        public virtual void Update(TimeSpan ElapsedTime)
        {
            // A zero velocity skips setting Position, so the canvas properties are not rewritten.
            if (Velocity != new Vector())
                Position += Velocity * ElapsedTime.TotalSeconds;


        }
    }
}
