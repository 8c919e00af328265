/*
 * Fills a two-column list with one row per device field, turning numbers and masks into text. The
 * DeviceInfo setter is the only way in, and it rebuilds the list on the UI thread. The Closed and
 * Lost events both go to one handler, which sets DeviceInfo to null and so clears the list by the
 * same path.
 */
using System;
using System.Windows.Forms;

using static BELNEZO.Communication.ComProxyNative;

using BELNEZO.Communication;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// Shows the device parameters (dcp_dev_info) that MainForm hands over when the phone answers
	/// the device info request. The list is emptied when the connection closes or is lost.
	/// </summary>
	public partial class DeviceInfoTool : BaseTool
	{
		public DeviceInfoTool()
		{
			InitializeComponent();
		}

		protected override string HelpKeyWord
		{
			get { return "device info"; }
		}

		public dcp_dev_info DeviceInfo
		{
			set
			{
				// Off the UI thread, Invoke runs the rebuild on the control's thread and blocks
				// the caller until it ends.
				if (InvokeRequired)
				{
					Invoke((MethodInvoker)(() => ShowDeviceInfo(value)));
				}
				else
				{
					ShowDeviceInfo(value);
				}
			}
		}

		public void HookConnectionEvents(IConnectionCtx connection)
		{
			if (connection == null) return;
			connection.Closed += OnConnectionLost;
			connection.Lost += OnConnectionLost;
		}

		public void UnhookConnectionEvents(IConnectionCtx connection)
		{
			if (connection == null) return;
			connection.Closed -= OnConnectionLost;
			connection.Lost -= OnConnectionLost;
		}

		private void OnConnectionLost(object sender, CtxEventArgs e)
		{
			// The shown values belong to the phone that went away.
			DeviceInfo = null;
		}

		private void ShowDeviceInfo(dcp_dev_info info)
		{
			// BeginUpdate and EndUpdate hold back repainting, so the 21 rows appear at once.
			// Clearing first means a null info leaves the list empty.
			lvInfo.BeginUpdate();
			lvInfo.Items.Clear();
			if (info != null)
			{
				AddInfo("Model", info.model);
				// Trailing NUL padding is cut, so {'1','2','\0','\0'} shows "12". A null number
				// shows an empty value.
				AddInfo("Number", info.number != null ? new string(info.number).TrimEnd('\0') : string.Empty);
				AddInfo("ESN", HexConvert.ToString(info.esn));
				AddInfo("Hardware version", HexConvert.ToString(info.hw_ver));
				AddInfo("Hardware capabilities", HexConvert.ToString(info.hw_capability_mask));
				AddInfo("System mode", HexConvert.ToString(info.hw_sys_mode));
				AddInfo("CPU", info.cpu_name);
				AddInfo("CPU clock, kHz", info.cpu_mclk_khz.ToString());
				AddInfo("RAM size", info.ram_size.ToString());
				AddInfo("NAND", info.nand_name);
				// For example, 2048, 131072 and 1024 show as "2048 / 131072, 1024".
				AddInfo("NAND page/block size, blocks", string.Format("{0} / {1}, {2}", info.nand_page_size, info.nand_block_size, info.nand_block_cnt));
				AddInfo("NOR", info.nor_name);
				AddInfo("NOR page/block size, blocks", string.Format("{0} / {1}, {2}", info.nor_page_size, info.nor_block_size, info.nor_block_cnt));
				AddInfo("OS", info.os_name);
				AddInfo("OS version", HexConvert.ToString(info.os_ver));
				AddInfo("Firmware version", HexConvert.ToString(info.fw_ver));
				AddInfo("PDK version", HexConvert.ToString(info.pdk_ver));
				AddInfo("Software version", info.sw_ver);
				AddInfo("Build", string.Format("{0} {1} {2}", info.build_ver, info.build_date, info.build_time));
				AddInfo("Agent functions", HexConvert.ToString(info.eda_func_mask));
				AddInfo("Application path", info.app_path);
			}
			lvInfo.EndUpdate();
		}

		private void AddInfo(string name, string value)
		{
			// A null value gives an empty cell, so the row still appears.
			lvInfo.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
		}
	}
}
