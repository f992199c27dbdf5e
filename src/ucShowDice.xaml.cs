using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace FlipTheCoins
{
    public partial class ucShowDice : UserControl
    {
        // One generator for all coins: Random objects made in the same tick give the same
        // numbers on .NET Framework.
        private static Random random = new Random();
        private String face;
        private Int32 rolledValue;
        private MainWindow myParentWindow;

        public ucShowDice()
        {
            InitializeComponent();
            face = "dice1";
            rolledValue = 1;
        }

        public MainWindow MyParentWindow
        {
            get { return myParentWindow; }
            set { myParentWindow = value; }
        }

        /// <summary>
        /// The value of the last roll: 1 shows the face, 2 or higher shows the back.
        /// </summary>
        public Int32 RolledValue
        {
            get { return rolledValue; }
        }

        /// <summary>
        /// A face name such as "dice1". The current side is shown again with the new face.
        /// </summary>
        public String Face
        {
            get { return face; }
            set
            {
                face = value;
                ShowImage();
            }
        }

        public void SetBackgroundColor(Color color)
        {
            ellipse1.Fill = new SolidColorBrush(color);
        }

        /// <summary>
        /// Draws RolledValue from 1 to RollUpTo before returning. The first roll shows the picture
        /// at once and does not touch MyParentWindow; a toss flips the coin when animation is on
        /// and the picture changes, or on every toss with "Always flip".
        /// </summary>
        public void Roll(Boolean firstRoll)
        {
            String imageBefore = GetImagePath();
            rolledValue = random.Next(1, AppCurrentContext.GetInstance().RollUpTo + 1);
            if (!firstRoll && myParentWindow.WithAnimation() && (myParentWindow.FlipAlways() || !GetImagePath().Equals(imageBefore)))
            {
                DoubleAnimation fold = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(150));
                fold.Completed += Fold_Completed;
                scaleTransform1.BeginAnimation(ScaleTransform.ScaleXProperty, fold);
            }
            else
            {
                ShowImage();
            }
        }

        private void Fold_Completed(object sender, EventArgs e)
        {
            // The picture for RolledValue as it stands now, then the coin opens again.
            ShowImage();
            scaleTransform1.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(150)));
        }

        private String GetImagePath()
        {
            if (rolledValue == 1)
            {
                return "Images/" + face + ".png";
            }
            return "Images/back" + (rolledValue - 1) + ".png";
        }

        private void ShowImage()
        {
            try
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new System.Uri(GetImagePath(), System.UriKind.Relative);
                bi.EndInit();
                image1.Source = bi;
            }
            catch { }// no crash if image not found
        }
    }
}
