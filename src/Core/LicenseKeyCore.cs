/*
 * Turns licence-key JSON into a LicenseKeyInfo wrapped in RegeditLicenseKeyInfo, and serializes
 * that wrapper back to JSON, which nests the info under a "LicenseKeyInfo" property.
 */
using System;
using Newtonsoft.Json;
using ObdeNix.Common.Base;

namespace ObdeNix.LicenseKey.Core
{
    public enum ALPR_FEATURE_SUPPORT_ENUM
    {
        ALPR_FEATURE_MYNUMBER_CARD = 1
    }

    // Thông tin giải mã được từ license key (JSON)
    public class LicenseKeyInfo
    {
        public APP_TYPE_ENUM AppType { get; set; }
        /// <summary>
        /// JSON without this property keeps the empty array, so HasALPRFeatureSupport answers false
        /// instead of searching nothing.
        /// </summary>
        public ALPR_FEATURE_SUPPORT_ENUM[] ALPRFeatureSupports { get; set; } = new ALPR_FEATURE_SUPPORT_ENUM[0];

        public bool HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM feature)
        {
            // IndexOf gives -1 when absent; for [1] and ALPR_FEATURE_MYNUMBER_CARD it gives 0, so
            // true.
            return Array.IndexOf(ALPRFeatureSupports, feature) >= 0;
        }
    }

    // Thông tin truyền cho ObdeNix.LicenseKey.Regedit để ghi license
    public class RegeditLicenseKeyInfo
    {
        public LicenseKeyInfo LicenseKeyInfo { get; set; }
    }

    public class LicenseKeyCore
    {
        public RegeditLicenseKeyInfo ConvertLicenseKeyInfoToRegeditLicenseKeyInfo(string licenseKeyInfo)
        {
            return new RegeditLicenseKeyInfo { LicenseKeyInfo = JsonConvert.DeserializeObject<LicenseKeyInfo>(licenseKeyInfo) };
        }

        public string ConvertRegeditLicenseInfoToStringFormat(RegeditLicenseKeyInfo regeditLicenseKeyInfo)
        {
            return JsonConvert.SerializeObject(regeditLicenseKeyInfo);
        }
    }
}
