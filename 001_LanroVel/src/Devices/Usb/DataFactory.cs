using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// USB 记录仪 64 字节数据包的组包与解析
    /// 命令包：[0]=0xCC 读 / 0x33 写，[1]=命令，[2..62]=内容，[63]=校验和（[0..62] 累加取低 8 位，同串口协议）
    /// 应答包：[0]=0x55，[1]=命令，[2..62]=内容，[63]=校验和
    /// 参数块 7 页，每页 60 字节（包内 [3..62]），数值大端，温度/湿度/校正为 0.1 单位的有符号 16 位（摄氏度）
    /// </summary>
    public static class DataFactory
    {
        public const byte CMD_READ = 0xCC;
        public const byte CMD_WRITE = 0x33;
        public const byte REPLY = 0x55;

        public const byte SERIAL_NUMBER = 0x01;
        public const byte RECORD = 0x02;
        public const byte FORMAT = 0x04;
        public const byte SET_PAGE = 0x05;
        public const byte READ_PAGE = 0x06;
        public const byte STOP = 0x08;
        public const byte REAR_SHADOW_NUMBER = 0x0B;
        public const byte FRONT_SHADOW_NUMBER = 0x0C;
        public const byte FIRMWARE = 0x0F;
        public const byte FIRMWARE_DFU = 0x10;

        public const int PAGE_SIZE = 60;
        /// <summary>记录包中记录数据的起始位置（48 字节）</summary>
        public const int RECORD_DATA_OFFSET = 8;
        public const int RECORD_DATA_LENGTH = 48;
        public const int FIRMWARE_DATA_LENGTH = 48;

        /// <summary>读参数的应答包个数（参数块页数）</summary>
        public static int readCFGPacketNumber = 7;

        /// <summary>可显示的参数（名称 → 属性名）</summary>
        public static Dictionary<string, string> AvailableParametersProperties = new Dictionary<string, string>();

        #region 参数块偏移
        //第 0 页：设备信息、时钟、时区
        const int O_MODEL = 0, O_FIRMWARE = 2, O_PROTOCOL = 3, O_WORKMODE = 4, O_STATE = 5, O_BATTERY = 6, O_ENCRYPT = 7;
        const int O_SERIAL = 8, O_CLOCK = 20, O_TZ_HOUR = 27, O_TZ_MIN = 28, O_CAPACITY_MAX = 29, O_RECORDS = 33, O_START_TIME = 37;
        const int O_SENSOR_NUMBER = 44, O_FEATURES = 45, O_FEATURES2 = 46;
        //第 1 页：记录设置
        const int O_INTERVAL = 60, O_START_MODE = 64, O_DELAY = 65, O_TIMING_START = 67, O_CAPACITY = 74, O_ALLOW_CYCLE = 78, O_PAUSE = 79;
        const int O_REPEATEDLY = 80, O_STOP_BUTTON = 81, O_STOP_SOFTWARE = 82, O_USB_STOP = 83, O_TEMP_PDF = 84, O_PDF_LANGUAGE = 85;
        const int O_TEMP_UNIT = 86, O_SENSOR_TYPE = 87, O_PASSWORD_ALLOW = 88, O_PASSWORD = 89, O_CSV = 95, O_REGULATE_T = 96, O_REGULATE_H = 98;
        const int O_TRAVEL_NUM = 100, O_ILLUMINATION = 107, O_LED = 108, O_MARK = 109;
        //第 2 页：报警
        const int O_ALARM_MODE = 120, O_UPPER_TEMP = 121, O_LOWER_TEMP = 127, O_UPPER_HUMI = 131, O_LOWER_HUMI = 133;
        const int O_TYPE_UPPER_TEMP = 135, O_TYPE_LOWER_TEMP = 138, O_TYPE_UPPER_HUMI = 140, O_TYPE_LOWER_HUMI = 141;
        const int O_DELAY_UPPER_TEMP = 142, O_DELAY_LOWER_TEMP = 148, O_DELAY_UPPER_HUMI = 152, O_DELAY_LOWER_HUMI = 154;
        //第 3、4 页：行程描述（100 字节）
        const int O_TRAVEL_DESC = 180, TRAVEL_DESC_LENGTH = 100;
        //第 5 页：提示音、显示（协议版本 22 及以上）
        const int O_KEY_TONE = 300, O_ALARM_TONE = 301, O_ALARM_TONE_INTERVAL = 302, O_DISPLAY_TIME = 303, O_LIGHT = 304, O_SHORTENED = 305, O_MAX_MIN_TYPE = 306, O_DST = 307;
        //第 6 页：设备名称（24 字节 UTF-8）
        const int O_DEVICE_NAME = 360, DEVICE_NAME_LENGTH = 24;
        #endregion

        #region 组包
        /// <summary>
        /// 64 字节命令包，最后一个字节为校验和
        /// </summary>
        private static byte[] packet(byte head, byte command, params byte[] content)
        {
            byte[] b = new byte[64];
            b[0] = head;
            b[1] = command;
            // Content is capped at 61 bytes so it fits [2..62] and can never overwrite the
            // checksum byte.
            Array.Copy(content, 0, b, 2, Math.Min(content.Length, 61));
            SetChecksum(b);
            return b;
        }

        public static void SetChecksum(byte[] b)
        {
            int sum = 0;
            // The checksum sums bytes 0 to 62 and keeps the low 8 bits. Any byte changed after
            // this call needs another SetChecksum.
            for (int i = 0; i < 63; i++) sum += b[i];
            b[63] = (byte)(sum & 0xFF);
        }

        public static List<byte[]> GetListForParameter()
        {
            List<byte[]> list = new List<byte[]>();
            for (int page = 0; page < readCFGPacketNumber; page++)
            {
                list.Add(packet(CMD_READ, READ_PAGE, (byte)page));
            }
            return list;
        }

        /// <summary>
        /// 读记录命令
        /// </summary>
        /// <param name="start">起始记录序号</param>
        /// <param name="count">本包记录个数</param>
        /// <param name="command">0 记录（含后影子），1 前影子记录</param>
        public static byte[] GetListForRecord(int start, int count, byte command)
        {
            // The start index goes as 4 bytes big-endian. Count is a single byte, so only its low
            // 8 bits are sent.
            return packet(CMD_READ, RECORD, (byte)(start >> 24), (byte)(start >> 16), (byte)(start >> 8), (byte)start, (byte)count, command);
        }

        public static byte[] FormatCommand()
        {
            return packet(CMD_WRITE, FORMAT);
        }

        public static byte[] StopCommand()
        {
            return packet(CMD_WRITE, STOP);
        }

        public static byte[] GetSerialNumberCommand()
        {
            return packet(CMD_READ, SERIAL_NUMBER);
        }

        public static byte[] GetRearShadowNumberCommand()
        {
            return packet(CMD_READ, REAR_SHADOW_NUMBER);
        }

        public static byte[] GetFrontShadowNumberCommand()
        {
            return packet(CMD_READ, FRONT_SHADOW_NUMBER);
        }

        public static byte[] GetListForFirmwareWithDfu()
        {
            return packet(CMD_WRITE, FIRMWARE_DFU);
        }

        /// <summary>
        /// 固件升级包：[2..3] 包序号，[4..5] 总包数，[6] 本包长度，[8..55] 数据
        /// </summary>
        public static List<byte[]> GetListForFirmware(byte[] bin)
        {
            List<byte[]> list = new List<byte[]>();
            // Rounds up, so a 100-byte image gives (100 + 47) / 48 = 3 packets, the last carrying
            // 4 bytes.
            int total = (bin.Length + FIRMWARE_DATA_LENGTH - 1) / FIRMWARE_DATA_LENGTH;
            for (int i = 0; i < total; i++)
            {
                int len = Math.Min(FIRMWARE_DATA_LENGTH, bin.Length - i * FIRMWARE_DATA_LENGTH);
                byte[] b = packet(CMD_WRITE, FIRMWARE, (byte)(i >> 8), (byte)i, (byte)(total >> 8), (byte)total, (byte)len);
                // Data starts at byte 8, so byte 7 stays zero. The checksum is redone after the
                // copy, or it would cover only the header.
                Array.Copy(bin, i * FIRMWARE_DATA_LENGTH, b, RECORD_DATA_OFFSET, len);
                SetChecksum(b);
                list.Add(b);
            }
            return list;
        }

        /// <summary>
        /// 设置参数的命令包（每页一包，5 至 7 包），Item2：0 正确，2 定时启动时间不晚于记录仪当前时间一分钟
        /// </summary>
        public static Tuple<List<byte[]>, int> GetListForSet(USBParameters p)
        {
            DateTime deviceNow = p.DeviceClockDestTime();
            // Start mode 2 is rejected with code 2 when the timing start is not more than 60
            // seconds after the device clock. No packets are built in that case.
            if (p.StartModelValue == 2 && (p.TimingStart - deviceNow).TotalSeconds <= 60)
            {
                return new Tuple<List<byte[]>, int>(null, 2);
            }
            // The block is zero-filled, so fields left unset and text shorter than its field are
            // sent as zeros.
            byte[] block = new byte[readCFGPacketNumber * PAGE_SIZE];
            int unit = p.SensorTempUnitVAL;

            putU16(block, O_MODEL, p.ModelValue);
            block[O_FIRMWARE] = (byte)p.FirmwareVersionValue;
            block[O_PROTOCOL] = (byte)p.ProtocolVersion;
            block[O_WORKMODE] = (byte)p.DeviceWorkMode;
            block[O_STATE] = (byte)p.DeviceStateValue;
            block[O_BATTERY] = (byte)p.BatteryValue;
            block[O_ENCRYPT] = (byte)p.FirmwareEncryptMode;
            putText(block, O_SERIAL, 12, p.SerialNum, Encoding.ASCII);
            // The clock written is the same device time used by the check above.
            putTime(block, O_CLOCK, deviceNow);
            // Casting through sbyte stores a negative hour offset as two's complement, e.g. -5 as
            // 0xFB. Reading casts back through sbyte.
            block[O_TZ_HOUR] = (byte)(sbyte)p.TimeZoneHour;
            block[O_TZ_MIN] = (byte)p.TimeZoneMintue;
            putU32(block, O_CAPACITY_MAX, p.DevicerCapacityMax);
            putU32(block, O_RECORDS, p.RecordsNumberActual);
            putTime(block, O_START_TIME, p.LoggerStartTimeValue);
            block[O_SENSOR_NUMBER] = (byte)p.SensorNumberValue;
            block[O_FEATURES] = p.FeatureFlags;
            block[O_FEATURES2] = p.FeatureFlags2;

            putU32(block, O_INTERVAL, p.IntervalValue);
            block[O_START_MODE] = (byte)p.StartModelValue;
            putU16(block, O_DELAY, p.DelayTimeValue);
            putTime(block, O_TIMING_START, p.TimingStart);
            putU32(block, O_CAPACITY, p.DeviceCapacityActual);
            block[O_ALLOW_CYCLE] = (byte)p.AllowCycleValue;
            block[O_PAUSE] = (byte)p.PauseAllowValue;
            block[O_REPEATEDLY] = (byte)p.RepeatedlyStartValue;
            block[O_STOP_BUTTON] = (byte)p.StopModeSetByButtonValue;
            block[O_STOP_SOFTWARE] = (byte)p.StopModeSetBySoftwareValue;
            block[O_USB_STOP] = (byte)p.UsbStopValue;
            block[O_TEMP_PDF] = (byte)p.TemporaryPdfValue;
            block[O_PDF_LANGUAGE] = (byte)p.PdfLanguageValue;
            block[O_TEMP_UNIT] = (byte)unit;
            block[O_SENSOR_TYPE] = (byte)p.SensorTypeValue;
            block[O_PASSWORD_ALLOW] = (byte)p.PasswordAllowValue;
            // The password field is written only when PasswordAllowValue is 1. Otherwise it stays
            // zero.
            putText(block, O_PASSWORD, 6, p.PasswordAllowValue == 1 ? p.Password : "", Encoding.ASCII);
            block[O_CSV] = (byte)p.CsvAllowValue;
            putValue(block, O_REGULATE_T, Public.TempCalibrationFToC(p.RegulateTValue, unit));
            putValue(block, O_REGULATE_H, p.RegulateHValue);
            putText(block, O_TRAVEL_NUM, 7, p.TravelNum, Encoding.ASCII);
            block[O_ILLUMINATION] = (byte)p.IlluminationValue;
            block[O_LED] = (byte)p.LEDFlashingValue;
            block[O_MARK] = (byte)p.MarkFuncValue;

            block[O_ALARM_MODE] = (byte)p.AlarmModeTempValue;
            // Three upper limits use a 2-byte stride and three 1-byte types, which ends at 126 and
            // 137 just before the lower fields.
            for (int i = 0; i < 3; i++)
            {
                putValue(block, O_UPPER_TEMP + i * 2, toC(p.UpperLimitTempValue[i], unit));
                block[O_TYPE_UPPER_TEMP + i] = (byte)p.AlarmTypeUpperTempValue[i];
                // Delays are divided by 10 with integer division, so 125 is sent as 12.
                putU16(block, O_DELAY_UPPER_TEMP + i * 2, p.AlarmDelayUpperTempValue[i] / 10);
            }
            for (int i = 0; i < 2; i++)
            {
                putValue(block, O_LOWER_TEMP + i * 2, toC(p.LowerLimitTempValue[i], unit));
                block[O_TYPE_LOWER_TEMP + i] = (byte)p.AlarmTypeLowerTempValue[i];
                putU16(block, O_DELAY_LOWER_TEMP + i * 2, p.AlarmDelayLowerTempValue[i] / 10);
            }
            putValue(block, O_UPPER_HUMI, p.UpperLimitHumiValue[0]);
            putValue(block, O_LOWER_HUMI, p.LowerLimitHumiValue[0]);
            block[O_TYPE_UPPER_HUMI] = (byte)p.AlarmTypeUpperHumiValue[0];
            block[O_TYPE_LOWER_HUMI] = (byte)p.AlarmTypeLowerHumiValue[0];
            putU16(block, O_DELAY_UPPER_HUMI, p.AlarmDelayUpperHumiValue[0] / 10);
            putU16(block, O_DELAY_LOWER_HUMI, p.AlarmDelayLowerHumiValue[0] / 10);

            putText(block, O_TRAVEL_DESC, TRAVEL_DESC_LENGTH, p.TravelDesc, Encoding.ASCII);

            block[O_KEY_TONE] = (byte)p.KeyToneAllowValue;
            block[O_ALARM_TONE] = (byte)p.AlarmToneAllowValue;
            block[O_ALARM_TONE_INTERVAL] = (byte)p.AlarmToneInervalValue;
            block[O_DISPLAY_TIME] = (byte)p.DisplayTimeValue;
            block[O_LIGHT] = (byte)p.LightValue;
            block[O_SHORTENED] = (byte)p.IntervalShortenedValue;
            block[O_MAX_MIN_TYPE] = (byte)p.MaxMinValueType;
            block[O_DST] = (byte)(p.IsDaylightSavingTime ? 1 : 0);

            putText(block, O_DEVICE_NAME, DEVICE_NAME_LENGTH, p.DeviceName, Encoding.UTF8);

            //设置命令个数与 UsbCommand.Initval 相同
            int count = p.ProtocolVersion >= 22 ? 6 : 5;
            if (p.DeviceNameSetAvailable) count = 7;
            List<byte[]> list = new List<byte[]>();
            for (int page = 0; page < count; page++)
            {
                byte[] b = packet(CMD_WRITE, SET_PAGE, (byte)page);
                // Page content fills bytes [3..62], and the page index stays in [2]. The checksum
                // must be recomputed because packet computed it before this copy.
                Array.Copy(block, page * PAGE_SIZE, b, 3, PAGE_SIZE);
                SetChecksum(b);
                list.Add(b);
            }
            return new Tuple<List<byte[]>, int>(list, 0);
        }
        #endregion

        #region 解析
        /// <summary>
        /// 解析参数块（应答包 [2]=页号，[3..62]=页内容）
        /// </summary>
        public static USBParameters ParseParameter(List<byte[]> list)
        {
            byte[] block = new byte[readCFGPacketNumber * PAGE_SIZE];
            foreach (byte[] b in list)
            {
                // Packets with an out-of-range page number are ignored. Pages never received stay
                // zero. A repeated page number overwrites the earlier one.
                if (b[2] < readCFGPacketNumber)
                {
                    Array.Copy(b, 3, block, b[2] * PAGE_SIZE, PAGE_SIZE);
                }
            }
            USBParameters p = new USBParameters();
            p.PCVersion = Segment.AppVerName;
            p.ModelValue = getU16(block, O_MODEL);
            p.FirmwareVersionValue = block[O_FIRMWARE];
            p.ProtocolVersion = block[O_PROTOCOL];
            p.DeviceWorkMode = block[O_WORKMODE];
            p.DeviceStateValue = block[O_STATE];
            p.BatteryValue = block[O_BATTERY];
            p.FirmwareEncryptMode = block[O_ENCRYPT];
            p.SerialNum = getText(block, O_SERIAL, 12, Encoding.ASCII);
            p.DeviceTime = getTime(block, O_CLOCK);
            p.TimeZoneHour = (sbyte)block[O_TZ_HOUR];
            p.TimeZoneMintue = block[O_TZ_MIN];
            p.DevicerCapacityMax = (int)getU32(block, O_CAPACITY_MAX);
            p.RecordsNumberActual = (int)getU32(block, O_RECORDS);
            p.LoggerStartTimeValue = getTime(block, O_START_TIME);
            p.SensorNumberValue = block[O_SENSOR_NUMBER];
            p.FeatureFlags = block[O_FEATURES];
            p.FeatureFlags2 = block[O_FEATURES2];
            // An unknown model is marked incompatible and shows its numeric code as the
            // description.
            Device device = USB.DeviceList.Find(d => d.Pid == p.ModelValue);
            p.IsCompatible = device != null;
            p.ModelDesc = device != null ? device.Name : p.ModelValue.ToString();

            // The unit is read before the alarm limits and calibration because their conversion
            // depends on it.
            int unit = block[O_TEMP_UNIT];
            p.SensorTempUnitVAL = unit;
            p.IntervalValue = (int)getU32(block, O_INTERVAL);
            p.StartModelValue = block[O_START_MODE];
            p.DelayTimeValue = getU16(block, O_DELAY);
            p.TimingStart = getTime(block, O_TIMING_START);
            p.DeviceCapacityActual = (int)getU32(block, O_CAPACITY);
            p.AllowCycleValue = block[O_ALLOW_CYCLE];
            p.PauseAllowValue = block[O_PAUSE];
            p.RepeatedlyStartValue = block[O_REPEATEDLY];
            p.StopModeSetByButtonValue = block[O_STOP_BUTTON];
            p.StopModeSetBySoftwareValue = block[O_STOP_SOFTWARE];
            p.UsbStopValue = block[O_USB_STOP];
            p.TemporaryPdfValue = block[O_TEMP_PDF];
            p.PdfLanguageValue = block[O_PDF_LANGUAGE];
            p.SensorTypeValue = block[O_SENSOR_TYPE];
            p.PasswordAllowValue = block[O_PASSWORD_ALLOW];
            p.Password = getText(block, O_PASSWORD, 6, Encoding.ASCII);
            p.CsvAllowValue = block[O_CSV];
            float regulateT = getValue(block, O_REGULATE_T);
            // The calibration is an offset, not a reading, so for unit code 19 it is scaled by 9/5
            // with no +32 shift: 1.0 becomes 1.8.
            p.RegulateTValue = unit == 19 ? (float)Math.Round(regulateT * 9 / 5, 1) : regulateT;
            p.RegulateHValue = getValue(block, O_REGULATE_H);
            p.TravelNum = getText(block, O_TRAVEL_NUM, 7, Encoding.ASCII);
            p.IlluminationValue = block[O_ILLUMINATION];
            p.LEDFlashingValue = block[O_LED];
            p.MarkFuncValue = block[O_MARK];

            p.AlarmModeTempValue = block[O_ALARM_MODE];
            for (int i = 0; i < 3; i++)
            {
                // Values that IsUnsedSensor1 flags pass through unconverted, as in toC.
                p.UpperLimitTempValue[i] = toUnit(getValue(block, O_UPPER_TEMP + i * 2), unit);
                p.AlarmTypeUpperTempValue[i] = block[O_TYPE_UPPER_TEMP + i];
                p.AlarmDelayUpperTempValue[i] = getU16(block, O_DELAY_UPPER_TEMP + i * 2);
            }
            for (int i = 0; i < 2; i++)
            {
                p.LowerLimitTempValue[i] = toUnit(getValue(block, O_LOWER_TEMP + i * 2), unit);
                p.AlarmTypeLowerTempValue[i] = block[O_TYPE_LOWER_TEMP + i];
                p.AlarmDelayLowerTempValue[i] = getU16(block, O_DELAY_LOWER_TEMP + i * 2);
            }
            p.UpperLimitHumiValue[0] = getValue(block, O_UPPER_HUMI);
            p.LowerLimitHumiValue[0] = getValue(block, O_LOWER_HUMI);
            p.AlarmTypeUpperHumiValue[0] = block[O_TYPE_UPPER_HUMI];
            p.AlarmTypeLowerHumiValue[0] = block[O_TYPE_LOWER_HUMI];
            p.AlarmDelayUpperHumiValue[0] = getU16(block, O_DELAY_UPPER_HUMI);
            p.AlarmDelayLowerHumiValue[0] = getU16(block, O_DELAY_LOWER_HUMI);

            p.TravelDesc = getText(block, O_TRAVEL_DESC, TRAVEL_DESC_LENGTH, Encoding.ASCII);

            p.KeyToneAllowValue = block[O_KEY_TONE];
            p.AlarmToneAllowValue = block[O_ALARM_TONE];
            p.AlarmToneInervalValue = block[O_ALARM_TONE_INTERVAL];
            p.DisplayTimeValue = block[O_DISPLAY_TIME];
            p.LightValue = block[O_LIGHT];
            p.IntervalShortenedValue = block[O_SHORTENED];
            p.MaxMinValueType = block[O_MAX_MIN_TYPE];
            p.IsDaylightSavingTime = block[O_DST] == 1;
            p.DeviceName = getText(block, O_DEVICE_NAME, DEVICE_NAME_LENGTH, Encoding.UTF8);

            // Parsing also overwrites the shared sensor names and units in Public.
            Public.Sensor1Name = p.Sensor1TempName;
            Public.Sensor2Name = p.Sensor2HumiName;
            Public.Sensor1Unit = p.Sensor1TempUnitDesc;
            Public.Sensor2Unit = p.Sensor2HumiUnitDesc;
            return p;
        }

        public static string ParseSerialNumber(byte[] b)
        {
            return getText(b, 2, 12, Encoding.ASCII);
        }

        public static int ParseRearShadowNumber(byte[] b, USBParameters item)
        {
            // Without shadow support the answer packet is not read and 0 is returned.
            return item.RearShadowAvailable ? (int)getU32(b, 2) : 0;
        }

        public static int ParseFrontShadowNumber(byte[] b, USBParameters item)
        {
            return item.FrontShadowAvailable ? (int)getU32(b, 2) : 0;
        }

        /// <summary>
        /// 全部记录包转为记录表：每包 48 字节数据，每条记录 4 字节（温度、湿度）或 8 字节（温度、湿度、标志）
        /// </summary>
        public static DataTable ListToDataTable(List<byte[]> list, int number, USBParameters item)
        {
            DataTable dt = Public.CreateTable();
            // 48 bytes hold 12 four-byte records or 6 eight-byte records per packet.
            int dataBytes = item.IsData4Bytes() ? 4 : 8;
            int perPacket = RECORD_DATA_LENGTH / dataBytes;
            DateTime start = item.LoggerStartTimeValue;
            if (item.IsDownloaFrontShadowData)
            {
                //前影子记录：最后一条为记录仪当前时间
                start = item.DeviceTime.AddSeconds(-(double)(number - 1) * item.IntervalValue);
            }
            // Stops at number or when packets run out, so a short list yields fewer rows instead
            // of an exception.
            for (int i = 0; i < number && i / perPacket < list.Count; i++)
            {
                byte[] b = list[i / perPacket];
                // Record i sits in packet i / perPacket. With 4-byte records, i = 13 reads packet
                // 1 at offset 8 + 1 * 4 = 12.
                addRecord(dt, b, RECORD_DATA_OFFSET + (i % perPacket) * dataBytes, dataBytes, start.AddSeconds((double)i * item.IntervalValue), item);
            }
            return dt;
        }

        /// <summary>
        /// 单个记录包转为记录（逐包接收的机型），时间由前一条记录时间加记录间隔推算
        /// </summary>
        /// <param name="packetNumber">包序号，从 1 开始</param>
        /// <param name="number">请求的记录总数</param>
        public static DataTable ByteToDataTable(DataTable dt, byte[] b, int packetNumber, int number, ref DateTime previousTime, USBParameters item)
        {
            int dataBytes = item.IsData4Bytes() ? 4 : 8;
            int perPacket = RECORD_DATA_LENGTH / dataBytes;
            // Only the last packet is partial. For 30 records at 12 per packet, packet 3 carries
            // min(12, 30 - 24) = 6. A zero or negative count adds nothing.
            int count = Math.Min(perPacket, number - (packetNumber - 1) * perPacket);
            for (int i = 0; i < count; i++)
            {
                // Time advances before each row, so the caller's previousTime must be one interval
                // before the first record. The updated value carries over to the next packet.
                previousTime = previousTime.AddSeconds(item.IntervalValue);
                addRecord(dt, b, RECORD_DATA_OFFSET + i * dataBytes, dataBytes, previousTime, item);
            }
            return dt;
        }

        private static void addRecord(DataTable dt, byte[] b, int offset, int dataBytes, DateTime time, USBParameters item)
        {
            DataRow dr = dt.NewRow();
            // Id is one more than the existing row count, so numbering continues across calls that
            // share the table.
            int id = dt.Rows.Count + 1;
            dr["Id"] = id;
            dr["num"] = id;
            dr["Time"] = time;
            float v1 = getValue(b, offset);
            // Error sentinels are replaced before any conversion. Only Value1 is converted for the
            // temperature unit, while Value2 is stored as read.
            dr["Value1"] = isErrorValue(v1) ? Default.ErrorValueSoftware : Public.TempValueCToF(v1, item.SensorTempUnitVAL);
            if (item.Sensor2AlarmAviable)
            {
                float v2 = getValue(b, offset + 2);
                dr["Value2"] = isErrorValue(v2) ? Default.ErrorValueSoftware : v2;
            }
            // Four-byte records carry no flag byte, so Mark, Pause and Stop are all false. Bit 0
            // is Mark, bit 1 Pause and bit 2 Stop.
            byte flags = dataBytes == 8 ? b[offset + 4] : (byte)0;
            dr["Mark"] = (flags & 1) != 0;
            dr["Pause"] = (flags & 2) != 0;
            dr["Stop"] = (flags & 4) != 0;
            dt.Rows.Add(dr);
        }

        private static bool isErrorValue(float v)
        {
            return v == 888.8f || v == 888f || v == -409.5f;
        }
        #endregion

        #region 字节转换
        private static float toC(float v, int unit)
        {
            return Public.IsUnsedSensor1(null, v) ? v : Public.TempValueFToC(v, unit);
        }

        private static float toUnit(float v, int unit)
        {
            return Public.IsUnsedSensor1(null, v) ? v : Public.TempValueCToF(v, unit);
        }

        private static void putU16(byte[] b, int o, int v)
        {
            b[o] = (byte)(v >> 8);
            b[o + 1] = (byte)v;
        }

        private static int getU16(byte[] b, int o)
        {
            return b[o] * 256 + b[o + 1];
        }

        private static void putU32(byte[] b, int o, int v)
        {
            putU16(b, o, v >> 16);
            putU16(b, o + 2, v);
        }

        private static uint getU32(byte[] b, int o)
        {
            // The result is unsigned, and callers cast it to int, so values of 2^31 and above
            // become negative.
            return (uint)getU16(b, o) << 16 | (uint)getU16(b, o + 2);
        }

        /// <summary>0.1 单位的有符号值（同串口协议：大于 32767 为负数）</summary>
        private static void putValue(byte[] b, int o, float v)
        {
            // Scales to tenths and keeps the low 16 bits as two's complement, so -12.3 becomes
            // -123, sent as 0xFF85 (65413). Values beyond about ±3276.8 wrap around.
            putU16(b, o, (int)Math.Round(v * 10) & 0xFFFF);
        }

        private static float getValue(byte[] b, int o)
        {
            int raw = getU16(b, o);
            // Reverses putValue: 65413 / 10 - 6553.6 = -12.3. Rounding to one decimal removes
            // float noise, so exact comparisons such as isErrorValue work.
            return (float)Math.Round(raw > 32767 ? raw / 10.0 - 6553.6 : raw / 10.0, 1);
        }

        /// <summary>时间：年（2 字节）、月、日、时、分、秒</summary>
        private static void putTime(byte[] b, int o, DateTime t)
        {
            // The time takes 7 bytes: a big-endian year followed by one byte each for month
            // through second.
            putU16(b, o, t.Year);
            b[o + 2] = (byte)t.Month;
            b[o + 3] = (byte)t.Day;
            b[o + 4] = (byte)t.Hour;
            b[o + 5] = (byte)t.Minute;
            b[o + 6] = (byte)t.Second;
        }

        private static DateTime getTime(byte[] b, int o)
        {
            return Public.NewDateTime(getU16(b, o), b[o + 2], b[o + 3], b[o + 4], b[o + 5], b[o + 6]);
        }

        private static void putText(byte[] b, int o, int len, string text, Encoding encoding)
        {
            byte[] t = encoding.GetBytes(text ?? "");
            // Text longer than len bytes is truncated. Shorter text leaves the remaining bytes as
            // they were in the buffer.
            Array.Copy(t, 0, b, o, Math.Min(t.Length, len));
        }

        private static string getText(byte[] b, int o, int len, Encoding encoding)
        {
            // Every NUL is removed, not only trailing padding, and surrounding whitespace is
            // trimmed.
            return encoding.GetString(b, o, len).Replace("\0", "").Trim();
        }
        #endregion
    }
}
