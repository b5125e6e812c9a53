using System;
using System.Collections.Generic;
using ZenveNo.Installation;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.Analytics;


namespace Reporting
{
    #region Analytics utils

    class StageReporter
    {
        public static bool ReportStage(int step)
        {
            bool result = false;

            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            string dsAppValue = "";
            string dsEventName = "";

            switch (step)
            {
                case 1:
                    dsAppValue = ConfigParser.GetConfig().GetStringValue(DSConstants.CLIENTREGISTRATION_DSAPP, "");
                    dsEventName = Constants.SD_COMPLETED;
                    break;
                case 2:
                    dsAppValue = ConfigParser.GetConfig().GetStringValue(DSConstants.CHECK_ATTACH_DATA_CONFIGAVAILABLE_VALUE, "");
                    dsEventName = Constants.POPUP_DISPLAYED;
                    break;
                case 3:
                    dsAppValue = ConfigParser.GetConfig().GetStringValue(DSConstants.CHECK_ATTACH_DATA_CONFIGLOADED_VALUE, "");
                    dsEventName = Constants.INSTALL_OFFER_NOT_DELIVERED;
                    break;
                case 4:
                    dsAppValue = ConfigParser.GetConfig().GetStringValue(DSConstants.SETUP_START_DSAPP, "");
                    dsEventName = Constants.SD_STARTED;
                    break;
            }

            if (!String.IsNullOrEmpty(dsAppValue))
            {
                ZenveNo.Professional.Analytics.AnalyticsManager.AddParam(eventParams, "dsEventName", dsEventName, true, true);
                ZenveNo.Professional.Analytics.AnalyticsManager.AddParam(eventParams, "dsAppValue", dsAppValue, true, true);
                ZenveNo.Professional.Analytics.AnalyticsManager.AddParam(eventParams, "wrapper", "type", true, true);

                ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().Report(eventParams);

                result = true;
            }

            return result;
        }
    }

    #endregion
}
