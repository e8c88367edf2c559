/*
 * Holds shared Newtonsoft.Json serializer settings that leave out properties whose value is null.
 */
using Newtonsoft.Json;

namespace LanroVel.Utils
{
    class JsonUtil
    {
        /// <summary>
        /// 忽略空值序列化
        /// </summary>
        public static JsonSerializerSettings IgnoreNullValueJsonSerializerSetting = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
