using Newtonsoft.Json;
using System;

namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// Plain fields with no logic. The Temp and Humi groups mirror each other field for field.
    /// </summary>
    public class Statistics
    {
        /// <summary>
        /// 设备跑时
        /// </summary>
        public string ElapsedTimeDesc;                // 设备跑时 = 当前时间/系统时间 - 启动时间

        /// <summary>
        /// 记录点数量
        /// </summary>
        public int RecordsNumberActual;             // 实际的记录点数量

        /// <summary>
        /// 首个记录时间
        /// </summary>
        public DateTime FirstRecordTime;        // 首个记录点的时间

        /// <summary>
        /// 最后记录时间
        /// </summary>
        public DateTime LastRecordTime;         // 最后一个记录点的时间

        /// <summary>
        /// 温度MKT
        /// </summary>
        public float MKT;                       // 温度平均动力学温度

        /// <summary>
        /// 温度最大值
        /// </summary>
        public float MaxTem;						// 等于Sensor1MaxValue

        /// <summary>
        /// 温度最小值
        /// </summary>
        public float MinTem;						// 等于Sensor1MinValue

        /// <summary>
        /// 温度平均值
        /// </summary>
        public float AverageTem;					// 等于Sensor1AverageValue

        /// <summary>
        /// 湿度最大值
        /// </summary>
        public float MaxHumi;						// 等于Sensor2MaxValue

        /// <summary>
        /// 湿度最小值
        /// </summary>
        public float MinHumi;						// 等于Sensor2MinValue

        /// <summary>
        /// 湿度平均值
        /// </summary>
        public float AverageHumi;					// 等于Sensor2AverageValue

        /// <summary>
        /// Stop times are kept as display strings, not DateTime values.
        /// </summary>
        public string expectStopTime;		// 预计运行停止时间
        public string RealStopTimeDesc;  // 实际停止时期（秒）=Stop - StartedAt

        public int CycleRecordSum;          // 循环记录总个数		// 等于CycleRecordNumber
        /// <summary>
        /// When no alarm point has been set, these fields hold the DateTime default,
        /// DateTime.MinValue.
        /// </summary>
        public DateTime FirstTiggeredTemp;	// 发生温度报警第一个超限点时间	// 登台FirstTiggeredT
        public DateTime FirstTiggeredHumi;	// 发生湿度报警第一个超限点时间	// 等于FirstTiggeredH

        public int MarkCount;				// 用户添加Mark次数
        /// <summary>
        /// MarkCount, MarkRecords and MarkRecordDesc are separate fields. Nothing here keeps their
        /// lengths equal.
        /// </summary>
        public Record[] MarkRecords;		// 用户添加Mark时间		通过MarkDesc自动计算
        public string[] MarkRecordDesc;		// 用户添加Mark的描述

        /// <summary>
        /// Each status entry holds 0, 1 or 2 as listed. The related times and event counts are
        /// parallel arrays.
        /// </summary>
        public int[] AlarmStatusUpTemp;		// 预警状态	0 正常(无预警)    1 预警中    2 已报警
        public int[] TotalTimeUpTemp;		// 高温状态下的总时间
        public int[] AlarmEventUpTemp;		// 高温状态下的报警事件次数
        public int[] AlarmStatusDownTemp;	// 低温状态
        public int[] TotalTimeDownTemp;		// 低温下的总时间
        public int[] AlarmEventDownTemp;	// 低温下的报警次数
        /// <summary>
        /// This is a single int, while the totals above are arrays.
        /// </summary>
        public int ReasonableTimeTemp;	    // 实际合理的时间

        public int[] AlarmStatusUpHumi;		// 高湿状态
        public int[] TotalTimeUpHumi;		// 高湿状态的总时间
        public int[] AlarmEventUpHumi;		// 高湿状态下的总报警次数
        public int[] AlarmStatusDownHumi;	// 低湿状态
        public int[] TotalTimeDownHumi;		// 低湿状态下的总时间
        /// <summary>
        /// AlarmEventDwonHumi is the low-humidity counterpart of AlarmEventDownTemp. Search by both
        /// spellings.
        /// </summary>
        public int[] AlarmEventDwonHumi;	// 低湿状态下的总报警次数
        public int ReasonableTimeHumi;	    // 实际合理的时间
    }
}
