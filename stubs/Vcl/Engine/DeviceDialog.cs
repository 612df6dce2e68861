// Stand-in for the engine's device select dialog: a plain WinForms dialog that lists the output
// devices of the stand-in (AudioDevice.Names).
using System;
using System.Windows.Forms;
using Vcl.Native;

namespace Vcl.Engine
{
	public static class DeviceDialog
	{
		/// <summary>
		/// Shows the devices with the one that the DeviceName of the settings (a handle) selects chosen. OK selects
		/// the chosen one into DeviceName and returns true; Cancel returns false.
		/// </summary>
		public static bool Select(int settings)
		{
			using (Form form = new Form { Text = "Select Device", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, Width = 320, Height = 220 })
			{
				ListBox list = new ListBox { Dock = DockStyle.Fill };
				list.Items.AddRange(AudioDevice.Names);
				list.SelectedIndex = Math.Max(AudioDevice.Find(Access.VCL_GetStringProperty(settings, "DeviceName")), 0);
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK }, cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
				buttons.Controls.AddRange(new Control[] { cancel, ok });
				form.Controls.AddRange(new Control[] { list, buttons });
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
					return false;

				Access.VCL_SetStringProperty(settings, "DeviceName", AudioDevice.Names[list.SelectedIndex]);
				return true;
			}
		}
	}
}
