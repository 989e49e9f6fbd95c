// Tells the licence server when the licence state of this computer changes (licensed or not), with the hardware ID
// and the token of the verified licence (MainForm.VolatileToken); runs on the status thread (frmMain.cs StatusReporter).
using System;
using System.Collections.Generic;
using Localization;

namespace AutoStandByUi
{
	public static class q
	{
		public enum aqw
		{
			A,
			B,
			b
		}

		public static aqw A(bool enabled, out string details)
		{
			details = StringTable.R();
			var list = new List<string[]>();
			list.Add(new string[2] { StringTable.HardwareIdField(), MainForm.GetHardwareId() });
			list.Add(new string[2] { StringTable.ActionField(), enabled ? "licensed" : "unlicensed" });
			list.Add(new string[2] { "token", MainForm.VolatileToken });
			string reply;
			try
			{
				reply = MainForm.ServerClient.Post(MainForm.RegistryBase, MainForm.RequestBuilder.Build(list));
			}
			catch (Exception ex)
			{
				details = ex.Message;
				return aqw.B;
			}
			if (reply.StartsWith(StringTable.ServerErrorMarker()))
			{
				details = reply.Substring(StringTable.ServerErrorMarker().Length).Trim();
				return aqw.b;
			}
			return aqw.A;
		}
	}
}
