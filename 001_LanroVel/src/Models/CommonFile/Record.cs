using Newtonsoft.Json;
using System;

namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// P3 and P4 are JsonIgnore, so JSON carries only two channels. Mark is a bit set; for example,
    /// 5 = bit0 + bit2, meaning P1 is marked and P1 is above its upper limit.
    /// </summary>
    [Serializable]
    public class Record
    {
        /// <summary>
        /// 存储记录的Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 温度通道1记录值
        /// <para>如果是温度T没有进行换算，Json加密计算减 40优化的数据为 Ps1，App解密计算加 40 后摄氏度温度P1，App再换算为华氏度温度P1F</para>
        /// </summary>
        public float P1 { get; set; }

        /// <summary>
        /// 温度通道2记录值
        /// <para>如果是温度T没有进行换算，Json加密计算减 40优化的数据为 Ps1，App解密计算加 40 后摄氏度温度P1，App再换算为华氏度温度P1F</para>
        /// </summary>
        public float P2 { get; set; }

        /// <summary>
        /// Not written to or read from JSON. The value exists only in memory or under other
        /// serializers.
        /// </summary>
        [JsonIgnore]
        public float P3 { get; set; }

        [JsonIgnore]
        public float P4 { get; set; }

        /// <summary>
        /// Mark数据
        /// <para>bit0: P1MARK</para>
        /// <para>bit1: P2MARK</para>
        /// <para>bit2: P1超上限</para>
        /// <para>bit3: P2超上限</para>
        /// <para>bit4: P1超下限</para>
        /// <para>bit5: P2超下限</para>
        /// </summary>
        public int Mark { get; set; }

        /// <summary>
        /// 暂停
        /// </summary>
        public int Pause { get; set; }

        /// <summary>
        /// 停止
        /// </summary>
        public int Stop { get; set; }

        /// <summary>
        /// 光照强度记录值
        /// </summary>
        public int Lux { get; set; }

        /// <summary>
        /// 运动状态
        /// <para>0-未知状态，1-震动且静止，2-震动，3-静止，4-跳下</para>
        /// </summary>
        public float Acc { get; set; }

    }
}
