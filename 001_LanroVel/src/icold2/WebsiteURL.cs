/*
 * Builds the web page addresses the program opens. Most of them extend one base site chosen
 * through Segment: IsPrivaRo selects CnWebsite and every other case selects EnWebsite. The
 * calibration and cloud-service advertisement addresses are fixed and ignore that choice.
 */
using LanroVel;
using LanroVel.Consts;
using LanroVel.Utils;

namespace LanroVel.icold2
{
    internal class WebsiteURL
    {
        public const string CnWebsite = "https://www.cloud-cn.example";
        public const string EnWebsite = "https://new.cloud-en.example";

        public const string CnWebsiteTest = "http://test.cloud.example:10023";
        public const string EnWebsiteTest = "http://test.cloud.example:10024";
        public static string GetBaseURL()
        {
            if (Segment.IsPrivaRo())
            {
                return CnWebsite;
            }
            else if (Segment.IsBelsavia())
            {
                return EnWebsite;
            }
            else
            {
                return EnWebsite;
            }
        }
        public static string GetCalibrationAdvertiseURL()
        {
            return "http://calibration.vendor.example:8888";
        }
        public static string GetCloudServiceAdvertiseURL()
        {
            return "http://ads.vendor.example/notice";
        }
        public static string GetUserRegisterURL()
        {
            return $"{GetBaseURL()}/user/register";
        }
        public static string GetUserCenterURL()
        {
            return $"{GetBaseURL()}/lanrovel/service/list";
        }
        public static string GetPackageService(EnumVIPType vipType)
        {
            // The vip type goes in as its int value, and the login token is placed in the query
            // string unescaped, so Public.LoginUser must be set before this is called.
            return $"{GetBaseURL()}/lanrovel/service/detail/{((int)vipType).ToString()}?token={Public.LoginUser.Token}";
        }
        public static string GetForgotPasswordURL()
        {
            return $"{GetBaseURL()}/user/recover";
        }
        public static string GetCloudDataURL()
        {
            return $"{GetBaseURL()}/service/recorderData";
        }
    }
}
