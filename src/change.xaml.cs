/*
 * A settings dialog for the coin game: slider1 sets the coin count, twelve face radios report
 * "dice1" to "dice12", and slider2 sets the upper end of the roll range. The caller seeds it with
 * SetDiceCount, SetSelectedFace and SetRollUpTo, shows it, and reads DiceCount, GetSelectedFace
 * and GetRollUpTo back when DialogResult is true. RollUpTo is also shared through
 * AppCurrentContext: the constructor reads it and each slider2 change writes it. When PrimaryA or
 * ActiveLicenseKey is empty, the dialog runs in a restricted mode that caps slider2 at 2. In that
 * mode, choices past the limits are reset on OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;

namespace FlipTheCoins
{
	public partial class Change : Window 
	{ 
		public Change()
		{
			this.InitializeComponent();
			// This checks rdoFace3 through rdoFace12 in order. Because GetSelectedFace scans
			// upward, rdoFace12 is the face it reports right after construction.
			rdoFace3.IsChecked = true;
			rdoFace4.IsChecked = true;
			rdoFace5.IsChecked = true;
			rdoFace6.IsChecked = true;
			rdoFace7.IsChecked = true;
			rdoFace8.IsChecked = true;
			rdoFace9.IsChecked = true;
			rdoFace10.IsChecked = true;
			rdoFace11.IsChecked = true;
			rdoFace12.IsChecked = true;

			// The shared RollUpTo is clamped to 1..33 before it reaches slider2, the same range
			// SetRollUpTo keeps. For example, a stored 0 becomes 1 and 40 becomes 33.
			if( AppCurrentContext.GetInstance().RollUpTo < 1)
			{
				AppCurrentContext.GetInstance().RollUpTo = 1;
			}

			if(AppCurrentContext.GetInstance().RollUpTo >33)
			{
				AppCurrentContext.GetInstance().RollUpTo = 33;
			}

			// Any exception from assigning the slider is swallowed, so construction goes on with
			// slider2 as it was.
			try
			{
				slider2.Value = AppCurrentContext.GetInstance().RollUpTo;
			}
			catch( Exception ex)
			{
				;
			}

			// Licensed mode needs both values non-empty. It hides textBlock1 and grows the scroll
			// viewer by 80, starting from ActualHeight if layout has measured it, otherwise from
			// an explicit Height.
			if ( !AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)
				 && !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals( string.Empty) 
				 )
			{
				textBlock1.Visibility = System.Windows.Visibility.Hidden;

				if( this.scrollViewer1.ActualHeight != 0)
				{
					this.scrollViewer1.Height = this.scrollViewer1.ActualHeight + 80;
				}
				else
				if (this.scrollViewer1.Height != 0)
				{
					this.scrollViewer1.Height = this.scrollViewer1.Height + 80;
				}

			}

			// Restricted mode is the exact complement of the test above. The label is rewritten
			// from slider2's value after the new Maximum is applied.
			if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)
				|| AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
			{
				this.slider2.Maximum = 2;
				this.lblFromToValue.Content = "between 1 and " + (int)this.slider2.Value;
			}


		}

		/// <summary>
		/// The null guard skips change events raised before lblDiceNumber exists. The value is
		/// truncated, so 3.7 shows as 3.
		/// </summary>
		private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if ( this.lblDiceNumber != null)
			{
				this.lblDiceNumber.Content = (int)(this.slider1.Value);
			}
		}


		/// <summary>
		/// The value is truncated, not rounded: 2.9 gives 2.
		/// </summary>
		public int DiceCount()
		{
			return (int)(this.slider1.Value);
		}


		public void SetDiceCount(int setDiceNumber)
		{
			this.slider1.Value = setDiceNumber;
		}


		/// <summary>
		/// The result is always white, whatever the dialog shows.
		/// </summary>
		public Color GetSelectedColor()
		{
			return Colors.White;
		}

		/// <summary>
		/// In restricted mode, out-of-limit choices are pulled back before closing, and the message
		/// appears only if something was changed. DialogResult is set to true in both modes.
		/// </summary>
		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			if ( AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(string.Empty)
				|| AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty))
			{
				string mesg = @"In the trial version you can use 1 coin, roll numbers between 1 and 2, choose only 'Face 1' for the coin and there is only one back image used when showing the back of a coin. In the full version you can use up to 12 coins, roll numbers between 1 and 33 and all the back images can be used to render/present the back side of a coin when it is flipped. When rolling a value of 1, the face of the coin is shown. When rolling a value of 2 or higher, the back of the coin is shown. That way you can control the probability of the back side of the coin to show. For example if you choose to roll numbers between 1 and 3 then 1 is for the face and 2 and 3 are for the back meaning the back of the coin is more likely to show up by a factor of 2. When rolling numbers between 1 and 2, both the face and the back of the coin, have the same chance to appear (50%/50%).";
				bool mustShowMessage = false;

				if ((int)this.slider1.Value != 1)
				{
					mustShowMessage = true;
					this.slider1.Value = 1;
				}

				if ((int)this.slider2.Value > 2)
				{
					mustShowMessage = true;
					this.slider1.Value = 2;
				}

				// GetSelectedFace returns lowercase names, so ToUpper makes this comparison
				// against "DICE1" case-insensitive.
				if (!GetSelectedFace().ToUpper().Equals("DICE1"))
				{
					mustShowMessage = true;
					rdoFace1.IsChecked = true;
				}

				if (mustShowMessage == true)
				{
					MessageBox.Show(mesg, AppPrimaryDefs.APPLICATION_NAME + " " +
					AppPrimaryDefs.APPLICATION_VERSION +
					" TRIAL");
				}

			}
			
			// Setting DialogResult closes a window opened with ShowDialog and hands true back to
			// the caller.
			this.DialogResult = true;
		}

		/// <summary>
		/// Returning false tells the caller to ignore the dialog's values.
		/// </summary>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}


		private void ucShowSmallDice1_Loaded(object sender, RoutedEventArgs e)
		{
			
		}

		/// <summary>
		/// The radios are tested from 1 to 12 and the last checked one is kept, so if several are
		/// checked the highest number wins. If none is checked, the result stays "dice1".
		/// </summary>
		public string GetSelectedFace()
		{
			string ret = "dice1";

			if (rdoFace1.IsChecked == true && rdoFace1.IsChecked != null)
			{
				ret = "dice1";
			}

			if (rdoFace2.IsChecked == true && rdoFace2.IsChecked != null)
			{
				ret = "dice2";
			}

			if (rdoFace3.IsChecked == true && rdoFace3.IsChecked != null)
			{
				ret = "dice3";
			}

			if (rdoFace4.IsChecked == true && rdoFace4.IsChecked != null)
			{
				ret = "dice4";
			}

			if (rdoFace5.IsChecked == true && rdoFace5.IsChecked != null)
			{
				ret = "dice5";
			}

			if (rdoFace6.IsChecked == true && rdoFace6.IsChecked != null)
			{
				ret = "dice6";
			}

			if (rdoFace7.IsChecked == true && rdoFace7.IsChecked != null)
			{
				ret = "dice7";
			}

			if (rdoFace8.IsChecked == true && rdoFace8.IsChecked != null)
			{
				ret = "dice8";
			}

			if (rdoFace9.IsChecked == true && rdoFace9.IsChecked != null)
			{
				ret = "dice9";
			}


			if (rdoFace10.IsChecked == true && rdoFace10.IsChecked != null)
			{
				ret = "dice10";
			}

			if (rdoFace11.IsChecked == true && rdoFace11.IsChecked != null)
			{
				ret = "dice11";
			}

			if (rdoFace12.IsChecked == true && rdoFace12.IsChecked != null)
			{
				ret = "dice12";
			}

			
			
			return ret;
		}


		/// <summary>
		/// Matching is exact and case-sensitive, so "Dice3" or an unknown name checks nothing.
		/// Faces 8 to 12 also scroll the viewer to vertical offset 650.
		/// </summary>
		public void SetSelectedFace( string selectedFace )
		{
			if ( selectedFace == "dice1" )
			{
				rdoFace1.IsChecked = true;
			}

			if ( selectedFace == "dice2" )
			{
				rdoFace2.IsChecked = true;
			}

			if (selectedFace == "dice3")
			{
				rdoFace3.IsChecked = true;
			}

			if (selectedFace == "dice4")
			{
				rdoFace4.IsChecked = true;
			}

			if (selectedFace == "dice5")
			{
				rdoFace5.IsChecked = true;
			}

			if (selectedFace == "dice6")
			{
				rdoFace6.IsChecked = true;
			}

			if (selectedFace == "dice7")
			{
				rdoFace7.IsChecked = true;
			}

			if (selectedFace == "dice8")
			{
				rdoFace8.IsChecked = true;
				this.scrollViewer1.ScrollToVerticalOffset(650);
			}

			if (selectedFace == "dice9")
			{
				rdoFace9.IsChecked = true;
				this.scrollViewer1.ScrollToVerticalOffset(650);
			}

			if (selectedFace == "dice10")
			{
				rdoFace10.IsChecked = true;
				this.scrollViewer1.ScrollToVerticalOffset(650);
			}

			if (selectedFace == "dice11")
			{
				rdoFace11.IsChecked = true;
				this.scrollViewer1.ScrollToVerticalOffset(650);
			}

			if (selectedFace == "dice12")
			{
				rdoFace12.IsChecked = true;
				this.scrollViewer1.ScrollToVerticalOffset(650);
			}
		}



		/// <summary>
		/// The value is truncated like DiceCount; after SetRollUpTo or the constructor clamp it
		/// lies in 1..33.
		/// </summary>
		public int GetRollUpTo()
		{
			return (int)(this.slider2.Value);
		}


		/// <summary>
		/// Input is clamped, so 0 becomes 1 and 50 becomes 33. If the slider value actually
		/// changes, slider2_ValueChanged then updates the label and the shared RollUpTo.
		/// </summary>
		public void SetRollUpTo(int rollUpTo)
		{
			if ( rollUpTo < 1 )
			{
				rollUpTo = 1;
			}

			if ( rollUpTo > 33)
			{
				rollUpTo = 33;
			}

			this.slider2.Value = rollUpTo;
		}


		/// <summary>
		/// Reads always return white and writes are discarded, matching GetSelectedColor.
		/// </summary>
		public Color SelectedColor
		{
			get
			{
				return Colors.White;
			}

			set
			{ }
		}

		/// <summary>
		/// For example, slider2 at 5 shows "between 1 and 5". The null guard skips events raised
		/// before the label exists.
		/// </summary>
		private void slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (this.lblFromToValue != null)
			{
				this.lblFromToValue.Content = "between 1 and " + (int)this.slider2.Value;

				// Every slider move writes RollUpTo to the shared context at once; MainWindow puts
				// the old value back when the dialog is cancelled.
				AppCurrentContext.GetInstance().RollUpTo = (int)(this.slider2.Value);
			}
		}

		/// <summary>
		/// This starts a process for the link's absolute URI and marks the event handled, so the
		/// hyperlink does no further navigation itself.
		/// </summary>
		private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
			e.Handled = true;
		}

	}
}
