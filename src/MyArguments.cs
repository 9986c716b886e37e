/*
 * Holds the parsed launch options. Options not given keep these defaults, and AppType stays at its
 * enum's zero value.
 */
using ObdeNix.Common.Base;
using ObdeNix.LicenseKey.Core;

namespace ObdeNix.LicenseKey.Activation
{
    public class MyArguments
    {
        public APP_TYPE_ENUM AppType{ get; set; }
        public string AppName { get; set; } = "Kích hoạt ứng dụng";
        public LANGUAGE_ENUM Language { get; set; } = LANGUAGE_ENUM.ENGLISH;
        public string ProcessName { get; set; } = "";
    }
}
