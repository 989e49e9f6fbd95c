namespace AutoStandByPro
{
    using System.Linq;
    using System.ServiceProcess;

    // The Windows-service lookup behind Rule.DoesServiceExist: is there a service with this display name; the rule engine reads its status.
    internal static class v
    {
        public static bool A(string displayName)
        {
            return Find(displayName) != null;
        }

        public static ServiceController Find(string displayName)
        {
            return ServiceController.GetServices().FirstOrDefault(service => service.DisplayName == displayName);
        }
    }
}
