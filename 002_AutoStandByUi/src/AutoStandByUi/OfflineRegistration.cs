// What the offline registration file carries to the maker: the hardware ID the licence is to be made for.
namespace AutoStandByPro
{
	public class OfflineRegistration
	{
		public string HardwareID { get; set; }

		public void SetHardwareID(string hardwareId)
		{
			HardwareID = hardwareId;
		}
	}
}
