/*
 * Holds one data logger's settings, alarm limits, alarm statistics and downloaded records,
 * together with the display strings built from them, as a single serializable object. Most
 * settings are virtual properties, and most setters and queries are empty or return false, so a
 * subclass for each kind of device supplies the real behaviour. The records live in RecordDT, a
 * DataTable with a "Time" column; it feeds the record count, the time filtered copies and the
 * statistics helpers mkt and firstAlarm. Deep copies go through BinaryFormatter, in memory or
 * through a file under the Temp folder once more than 100000 rows are loaded. Setting DeviceTime
 * also writes Public.DeviceTime, and the N/A checks call Public helpers with this object.
 */
using LanroVel.Consts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using LanroVel.Models;
using System.Data;
using Debug = System.Diagnostics.Debug;
using System.Linq;
namespace LanroVel.Models
{
    /// <summary>
    /// Clone and its overloads serialize the whole object, so every field a subclass adds must be
    /// serializable as well. The attribute is not inherited, so each subclass needs its own
    /// [Serializable] or BinaryFormatter will refuse it.
    /// </summary>
    [Serializable()]
    public class Parameters : ICloneable
    {

        public virtual bool IlluminationAviable { get; set; } = false;
        /// <summary>
        /// Property initializers run before the constructor body, and the constructor then assigns
        /// new string[3] to this property and to AlarmStatusUpTempDesc. After construction both
        /// hold three null entries, not the empty strings shown here.
        /// </summary>
        public virtual string[] TotalTimeUpTempDesc { get; set; } = new string[] { "", "", "" };
        public virtual string[] AlarmStatusUpTempDesc { get; set; } = new string[] { "", "", "" };
        /// <summary>
        /// This constructor assigns many virtual properties, so a subclass override of one of those
        /// setters runs before the subclass constructor body has set its own fields. The per-level
        /// arrays all get length 3, and the getters further down index them at 0, 1 and 2.
        /// </summary>
        public Parameters()
        {
            SerialNum = "";
            Sensor1AlarmAviable = true;
            // Each limit, delay, alarm type, event and total-time group uses three parallel slots:
            // a value array, an availability array and, for many groups, a description array. Slot
            // n of each array refers to the same level, so an array that gets a different length
            // breaks the fixed indexing used by the description getters.
            UpperLimitTempValue = new float[3];
            LowerLimitTempValue = new float[3];
            UpperLimitHumiValue = new float[3];
            LowerLimitHumiValue = new float[3];
            AlarmDelayUpperTempValue = new int[3];
            AlarmDelayLowerTempValue = new int[3];
            AlarmDelayUpperHumiValue = new int[3];
            AlarmDelayLowerHumiValue = new int[3];
            AlarmEventUpTemp = new int[3];
            AlarmTypeUpperTempValue = new int[3];
            AlarmTypeLowerTempValue = new int[3];
            AlarmEventDownTemp = new int[3];
            MarkRecordList = new List<Record>();
            MarkRecord = new List<string>();
            AlarmStatusUpTempValue = new int[3];
            AlarmStatusDownTempValue = new int[3];
            // These description arrays start with null entries. A getter such as
            // AlarmDelayUpperTemp1Desc therefore returns null, not an empty string, until a
            // subclass fills the slot.
            TotalTimeUpTempDesc = new string[3];
            TotalTimeDownTempDesc = new string[3];
            TotalTimeUpTempValue = new int[3];
            TotalTimeDownTempValue = new int[3];
            Sensor2HumiUnitDesc = "%RH";
            RegulateRangeMaxTemp = 5f;
            RegulateRangeMinTemp = -5f;
            RegulateIncrementTemp = 0.1f;
            AlarmRangeMaxTemp = 90f;
            AlarmRangeMinTemp = -40f;
            MeasuringRangeUpperTemp = 70f;
            MeasuringRangeLowerTemp = -30f;
            MeasuringRangeUpperHumi = 100f;
            MeasuringRangeLowerHumi = 0.0f;         
            AlarmTypeLowerTempValue = new int[3]; 
            AlarmTypeUpperHumiValue = new int[3];
            AlarmTypeLowerHumiValue = new int[3];   
            // RecordDT must never be null: RecordsNumberRead reads its Rows.Count, and each Clone
            // overload copies or filters it by its "Time" column.
            RecordDT = Consts.Public.CreateTable();
            AlarmStatusUpHumiValue = new int[3];
            TotalTimeUpHumiValue = new int[3];
            TotalTimeUpHumiDesc = new string[3];
            AlarmEventUpHumi = new int[3];
            AlarmStatusDownHumiValue = new int[3];
            TotalTimeDownHumiValue = new int[3];
            TotalTimeDownHumiDesc = new string[3];
            AlarmEventDwonHumi = new int[3];
            AlarmStatusUpTempDesc = new string[3];
            AlarmStatusDownTempDesc = new string[3];
            AlarmDelayUpperHumiDesc = new string[3];
            AlarmDelayLowerHumiDesc = new string[3];
            AlarmDelayUpperTempDesc = new string[3];
            AlarmDelayLowerTempDesc = new string[3];
            AlarmStatusUpHumiDesc = new string[3];
            AlarmStatusDownHumiDesc = new string[3];
            UpperLimitTempAviable = new bool[3];
            LowerLimitTempAviable = new bool[3];
            AlarmDelayUpperTempAviable = new bool[3];
            AlarmDelayLowerTempAviable = new bool[3];
            AlarmDelayUpperHumiAviable =  new bool[3];
            AlarmDelayLowerHumiAviable = new bool[3];
            TotalTimeUpTempAviable = new bool[3];
            TotalTimeDownTempAviable = new bool[3];
            TotalTimeUpHumiAviable = new bool[3];
            TotalTimeDownHumiAviable = new bool[3];
            AlarmStatusUpTempAviable = new bool[3];
            AlarmStatusDownTempAviable = new bool[3];
            AlarmStatusUpHumiAviable = new bool[3];
            AlarmStatusDownHumiAviable = new bool[3];
            AlarmTypeUpperTempAviable = new bool[3];
            AlarmTypeLowerTempAviable = new bool[3];
            AlarmTypeUpperHumiAviable = new bool[3];
            AlarmTypeLowerHumiAviable = new bool[3];
            AlarmEventUpTempAviable = new bool[3];
            AlarmEventDownTempAviable = new bool[3];
            AlarmEventUpHumiAviable = new bool[3];
            AlarmEventDownHumiAviable = new bool[3];
            AlarmUpperViableTemp = new bool[3];
            AlarmLowerViableTemp = new bool[3];
            AlarmUpperViableHumi = new bool[3];
            AlarmLowerViableHumi = new bool[3];
            // Both first-trigger times start at Default.ZeroDateTime1, which their DSC getters
            // show as Default.NotApplicable until a real time is stored.
            FirstTiggeredHumiValue = LanroVel.Consts.Default.ZeroDateTime1;
            FirstTiggeredTempValue = LanroVel.Consts.Default.ZeroDateTime1;
            AlarmRangeMaxHumi = 100f;
            AlarmRangeMinHumi = 0f;
            RegulateRangeMaxHumi = 20f;
            RegulateRangeMinHumi = -20f;
            TempAlarmUpperSelectState = new int[3];
            TempAlarmLowerSelectState = new int[3];
            HumiAlarmUpperSelectState = new int[3];
            HumiAlarmLowerSelectState = new int[3];
            IsCompatible = false;
            RearShadowNumber = 0;
            FrontShadowNumber = 0;
            expectStopTime = "Unknow";
            IsEltFile = false;
            IsEsfFile = false;
            Sensor1TempName = T._("温度");
            Sensor2HumiName = T._("湿度");
            MeasureRangeTempUpperC = 70f;
            MeasureRangeTempLowerC = -30f;
            UnsedUpperSensor1 = 300.0f;
            UnsedLowerSensor1 = -300.0f;
            UnsedUpperSensor2 = 300.0f;
            UnsedLowerSensor2 = -300.0f;
            Template = false;
            IlluminationAviable = false;
            DeviceNameSetAvailable = false;
            // -1 marks an object that has not been given a parameter id yet.
            ParameterId = -1;
        }


        /// <summary>
        /// Clears the event counts, alarm status values and total times for both sensors by
        /// assigning fresh zeroed arrays of length 3. It leaves the description and availability
        /// arrays and the first-trigger times alone. Because the arrays are replaced and not
        /// cleared in place, a caller still holding an old array keeps the old counts.
        /// </summary>
        public void InitializeAlarmStatistics()
        {
            AlarmEventUpTemp = new int[3];
            AlarmEventDownTemp = new int[3];
            AlarmEventUpHumi = new int[3];
            AlarmEventDwonHumi = new int[3];

            AlarmStatusUpTempValue = new int[3];
            AlarmStatusDownTempValue = new int[3];
            AlarmStatusUpHumiValue = new int[3];
            AlarmStatusDownHumiValue = new int[3];
            TotalTimeUpTempValue = new int[3];
            TotalTimeDownTempValue = new int[3];
            TotalTimeUpHumiValue = new int[3];
            TotalTimeDownHumiValue = new int[3];

        }

        public string PCVersion { get; set; }
        public int DeviceProtocolMode { get; set; }
        public virtual int ProtocolVersion { get; set; }
        public virtual bool SupporUpdateFirmware { get; set; }
        public virtual int FirmwareEncryptMode { get; set; }
        public int DeviceWorkMode { get; set; }
        public  bool Template { get; set; }
        public virtual bool DeviceNameSetAvailable { get; set; }
        public virtual float UnsedUpperSensor1 { get; set; }
        public virtual float UnsedLowerSensor1 { get; set; }
        public virtual float UnsedUpperSensor2 { get; set; }
        public virtual float UnsedLowerSensor2 { get; set; }
        public string DeviceName { get; set; }
        public virtual int IlluminationValue { get; set; }
        public virtual string IlluminationDesc { get; set; }
        /// <summary>
        /// Like the other empty virtual Set methods here, this does nothing in the base class; a
        /// subclass override must parse Desc and update the matching value.
        /// </summary>
        public virtual void SetIllumination(string Desc) { }
        /// <summary>
        /// The result depends on DeviceWorkMode, read together with DeviceStateValue, unless
        /// Segment.IsQCUse is true, which returns true for every mode.
        /// </summary>
        public bool CanSet
        {
            get
            {
                if (Segment.IsQCUse)
                {
                    return true;
                }
                // Mode 0 and any unknown mode return false and mode 2 returns true. Mode 1 allows
                // settings only while DeviceStateValue is below 7: a state of 6 gives true, and 7
                // or more gives false.
                switch (DeviceWorkMode)
                {
                    case 0:
                        return false;
                    case 1:
                        return DeviceStateValue < 7;
                    case 2:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public virtual bool IsCompatible { get; set; }
        
        /// <summary>
        /// 记录数据名称 
        /// </summary>
        public string DataName { get; set; }
        /// <summary>
        /// Returns an empty string for a null or empty DataName, so callers can append it to a line
        /// without checking it. Otherwise the text starts with a space, then T._("数据名称"), " : " and
        /// the name.
        /// </summary>
        public string DataNameMsg
        {
            get
            {
                if (string.IsNullOrEmpty(DataName))
                {
                    return "";
                }

                return $" {T._("数据名称")} : {DataName}";
            }
        }
        public virtual int ModelValue { get; set; }
        public virtual string ModelDesc { get; set; }
        public virtual string BaseModelDesc { get; set; }
        public virtual string ProductCode { get; set; }
        public virtual string SerialNum { get; set; }
        public virtual bool TravelNumAvailable { get; set; }
        public virtual string TravelNum { get; set; }
        public virtual string TravelDesc { get; set; }
        public virtual int ProductProperty { get; set; }
        public virtual string CustomModelDesc { get; set; }
        public virtual string CustomWebsite { get; set; }
        public virtual string CfgCodeDesc { get; set; }
        public virtual int SensorTempUnitVAL { get; set; }
        public virtual string Sensor1TempUnitDesc { get; set; }
        public virtual string Sensor1TempName { get; set; }
        public virtual int Sensor2HumiUnitVAL { get; set; }
        public virtual string Sensor2HumiUnitDesc { get; set; }
        public virtual string Sensor2HumiName { get; set; }
        public virtual bool AllowCycleAvailable { get; set; }
        public virtual void SetAllowCycle(string cycle) { }
        public virtual int SensorNumberValue { get; set; }
        public virtual int SensorTypeValue { get; set; }
        public virtual string SensorTypeTempDesc { get; set; }
        public virtual Dictionary<int, String> SensorTypeTempCollection { get; set; }
        public int SensorTypeHumi { get; set; }
        public virtual void SetSensorType(string Desc) { }
        public bool SensorSetAvailable { get; set; }
        public virtual float[] UpperLimitTempValue { get; set; }
        public virtual string[] UpperLimitTempDSC { get; set; }
        public virtual string[] LowerLimitTempDSC { get; set; }
        public virtual string[] UpperLimitHumiDSC { get; set; }
        public virtual string[] LowerLimitHumiDSC { get; set; }
        //摄氏度
        public float MeasureRangeTempUpperC { get; set; }
        public float MeasureRangeTempLowerC { get; set; }
        //华氏度
        public float MeasureRangeTempUpperF
        {
            get
            {
                // Converts the Celsius range bound to Fahrenheit and rounds it to one decimal. The
                // default upper bound 70 gives 70 * 9 / 5 + 32 = 158.0, and the lower bound -30
                // gives -22.0.
                float upperF = (float)Math.Round(MeasureRangeTempUpperC * 9 / 5 + 32, 1);
                return upperF;
            }
        }
        public float MeasureRangeTempLowerF
        {
            get
            {
                float lowerF = (float)Math.Round(MeasureRangeTempLowerC * 9 / 5 + 32, 1);
                return lowerF;
            }
        }
        public virtual bool[] UpperLimitTempAviable { get; set; }
        public virtual float[] LowerLimitTempValue { get; set; }
        public virtual bool[] LowerLimitTempAviable { get; set; }
        public virtual float[] UpperLimitHumiValue { get; set; }
        public virtual bool[] UpperLimitHumiAviable { get; set; }        
        public virtual float[] LowerLimitHumiValue { get; set; }       
        public virtual bool[] LowerLimitHumiAviable { get; set; }       
        public int[] TempAlarmUpperSelectState { get; set; }
        public int[] TempAlarmLowerSelectState { get; set; }
        public int[] HumiAlarmUpperSelectState { get; set; }
        public int[] HumiAlarmLowerSelectState { get; set; }
        public virtual float MeasuringRangeUpperTemp { get; set; }
        public virtual float MeasuringRangeLowerTemp { get; set; }
        public virtual float MeasuringRangeUpperHumi { get; set; }
        public virtual float MeasuringRangeLowerHumi { get; set; }       
        /// <summary>
        /// Both time zone conversions are empty in the base class, so laterTime keeps whatever
        /// value the caller passed in unless a subclass overrides them.
        /// </summary>
        public virtual void UTCToLocalTime(int timeZone, DateTime previousTime, ref DateTime laterTime) { }       
        public virtual void LocalTimeToUTC(int timeZone, DateTime previousTime, ref DateTime laterTime) { }
        public virtual bool TimeZoneAvailable { get; set; }
        public virtual int TimeZoneHour { get; set; }
        public virtual int TimeZoneMintue { get; set; }
        public virtual string TimeZoneDesc { get; set; }
        public virtual List<string> TimeZoneCollection { get; set; }
        public virtual bool IsDaylightSavingTime { get; set; }
        public int CsvPassword { get; set; }
        public int DelayTimeValue { get; set; }
        public virtual string DelayTimeDSC { get; set; }
        public virtual bool StartModelAvailable { get; set; }
        public virtual int StartModelValue { get; set; }
        public virtual string StartModelDesc { get; set; }
        public virtual List<string> StartModelCollection { get; set; }
        public virtual bool ButtonStopAllowAvailable { get; set; }
        public virtual int ButtonStopAllowValue { get; set; }
        public virtual string ButtonStopAllowDesc { get; set; }
        public virtual List<string> ButtonStopAllowValueCollection { get; set; }
        public virtual void SetButtonStopAllow(string Desc) { }
        public int[] AlarmDelayUpperTempValue { get; set; }
        public bool[] AlarmDelayUpperTempAviable { get; set; }
        public virtual string[] AlarmDelayUpperTempDesc { get; set; }
        public int[] AlarmDelayLowerTempValue { get; set; }
        public bool[] AlarmDelayLowerTempAviable { get; set; }
        public virtual string[] AlarmDelayLowerTempDesc { get; set; }
        public int[] AlarmDelayUpperHumiValue { get; set; }
        public bool[] AlarmDelayUpperHumiAviable { get; set; }
        public virtual string[] AlarmDelayUpperHumiDesc { get; set; }
        public int[] AlarmDelayLowerHumiValue { get; set; }
        public virtual string[] AlarmDelayLowerHumiDesc { get; set; }
        public bool[] AlarmDelayLowerHumiAviable { get; set; }
        public int ResistanceCompensation { get; set; }
        public DateTime CalibrationDate { get; set; }
        public virtual string ElapsedTimeDesc { get; set; }
        public int IntervalType { get; set; }
        public int IntervalDay { get; set; }
        public virtual int IntervalValue { get; set; }
        public virtual string IntervalDesc { get; set; }
        public virtual int IntervalOptionMaxHour { get; set; }
        public virtual int CycleValue { get; set; }
        public virtual Dictionary<string, int> TotalTimeDesc { get; set; }
        public virtual int DeviceCapacityActual { get; set; }
        public virtual int DevicerCapacityMax { get; set; }
        public int TotalRecordsNumber { get; set; }
        public int RecordsNumberActual { get; set; }
        /// <summary>
        /// Counts the rows actually held in RecordDT, which may differ from
        /// TotalTimeUpTempValue-style device counters or RecordsNumberActual. Every Clone overload
        /// compares this count with 100000 to choose between a memory copy and a temp file copy.
        /// </summary>
        public int RecordsNumberRead { get{ return RecordDT.Rows.Count; } }
        public int RequestRecordeNumber { get; set; }
        public virtual bool RearShadowAvailable { get; set; }
        public int RearShadowNumber { get; set; }
        public virtual bool IsDownloadRearShadowData { get; set; }
        public virtual bool FrontShadowAvailable { get; set; }
        public int FrontShadowNumber { get; set; }
        public virtual bool IsDownloaFrontShadowData { get; set; }
        /// <summary>
        /// The base class has no setter here, so the value stays 0 unless a subclass overrides the
        /// getter.
        /// </summary>
        public virtual int ShadowIntervalValue { get; }
        public virtual DataTable RecordDT { get; set; }
        public virtual float MaxTemValue { get; set; }
        public virtual float MinTemValue { get; set; }
        public virtual float AverageTemValue { get; set; }
        public virtual int StartupTime { get; set; }

        /// <summary>
        /// Decides whether a reading should be shown as not applicable. It checks a fixed list of
        /// values first, then the two Public unused-sensor checks. The MKT getters and the
        /// temperature DSC getters all call it, which means each of them is affected by both
        /// sensors' unused checks.
        /// </summary>
        private bool IsNAData(float v)
        {
            // Membership uses exact float equality, so 888.8f matches only the same float value. A
            // reading such as 888.79 counts as an ordinary value. The list is rebuilt on every
            // call.
            List<float> NaData = new List<float> { 800.0f, -800.0f, 888.8f, 888.0f, -409.5f, 400.0f, -400.0f, 300.0f, -300.0f };
            if (NaData.Contains(v))
            {
                return true;
            }

            // Passes this object to Public, so the unused-sensor result can depend on this
            // instance's settings and not only on v.
            if(Public.IsUnsedSensor1(this,v) || Public.IsUnsedSensor2(this,v))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns Default.NotApplicable for values IsNAData rejects. Any other value is formatted
        /// with Default.OneDecimalPoint, and Sensor1TempUnitDesc is appended. A null unit
        /// description adds nothing.
        /// </summary>
        public virtual string MaxTemDSC
        {
            get
            {

                bool isRangeEqual = MeasureRangeTempUpperC == MeasureRangeTempLowerC;
                float UpperRange = MeasureRangeTempUpperC;
                float LowerRange = MeasureRangeTempLowerC;
                if (Sensor1TempUnitDesc == "°F")
                {
                    UpperRange = MeasureRangeTempUpperF;
                    LowerRange = MeasureRangeTempLowerF;
                }
                if(isRangeEqual)
                {
                    UpperRange = 100f;
                    LowerRange = -100f;
                }

                // Only MaxTemValue and IsNAData decide the output; the result does not depend on
                // the range values prepared above.
                if (IsNAData(MaxTemValue))              
                    return Default.NotApplicable;
                return MaxTemValue.ToString(Default.OneDecimalPoint) + Sensor1TempUnitDesc;
            }
        }
        public virtual string MinTemDSC
        {
            get
            {
                bool isRangeEqual = MeasureRangeTempUpperC == MeasureRangeTempLowerC;
                float UpperRange = MeasureRangeTempUpperC;
                float LowerRange = MeasureRangeTempLowerC;
                if (Sensor1TempUnitDesc == "°F")
                {
                    UpperRange = MeasureRangeTempUpperF;
                    LowerRange = MeasureRangeTempLowerF;
                }
                if (isRangeEqual)
                {
                    UpperRange = 100f;
                    LowerRange = -100f;
                }
                if (IsNAData(MinTemValue))
                    return Default.NotApplicable;
                return MinTemValue.ToString(Default.OneDecimalPoint) + Sensor1TempUnitDesc;              
            }
        }
        public virtual string AverageTemDSC
        {
            get
            {
                bool isRangeEqual = MeasureRangeTempUpperC == MeasureRangeTempLowerC;
                float UpperRange = MeasureRangeTempUpperC;
                float LowerRange = MeasureRangeTempLowerC;
                if (Sensor1TempUnitDesc == "°F")
                {
                    UpperRange = MeasureRangeTempUpperF;
                    LowerRange = MeasureRangeTempLowerF;
                }
                if (isRangeEqual)
                {
                    UpperRange = 100f;
                    LowerRange = -100f;
                }
                if (IsNAData(AverageTemValue))
                    return Default.NotApplicable;
                return AverageTemValue.ToString(Default.OneDecimalPoint) + Sensor1TempUnitDesc;
            }
        }
        public virtual float MaxHumiValue { get; set; }
        public virtual float MinHumiValue { get; set; }
        public virtual float AverageHumiValue { get; set; }
        /// <summary>
        /// Humidity is shown without a unit suffix. It is N/A when Sensor2AlarmAviable is false, so
        /// a logger with only the first sensor always shows N/A here.
        /// </summary>
        public virtual string MaxHumiDSC
        {
            get
            {
                // The bounds are strict: 100 and -100 are still formatted, while 100.1 or -100.1
                // give N/A.
                if (MaxHumiValue > 100 || MaxHumiValue < -100 || !Sensor2AlarmAviable)
                    return Default.NotApplicable;
                return MaxHumiValue.ToString(Default.OneDecimalPoint);
            }
        }
        public virtual string MinHumiDSC
        {
            get
            {
                if (MinHumiValue > 100 || MinHumiValue < -100 || !Sensor2AlarmAviable)
                    return Default.NotApplicable;
                return MinHumiValue.ToString(Default.OneDecimalPoint);
            }
        }
        public virtual string AverageHumiDSC
        {
            get
            {
                // The average also returns N/A when it is NaN, for example after an average taken
                // over no valid readings.
                if (AverageHumiValue > 100 || AverageHumiValue < -100 || (!Sensor2AlarmAviable || float.IsNaN(AverageHumiValue)))
                    return Default.NotApplicable;
                return AverageHumiValue.ToString(Default.OneDecimalPoint);
            }
        }
        /// <summary>
        /// MKT 记录数量
        /// </summary>
        public int RecordCount { get; set; }
        /// <summary>
        /// MKT 有效的温度总和
        /// </summary>
        public float ValidTemSum { get; set; }
        /// <summary>
        /// MKT 有效的温度数量
        /// </summary>
        public int ValidTemCount { get; set; }

        public DateTime FirstRecordTimeValue { get; set; }
        public DateTime LastRecordTimeValue { get; set; }
        /// <summary>
        /// Two different zero dates, ZeroDateTime1 and ZeroDateTime2, both mean that no record time
        /// is known. Either one gives N/A; any other value is formatted with Default.DateTimeFormat
        /// and Default.FormatProvider.
        /// </summary>
        public string FirstRecordTimeDSC
        {
            get
            {
                if (FirstRecordTimeValue == Default.ZeroDateTime1 || FirstRecordTimeValue == LanroVel.Consts.Default.ZeroDateTime2)
                {
                    return Default.NotApplicable;
                }
                return FirstRecordTimeValue.ToString(Default.DateTimeFormat, Default.FormatProvider);
            }
        }
        public string LastRecordTIimeDSC
        {
            get
            {
                if (LastRecordTimeValue == Default.ZeroDateTime1 || LastRecordTimeValue == LanroVel.Consts.Default.ZeroDateTime2)
                {
                    return Default.NotApplicable;
                }
                return LastRecordTimeValue.ToString(Default.DateTimeFormat, Default.FormatProvider);
            }
        }
        public DateTime LoggerStartTimeValue { get; set; }
        /// <summary>
        /// Only ZeroDateTime1 is treated as unset here. A start time equal to ZeroDateTime2 is
        /// formatted as a normal date, unlike in the record time getters above.
        /// </summary>
        public virtual string LoggerStartTimeDSC
        {
            get
            {
                if (LoggerStartTimeValue == Default.ZeroDateTime1)
                    return Default.NotApplicable;
                return LoggerStartTimeValue.ToString(Default.DateTimeFormat, Default.FormatProvider);
            }
        }
        public int[] AlarmEventUpTemp { get; set; }
        public bool[] AlarmEventUpTempAviable { get; set; }
        public int[] AlarmEventDownTemp { get; set; }
        public bool[] AlarmEventDownTempAviable { get; set; }
        public int[] AlarmEventUpHumi { get; set; }
        public bool[] AlarmEventUpHumiAviable { get; set; }
        public int[] AlarmEventDwonHumi { get; set; }
        public bool[] AlarmEventDownHumiAviable { get; set; }
        public int[] TotalTimeUpTempValue { get; set; }
        public bool[] TotalTimeUpTempAviable { get; set; }
        public int[] TotalTimeDownTempValue { get; set; }
        public virtual string[] TotalTimeDownTempDesc { get; set; }
        public bool[] TotalTimeDownTempAviable { get; set; }
        public int[] TotalTimeUpHumiValue { get; set; }
        public virtual string[] TotalTimeUpHumiDesc { get; set; }
        public bool[] TotalTimeUpHumiAviable { get; set; }
        public int[] TotalTimeDownHumiValue { get; set; }
        public virtual string[] TotalTimeDownHumiDesc { get; set; }
        public bool[] TotalTimeDownHumiAviable { get; set; }
        public virtual string ReasonableTimeTempDSC { get; set; }
        public int ReasonableTimeTempValue { get; set; }
        public virtual bool ReasonableTimeTempAviable { get; set; }
        public virtual string ReasonableTimeHumiDSC { get; set; }
        public int ReasonableTimeHumiValue { get; set; }
        public bool ReasonableTimeHumiVirtual { get; set; }
        public virtual DateTime FirstTiggeredTempValue { get; set; }
        public virtual DateTime FirstTiggeredHumiValue { get; set; }
        /// <summary>
        /// Shows N/A while the value is still the ZeroDateTime1 that the constructor and firstAlarm
        /// use for no alarm.
        /// </summary>
        public virtual string FirstTiggeredTempDSC
        {
            get
            {
                if (FirstTiggeredTempValue == Default.ZeroDateTime1)
                    return Default.NotApplicable;
                return FirstTiggeredTempValue.ToString(Default.DateTimeFormat, Default.FormatProvider);
            }
        }
        public virtual string FirstTiggeredHumiDSC
        {
            get
            {
                if (FirstTiggeredHumiValue == Default.ZeroDateTime1)
                    return LanroVel.Consts.Default.NotApplicable;
                return FirstTiggeredHumiValue.ToString(Default.DateTimeFormat, Default.FormatProvider);
            }
        }
        public int[] AlarmStatusUpTempValue { get; set; }
        public bool[] AlarmStatusUpTempAviable { get; set; }
        public int[] AlarmStatusDownTempValue { get; set; }
        public virtual string[] AlarmStatusDownTempDesc { get; set; }
        public bool[] AlarmStatusDownTempAviable { get; set; }
        public int[] AlarmStatusUpHumiValue { get; set; }
        public virtual string[] AlarmStatusUpHumiDesc { get; set; }
        public bool[] AlarmStatusUpHumiAviable { get; set; }
        public int[] AlarmStatusDownHumiValue { get; set; }
        public virtual string[] AlarmStatusDownHumiDesc { get; set; }
        public bool[] AlarmStatusDownHumiAviable { get; set; }
        public virtual int DeviceAlarmStatusValue { get; set; }
        /// <summary>
        /// Only 0 counts as normal here, so any other value, negative ones included, shows the
        /// alarm text. alarmDesc further down behaves differently: it treats only values above 0 as
        /// alarms.
        /// </summary>
        public virtual string DeviceAlarmStatusDesc
        {
            get { return DeviceAlarmStatusValue == 0 ? T._("正常") : T._("报警"); }
        }
        public DateTime MaxRecordTime { get; set; }    //记录最大值时间
        public DateTime MinRecordTime { get; set; }    //记录最小值时间

        public bool MKTAvailable { get; set; }
        public float MKTValue { get; set; }
        /// <summary>
        /// The MKT values are shown without a unit suffix and use the same N/A rules as the
        /// temperature statistics.
        /// </summary>
        public string MKTDSC
        {
            get
            {               
                if (IsNAData(MKTValue))
                    return Default.NotApplicable;
                return MKTValue.ToString(Default.OneDecimalPoint);
            }
        }

        public float MKT2Value{ get; set; }
        public string MKT2DSC
        {
            get
            {               
                // The second MKT is shown only when the second sensor is available or
                // SensorNumberValue is 3. A logger with three sensors passes even when
                // Sensor2AlarmAviable is false.
                if (!(Sensor2AlarmAviable || SensorNumberValue == 3) || IsNAData(MKT2Value))
                    return Default.NotApplicable;
                return MKT2Value.ToString(Default.OneDecimalPoint);
            }
        }
        public bool RepeatedlyStartAvailable { get; set; }
        public int RepeatedlyStartValue { get; set; }
        public virtual string RepeatedlyStartDesc { get; set; }
        public virtual List<string> RepeatedlyStartCollection { get; set; }
        public bool PauseAllowAvailable { get; set; }
        public int PauseAllowValue { get; set; }
        public virtual string PauseAllowDesc { get; set; }
        public virtual List<string> PauseAllowCollection { get; set; }
        public int PasswordAllowValue { get; set; }

        /// <summary>
        /// 密码设置状态
        /// </summary>
        public bool IsPasswordSet()
        {
            // 0 可设置密码 1 已设置密码
            return PasswordAllowValue == 1;
        }

        public virtual string PasswordAllowDesc { get; set; }
        public int CsvAllowValue { get; set; }
        public virtual string CsvAllowDesc { get; set; }
        public virtual int AlarmModeTempValue { get; set; }
        public virtual string AlarmModeTempDesc { get; set; }
        public virtual List<int> AlarmModeTempCollection { get; set; }
        public virtual bool[] AlarmUpperViableTemp { get; set; }
        public virtual bool[] AlarmLowerViableTemp { get; set; }
        public virtual bool[] AlarmUpperViableHumi { get; set; }
        public virtual bool[] AlarmLowerViableHumi { get; set; }   
        public virtual bool IdealRegionViableTemp { get; set; }
        public virtual bool IdealRegionViableHumi { get; set; }
        public virtual void SetAlarmParStatus() { }
        public int[] AlarmTypeUpperTempValue { get; set; }
        public virtual string[] AlarmTypeUpperTempDesc { get; set; }
        public bool[] AlarmTypeUpperTempAviable { get; set; }
        public int[] AlarmTypeLowerTempValue { get; set; }
        public virtual string[] AlarmTypeLowerTempDesc { get; set; }
        public bool[] AlarmTypeLowerTempAviable { get; set; }
        public int[] AlarmTypeUpperHumiValue { get; set; }
        public virtual string[] AlarmTypeUpperHumiDesc { get; set; }
        public bool[] AlarmTypeUpperHumiAviable { get; set; }
        public int[] AlarmTypeLowerHumiValue { get; set; }
        public virtual string[] AlarmTypeLowerHumiDesc { get; set; }
        public bool[] AlarmTypeLowerHumiAviable { get; set; }
        public virtual List<string> AlarmTypeDescCollection { get; set; }
        public virtual int AlarmModeHumiValue { get; set; }
        public virtual string AlarmModeHumiDesc { get; set; }
        public bool? Sensor1AlarmAviable { get; set; }
        public virtual bool Sensor2AlarmAviable { get; set; }        
        public int DeviceStateValue { get; set; }     
        public virtual bool DeviceStatusStopped { get; set; }
        public virtual bool DeviceStatusRecording { get; set; }
        public virtual bool DeviceStatusUnopened { get; set; }
        public virtual string DeviceStateDesc { get; set; }
        public int BatteryValue { get; set; }
        public virtual string BatteryDesc { get; set; }
        public virtual bool StroageModelAvailable { get; set; }
        public virtual int StroageModelValue { get; set; }
        public virtual List<string> StroageModelCollection { get; set; }
        public virtual string StroageModelDesc { get; set; }
        public int FirmwareVersionValue { get; set; }
        public virtual string FirmwareVersionDesc { get; set; }
        public int StopModeSetByButtonValue { get; set; }
        public virtual void SetStopByButton(bool value) { }
        public int StopModeSetBySoftwareValue { get; set; }
        public virtual string StopModeSetBySoftwareDesc { get; set; }
        public virtual bool StopModeSetAvailable { get; set; }
        public virtual string StopModeSetDesc { get; set; }
        public bool StopModeActualAvailable { get; set; }
        public int StopModeActualValue { get; set; }
        public virtual string StopModeActualDesc { get; set; }
        /// <summary>
        /// 打点记录
        /// </summary>
        public List<string> MarkRecord { get; set; }
        public DateTime ConfigurationTime { get; set; }
        public DateTime TimingStart { get; set; }
        public virtual DateTime TimingStartUniversal { get; set; }
        public DateTime TimingStop { get; set; }
        public string Password { get; set; }
        public int CsvEncrypt { get; set; }
        public int TemporaryPdfValue { get; set; }
        public virtual string TemporaryPdfDesc { get; set; }
        public virtual List<string> TemporaryPdfCollection { get; set; }
        public virtual bool DispalyTimeAvailable { get; set; }
        public int DisplayTimeValue { get; set; }
        public virtual string DisplayTimeDesc { get; set; }
        public virtual List<string> DisplayTimeCollection { get; set; }
        public int MarkCountAvailable { get; set; }
        /// <summary>
        /// 端用于界面展示的Mark对象集合
        /// </summary>
        public List<Record> MarkRecordList { get; set; }

        public virtual float RegulateTValue { get; set;}
        public virtual void SetRegulateTValue(float value) { }
        /// <summary>
        /// Starts at the time the object is created. This initializer does not go through the
        /// setter, so Public.DeviceTime does not change until DeviceTime is assigned.
        /// </summary>
        DateTime _deviceTime = DateTime.Now;
        public System.DateTime DeviceTime
        {
            get { return _deviceTime; }
            // Each assignment also overwrites the static Public.DeviceTime. With several
            // Parameters objects alive, the last one assigned decides the shared value.
            set { _deviceTime = value; Public.DeviceTime = value; }
        }
        public virtual float RegulateHValue { get; set ; }
        public virtual void SetRegulateHValue(float value) { }
        public virtual bool RegulateHAvailable { get; set; }
        public int CycelRecordSum { get; set; }
        public virtual float AlarmRangeMaxTemp { get; set; }
        public virtual float AlarmRangeMinTemp { get; set; }
        public float AlarmRangeMaxHumi { get; set; }
        public float AlarmRangeMinHumi { get; set; }
        // 温湿度测量 校正范围 
        public float RegulateRangeMaxTemp { get; set; }
        public float RegulateRangeMinTemp { get; set; }
        public float RegulateIncrementTemp { get; set; }
        public float RegulateRangeMaxHumi { get; set; }
        public float RegulateRangeMinHumi { get; set; }
        public float RegulateIncrementHumi { get; set; }
        public virtual int NewDeviceAddress { get;set;}
        public virtual int OldDeviceAddress { get;set;}
        public virtual bool KeyToneAllowAvailable { get; set; }
        public virtual int KeyToneAllowValue { get; set; }
        public virtual string KeyToneAllowDesc { get; set; }
        public virtual void SetKeyToneAllow(string str) { }
        //记录仪的最大存储长度, it is byte;
        public int RecordLength { get; set; }
        //数据包记录数
        public int PacketRecordNumber { get; set; }
        public int UploadSpeed { get; set; }
        //CMD_SET_TIMEAUTH;添加记录仪授时命令时候，为了与上位机通信   
        public DateTime lastTimeConnect{ get; set; }
        public virtual string expectStopTime { get; set; }
        public string RealStopTimeDesc { get; set; }
        public virtual bool AlarmToneAllowAvailable { get; set; }
        public virtual int AlarmToneAllowValue { get; set; }
        public virtual string AlarmToneAllowDesc { get; set; }
        public virtual List<string> AlarmToneAllowCollection { get; set; }
        public virtual void SetAlarmToneAllow(string str) { }
        public virtual bool AlarmToneInervalAvailable { get; set; }
        public virtual int AlarmToneInervalValue { get; set; }
        public virtual string AlarmToneInervalDesc { get; set; }
        public virtual void SetAlarmToneInerval(string str) { }
        public virtual List<string> AlarmToneInervalCollection { get; set; }
        public virtual bool IntervalShortenedAvailable { get; set; }
        public virtual int IntervalShortenedValue { get; set; }
        public virtual string IntervalShortenedDesc { get; set; }
        public virtual void SetIntervalShortened(string str) { }
        public virtual int AllowCycleValue { get; set; }
        public virtual string AllowCycleDesc { get; set; }
        public virtual List<string> AllowCycleCollection { get; set; }
        public virtual bool LightAvailable { get; set; }
        public virtual string LightDesc { get; set; }
        public virtual int LightValue { get; set; }
        public virtual void SetLight(string Desc) { }
        /// <summary>
        /// Builds a new list on every read: index 0 holds T._("允许") and index 1 holds T._("禁止").
        /// Changes a caller makes to the returned list do not carry over to the next read.
        /// </summary>
        public List<string> EnableDisableCollection
        {
            get
            {
                List<string> EnableDisableCollection = new List<string>();
                EnableDisableCollection.Add(T._("允许"));
                EnableDisableCollection.Add(T._("禁止"));
                return EnableDisableCollection;
            }
        }
        public virtual bool LEDFlashingAvailable { get; set; }
        public virtual int LEDFlashingValue { get; set; }
        public virtual bool UsbStopAvailable { get; set; }
        public int UsbStopValue { get; set; }
        public virtual bool MaxMinValueTypeAviable { get; set; }
        public virtual int MaxMinValueType { get; set; }
        public virtual string MaxMinValueTypeDesc { get; }
        /// <summary>
        /// The base class returns a new, empty dictionary on every read, so a selector bound to it
        /// has no choices until a subclass overrides it.
        /// </summary>
        public virtual Dictionary<int, string> MaxMinValueTypeCollection
        {
            get
            {
                return new Dictionary<int, string>();
            }
        }        
        public virtual void SetMaxMinValueType(string str) { }                
        public int ParameterId { get; set; }        
        /// <summary>
        /// Returns false in the base class; a caller can only get true when a subclass override
        /// accepts the serial.
        /// </summary>
        public virtual bool SetSerialNum(string serial)
        {
            return false;
        }
        public virtual bool SetTempUnit(string Desc)
        {
            return false;
        }
        public virtual void SetPauseAllow(string Desc) { }
        public virtual void SetTemporaryPdf(string Desc) { }
        public virtual void SetStartMode(string Desc) { }
        public virtual void SetDisplayTime(string Desc) { }
        public virtual void SetStorageModel(string Desc) { }
        public virtual void SetRepeatedlyStart(string Desc) { }
        public virtual void SetTempUnit(int unit) { }
        public virtual void ModifyParameterRang() { }
        public virtual int PdfLanguageValue { get; set; }
        public virtual string PdfLanguageDesc { get; set; }
        public virtual List<string> PdfLanguageCollection { get; set; }
        public virtual void SetPdfLanguage(string language) { }
        public virtual bool PdfLanguageAvailable { get; set; }
        public virtual bool MarkFuncAvailable { get; set; }
        public virtual int MarkFuncValue { get; set; }
        public virtual string MarkFuncDesc { get; set; }
        public virtual bool MarkDataAvailable { get; set; }
        public virtual bool NoStatisticalParameters { get; set; }
        public virtual void SetMarkFuncValue(string Desc) { }
        public virtual List<int> LoggingCycleCollection { get;}

        /// <summary>
        /// The base class reports both the temperature limit set and the humidity limits as not
        /// legitimate. A device type has to override these methods before a limit check can pass.
        /// </summary>
        public virtual bool AlarmLegitimacyTemp(float[]UP,float[] Down,int upNumber,int downNumber)
        {
            return false;
        }
        public virtual bool AlarmLegitimacyHumi(float UP,float Down)
        {
            return false;
        }
        /// <summary>
        /// Makes a deep copy by serializing the whole object with BinaryFormatter and deserializing
        /// it again. The copy shares no arrays, lists or table with this object. A member that
        /// cannot be serialized makes the call throw.
        /// </summary>
        public object Clone()
        {
            // Above 100000 rows in RecordDT, the copy goes through a file on disk instead of a
            // memory stream. A table of exactly 100000 rows still takes the memory path.
            if (RecordsNumberRead > 100000)
            {
                // The file goes in the Temp folder under Public.BasePath, which must already exist
                // or FileStream throws. The name is the serial number plus a timestamp to the
                // second. FileMode.Create overwrites a file of the same name, so two copies of one
                // logger made in the same second use the same file.
                string fileName = Path.Combine(Public.BasePath, "Temp", this.SerialNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bin");
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    // Setting the table's RemotingFormat to Binary changes this object's RecordDT.
                    // The setting stays on the original table after the copy is made.
                    this.RecordDT.RemotingFormat = SerializationFormat.Binary;
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    formatter.Serialize(fs, this);
                    fs.Position = 0;
                }
                // The first stream is disposed before this one opens, so the whole object has been
                // written and flushed when deserialization starts. The file is still on disk when
                // the method returns.
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    BinaryFormatter formatter1 = new BinaryFormatter();
                    return formatter1.Deserialize(fs);
                }
            }
            // For 100000 rows or fewer, the object is serialized into memory and read back from
            // the same stream after rewinding it to position 0.
            using (MemoryStream stream = new MemoryStream())
            {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, this);
                        stream.Position = 0;
                        return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Returns a deep copy whose RecordDT holds only the rows matching filterStr, sorted by
        /// Time ascending. filterStr uses DataView RowFilter syntax, and an invalid expression
        /// throws when it is assigned.
        /// </summary>
        public object Clone(string filterStr)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Calls the full Clone first, so the large-table temp file path also applies here.
                // The filter is then run on the copy, which leaves this object's RecordDT
                // untouched.
                var m     = (Clone() as Parameters);
                var view = m.RecordDT.Copy().DefaultView;
                // The view is built on a copy of the cloned table. ToTable then gives a new table
                // holding only the filtered and sorted rows, with the same columns.
                view.RowFilter = filterStr;
                view.Sort = "Time ASC";
                var dataTempNew = view.ToTable();
                m.RecordDT = dataTempNew;             
                // The trimmed copy is serialized and read back once more, and that second copy,
                // not m, is the one returned.
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, m);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Returns a deep copy whose records fall between startTime and endTime, both bounds
        /// included. The two paths differ: the large-table path keeps the original row order and
        /// compares full DateTime values, while the smaller path sorts by Time and compares at
        /// whole-second precision.
        /// </summary>
        public object Clone(DateTime startTime, DateTime endTime)
        {
            if (RecordsNumberRead > 100000)
            {
                // A shallow copy is enough at this point: only its RecordDT is replaced, and the
                // serialize and deserialize round trip below then copies all other members deeply.
                // This object's arrays and table are never modified.
                Parameters parameters = this.MemberwiseClone() as Parameters;
                // Each row's "Time" value goes through Convert.ToDateTime, so a null or unparsable
                // value throws. A row at exactly startTime or endTime is kept.
                var rows = RecordDT.Rows.Cast<DataRow>().Where(s => Convert.ToDateTime(s["Time"]) >= startTime && Convert.ToDateTime(s["Time"]) <= endTime);
                // CopyToDataTable throws on an empty sequence. When no row falls in the range, the
                // copy gets RecordDT.Clone() instead, which has the same columns and no rows.
                DataTable dataTable = rows.Any() ? rows.CopyToDataTable() : RecordDT.Clone();
                parameters.RecordDT = dataTable;
                parameters.RecordDT.RemotingFormat = SerializationFormat.Binary;
                // The same temp file name rule applies as in Clone(): the folder must exist, and a
                // second call for the same serial within one second overwrites the file.
                string fileName = Path.Combine(Public.BasePath, "Temp", this.SerialNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bin");
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {

                    BinaryFormatter formatter = new BinaryFormatter();                   
                    formatter.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    formatter.Serialize(fs, parameters);
                    fs.Position = 0;
                }
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    BinaryFormatter formatter1 = new BinaryFormatter();                  
                   return formatter1.Deserialize(fs);
                }
            }


            // The bounds are turned into text down to the second, so any milliseconds are dropped.
            // An endTime of 12:00:00.900 only keeps rows up to 12:00:00.000.
            string strTimeStart = startTime.ToString("yyyy-MM-dd HH:mm:ss");
            string strTimeEnd = endTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Builds an inclusive RowFilter range that the Clone(string) steps below apply, with
            // the bounds quoted so the filter compares them as date values.
            string filterStr = $"Time >= '{strTimeStart}' AND Time <= '{strTimeEnd}'";
            using (MemoryStream stream = new MemoryStream())
            {
                var m = (Clone() as Parameters);
                var view = m.RecordDT.Copy().DefaultView;
                view.RowFilter = filterStr;
                view.Sort = "Time ASC";
                var dataTempNew = view.ToTable();
                m.RecordDT = dataTempNew;

                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, m);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// Returns a shallow copy that shares every array, list and RecordDT with this object, so
        /// changing one of them through the copy also changes this object. Only if MemberwiseClone
        /// throws does it fall back to the deep Clone().
        /// </summary>
        public object SuperficialClone()
        {
            Object copySelf = null;
            try
            {
                copySelf = MemberwiseClone();
            }
            catch (Exception)
            {
                copySelf = Clone();
            }
            return copySelf;
        }
        
        /// <summary>
        /// Returns false in the base class, so statistics are only computed by subclasses that
        /// override this method.
        /// </summary>
        public virtual bool CalculateParameters()
        {
            return false;
        }        
        public virtual void GetMarkStringFromDataTable(int curveShowType)
        {
        }
        /// <summary>
        /// 平均动力学温度（MKT）：ΔH/R = 10000K，按摄氏度计算，结果为记录的温度单位
        /// </summary>
        protected float mkt(IEnumerable<float> values)
        {
            // Computes mean kinetic temperature with ΔH/R = 10000 K. Each reading goes through
            // Public.TempValueFToC and is shifted to kelvin; the method averages exp(-10000 / T),
            // takes the negative log, divides 10000 by that, and subtracts 273.15. If every
            // reading maps to 25.0, the average is exp(-10000 / 298.15) and the result is 25.0. An
            // empty sequence throws InvalidOperationException from Average.
            double c = 10000.0 / -Math.Log(values.Average(v => Math.Exp(-10000.0 / (Public.TempValueFToC(v, SensorTempUnitVAL) + 273.15)))) - 273.15;
            // The value is rounded to one decimal before Public.TempValueCToF with
            // SensorTempUnitVAL, so any unit conversion is applied to the rounded value.
            return Public.TempValueCToF((float)Math.Round(c, 1), SensorTempUnitVAL);
        }
        /// <summary>
        /// Any value above 0 gives the alarm text, and 0 or a negative value gives the normal text.
        /// </summary>
        protected static string alarmDesc(int value)
        {
            return value > 0 ? T._("报警") : T._("正常");
        }
        /// <summary>
        /// 首次报警：按时间顺序第一条高于任一上限或低于任一下限的记录的时间（无效值不算），没有则为 ZeroDateTime1（显示 N/A）
        /// </summary>
        protected static DateTime firstAlarm(IEnumerable<DataRow> rows, string column, IEnumerable<float> upper, IEnumerable<float> lower)
        {
            // Scans the rows in the order given and returns at the first match, so the caller must
            // pass them sorted by time for this to be the earliest alarm.
            foreach (DataRow dr in rows)
            {
                // Null cells and cells equal to Default.ErrorValueSoftware are skipped. The cast
                // needs a boxed float; a column of any other type throws InvalidCastException.
                if (dr[column] == DBNull.Value || (float)dr[column] == Default.ErrorValueSoftware)
                {
                    continue;
                }
                float v = (float)dr[column];
                // The comparisons are strict. With upper {30} and lower {2}, a reading of 30 or 2
                // is not an alarm, while 30.1 returns that row's Time. Empty upper and lower lists
                // never match, so the method returns ZeroDateTime1.
                if (upper.Any(l => v > l) || lower.Any(l => v < l))
                {
                    return Convert.ToDateTime(dr["Time"]);
                }
            }
            return Default.ZeroDateTime1;
        }
        public bool IsEltFile { get; set; } 
        public bool IsEsfFile { get; set; } 
        /// <summary>
        /// True when either IsEltFile or IsEsfFile is set; both are false after construction.
        /// </summary>
        public bool IsShareFile => IsEltFile || IsEsfFile;  
        public List<SignInfo> Signs { get; set; }
        public List<UserLog> Logs { get; set; }
        public virtual bool IsConvertCOMToUSB() { return false; }
        public virtual bool IsXetronProduct() { return false; }        
        public virtual bool CanAutoDownloadRecords() { return false; }
        public virtual bool CanDownloadShadowRecords() { return false; }
        public bool IsReCalculated { get; set; }
        public virtual bool IsGSP8AProduct() { return false; }
        public virtual bool IsGSP8A228W() { return false; }
        public virtual bool IsGSP8ASingleTemperature() { return false; }
        public virtual bool IsGSP6Pro() { return false; }
        public virtual bool IsGSP6ProWHO() { return false; }
        public virtual bool IsRC4Pro() { return false; }
        public virtual bool CanSeilentSetParameter
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsLogEt1BSeries() { return false; }
        public virtual bool IsLogEt5BSeries() { return false; }
        public virtual bool IsData4Bytes() { return false; }

        /// <summary>
        /// 数据记录是否可以进行停止操作
        /// </summary>
        /// <returns></returns>
        public virtual bool CanStopLoggerBySoftware() { return false; }
        /// <summary>
        /// Maps the raw level to a percentage only for USBParameters instances. Every other
        /// Parameters type returns BatteryValue unchanged.
        /// </summary>
        public int GetBattery()
        {
            if (this is USBParameters usbParameters )
            {
                switch(BatteryValue)
                {
                    case 0:
                    case 1:
                        return 0;
                    case 2:
                        // For level 2, a two-cell model gives 0; otherwise IsRC51FM chooses 50 or
                        // 30. For level 3, two-cell gives 35, else 100 or 65. Levels 0 and 1 give
                        // 0, level 4 gives 100, and any other value, for example 80, is returned
                        // as it is.
                        return Battery2Pieces ? 0 : (usbParameters.IsRC51FM() ? 50 : 30);
                    case 3:
                        return Battery2Pieces ? 35 : (usbParameters.IsRC51FM() ? 100 : 65);
                    case 4:
                        return 100;
                    default:
                        return BatteryValue;
                }
            }
            return BatteryValue;
        }
        /// <summary>
        /// 判断是否为双节电池机型
        /// </summary>
        public bool Battery2Pieces
        {
            // Only the model codes listed below count as two-cell; any other ModelValue, including
            // 0 before a model is read, gives false. GetBattery uses this result to pick its
            // percentages.
            get
            {
                switch (ModelValue)
                {
                    case 1:
                    case 2:
                    case 39:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_39 
                    case 40:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_S_40 
                    case 41:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_ST_41 
                    case 42:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_H_42 
                    case 43:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_L_43 
                    case 44:		 // RC_CONSTANT_MODEL_ET_RC_DSZ9_44 
                    case 50:		 // RC_CONSTANT_MODEL_ET_SMARTRC5PLUS_50 
                    case 51:		 // RC_CONSTANT_MODEL_ET_RC_5_PLUS_TN_TH_SERIES_51 
                    case 61:		 // RC_CONSTANT_MODEL_ET_SMARTTAGC_10_SERIES_61 
                    case 62:		 // RC_CONSTANT_MODEL_ET_SMARTTAGC_HCTTE_SERIES_62 
                    case 63:		 // RC_CONSTANT_MODEL_ET_SMARTTAGC_10V_SERIES_63 
                    case 64:		 // RC_CONSTANT_MODEL_ET_SMARTTAGC_Beacon_SERIES_64 
                    case 257:		 // RC_CONSTANT_MODEL_ET_GSP__6_257 
                    case 258:		 // RC_CONSTANT_MODEL_ET_GSP__6V_258 
                    case 259:		 // RC_CONSTANT_MODEL_ET_GSP__8_259 
                    case 260:		 // RC_CONSTANT_MODEL_ET_GSP__6W_260 
                    case 307:		 // RC_CONSTANT_MODEL_ET_EM_45_SERIES_307
                    case 513:		 // RC_CONSTANT_MODEL_ET_RC_5_513 
                    case 12293:		 // RC_CONSTANT_MODEL_ET_GSP8A_SERIES_12293 
                    case 12294:		 // RC_CONSTANT_MODEL_ET_GSP_6_PRO_WIRELESS_12294 
                    case 12296:		 // RC_CONSTANT_MODEL_ET_GSP8A_SERIES_12296 
                    case 13064:		 // RC_CONSTANT_MODEL_ET_GSP8A_SERIES_13064 
                    case 13318:		 // RC_CONSTANT_MODEL_ET_GSP8A_SERIES_13318 
                    case 16392:		 // RC_CONSTANT_MODEL_ET_IL_40_SERIES_16392 
                    case 16648:		 // RC_CONSTANT_MODEL_ET_IL_31_SERIES_16648 
                    case 16904:		 // RC_CONSTANT_MODEL_ET_GSP_6_PLUS_SERIES_16904 
                    case 17160:		 // RC_CONSTANT_MODEL_ET_GSP_6_PLUS_BT_SERIES_17160 
                    case 17416:		 // RC_CONSTANT_MODEL_ET_IL_61_SERIES_17416 
                    case 17672:		 // RC_CONSTANT_MODEL_ET_IL_62_SERIES_17672 
                    case 17928:		 // RC_CONSTANT_MODEL_ET_IL_50_SERIES_17928 
                    case 18184:      // RC_CONSTANT_MODEL_ET_GSP_6_PLUS_FTH_SERIES_18184 
                        return true;
                    default:
                        return false;
                }
            }
        }
        public virtual bool IsCustomModel() { return false; }
        /// <summary>
        /// Appends the static Public.Sensor1Unit, not this object's Sensor1TempUnitDesc, so the
        /// suffix follows the shared unit setting. The constructor leaves UpperLimitTempDSC null,
        /// and it must hold at least three entries before the three upper limit getters are read.
        /// </summary>
        public virtual string UpperLimitTemp1Desc
        {
            get
            {
                return UpperLimitTempDSC[0] + Public.Sensor1Unit;
            }
        }
        public virtual string UpperLimitTemp2Desc
        {
            get
            {
                return UpperLimitTempDSC[1] + Public.Sensor1Unit;
            }
        }
        public virtual string UpperLimitTemp3Desc
        {
            get
            {
                return UpperLimitTempDSC[2] + Public.Sensor1Unit;
            }
        }

        /// <summary>
        /// LowerLimitTempDSC is not set by the constructor either; the getters read slots 0 and 1
        /// only.
        /// </summary>
        public virtual string LowerLimitTemp1Desc
        {
            get
            {
                return LowerLimitTempDSC[0] + Public.Sensor1Unit;
            }
        }
        public virtual string LowerLimitTemp2Desc
        {
            get
            {
                return LowerLimitTempDSC[1] + Public.Sensor1Unit;
            }
        }

        /// <summary>
        /// The humidity limit getters read only slot 0 and append the static Public.Sensor2Unit, so
        /// UpperLimitHumiDSC and LowerLimitHumiDSC must be set before they are used.
        /// </summary>
        public virtual string UpperLimitHumiDesc
        {
            get
            {
                return UpperLimitHumiDSC[0] + Public.Sensor2Unit;
            }
        }
        public virtual string LowerLimitHumiDesc
        {
            get
            {
                return LowerLimitHumiDSC[0] + Public.Sensor2Unit;
            }
        }


        /// <summary>
        /// AlarmTypeUpperTempDesc is not created by the constructor, so these getters throw until a
        /// subclass assigns the array. Slots 0 to 2 map to the three upper levels.
        /// </summary>
        public virtual string AlarmTypeUpperTemp1Desc
        {
            get
            {
                return AlarmTypeUpperTempDesc[0];
            }
        }
        public virtual string AlarmTypeUpperTemp2Desc
        {
            get
            {
                return AlarmTypeUpperTempDesc[1];
            }
        }
        public virtual string AlarmTypeUpperTemp3Desc
        {
            get
            {
                return AlarmTypeUpperTempDesc[2];
            }
        }


        /// <summary>
        /// Only slots 0 and 1 of AlarmTypeLowerTempDesc are exposed here, matching the two lower
        /// temperature levels that also have description getters for their limits.
        /// </summary>
        public virtual string AlarmTypeLowerTemp1Desc
        {
            get
            {
                return AlarmTypeLowerTempDesc[0];
            }
        }
        public virtual string AlarmTypeLowerTemp2Desc
        {
            get
            {
                return AlarmTypeLowerTempDesc[1];
            }
        }





        /// <summary>
        /// Humidity has a single upper alarm type and a single lower one, read from slot 0 of their
        /// arrays.
        /// </summary>
        public virtual string AlarmTypeUpperHumi1Desc
        {
            get
            {
                return AlarmTypeUpperHumiDesc[0];
            }
        }
        public virtual string AlarmTypeLowerHumi1Desc
        {
            get
            {
                return AlarmTypeLowerHumiDesc[0];
            }
        }




        /// <summary>
        /// The constructor creates AlarmDelayUpperTempDesc with null entries, so these getters
        /// return null until a subclass fills the slots.
        /// </summary>
        public virtual string AlarmDelayUpperTemp1Desc
        {
            get
            {
                return AlarmDelayUpperTempDesc[0];
            }
        }
        public virtual string AlarmDelayUpperTemp2Desc
        {
            get
            {
                return AlarmDelayUpperTempDesc[1];
            }
        }
        public virtual string AlarmDelayUpperTemp3Desc
        {
            get
            {
                return AlarmDelayUpperTempDesc[2];
            }
        }



        public virtual string AlarmDelayLowerTemp1Desc
        {
            get
            {
                return AlarmDelayLowerTempDesc[0];
            }
        }
        public virtual string AlarmDelayLowerTemp2Desc
        {
            get
            {
                return AlarmDelayLowerTempDesc[1];
            }
        }






        public virtual string AlarmDelayUpperHumi1Desc
        {
            get
            {
                return AlarmDelayUpperHumiDesc[0];
            }
        }
        /// <summary>
        /// Reads slot 0 of AlarmDelayLowerHumiDesc, which the constructor creates with null
        /// entries.
        /// </summary>
        public virtual string AlarmDelayLower1HumiDesc
        {
            get
            {
                return AlarmDelayLowerHumiDesc[0];
            }
        }
        public virtual bool IsWHO { set; get; }

        /// <summary>
        /// Like the other product checks here, the base class answers false, so only a subclass can
        /// identify itself as this model.
        /// </summary>
        public virtual bool IsRC5P()
        {
            return false;
        }
        public string Remarks { get; set; }
        /// <summary>
        /// The base class reports that none of these settings can be changed; a device type opts in
        /// by overriding the matching method.
        /// </summary>
        public virtual bool CanSetStopByButton() { return false; }
        public virtual bool CanSetTemporaryPdf() { return false; }

        public virtual bool CanSetAllowCycle() { return false; }
        public virtual bool CanSetPasueAllow() { return false; }
        public virtual bool IsAlarmtTresholdIncluded() { return false; }

    }
}
