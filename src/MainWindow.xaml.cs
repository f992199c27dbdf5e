/*
 * Runs the main window of a coin flipping app: it shows up to twelve coin controls on a canvas,
 * rolls them, and prints each rolled value and their total. On start the constructor checks
 * registration. A trial run keeps the defaults of one coin, face "dice1" and a roll range up to 2,
 * while a registered run loads the saved coin count, color, face and range from AppCurrentContext.
 * The roll button and the settings dialog both end in btnRoll_Click, which rolls the first
 * diceNumber coins and rebuilds the result line. Closing the window writes the count, color and
 * face back to AppCurrentContext and saves them through AppSettingsOperations.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Threading;

namespace FlipTheCoins
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created in the constructor; no other member of this class reads it.
        /// </summary>
        private AppTools tools;
        /// <summary>
        /// Counts rolls in trial mode since the trial message was last shown; it goes back to 0
        /// each time the message appears, so between calls it stays in 0..6.
        /// </summary>
        private int counterIfTrial;
        /// <summary>
        /// How many coins are shown and rolled; the layout and roll code handle only 1 to 12, and
        /// any other value leaves the layout as it was and rolls no coin.
        /// </summary>
        private int diceNumber;
        /// <summary>
        /// Background color given to every coin control; white unless a registered run loads a
        /// saved color or the settings dialog changes it.
        /// </summary>
        private System.Windows.Media.Color diceBackgroundColor;
        /// <summary>
        /// Face identifier assigned to each coin's Face property, "dice1" by default.
        /// </summary>
        private String selFace;
        /// <summary>
        /// Upper bound of the roll range, kept within 1 to 33 when loaded and then written to
        /// AppCurrentContext.RollUpTo.
        /// </summary>
        private int tmpRollUpTo;

        /// <summary>
        /// Text shown every seventh roll in trial mode by
        /// IncreaseCounterIfTrialVariableAndShowTrialMessageIfNecessary.
        /// </summary>
        private String trialMessage = "In the trial version you can use 1 coin, roll numbers between 1 and 2, choose only 'Face 1' for the coin and there is only one back image used when showing the back of a coin. In the full version you can use up to 12 coins, roll numbers between 1 and 33 and all the back images can be used to render/present the back side of a coin when it is flipped. When rolling a value of 1, the face of the coin is shown. When rolling a value of 2 or higher, the back of the coin is shown. That way you can control the probability of the back side of the coin to show. For example if you choose to roll numbers between 1 and 3 then 1 is for the face and 2 and 3 are for the back meaning the back of the coin is more likely to show up by a factor of 2. When rolling numbers between 1 and 2, both the face and the back of the coin, have the same chance to appear (50%/50%).";

        /// <summary>
        /// Sets the title, hands each coin control this window, picks trial or saved settings, lays
        /// out and rolls every coin once, and then fills in the result line.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The base title is set first so the registration checks below can append a suffix to
            // it.
            this.Title = AppPrimaryDefs.APPLICATION_NAME + " " + AppPrimaryDefs.APPLICATION_VERSION;
            // The run counts as registered only when both PrimaryA and ActiveLicenseKey are
            // non-empty; if either one is empty the title gets the register prompt.
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
            {
                this.Title = this.Title + " - Please register to use all the features of the application!";
            }

            // The fields below hold the trial defaults, and the registered block further down
            // overwrites them.
            tools = new AppTools();
            diceBackgroundColor = System.Windows.Media.Colors.White;

            counterIfTrial = 0;
            diceNumber = 1;
            selFace = "dice1";
            tmpRollUpTo = 2;

            // Each coin control gets a reference to this window through MyParentWindow, so it can
            // reach this window's public members such as WithAnimation, FlipAlways and the trial
            // counter.
            ucShowDice1.MyParentWindow = this;
            ucShowDice2.MyParentWindow = this;
            ucShowDice3.MyParentWindow = this;
            ucShowDice4.MyParentWindow = this;
            ucShowDice5.MyParentWindow = this;
            ucShowDice6.MyParentWindow = this;
            ucShowDice7.MyParentWindow = this;
            ucShowDice8.MyParentWindow = this;
            ucShowDice9.MyParentWindow = this;
            ucShowDice10.MyParentWindow = this;
            ucShowDice11.MyParentWindow = this;
            ucShowDice12.MyParentWindow = this;

            // Same test as above, inverted: both values must be non-empty before the saved
            // settings are loaded and the register prompt and button are hidden.
            if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) && !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
            {
                this.Title = this.Title + " - Registered version!";
                this.textBlock1.Visibility = System.Windows.Visibility.Hidden;
                this.btnRegister.Visibility = System.Windows.Visibility.Hidden;
                diceBackgroundColor = AppCurrentContext.GetInstance().DiceColor;
                diceNumber = AppCurrentContext.GetInstance().DiceCount;
                selFace = AppCurrentContext.GetInstance().DiceFace;
                tmpRollUpTo = AppCurrentContext.GetInstance().RollUpTo; 
                // The saved range is clamped into 1..33; for example a stored 40 becomes 33 and a
                // stored 0 becomes 1.
                if (tmpRollUpTo < 1)
                {
                    tmpRollUpTo = 1;
                }
                if (tmpRollUpTo > 33)
                {
                    tmpRollUpTo = 33;
                }
            }
            // Written back in both branches, so a trial run always stores 2 and a registered run
            // stores its clamped value.
            AppCurrentContext.GetInstance().RollUpTo = tmpRollUpTo;
            // The layout must be set before the roll loop, because UpdateResult counts only coins
            // that are Visible.
            UpdateDiceVisibilityBasedOnDiceCount();

            // Every coin control on the canvas, hidden ones included, gets the color and face and
            // one Roll(true), so all twelve hold a value before any of them is shown.
            foreach (UIElement anyDice in canvas1.Children)
            {
                if (anyDice is ucShowDice)
                {
                    ucShowDice singleDice = (ucShowDice)anyDice;
                    singleDice.SetBackgroundColor(diceBackgroundColor);
                    singleDice.Face = selFace;
                    singleDice.Roll(true);
                }                
            }

            // Builds the first result line from the values the loop above just set.
            UpdateResult();
        }


        /// <summary>
        /// Shutting down the application still raises Window_Closing, and that handler saves the
        /// settings.
        /// </summary>
        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Copies the current count, color and face into AppCurrentContext and then saves the
        /// application settings; RollUpTo is already in the context, since the constructor and the
        /// settings dialog write it there.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppCurrentContext.GetInstance().DiceCount = diceNumber;
            AppCurrentContext.GetInstance().DiceColor = diceBackgroundColor;
            AppCurrentContext.GetInstance().DiceFace = selFace;

            AppSettingsOperations ao = new AppSettingsOperations();
            ao.SaveApplicationSettings();

            // Blocks the UI thread for 100 ms after the save and before the close goes on.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Hides the main window while the modal license dialog is open, then tests registration
        /// again once the dialog closes.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            EnterLicense sl = new EnterLicense();
            sl.ShowDialog();
            // On success only the title and textBlock1 change here; the saved coin settings are
            // read only by the constructor, so they take effect on the next start.
            if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) && !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
            {
                this.Title = AppPrimaryDefs.APPLICATION_NAME + " " + AppPrimaryDefs.APPLICATION_VERSION + " - Registered version!";
                this.textBlock1.Visibility = System.Windows.Visibility.Hidden;
            }
            // The window is shown again whatever the dialog's result was.
            this.Show();
        }

        /// <summary>
        /// Called at the start of every roll; in trial mode it counts the roll and shows the trial
        /// message on the seventh, then starts counting again from zero.
        /// </summary>
        public void IncreaseCounterIfTrialVariableAndShowTrialMessageIfNecessary()
        {
            if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
            {
                counterIfTrial = counterIfTrial + 1;
                // Example: from 0, rolls 1 to 6 only raise the counter, roll 7 shows the message
                // and resets it to 0, and roll 14 shows it again.
                if (counterIfTrial >= 7)
                {
                    MessageBox.Show(this.trialMessage, AppPrimaryDefs.APPLICATION_NAME + " " + AppPrimaryDefs.APPLICATION_VERSION + " TRIAL");
                    counterIfTrial = 0;
                }
            }
        }

        /// <summary>
        /// Rolls the first diceNumber coins, writes each value joined by '+' and then " = " and the
        /// sum, and keeps the window disabled until every coin has rolled.
        /// </summary>
        private void btnRoll_Click(object sender, RoutedEventArgs e)
        {
            // This also runs when btnSettings_Click calls this handler after the dialog is
            // confirmed, so in trial mode that refresh counts as a roll too.
            IncreaseCounterIfTrialVariableAndShowTrialMessageIfNecessary();

            // Disabling the whole window and the button blocks a second click while the coins
            // roll; both are enabled again at the end.
            this.IsEnabled = false;
            txtResult.Text = "";
            int sum = 0;
            btnRoll.IsEnabled = false;

            // Only the first diceNumber coins go into the list, in order 1 to N; if diceNumber is
            // outside 1..12 the list stays empty and the result line reads " = 0".
            List<ucShowDice> dice = new List<ucShowDice>();
            if (this.diceNumber == 1)
            {
                dice.Add(ucShowDice1);
            }
            if (this.diceNumber == 2)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
            }
            if (this.diceNumber == 3)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
            }
            if (this.diceNumber == 4)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
            }
            if (this.diceNumber == 5)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
            }
            if (this.diceNumber == 6)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
            }
            if (this.diceNumber == 7)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
            }
            if (this.diceNumber == 8)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
                dice.Add(ucShowDice8);
            }
            if (this.diceNumber == 9)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
                dice.Add(ucShowDice8);
                dice.Add(ucShowDice9);
            }
            if(this.diceNumber==10)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
                dice.Add(ucShowDice8);
                dice.Add(ucShowDice9);
                dice.Add(ucShowDice10);
            }
            if (this.diceNumber == 11)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
                dice.Add(ucShowDice8);
                dice.Add(ucShowDice9);
                dice.Add(ucShowDice10);
                dice.Add(ucShowDice11);
            }
            if (this.diceNumber == 12)
            {
                dice.Add(ucShowDice1);
                dice.Add(ucShowDice2);
                dice.Add(ucShowDice3);
                dice.Add(ucShowDice4);
                dice.Add(ucShowDice5);
                dice.Add(ucShowDice6);
                dice.Add(ucShowDice7);
                dice.Add(ucShowDice8);
                dice.Add(ucShowDice9);
                dice.Add(ucShowDice10);
                dice.Add(ucShowDice11);
                dice.Add(ucShowDice12);
            }

            // Each coin is disabled before it rolls, and all of them are enabled again together
            // after the loop.
            foreach (UIElement anyDice in dice)
            {
                if (anyDice is ucShowDice)
                {
                    anyDice.IsEnabled = false;
                    ucShowDice singleDice = (ucShowDice)anyDice;
                    singleDice.Roll(false);
                    // A coin adds to the result only when it is Visible, the same rule
                    // UpdateResult uses.
                    if (singleDice.Visibility == System.Windows.Visibility.Visible)
                    {
                        // The total is built from RolledValue as it stands right after Roll returns.
                        // Whatever Roll does must have settled RolledValue by then, or the line will
                        // show the previous toss.
                        txtResult.Text += "+" + singleDice.RolledValue.ToString();
                        sum += singleDice.RolledValue;
                    }
                    // Each value is appended with a leading '+', and trimming '+' from the ends
                    // keeps only the inner separators; for rolls 1, 2 and 2 the text becomes
                    // "1+2+2" and then "1+2+2 = 5".
                    txtResult.Text = txtResult.Text.Trim("+".ToCharArray());
                }
            }

            txtResult.Text = txtResult.Text + " = " + sum.ToString();

            // Enables every coin control on the canvas, including those not in this roll's list.
            foreach (UIElement anyDice in canvas1.Children)
            {
                if (anyDice is ucShowDice)
                {
                    anyDice.IsEnabled = true;
                }
            }

            btnRoll.IsEnabled = true;
            this.IsEnabled = true;
        }

        /// <summary>
        /// Rebuilds the result line from the current RolledValue of every visible coin on the
        /// canvas without rolling anything; it uses the same '+' join and trim as btnRoll_Click.
        /// </summary>
        public void UpdateResult()
        {
            txtResult.Text = "";
            int sum = 0;
            foreach (UIElement anyDice in canvas1.Children)
            {
                if (anyDice is ucShowDice)
                {
                    ucShowDice singleDice = (ucShowDice)anyDice;
                    if (singleDice.Visibility == System.Windows.Visibility.Visible)
                    {
                        txtResult.Text += "+" + singleDice.RolledValue.ToString();
                        sum += singleDice.RolledValue;
                    }
                    txtResult.Text = txtResult.Text.Trim("+".ToCharArray());
                }
            }

            txtResult.Text = txtResult.Text + " = " + sum.ToString();
        }

        /// <summary>
        /// Opens the settings dialog with the current count, color and face, and on OK applies the
        /// new range, face, color and count, then rolls again.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            // The range is saved before the dialog opens so that a cancel can put it back.
            int rollUpToBefore = AppCurrentContext.GetInstance().RollUpTo;
            Change ch = new Change();
            ch.SetDiceCount(diceNumber);
            ch.SelectedColor = diceBackgroundColor;
            ch.SetSelectedFace(selFace);
            ch.ShowDialog();

            // DialogResult is a nullable bool, so closing the dialog without a result takes the
            // else branch, the same as a cancel.
            if (ch.DialogResult == true)
            {
                // The new range goes straight into AppCurrentContext; it is not stored in
                // tmpRollUpTo.
                AppCurrentContext.GetInstance().RollUpTo = ch.GetRollUpTo();

                selFace = ch.GetSelectedFace();
                // The face is assigned to every coin on the canvas, hidden ones included, so coins
                // that are shown later already have it.
                foreach (UIElement anyDice in canvas1.Children)
                {
                    if (anyDice is ucShowDice)
                    {
                        ucShowDice singleDice = (ucShowDice)anyDice;
                        singleDice.Face = selFace;
                    }
                }

                // The field takes SelectedColor, while the coins are painted with
                // GetSelectedColor(); Window_Closing saves the field.
                diceBackgroundColor = ch.SelectedColor;
                foreach (UIElement anyDice in canvas1.Children)
                {
                    if (anyDice is ucShowDice)
                    {
                        ucShowDice singleDice = (ucShowDice)anyDice;
                        singleDice.SetBackgroundColor(ch.GetSelectedColor());
                    }                
                }

                // The layout has to be updated before the roll below, because the roll sums only
                // coins that are Visible.
                diceNumber = ch.DiceCount();
                UpdateDiceVisibilityBasedOnDiceCount();
                btnRoll_Click(null, null); // To refresh all dice
            }
            else
            {
                // The dialog writes each range slider move to the context at once, so a cancel
                // puts the range from before the dialog back.
                AppCurrentContext.GetInstance().RollUpTo = rollUpToBefore;
            }
        }

        /// <summary>
        /// Shows the first diceNumber coins and hides the rest, and sets the Canvas.Left of each
        /// visible coin; any count outside 1..12 leaves every coin as it was.
        /// </summary>
        private void UpdateDiceVisibilityBasedOnDiceCount()
        {
            // With one coin, coins 13 to 15 are hidden as well; the other branches set the
            // visibility of coins 1 to 12 only.
            if (diceNumber == 1)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Hidden;
                this.ucShowDice3.Visibility = Visibility.Hidden;
                this.ucShowDice4.Visibility = Visibility.Hidden;
                this.ucShowDice5.Visibility = Visibility.Hidden;
                this.ucShowDice6.Visibility = Visibility.Hidden;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice13.Visibility = Visibility.Hidden;
                this.ucShowDice14.Visibility = Visibility.Hidden;
                this.ucShowDice15.Visibility = Visibility.Hidden;
                // Only Canvas.Left is set in this method; no branch here sets Canvas.Top.
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 358d);
            }
            if (diceNumber == 2)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Hidden;
                this.ucShowDice4.Visibility = Visibility.Hidden;
                this.ucShowDice5.Visibility = Visibility.Hidden;
                this.ucShowDice6.Visibility = Visibility.Hidden;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
            }
            // With three coins the middle offset goes to coin 1 and the left one to coin 3, so
            // left to right the order is 3, 1, 2.
            if (diceNumber == 3)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Hidden;
                this.ucShowDice5.Visibility = Visibility.Hidden;
                this.ucShowDice6.Visibility = Visibility.Hidden;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 349d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 547d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 151d);
            }
            // From four coins on, coins 1 to 4 use the offsets 59, 257, 455 and 653, placed in the
            // order 3, 1, 2, 4 from left to right.
            if(diceNumber==4)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Hidden;
                this.ucShowDice6.Visibility = Visibility.Hidden;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
            }
            if(diceNumber==5)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Hidden;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 355d);
            }
            if(diceNumber==6)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Hidden;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 455d);
            }
            if(diceNumber==7)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Hidden;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 146d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 344d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 542d);
            }
            // From eight coins on, coins 5 to 8 get the same four left offsets as coins 1 to 4.
            if(diceNumber==8)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Visible;
                this.ucShowDice9.Visibility = Visibility.Hidden;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice8.SetValue(Canvas.LeftProperty, 653d);
            }
            if(diceNumber==9)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Visible;
                this.ucShowDice9.Visibility = Visibility.Visible;
                this.ucShowDice10.Visibility = Visibility.Hidden;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice8.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice9.SetValue(Canvas.LeftProperty, 355d);
            }
            // With ten coins, coins 9 and 10 reuse the two middle offsets, 257 and 455.
            if(diceNumber==10)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Visible;
                this.ucShowDice9.Visibility = Visibility.Visible;
                this.ucShowDice10.Visibility = Visibility.Visible;
                this.ucShowDice11.Visibility = Visibility.Hidden;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice8.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice9.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice10.SetValue(Canvas.LeftProperty, 455d);
            }
            if(diceNumber==11)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Visible;
                this.ucShowDice9.Visibility = Visibility.Visible;
                this.ucShowDice10.Visibility = Visibility.Visible;
                this.ucShowDice11.Visibility = Visibility.Visible;
                this.ucShowDice12.Visibility = Visibility.Hidden;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice8.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice9.SetValue(Canvas.LeftProperty, 166d);
                this.ucShowDice10.SetValue(Canvas.LeftProperty, 365d);
                this.ucShowDice11.SetValue(Canvas.LeftProperty, 563d);
            }
            // With twelve coins, coins 9 to 12 repeat the offsets of coins 5 to 8, so every group
            // of four shares the same left positions.
            if(diceNumber==12)
            {
                this.ucShowDice1.Visibility = Visibility.Visible;
                this.ucShowDice2.Visibility = Visibility.Visible;
                this.ucShowDice3.Visibility = Visibility.Visible;
                this.ucShowDice4.Visibility = Visibility.Visible;
                this.ucShowDice5.Visibility = Visibility.Visible;
                this.ucShowDice6.Visibility = Visibility.Visible;
                this.ucShowDice7.Visibility = Visibility.Visible;
                this.ucShowDice8.Visibility = Visibility.Visible;
                this.ucShowDice9.Visibility = Visibility.Visible;
                this.ucShowDice10.Visibility = Visibility.Visible;
                this.ucShowDice11.Visibility = Visibility.Visible;
                this.ucShowDice12.Visibility = Visibility.Visible;
                this.ucShowDice1.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice2.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice3.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice4.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice5.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice6.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice7.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice8.SetValue(Canvas.LeftProperty, 653d);
                this.ucShowDice9.SetValue(Canvas.LeftProperty, 59d);
                this.ucShowDice10.SetValue(Canvas.LeftProperty, 257d);
                this.ucShowDice11.SetValue(Canvas.LeftProperty, 455d);
                this.ucShowDice12.SetValue(Canvas.LeftProperty, 653d);
            }
        }

        /// <summary>
        /// Reports whether the animation checkbox is checked; IsChecked is a nullable bool and
        /// .Value throws if it is null, so the checkbox must not be in its indeterminate state.
        /// </summary>
        public bool WithAnimation()
        {
            if (this.chkWithAnimation.IsChecked.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether the always-flip checkbox is checked; like WithAnimation it reads
        /// IsChecked.Value, so a null state throws.
        /// </summary>
        public bool FlipAlways()
        {
            if (this.chkAlwaysFlip.IsChecked.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives code outside this class read and write access to the trial roll counter, so it can
        /// read the count or reset it.
        /// </summary>
        public int CounterIfTrial
        {
            get { return counterIfTrial; }
            set { counterIfTrial = value; }
        }
    }
}
