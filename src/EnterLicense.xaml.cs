using System;
using System.IO;
using System.Windows;
using System.Diagnostics;

namespace FlipTheCoins
{
	public partial class EnterLicense : Window
	{
		public EnterLicense()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// A key that passes the check is written to the license file that App.OnStartup reads at
		/// the next start. A refused key shows why, and the dialog stays open for another try.
		/// </summary>
		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			String licenseKey = txtLicenseKey.Text.Trim();
			AppLicenseOperations appLicenseOperations = new AppLicenseOperations();
			if (appLicenseOperations.CheckLicense(licenseKey))
			{
				File.WriteAllText(Path.Combine(AppPrimaryCurrentContext.GetInstance().LicenseFileFolder, AppPrimaryDefs.LICENSE_FILE), licenseKey);
				AppCurrentContext.GetInstance().ActiveLicenseKey = licenseKey;
				this.DialogResult = true;
			}
			else
			{
				appLicenseOperations.Error.HandleError(true, false);
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void Hyperlink_Click(object sender, RoutedEventArgs e)
		{
			// Opens the purchase page in the shell's default handler.
			System.Diagnostics.Process.Start(new ProcessStartInfo(AppPrimaryDefs.PURCHASE_PAGE));
		}
	}
}
