/*
 * Creates a block whose XAML border gets the fill color as its gradient's second stop and the
 * given color as its border.
 */
namespace LorsaNo
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class TetrisBlock : UserControl
    {
        public TetrisBlock(Color c, Color border)
        {

            InitializeComponent();

            // The casts require a GradientBrush background with at least two stops and a
            // SolidColorBrush border; otherwise they throw.
            GradientBrush gd = (GradientBrush)pieceBorder.Background;

            gd.GradientStops[1].Color = c;


            SolidColorBrush brush = (SolidColorBrush)pieceBorder.BorderBrush;
            brush.Color = border;
        }
    }
}
