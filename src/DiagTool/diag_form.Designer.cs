using System;
using System.Windows.Forms;

namespace DiagTool {
	public partial class diag_form {
		private void KeyPressCellVoltage(object sender, System.Windows.Forms.KeyPressEventArgs e) {

			if (e.KeyChar == (char)13)
			{
				TrackBar trackMV;

				int mV;

				if (sender.Equals(tbCell16Voltage))
				{
					trackMV = mVTrackbarCell16;
				}
				else if (sender.Equals(tbCell15Voltage))
				{
					trackMV = mVTrackbarCell15;
				}
				else if (sender.Equals(tbCell14Voltage))
				{
					trackMV = mVTrackbarCell14;
				}
				else if (sender.Equals(tbCell13Voltage))
				{
					trackMV = mVTrackbarCell13;
				}
				else if (sender.Equals(tbCell12Voltage))
				{
					trackMV = mVTrackbarCell12;
				}
				else if (sender.Equals(tbCell11Voltage))
				{
					trackMV = mVTrackbarCell11;
				}
				else if (sender.Equals(tbCell10Voltage))
				{
					trackMV = mVTrackbarCell10;
				}
				else if (sender.Equals(tbCell9Voltage))
				{
					trackMV = mVTrackbarCell9;
				}
				else if (sender.Equals(tbCell8Voltage))
				{
					trackMV = mVTrackbarCell8;
				}
				else if (sender.Equals(tbCell7Voltage))
				{
					trackMV = mVTrackbarCell7;
				}
				else if (sender.Equals(tbCell6Voltage))
				{
					trackMV = mVTrackbarCell6;
				}
				else if (sender.Equals(tbCell5Voltage))
				{
					trackMV = mVTrackbarCell5;
				}
				else if (sender.Equals(tbCell4Voltage))
				{
					trackMV = mVTrackbarCell4;
				}
				else if (sender.Equals(tbCell3Voltage))
				{
					trackMV = mVTrackbarCell3;
				}
				else if (sender.Equals(tbCell2Voltage))
				{
					trackMV = mVTrackbarCell2;
				}
				else
				{
					trackMV = mVTrackbarCell1;
				}


				if (Module1.isInteger(((TextBox) sender).Text))
				{
					trackMV.Value = ((Convert.ToInt32(((TextBox) sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox) sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
					if (Module1.editAllCells)
					{
						mVTrackbarCell1.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell2.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell3.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell4.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell5.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell6.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell7.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell8.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell9.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell10.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell11.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell12.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell13.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell14.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell15.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell16.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;


						mV = 0;
						if (sender.Equals(tbCell16Voltage))
						{
							mV = mVTrackbarCell16.Value;
						}
						if (sender.Equals(tbCell15Voltage))
						{
							mV = mVTrackbarCell15.Value;
						}
						if (sender.Equals(tbCell14Voltage))
						{
							mV = mVTrackbarCell14.Value;
						}
						if (sender.Equals(tbCell13Voltage))
						{
							mV = mVTrackbarCell13.Value;
						}
						if (sender.Equals(tbCell12Voltage))
						{
							mV = mVTrackbarCell12.Value;
						}
						if (sender.Equals(tbCell11Voltage))
						{
							mV = mVTrackbarCell11.Value;
						}
						if (sender.Equals(tbCell10Voltage))
						{
							mV = mVTrackbarCell10.Value;
						}
						if (sender.Equals(tbCell9Voltage))
						{
							mV = mVTrackbarCell9.Value;
						}
						if (sender.Equals(tbCell8Voltage))
						{
							mV = mVTrackbarCell8.Value;
						}
						if (sender.Equals(tbCell7Voltage))
						{
							mV = mVTrackbarCell7.Value;
						}
						if (sender.Equals(tbCell6Voltage))
						{
							mV = mVTrackbarCell6.Value;
						}
						if (sender.Equals(tbCell5Voltage))
						{
							mV = mVTrackbarCell5.Value;
						}
						if (sender.Equals(tbCell4Voltage))
						{
							mV = mVTrackbarCell4.Value;
						}
						if (sender.Equals(tbCell3Voltage))
						{
							mV = mVTrackbarCell3.Value;
						}
						if (sender.Equals(tbCell2Voltage))
						{
							mV = mVTrackbarCell2.Value;
						}
						if (sender.Equals(tbCell1Voltage))
						{
							mV = mVTrackbarCell1.Value;
						}

						mVTrackbarCell1.Value = mV;
						mVTrackbarCell2.Value = mV;
						mVTrackbarCell3.Value = mV;
						mVTrackbarCell4.Value = mV;
						mVTrackbarCell5.Value = mV;
						mVTrackbarCell6.Value = mV;
						mVTrackbarCell7.Value = mV;
						mVTrackbarCell8.Value = mV;
						mVTrackbarCell9.Value = mV;
						mVTrackbarCell10.Value = mV;
						mVTrackbarCell11.Value = mV;
						mVTrackbarCell12.Value = mV;
						mVTrackbarCell13.Value = mV;
						mVTrackbarCell14.Value = mV;
						mVTrackbarCell15.Value = mV;
						mVTrackbarCell16.Value = mV;

						tbCell1Voltage.Text = Convert.ToString(mVTrackbarCell1.Value);
						tbCell2Voltage.Text = Convert.ToString(mVTrackbarCell2.Value);
						tbCell3Voltage.Text = Convert.ToString(mVTrackbarCell3.Value);
						tbCell4Voltage.Text = Convert.ToString(mVTrackbarCell4.Value);
						tbCell5Voltage.Text = Convert.ToString(mVTrackbarCell5.Value);
						tbCell6Voltage.Text = Convert.ToString(mVTrackbarCell6.Value);
						tbCell7Voltage.Text = Convert.ToString(mVTrackbarCell7.Value);
						tbCell8Voltage.Text = Convert.ToString(mVTrackbarCell8.Value);
						tbCell9Voltage.Text = Convert.ToString(mVTrackbarCell9.Value);
						tbCell10Voltage.Text = Convert.ToString(mVTrackbarCell10.Value);
						tbCell11Voltage.Text = Convert.ToString(mVTrackbarCell11.Value);
						tbCell12Voltage.Text = Convert.ToString(mVTrackbarCell12.Value);
						tbCell13Voltage.Text = Convert.ToString(mVTrackbarCell13.Value);
						tbCell14Voltage.Text = Convert.ToString(mVTrackbarCell14.Value);
						tbCell15Voltage.Text = Convert.ToString(mVTrackbarCell15.Value);
						tbCell16Voltage.Text = Convert.ToString(mVTrackbarCell16.Value);
					}
				}
				updateSentBmsInfo();
			}
		}
		private System.Windows.Forms.TextBox tbCell1Voltage;
		private System.Windows.Forms.TrackBar mVTrackbarCell1;
		public System.Windows.Forms.TextBox tbCell4Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell4;
		public System.Windows.Forms.TextBox tbCell3Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell3;
		public System.Windows.Forms.TextBox tbCell2Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell2;
		public System.Windows.Forms.TextBox tbCell16Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell16;
		public System.Windows.Forms.TextBox tbCell15Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell15;
		public System.Windows.Forms.TextBox tbCell14Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell14;
		public System.Windows.Forms.TextBox tbCell13Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell13;
		public System.Windows.Forms.TextBox tbCell12Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell12;
		public System.Windows.Forms.TextBox tbCell11Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell11;
		public System.Windows.Forms.TextBox tbCell10Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell10;
		public System.Windows.Forms.TextBox tbCell9Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell9;
		public System.Windows.Forms.TextBox tbCell8Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell8;
		public System.Windows.Forms.TextBox tbCell7Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell7;
		public System.Windows.Forms.TextBox tbCell6Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell6;
		public System.Windows.Forms.TextBox tbCell5Voltage;
		public System.Windows.Forms.TrackBar mVTrackbarCell5;
	}
}
