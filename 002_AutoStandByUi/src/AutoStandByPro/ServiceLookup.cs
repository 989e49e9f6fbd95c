namespace AutoStandByPro
{
    using System.Linq;
    using System.ServiceProcess;

    // The Windows-service lookup behind Rule.DoesServiceExist: is there a service with this display name.
    internal static class v
    {
        public static bool A(string displayName)
        {
            return ServiceController.GetServices().Any(service => service.DisplayName == displayName);
        }
    }
}
