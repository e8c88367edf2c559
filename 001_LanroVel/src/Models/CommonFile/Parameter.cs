using System;
using System.Collections.Generic;
using LanroVel.Utils;
using System.Xml.Serialization;

namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// 参数类
    /// </summary>
    public class Parameter
    {
        #region 基础属性
        /// <summary>
        /// 该参数对象的ID，方便在Database中操作，保存在数据库中，以及读取数据库的ID，
        /// 不作为参数的值，是App有关而不是设备记录有关
        /// </summary>
        public int ParameterId { get; set; }

        /// <summary>
        /// 设备型号
        /// </summary>
        public int SensorType;

        /// <summary>
        /// 温度单位
        /// <para>0-摄氏(℃)，1-华氏(℉)</para>
        /// </summary>
        public int TempUnit;

        /// <summary>
        /// 温度单位描述
        /// </summary>
        public string TempUnitDesc;

        /// <summary>
        /// 使能停止键开启/停止
        /// <para>不可设置，恒为开启（0 允许开启）</para>
        /// </summary>
        public int ButtonStopAllow;

        /// <summary>
        /// 设备停止后显示内容及时间
        /// <para>秒,0-不显示，1-10s，2-30s，3-20s，4-60s</para>
        /// </summary>
        public int DisplayTime;

        /// <summary>
        /// 启动延时
        /// <para>0=未开启，1=30s, 2=60s, 3=120s, 4=180s, 5=240s</para>
        /// </summary>
        public int DelayTime;

        /// <summary>
        /// 记录间隔秒数
        /// </summary>
        public int Interval;

        /// <summary>
        /// 温度灵敏性，由温度上下阈值计算而来
        /// </summary>
        public float RegulateT;

        /// <summary>
        /// //湿度灵敏性，由温度上下阈值计算而来
        /// </summary>
        public float RegulateH;

        /// <summary>
        /// 缩短记录间隔开启/闭关
        /// <para>不可设置，恒不开启启（1 不允许）</para>
        /// </summary>
        public int IntervalShortened;

        /// <summary>
        /// 按键音
        /// <para>0-开启，1-关闭</para>
        /// </summary>
        public int KeyToneAllow;

        /// <summary>
        /// 报警音
        /// <para>0-开启，1-关闭</para>
        /// </summary>
        public int AlarmToneAllow;

        /// <summary>
        /// 报警持续时间
        /// <para>秒,1-10s（连续），2-30s，3-20s，4-60s（连续）</para>
        /// </summary>
        public int AlarmToneInerval;

        /// <summary>
        /// 行程说明
        /// </summary>
        public string TravelDesc;

        /// <summary>
        /// 温度上限
        /// <para>默认通道值</para>
        /// </summary>
        public float[] UpperLimitTemp;

        /// <summary>
        /// 温度下限
        /// <para>默认通道值</para>
        /// </summary>
        public float[] LowerLimitTemp;

        /// <summary>
        /// 湿度上限
        /// <para>默认通道值</para>
        /// </summary>
        public float[] UpperLimitHumi;

        /// <summary>
        /// 湿度下限
        /// <para>默认通道值</para>
        /// </summary>
        public float[] LowerLimitHumi;

        /// <summary>
        /// 生产-型号分类
        /// </summary>
        public bool EsfType;

        /// <summary>
        /// 签名
        /// </summary>
        public List<SignInfo> Signs;

        /// <summary>
        /// 日志
        /// </summary>
        public List<UserLog> Logs;
        #endregion

        #region 扩展属性
        /// <summary>
        /// 存储模式
        /// <para>0-循环，1-非循环</para>
        /// </summary>
        public int StroageModel;

        /// <summary>
        /// 查看最大最小值方式
        /// <para>0-屏内，1-屏外</para>
        /// </summary>
        public int MaxMinValueType;

        /// <summary>
        /// 循环次数限制
        /// <para>只记录0次或者n次[(限制次数*存储)/(循环次数+存储)]*间隔</para>
        /// </summary>
        public int AllowCycle;

        /// <summary>
        /// pdf报告语言
        /// <para>0-English，1-划线中文，2-简体中文，3-繁体中文，4-法语 5-西班牙语 6-俄罗斯语 7-意大利语</para>
        /// </summary>
        public int PdfLanguage;

        /// <summary>
        /// 背光
        /// <para>Bit0 - 0屏幕背光不开启,1 屏幕背光开启</para>
        /// <para>Bit1 - 0为20-22(暂时)优先级启动；1为10-12(暂时)优先级启动</para>
        /// <para>Bit4 - 使能后端按键背光使能</para>
        /// </summary>
        public int Illumination;

        /// <summary>
        /// 启动模式
        /// <para>0-按键启动，1-自动启动</para>
        /// </summary>
        public int StartModel;

        /// <summary>
        /// 从停止键方式
        /// <para>0-立即运行，1-不能启动，2-记录过需要插拔电池</para>
        /// </summary>
        public int StopModeSetByButton;

        /// <summary>
        /// 从软件停止方式
        /// <para>0-立即运行，1-不能启动，2-记录过需要插拔电池，3-可以立即运行重新开始</para>
        /// </summary>
        public int StopModeSetBySoftware;

        /// <summary>
        /// 重复启动
        /// <para>1-同时启动, 2-立即运行，3-等待启动完成插拔</para>
        /// </summary>
        public int RepeatedlyStart;

        /// <summary>
        /// 暂停开启/停止
        /// <para>0-允许开启，1-不允许开启</para>
        /// </summary>
        public int PauseAllow;

        /// <summary>
        /// 开机密码开启/停止
        /// <para>0-开启密码，1-停止密码</para>
        /// </summary>
        public int PasswordAllow;

        /// <summary>
        /// 中英文切换
        /// <para>不可设置，中文第三种显示方式</para>
        /// </summary>
        public int BackLight;

        /// <summary>
        /// 停止操作方式
        /// <para>0-不允许，1-按键，2-软件，3-按键和软件</para>
        /// </summary>
        public int StopModeActual;

        /// <summary>
        /// 临时 PDF
        /// </summary>
        public int TemporaryPdf;

        /// <summary>
        /// 设置时的设备系统时间
        /// </summary>
        public DateTime ConfigurationTime;

        /// <summary>
        /// 手机时区偏移的小时
        /// </summary>
        public int TimeZoneHour;

        /// <summary>
        /// 手机时区偏移的分钟
        /// </summary>
        public int TimeZoneMintue;

        /// <summary>
        /// 手机时区编号描述
        /// </summary>
        public string TimeZoneDesc;

        /// <summary>
        /// 计划启动时间
        /// </summary>
        public DateTime TimingStart;

        /// <summary>
        /// 计划停止时间
        /// </summary>
        public DateTime TimingStop;

        /// <summary>
        /// 背影次数
        /// </summary>
        public int ShadowNumber;

        /// <summary>
        /// 电阻补偿值
        /// </summary>
        public int ResistanceCompensation;

        /// <summary>
        /// LED闪烁次数
        /// <para>0表示LED不闪烁</para>
        /// </summary>
        public int LEDFlashing;
        #endregion

        #region 隐藏不被用户发现的属性
        /// <summary>
        /// 要下载背影点数
        /// </summary>
        public int RequestRecordeNumber { get; set; }

        /// <summary>
        /// 后背影记录次数
        /// </summary>
        public int RearShadowNumber { get; set; }   // 要下载的后背影点数数量

        /// <summary>
        /// 前背影记录次数
        /// </summary>
        public int FrontShadowNumber { get; set; }

        /// <summary>
        /// 需要下载后背影
        /// </summary>
        public bool IsDownloadRearShadowData { get; set; }  // 是否需要下载后背影数据

        /// <summary>
        /// 需要下载前背影
        /// </summary>
        public bool IsDownloaFrontShadowData { get; set; }  // 是否需要下载前背影数据

        /// <summary>
        /// Mark功能开启
        /// </summary>
        public int MarkFunc;

        #region 跨语言分享新增1015
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName;

        /// <summary>
        /// 密码
        /// </summary>
        public string Password;

        /// <summary>
        /// 湿度传感器类型
        /// </summary>
        public int SensorTypeHumi;

        /// <summary>
        /// 温度报警状态
        /// </summary>
        public int AlarmModeTemp;

        /// <summary>
        /// 湿度报警状态
        /// </summary>
        public int AlarmModeHumi;

        /// <summary>
        /// 行程纪录
        /// </summary>
        public string TravelNum;

        /// <summary>
        /// 温度高报警
        /// </summary>
        public int[] AlarmTypeUpperTemp;

        /// <summary>
        /// 温度低报警
        /// </summary>
        public int[] AlarmTypeLowerTemp;

        /// <summary>
        /// 湿度高报警
        /// </summary>
        public int[] AlarmTypeUpperHumi;

        /// <summary>
        /// 湿度低报警
        /// </summary>
        public int[] AlarmTypeLowerHumi;

        /// <summary>
        /// 温度高报警延迟
        /// </summary>
        public int[] AlarmDelayUpperTemp;

        /// <summary>
        /// 温度低报警延迟
        /// </summary>
        public int[] AlarmDelayLowerTemp;

        /// <summary>
        /// 湿度高报警延迟
        /// </summary>
        public int[] AlarmDelayUpperHumi;

        /// <summary>
        /// 湿度低报警延迟
        /// </summary>
        public int[] AlarmDelayLowerHumi;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks;
        #endregion

        #endregion
    }
}
