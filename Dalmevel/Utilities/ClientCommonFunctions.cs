using System;
using Dalmevel.Core;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Client switches kept in the user's registry key SOFTWARE\Pribevel\ZenvoVel.
    /// </summary>
    public static class ClientCommonFunctions
    {
        private const string ClientKey = @"SOFTWARE\Pribevel\ZenvoVel";

        /// <summary>
        /// True when stationery is drawn over the page: Top always, Bottom never, Default as the
        /// client switch StationeryOnTop says (off when absent).
        /// </summary>
        public static bool CheckStationeryOnTop(RenderOrderEnum renderOrder)
        {
            if (renderOrder == RenderOrderEnum.Top)
                return true;
            if (renderOrder == RenderOrderEnum.Bottom)
                return false;
            return ReadSwitch("StationeryOnTop");
        }

        public static bool CheckDisablePDFSecurity()
        {
            return ReadSwitch("DisablePDFSecurity");
        }

        public static bool CheckAllowUnresolvedEmailRecipients()
        {
            return ReadSwitch("AllowUnresolvedEmailRecipients");
        }

        private static bool ReadSwitch(string name)
        {
            try
            {
                return Convert.ToInt32(CommonFunctions.ReadHKCURegistryValue(ClientKey, name)) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
