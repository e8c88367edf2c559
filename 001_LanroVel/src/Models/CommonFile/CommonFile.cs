/*
 * Plain data holders for one device's exported data. Device carries identity, clock, state,
 * measuring range and feature flags as public fields. CommonFile groups a Device with generator
 * info, parameters, statistics and the record array. Neither class has logic or checks, so
 * consistency between fields, such as DeviceCapacityActual against DeviceCapacityMax or StartTime
 * against StopTime, is left to the code that fills them.
 */
using System;

namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// Numeric codes such as Model and FirmwareVersion sit beside separate description strings, and
    /// nothing here keeps each pair in step.
    /// </summary>
    public class Device
    {
        public int DeviceProtocolMode;

        public int FirmwareVersion;

        public string FirmwareVersionDesc;

        public int ProtocolVersion;

        public int Model;

        public string ModelDesc;

        public int CollectionType;

        public string SerialNum;

        public int Battery;

        public DateTime DeviceClock;

        public int DeviceState;

        public DateTime StartTime;

        public DateTime StopTime;

        public int AlarmStatus;

        public int DeviceWorkMode;

        public string CfgCodeDesc;

        public int ProductProperty;

        public string CustomModelDesc;

        public DateTime ConfigurationTime;

        public int DeviceCapacityMax;

        public int DeviceCapacityActual;

        public float MeasureRangeTempUpperC;

        public float MeasureRangeTempLowerC;

        public float UnsedUpperSensor1;

        public float UnsedLowerSensor1;

        public float UnsedUpperSensor2;

        public float UnsedLowerSensor2;

        /// <summary>
        /// The bool fields from here to the end default to false, so a Device that was never filled
        /// reports every feature as unavailable.
        /// </summary>
        public bool AllowCycleAvailable;

        public bool RepeatedlyStartAvailable;

        public bool PauseAllowAvailable;

        public bool PasswordAllowAvailable;

        public bool CsvAllowAvilable;

        public bool DispalyTimeAvailable;

        public bool Sensor2AlarmAvailable;

        public bool RegulateHAvailable;

        public bool PdfLanguageAvailable;

        public bool ShadowAvailable;

        public bool SensorSetAvailable;

        public bool IlluminationAvailable;

        public bool DeviceNameSetAvailable;

        public bool KeyToneAllowAvailable;

        public bool AlarmToneAllowAvailable;

        public bool AlarmToneInervalAvailable;

        public bool IntervalShortenedAvailable;

        public bool LightAvailable;
    }

    /// <summary>
    /// CommonFile is internal, unlike Device and Record, so it cannot be used outside its assembly,
    /// and its reference fields stay null until assigned.
    /// </summary>
    internal class CommonFile
    {
        public const byte Version = 0x10;

        public GeneratorInfo GenInfo;

        public Device Device;

        public Parameter Parameter;

        public Statistics Statistics;

        /// <summary>
        /// Records is an array, so its length is fixed once assigned, and adding records means
        /// replacing the array.
        /// </summary>
        public Record[] Records;

        /// <summary>
        /// Defaults to false, and nothing in this class sets it.
        /// </summary>
        public bool IsReCalculated;
    }
}
