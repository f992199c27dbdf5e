/*
 * A WPF user control that shows one image, loaded from a relative path given to Face, and resizes
 * that image to fill the control on every size change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace FlipTheCoins
{
    public partial class ucShowSmallDice : UserControl
    {
        private string face;
        public ucShowSmallDice()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public string Face {
            set {
                // The path is stored before loading, so the getter returns it even if loading
                // throws and image1 keeps its previous source.
                face = value;
                try
                {
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    bi.UriSource = new System.Uri(face, System.UriKind.Relative);
                    bi.EndInit();
                    image1.Source = bi;
                }
                catch { }// no crash if image not found
            }
            get { return face; }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resets image1's Canvas offsets to zero and sizes it to the control's rendered size.
            Canvas.SetLeft(image1,0);
            Canvas.SetTop(image1, 0);
            image1.Width = ActualWidth;
            image1.Height = ActualHeight;
        }
    }
}
