/*
 * Converts logger data between the in-app Parameters objects and a binary shared file format, in
 * both directions. A file is a FileHead followed by a payload. On export the payload is indented
 * JSON of a CommonFile, zipped as one entry, passed byte by byte through
 * EncryptUtil.DecryptionEncryption1, and covered by a CRC32 stored in the header. Import checks
 * the size, header tag and CRC, undoes encryption and then compression, and maps the CommonFile's
 * Device, Parameter, Statistics and Records sections onto USBParameters or COMParameters chosen by
 * DeviceProtocolMode. Export walks the same mapping in reverse, picking fields by the runtime type
 * of the Parameters, and converts delay-time and alarm-delay units.
 */
using LanroVel.Consts;
using LanroVel.Models.CommonFile.FileConvert;
using LanroVel.Utils;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// Stateless static converter whose only entry points are Import and Export; every other member
    /// is a private mapping helper, and no state is shared between calls apart from the size
    /// constant.
    /// </summary>
    public static class CommonFileConvert
    {
        /// <summary>
        /// Upper bound on the whole file length, 10 × 1024 × 1024 = 10,485,760 bytes. Import checks
        /// it before it allocates any payload buffer, which caps the DataSize allocation further
        /// down; Export does not check it.
        /// </summary>
        const int maxFileSize = 10 * 1024 * 1024;//10M

        /// <summary>
        /// 从温湿度记录仪公有文件格式文件中导入参数
        /// </summary>
        /// <param name="filePath">含完整路径文件名</param>
        /// <returns></returns>
        public static Parameters Import(string filePath)
        {
            // All validation and format errors raised in importCommonFile reach the caller of
            // Import as exceptions; there is no null or partial result.
            Parameters parameters = importCommonFile(filePath);

            return parameters;
        }

        /// <summary>
        /// 导入仪器温湿度记录仪公有文件格式
        /// </summary>
        /// <param name="filePath">文件名（含路径）</param>
        private static Parameters importCommonFile(string filePath)
        {
            // A missing path fails here, before a stream is opened, so the size checks below only
            // run on an existing file.
            if (!File.Exists(filePath))//判断文件是否存在
                throw new Exception(T._("文件不存在"));

            try
            {
                using (FileStream fs = File.OpenRead(filePath))//读文件头
                {
                    // A file shorter than the fixed minimum header cannot hold even the part that
                    // carries RealHeadSize, so it is rejected before any read.
                    if (fs.Length < FileHead.MIN_HEAD_SIZE)
                        throw new Exception(T._("非法的文件格式"));
                    if (fs.Length > maxFileSize)
                        throw new Exception(T._("文件大小超出允许范围"));



                    // The fixed-size prefix is read and parsed first because only the parsed
                    // header tells how long the real header is.
                    byte[] head = new byte[FileHead.MIN_HEAD_SIZE];
                    fs.Read(head, 0, head.Length);
                    FileHead fileHead = new FileHead();
                    fileHead.In(head);
                    // When the header declares more than the minimum, it is re-read whole.
                    // Otherwise the stream stays at MIN_HEAD_SIZE, which is then where the payload
                    // starts.
                    if (fileHead.RealHeadSize > FileHead.MIN_HEAD_SIZE)//读实际的头
                    {
                        // A declared header longer than the file means a truncated or foreign
                        // file, so it is rejected before the larger buffer is allocated.
                        if (fileHead.RealHeadSize > fs.Length)
                            throw new Exception(T._("非法的文件格式"));
                        byte[] newhead = new byte[fileHead.RealHeadSize];
                        // The first read already moved the stream to MIN_HEAD_SIZE; rewinding lets
                        // the full header be read from its start, leaving the position right after
                        // RealHeadSize bytes, where the payload begins.
                        fs.Position = 0;
                        fs.Read(newhead, 0, newhead.Length);
                        fileHead.In(newhead);
                    }

                    // Export writes FileHead.DefaultFileHeadName into the header, so files
                    // produced by Export pass this prefix comparison.
                    if (fileHead.FileHeadName != FileHead.DefaultFileHeadName.Substring(0, 16))//文件格式错误（文件头的标志码只存16字节）
                        throw new Exception(T._("非法的文件格式"));


                    string jsonStr = string.Empty;//JSON
                    // DataSize must lie between zero and the bytes left after the header. A
                    // negative value or one past the end is rejected, and any bytes after the
                    // payload are ignored.
                    if (fileHead.DataSize < 0 || fileHead.DataSize > fs.Length - fs.Position)
                        throw new Exception(T._("非法的文件格式"));
                    byte[] data = new byte[fileHead.DataSize];
                    // Reads exactly DataSize bytes from the current position, which is directly
                    // after the header.
                    fs.Read(data, 0, fileHead.DataSize);

                    // The CRC is taken over the payload as stored, still encrypted and compressed.
                    // This matches Export, which computes it after encrypting, so the check must
                    // come before decryption.
                    uint crc32 = EncryptUtil.Crc32(data);
                    if (crc32 != fileHead.Crc32) //不一致
                        throw new Exception(T._("CRC校验不正确"));


                    // Decryption has to run before decompression because Export encrypted the
                    // already-zipped bytes.
                    if (fileHead.IsEncrypted())//解密
                    {
                        if (fileHead.IsPrivate1Encrypted())
                        {
                            for (int i = 0; i < data.Length; i++)
                            {
                                // Applies the same per-byte call with the same second argument
                                // that Export used to produce these bytes, in place over the whole
                                // buffer.
                                data[i] = EncryptUtil.DecryptionEncryption1(data[i], 128);
                            }
                        }
                        else
                        {
                            // Any encryption flag other than the one supported above stops the
                            // import.
                            throw new Exception(T._("不支持的加密方式"));
                        }
                    }

                    // Uncompressed and zipped payloads are both accepted; any other compression
                    // flag is rejected.
                    if (fileHead.IsCompressed())//解压
                    {
                        if (fileHead.IsZipCompress())
                        {
                            // Only the first zip entry is read, and any further entries are
                            // ignored; Export writes a single entry named esf.data.
                            using (ZipInputStream zipInputStream = new ZipInputStream(new MemoryStream(data)))
                            {
                                ZipEntry theEntry = zipInputStream.GetNextEntry();
                                // An archive without entries cannot hold the JSON, so it is
                                // rejected.
                                if (theEntry == null)
                                    throw new Exception(T._("不支持的文件格式"));

                                using (MemoryStream unzipStream = new MemoryStream())
                                {
                                    // Copies the decompressed content of the current entry; it is
                                    // then decoded as UTF-8, matching the UTF-8 bytes produced by
                                    // StringDataSource.
                                    zipInputStream.CopyTo(unzipStream);
                                    byte[] unzipData = unzipStream.ToArray();
                                    jsonStr = UTF8Encoding.UTF8.GetString(unzipData);
                                }
                            }
                        }
                        else
                        {
                            // Reached when the header says compressed but not with zip.
                            throw new Exception(T._("不支持的文件编码"));
                        }
                    }
                    else
                    {
                        // An uncompressed payload is taken directly as UTF-8 JSON text.
                        jsonStr = UTF8Encoding.UTF8.GetString(data);
                    }

                    // The Device, Statistics, Parameter and Records sections of the result are
                    // read below without null checks, so JSON that lacks one of them ends in an
                    // exception during mapping.
                    var cf = JsonConvert.DeserializeObject<CommonFile>(jsonStr);
                    // importParameters also builds RecordDT inside both subtype helpers. The table
                    // built on the next lines replaces it, using the same Records.
                    var parameters = importParameters(cf);

                    DataTable dt = importDataTable(cf.Records);
                    parameters.RecordDT = dt;
                    // Overrides the value that importParameters copied from Parameter.EsfType, so
                    // every object returned by Import has IsEsfFile set to true.
                    parameters.IsEsfFile = true;

                    // Runs last, after RecordDT, IsEsfFile and all mapped fields are assigned, so
                    // it sees the final state of the object.
                    parameters.CalculateParameters();


                    return parameters;
                }
            }
            catch (Exception ex)
            {
                // Every exception from the block, including the format errors thrown above, goes
                // to the caller; the using block has already disposed the FileStream.
                throw ex;
            }
        }
        /// <summary>
        /// 将COmmonFile格式的记录仪参数转化为APP显示格式的记录仪参数。
        /// </summary>
        /// <param name="cf">CommonFile格式的记录仪参数</param>
        /// <returns>返回APP显示格式的记录仪参数</returns>
        private static Parameters importParameters(CommonFile cf)
        {
            // Placeholder only: both branches below replace it with a subtype instance.
            Parameters param = new Parameters();
            // DeviceProtocolMode 0 selects the USB mapping, and any other value selects COM.
            // importUsbParameters copies the mode into the result, so a USB export writes it back
            // unchanged.
            if (cf.Device.DeviceProtocolMode == 0) //USB模式
            {
                param = importUsbParameters(cf);
            }
            else //cOM模式模式
            {
                param = importComParameters(cf);
            }
            
            {
                // These common fields are assigned after the subtype helper returns, so they
                // overwrite any same-named field it set. For example, RearShadowNumber taken from
                // Parameter.ShadowNumber in importUsbParameters is replaced here by
                // Parameter.RearShadowNumber.
                param.LoggerStartTimeValue = cf.Device.StartTime;


                param.ElapsedTimeDesc = cf.Statistics.ElapsedTimeDesc;
                param.CycelRecordSum = cf.Statistics.CycleRecordSum;
                param.FirstRecordTimeValue = cf.Statistics.FirstRecordTime;
                param.LastRecordTimeValue = cf.Statistics.LastRecordTime;
                param.MaxTemValue = cf.Statistics.MaxTem;
                param.MinTemValue = cf.Statistics.MinTem;
                param.AverageTemValue = cf.Statistics.AverageTem;
                param.MaxHumiValue = cf.Statistics.MaxHumi;
                param.MinHumiValue = cf.Statistics.MinHumi;
                param.AverageHumiValue = cf.Statistics.AverageHumi;
                param.MKTValue = cf.Statistics.MKT;
                param.FirstTiggeredTempValue = cf.Statistics.FirstTiggeredTemp;
                param.FirstTiggeredHumiValue = cf.Statistics.FirstTiggeredHumi;
                param.AlarmStatusUpTempValue = cf.Statistics.AlarmStatusUpTemp;
                param.AlarmStatusDownTempValue = cf.Statistics.AlarmStatusDownTemp;
                param.AlarmStatusUpHumiValue = cf.Statistics.AlarmStatusUpHumi;
                param.AlarmStatusDownHumiValue = cf.Statistics.AlarmStatusDownHumi;
                param.ReasonableTimeTempValue = cf.Statistics.ReasonableTimeTemp;
                param.ReasonableTimeHumiValue = cf.Statistics.ReasonableTimeHumi;
                param.TotalTimeUpTempValue = cf.Statistics.TotalTimeUpTemp;
                param.AlarmEventUpTemp = cf.Statistics.AlarmEventUpTemp;
                param.TotalTimeDownTempValue = cf.Statistics.TotalTimeDownTemp;
                param.AlarmEventDownTemp = cf.Statistics.AlarmEventDownTemp;
                param.TotalTimeUpHumiValue = cf.Statistics.TotalTimeUpHumi;
                param.AlarmEventUpHumi = cf.Statistics.AlarmEventUpHumi;
                param.TotalTimeDownHumiValue = cf.Statistics.TotalTimeDownHumi;
                param.AlarmEventDwonHumi = cf.Statistics.AlarmEventDwonHumi;
                // The Statistics MarkCount field is stored as MarkCountAvailable; exportStatistics
                // writes it back only for non-COM parameters.
                param.MarkCountAvailable = cf.Statistics.MarkCount;

                // This value is later overwritten with true in importCommonFile.
                param.IsEsfFile = cf.Parameter.EsfType;
                param.Signs = cf.Parameter.Signs;
                param.Logs = cf.Parameter.Logs;
                param.Remarks = cf.Parameter.Remarks;
                param.ParameterId = cf.Parameter.ParameterId;
                param.RequestRecordeNumber = cf.Parameter.RequestRecordeNumber;
                param.RearShadowNumber = cf.Parameter.RearShadowNumber;
                param.FrontShadowNumber = cf.Parameter.FrontShadowNumber;
                param.IsDownloadRearShadowData = cf.Parameter.IsDownloadRearShadowData;
                param.IsDownloaFrontShadowData = cf.Parameter.IsDownloaFrontShadowData;
            }
           
            return param;
        }

        /// <summary>
        /// Builds the USB variant, mirroring the USB branch of exportParameter. It also fills the
        /// mark list, the records table and MarkRecord, and ends with FixSensorType.
        /// </summary>
        private static USBParameters importUsbParameters(CommonFile cf)
        {
            USBParameters param = new USBParameters();
            param.FirmwareVersionValue = cf.Device.FirmwareVersion;
            param.ProtocolVersion = cf.Device.ProtocolVersion;
            param.DeviceProtocolMode = cf.Device.DeviceProtocolMode;
            param.ModelValue = cf.Device.Model;
            param.ModelDesc = cf.Device.ModelDesc;
            param.SensorNumberValue = cf.Device.CollectionType;
            param.SerialNum = cf.Device.SerialNum;
            param.TravelNum = cf.Parameter.TravelNum;
            param.PdfLanguageValue = cf.Parameter.PdfLanguage;
            param.IlluminationValue = cf.Parameter.Illumination;
            param.AllowCycleValue = cf.Parameter.AllowCycle;
            param.StartModelValue = cf.Parameter.StartModel;
            param.StopModeSetByButtonValue = cf.Parameter.StopModeSetByButton;
            param.StopModeSetBySoftwareValue = cf.Parameter.StopModeSetBySoftware;
            param.RepeatedlyStartValue = cf.Parameter.RepeatedlyStart;
            param.PauseAllowValue = cf.Parameter.PauseAllow;
            param.PasswordAllowValue = cf.Parameter.PasswordAllow;
            param.SensorTypeValue = cf.Parameter.SensorType;
            param.SensorTypeHumi = cf.Parameter.SensorTypeHumi;
            param.SensorTempUnitVAL = cf.Parameter.TempUnit;
            param.AlarmModeTempValue = cf.Parameter.AlarmModeTemp;
            param.AlarmModeHumiValue = cf.Parameter.AlarmModeHumi;
            param.AlarmTypeUpperTempValue = cf.Parameter.AlarmTypeUpperTemp;
            param.AlarmTypeLowerTempValue = cf.Parameter.AlarmTypeLowerTemp;
            param.AlarmTypeUpperHumiValue = cf.Parameter.AlarmTypeUpperHumi;
            param.AlarmTypeLowerHumiValue = cf.Parameter.AlarmTypeLowerHumi;
            param.LightValue = cf.Parameter.BackLight;
            param.SensorTypeValue = cf.Parameter.SensorType;
            param.TimeZoneHour = cf.Parameter.TimeZoneHour;
            param.DeviceStateValue = cf.Device.DeviceState;
            param.StopModeActualValue = cf.Parameter.StopModeActual;
            param.TemporaryPdfValue = cf.Parameter.TemporaryPdf;
            param.DisplayTimeValue = cf.Parameter.DisplayTime;
            param.BatteryValue = cf.Device.Battery;
            param.ConfigurationTime = cf.Parameter.ConfigurationTime;
            param.TimeZoneMintue = cf.Parameter.TimeZoneMintue;
            param.TimingStart = cf.Parameter.TimingStart;
            param.TimingStop = cf.Parameter.TimingStop;
            // The file stores DelayTime in the USB unit, because export divides by 6. Multiplying
            // restores the in-app unit: a stored 5 becomes 30.
            param.DelayTimeValue = cf.Parameter.DelayTime * 6;
            param.DeviceCapacityActual = cf.Device.DeviceCapacityActual;
            param.AllowCycleValue = cf.Parameter.AllowCycle;
            param.RecordsNumberActual = cf.Statistics.RecordsNumberActual;
            // Overwritten later in importParameters by Parameter.RearShadowNumber.
            param.RearShadowNumber = cf.Parameter.ShadowNumber;

            param.IntervalValue = cf.Parameter.Interval;
            param.RegulateTValue = cf.Parameter.RegulateT;
            param.UpperLimitTempValue = cf.Parameter.UpperLimitTemp;
            param.LowerLimitTempValue = cf.Parameter.LowerLimitTemp;
            param.RegulateHValue = cf.Parameter.RegulateH;
            // The file holds alarm delays in seconds and the in-app value uses tens of seconds;
            // for example, [35, 60] becomes [3, 6], dropping the remainder.
            param.AlarmDelayUpperTempValue = ImportToAlarmDelayValue(cf.Parameter.AlarmDelayUpperTemp);
            param.AlarmDelayLowerTempValue = ImportToAlarmDelayValue(cf.Parameter.AlarmDelayLowerTemp);
            param.ResistanceCompensation = cf.Parameter.ResistanceCompensation;
            param.UpperLimitHumiValue = cf.Parameter.UpperLimitHumi;
            param.LowerLimitHumiValue = cf.Parameter.LowerLimitHumi;
            param.IntervalShortenedValue = cf.Parameter.IntervalShortened;
            param.KeyToneAllowValue = cf.Parameter.KeyToneAllow;
            param.KeyToneAllowValue = cf.Parameter.KeyToneAllow;
            param.LEDFlashingValue = cf.Parameter.LEDFlashing;
            param.MarkFuncValue = cf.Parameter.MarkFunc;
            param.AlarmDelayUpperHumiValue = ImportToAlarmDelayValue(cf.Parameter.AlarmDelayUpperHumi);
            param.AlarmDelayLowerHumiValue = ImportToAlarmDelayValue(cf.Parameter.AlarmDelayLowerHumi);

            param.AlarmToneAllowValue = cf.Parameter.AlarmToneAllow;
            param.AlarmToneInervalValue = cf.Parameter.AlarmToneInerval;


            param.Password = cf.Parameter.Password;
            param.DeviceTime = cf.Device.DeviceClock;
            param.TravelDesc = cf.Parameter.TravelDesc;
            param.CfgCodeDesc = cf.Device.CfgCodeDesc;
            param.ProductProperty = cf.Device.ProductProperty;
            param.CustomModelDesc = cf.Device.CustomModelDesc;
            param.DeviceName = cf.Parameter.DeviceName;
            // MarkRecordList and RecordDT are both assigned before MarkRecord is derived below.
            param.MarkRecordList = importMarkRecords(cf.Statistics.MarkRecords);
            param.RecordDT = importDataTable(cf.Records);
            param.IsReCalculated = cf.IsReCalculated;
            // IsReCalculated picks the source of MarkRecord: the records table when the data was
            // recalculated, otherwise the list of mark records from the statistics section.
            if (cf.IsReCalculated)
            {
                param.MarkRecord = param.GetMarkStringFromDataTable();
            }
            else
            {
                param.MarkRecord = param.GetMarkStringFromMarkRecordList();
            }
            #region ESF1
            param.CfgCodeDesc = cf.Device.CfgCodeDesc;
            #endregion
            // Called after every sensor-related field above is set, so it operates on the fully
            // mapped object.
            param.FixSensorType();
            return param;
        }

        /// <summary>
        /// Builds the COM variant from a smaller field set. DelayTime is copied unscaled because
        /// the COM branch of exportParameter also writes it unscaled.
        /// </summary>
        private static COMParameters importComParameters(CommonFile cf)
        {
            var param = new COMParameters();
            param.ModelValue = cf.Device.Model;
            param.DeviceProtocolMode = cf.Device.DeviceProtocolMode;
            param.FirmwareVersionValue = cf.Device.FirmwareVersion;
            param.IntervalValue = cf.Parameter.Interval;
            param.LoggerStartTimeValue = cf.Device.StartTime;
            param.RecordsNumberActual = cf.Statistics.RecordsNumberActual;
            param.DelayTimeValue = cf.Parameter.DelayTime;
            param.DeviceStateValue = cf.Device.DeviceState;
            param.RealStopTimeDesc = cf.Statistics.RealStopTimeDesc;
            param.ButtonStopAllowValue = cf.Parameter.ButtonStopAllow;
            param.BatteryValue = cf.Device.Battery;
            param.DeviceTime = cf.Device.DeviceClock;
            param.TravelDesc = cf.Parameter.TravelDesc;
            param.SerialNum = cf.Device.SerialNum;
            param.DisplayTimeValue = cf.Parameter.DisplayTime;
            param.KeyToneAllowValue = cf.Parameter.KeyToneAllow;
            param.AlarmToneAllowValue = cf.Parameter.AlarmToneAllow;
            param.SensorTypeValue = cf.Parameter.SensorType;
            param.SensorTempUnitVAL = cf.Parameter.TempUnit;
            param.UpperLimitTempValue = cf.Parameter.UpperLimitTemp;
            param.LowerLimitTempValue = cf.Parameter.LowerLimitTemp;
            param.RegulateTValue = cf.Parameter.RegulateT;
            param.UpperLimitHumiValue = cf.Parameter.UpperLimitHumi;
            param.LowerLimitHumiValue = cf.Parameter.LowerLimitHumi;
            param.RegulateHValue = cf.Parameter.RegulateH;
            param.StroageModelValue = cf.Parameter.StroageModel;
            param.IntervalShortenedValue = cf.Parameter.IntervalShortened;
            param.DisplayTimeValue = cf.Parameter.DisplayTime;
            param.AlarmToneInervalValue = cf.Parameter.AlarmToneInerval;
            param.MaxMinValueType = cf.Parameter.MaxMinValueType;

            // Also assigned again by importCommonFile after importParameters returns.
            param.RecordDT = importDataTable(cf.Records);
            return param;
        }

        /// <summary>
        /// Turns file records into rows of the table from Public.CreateTable. The Ids stored in the
        /// file are ignored and rows are renumbered; a null Records array makes the foreach throw.
        /// </summary>
        private static DataTable importDataTable(Record[] records)
        {
            var dt = Public.CreateTable();
            foreach (var record in records)
            {
                DataRow newRow = dt.NewRow();

                // Rows.Count is read before Add, so numbering is 1-based: three records get num
                // and Id values 1, 2 and 3.
                newRow["num"] = dt.Rows.Count + 1;
                newRow["Id"] = dt.Rows.Count + 1;
                newRow["Time"] = record.Time;
                newRow["Value1"] = record.P1;
                newRow["Value2"] = record.P2;
                newRow["Mark"] = record.Mark;
                newRow["Pause"] = record.Pause;
                newRow["Stop"] = record.Stop;
                newRow["Illumination"] = record.Lux;
                newRow["Vibration"] = record.Acc;
                dt.Rows.Add(newRow);
            }

            return dt;
        }

        /// <summary>
        /// Maps mark records to the app's Record type. Lux and Acc become strings here, and
        /// exportMarkRecords turns them back into integers with Convert.ToInt32.
        /// </summary>
        private static List<LanroVel.Models.Record> importMarkRecords(Record[] records)
        {
            var result = new List<LanroVel.Models.Record>();

            foreach (var record in records)
            {
                var r = new LanroVel.Models.Record();
                r.Time = record.Time;
                r.Temp = record.P1;
                r.Hum = record.P2;
                r.Mark = record.Mark;
                r.Pause = record.Pause;
                r.Stop = record.Stop;
                r.Illumination = record.Lux.ToString();
                r.Vibration = record.Acc.ToString();
                result.Add(r);
            }

            return result;
        }

        /// <summary>
        /// Converts alarm delays from file seconds to in-app tens of seconds by integer division,
        /// so 35 becomes 3 and 9 becomes 0.
        /// </summary>
        private static Int32[] ImportToAlarmDelayValue(Int32[] value)
        {
            try
            {
                // A null array stays null instead of becoming an empty one.
                if (value == null)
                {
                    return null;
                }
                var list = new List<int>();
                for (int i = 0; i < value.Length; i++)
                {
                    //esf中报警延迟以秒为单位
                    //param中报警延迟以10秒为单位
                    list.Add(value[i] / 10);
                }
                return list.ToArray();
            }
            catch (Exception)
            {
                // On any exception the input array is returned as it came, in the file's seconds.
                return value;
            }
        }

        /// <summary>
        /// 将Param格式的记录仪参数导出为温湿度记录仪公有文件格式文件
        /// </summary>
        /// <param name="p">Param格式的记录仪参数</param>
        /// <param name="filepath">文件名（含路径）</param>
        public static void Export(Parameters p, string filepath, string guid = "")
        {
            // Writes or overwrites filepath. The optional guid is passed unchanged into the
            // FileHead constructor.
            exportCommonFile(p, filepath, guid);
        }

        private static void exportCommonFile(Parameters p, string filePath, string guid = "")
        {
            // Path.GetDirectoryName gives an empty string for a bare file name, and
            // CreateDirectory rejects that with ArgumentException, so filePath needs a directory
            // part.
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(filePath));//创建存放目录

            CommonFile cf = new CommonFile();
            cf.GenInfo = new GeneratorInfo();
            // Stores the enum member name as text, giving "Windows".
            cf.GenInfo.Platform = Enum.GetName(typeof(CommonFileSource), CommonFileSource.Windows);
            cf.GenInfo.AppName = Segment.Name;
            cf.GenInfo.AppVersion = Segment.Version;

            cf.Device = exportDevice(p);
            {
                cf.Parameter = exportParameter(p);
                cf.Statistics = exportStatistics(p);
            }

            // Records come from RecordDT; exportRecords reads its Time column without a DBNull
            // check.
            cf.Records = exportRecords(p);
            cf.IsReCalculated = p.IsReCalculated;
            // Indented JSON; import decodes with the same Json.NET library, so indentation has no
            // effect on reading.
            string jsonStr = JsonConvert.SerializeObject(cf, Newtonsoft.Json.Formatting.Indented);

            //压缩
            var ms = new MemoryStream();
            // The archive is built in memory. CommitUpdate writes the finished zip into ms, which
            // is why ToArray is taken only afterwards.
            ZipFile zipFile = ZipFile.Create(ms);
            zipFile.BeginUpdate();
            // One entry holds the JSON; importCommonFile reads only the first entry, whatever its
            // name.
            zipFile.Add(new StringDataSource(jsonStr), Path.GetFileName("esf.data"));
            zipFile.CommitUpdate();

            var compressData = ms.ToArray();

            // Encryption runs on the compressed bytes, in place; import undoes the steps in
            // reverse order, decrypting first and then unzipping.
            for (int i = 0; i < compressData.Length; i++)//只运用第一种线性加密
            {
                compressData[i] = EncryptUtil.DecryptionEncryption1(compressData[i], 128);
            }


            // The CRC covers the bytes exactly as they will be written after the header, which is
            // what importCommonFile checks before decrypting.
            uint crc32 = EncryptUtil.Crc32(compressData);
            // DataSize is set to the payload length, and the Json, Zip and Private1 flags are the
            // ones that importCommonFile accepts through IsCompressed, IsZipCompress, IsEncrypted
            // and IsPrivate1Encrypted.
            byte[] head = new FileHead((int)Segment.Type, guid,
                compressData.Length,
                crc32,
                FileHead.DefaultFileHeadName,
                0x10,
                EnumDataFormat.Json,
                EnumDataCompress.Zip,
                EnumDataEncrypt.Private1,
                CommonFileSource.Windows).Out();

            //写文件
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // Header first, then the payload, matching import, which parses the header and
                // reads DataSize bytes right after it. FileMode.Create overwrites an existing
                // file.
                fs.Write(head, 0, head.Length);
                fs.Write(compressData, 0, compressData.Length);
            }

            // The zip and memory stream are closed only after the file is written, because
            // compressData was copied out of ms earlier.
            zipFile.Close();
            ms.Close();
        }


        /// <summary>
        /// 将APP显示格式的记录仪参数转化为CommonFile格式的记录仪参数
        /// </summary>
        /// <param name="p">APP显示格式的记录仪参数</param>
        /// <returns>返回Common格式的记录仪参数</returns>
        private static Device exportDevice(Parameters p)
        {
            // Fills the common device fields for every Parameters, then adds fields by runtime
            // type. An object that is neither COMParameters nor USBParameters gets only the common
            // part.
            var device = new Device();

            device.FirmwareVersion = p.FirmwareVersionValue;
            device.FirmwareVersionDesc = p.FirmwareVersionDesc;
            device.ProtocolVersion = p.ProtocolVersion;
            device.DeviceProtocolMode = p.DeviceProtocolMode;
            device.Model = p.ModelValue;
            device.ModelDesc = p.ModelDesc;
            device.CollectionType = p.SensorNumberValue;
            device.SerialNum = p.SerialNum;
            device.Battery = p.BatteryValue;
            device.DeviceClock = p.DeviceTime;
            device.DeviceWorkMode = p.DeviceWorkMode;
            device.DeviceState = p.DeviceStateValue;
            device.AlarmStatus = p.DeviceAlarmStatusValue;
            device.DeviceCapacityMax = p.DevicerCapacityMax;
            device.MeasureRangeTempUpperC = p.MeasureRangeTempUpperC;
            device.MeasureRangeTempLowerC = p.MeasureRangeTempLowerC;
            device.AllowCycleAvailable = p.AllowCycleAvailable;
            device.PauseAllowAvailable = p.PauseAllowAvailable;
            device.DispalyTimeAvailable = p.DispalyTimeAvailable;
            device.RegulateHAvailable = p.RegulateHAvailable;
            device.SensorSetAvailable = p.SensorSetAvailable;
            device.KeyToneAllowAvailable = p.KeyToneAllowAvailable;
            device.AlarmToneAllowAvailable = p.AlarmToneAllowAvailable;
            device.AlarmToneInervalAvailable = p.AlarmToneInervalAvailable;
            device.IntervalShortenedAvailable = p.IntervalShortenedAvailable;
            #region 协议模式不一样，单独处理
            if (p is COMParameters)
            {
                // COM parameters carry no separate actual capacity, so the maximum capacity is
                // written in its place.
                device.DeviceCapacityActual = p.DevicerCapacityMax;

                // Capability flags a COM device lacks are written as false, so readers of the file
                // see them as unavailable.
                device.RepeatedlyStartAvailable = false;
                device.PasswordAllowAvailable = false;
                device.CsvAllowAvilable = false;
                device.Sensor2AlarmAvailable = false;
                device.PdfLanguageAvailable = false;
                device.IlluminationAvailable = false;
                device.DeviceNameSetAvailable = false;
                device.LightAvailable = false;
            }
            else if (p is USBParameters)
            {
                {
                    device.DeviceCapacityActual = p.DeviceCapacityActual;
                    device.CfgCodeDesc = p.CfgCodeDesc;
                    device.ProductProperty = p.ProductProperty;
                    device.CustomModelDesc = p.CustomModelDesc;
                    device.ConfigurationTime = p.ConfigurationTime;
                }

                // The type check above guarantees this cast is non-null.
                USBParameters up = p as USBParameters;
                {
                    device.RepeatedlyStartAvailable = up.RepeatedlyStartAvaiable;
                    device.PasswordAllowAvailable = up.PasswordAllowAvailable;
                    device.CsvAllowAvilable = up.CsvAllowAvilable;
                    device.Sensor2AlarmAvailable = up.Sensor2AlarmAviable;
                    device.PdfLanguageAvailable = up.PdfLanguageAvailable;
                    // Shadow and unused-limit fields are read through the base Parameters
                    // reference, while the capability flags come from the USB subtype.
                    device.ShadowAvailable = p.RearShadowAvailable;
                    device.UnsedUpperSensor1 = p.UnsedUpperSensor1;
                    device.UnsedLowerSensor1 = p.UnsedLowerSensor1;
                    device.UnsedUpperSensor2 = p.UnsedUpperSensor2;
                    device.UnsedLowerSensor2 = p.UnsedLowerSensor2;
                    device.IlluminationAvailable = up.IlluminationAviable;
                    device.DeviceNameSetAvailable = up.DeviceNameSetAvailable;
                    device.LightAvailable = up.LightAvailable;
                }
            }
            #endregion

            return device;
        }
        /// <summary>
        /// Writes the settings shared by all parameter kinds, then those of the COM or USB branch.
        /// A parameters object of neither type gets only the shared part.
        /// </summary>
        private static Parameter exportParameter(Parameters p)
        {
            Parameter parameter = new Parameter();

            #region 通过的属性设置
            {
                parameter.SensorType = p.SensorTypeValue;
                parameter.TempUnit = p.SensorTempUnitVAL;
                parameter.TempUnitDesc = p.Sensor1TempUnitDesc;
                parameter.DisplayTime = p.DisplayTimeValue;
                parameter.AllowCycle = p.AllowCycleValue;
                parameter.Interval = p.IntervalValue;
                parameter.RegulateT = p.RegulateTValue;
                parameter.RegulateH = p.RegulateHValue;
                parameter.UpperLimitHumi = p.UpperLimitHumiValue;
                parameter.LowerLimitHumi = p.LowerLimitHumiValue;

                parameter.IntervalShortened = p.IntervalShortenedValue;
                parameter.KeyToneAllow = p.KeyToneAllowValue;
                parameter.AlarmToneAllow = p.AlarmToneAllowValue;
                parameter.AlarmToneInerval = p.AlarmToneInervalValue;
                parameter.TravelDesc = p.TravelDesc;
                parameter.EsfType = p.IsEsfFile;
                parameter.Signs = p.Signs;
                parameter.Logs = p.Logs;
                parameter.Remarks = p.Remarks;
                parameter.ParameterId = p.ParameterId;
                parameter.RequestRecordeNumber = p.RequestRecordeNumber;
                parameter.RearShadowNumber = p.RearShadowNumber;
                parameter.FrontShadowNumber = p.FrontShadowNumber;
                parameter.IsDownloadRearShadowData = p.IsDownloadRearShadowData;
                parameter.IsDownloaFrontShadowData = p.IsDownloaFrontShadowData;
            }
            #endregion

            // COM devices lack several USB settings, so this branch writes fixed defaults for
            // start mode, temperature alarm mode and alarm delays.
            if(p is COMParameters)
            {
                COMParameters cp = p as COMParameters;

                parameter.StartModel = 1;//启动模式(COM没有该项，默认设置为1)
                parameter.AlarmModeTemp = 1;//报警模式(温度，COM没有该项，默认设置为1) 
                // AlarmModeHumi is assigned only when a second sensor alarm is available;
                // otherwise this method leaves it unassigned.
                if(p.Sensor2AlarmAviable)//温湿度记录仪
                {
                    parameter.AlarmModeHumi = 1;//报警模式(湿度，COM没有该项，默认设置为1) 
                }
                // Three-slot limit arrays: slot 0 takes the device's first limit, and slots 1 and
                // 2 both take UnsedUpperSensor1, or UnsedLowerSensor1 on the next line.
                // UpperLimitTempValue must have at least one element.
                parameter.UpperLimitTemp =new float[]{ p.UpperLimitTempValue[0],p.UnsedUpperSensor1,p.UnsedUpperSensor1};
                parameter.LowerLimitTemp = new float[] { p.LowerLimitTempValue[0], p.UnsedLowerSensor1, p.UnsedLowerSensor1 };
                // A freshly allocated Int32[3] holds zeros, giving three zero delays.
                parameter.AlarmDelayUpperTemp = new Int32[3];//报警延时（温度上限，COM没有该项，默认为0）
                parameter.AlarmDelayLowerTemp = new Int32[3];//报警延时（温度下限，COM没有该项，默认为0） 
                parameter.AlarmDelayUpperHumi = new Int32[3];
                parameter.AlarmDelayLowerHumi = new Int32[3];
                
                
                // Written unscaled, matching importComParameters, which reads it back without
                // scaling.
                parameter.DelayTime = p.DelayTimeValue;
                parameter.ButtonStopAllow = p.ButtonStopAllowValue;//按键停止允许
                parameter.StroageModel = p.StroageModelValue;//存储模式
                parameter.MaxMinValueType = cp.MaxMinValueType;
            }
            else if (p is USBParameters)
            {
                USBParameters up = p as USBParameters;
                
                // A USB object converted from COM gets the same fixed alarm layout as the COM
                // branch, while the rest of the USB fields below are still copied from p.
                if(up.IsConvertCOMToUSB())//转USB
                {
                    parameter.AlarmModeTemp = 1;//报警模式(温度，COM没有该项，默认设置为1) 
                    if (p.Sensor2AlarmAviable)//温湿度记录仪
                    {
                        parameter.AlarmModeHumi = 1;//报警模式(湿度，COM没有该项，默认设置为1) 
                    }
                    parameter.UpperLimitTemp = new float[] { p.UpperLimitTempValue[0], p.UnsedUpperSensor1, p.UnsedUpperSensor1 };
                    parameter.LowerLimitTemp = new float[] { p.LowerLimitTempValue[0], p.UnsedLowerSensor1, p.UnsedLowerSensor1 };
                    parameter.AlarmDelayUpperTemp = new Int32[3];//报警延时（温度上限，COM没有该项，默认为0）
                    parameter.AlarmDelayLowerTemp = new Int32[3];//报警延时（温度下限，COM没有该项，默认为0） 
                    parameter.AlarmDelayUpperHumi = new Int32[3];
                    parameter.AlarmDelayLowerHumi = new Int32[3];
                }
                else
                {
                    // A native USB object keeps its own alarm modes and limit arrays as they are.
                    parameter.AlarmModeTemp = p.AlarmModeTempValue;
                    parameter.AlarmModeHumi = p.AlarmModeHumiValue;
                    parameter.UpperLimitTemp = p.UpperLimitTempValue;
                    parameter.LowerLimitTemp = p.LowerLimitTempValue;


                    // Converts in-app tens of seconds to file seconds: 3 becomes 30. Importing
                    // divides by 10 again, so whole values survive the round trip.
                    parameter.AlarmDelayUpperTemp = ExportToAlarmDelayValue(p.AlarmDelayUpperTempValue);
                    parameter.AlarmDelayLowerTemp = ExportToAlarmDelayValue(p.AlarmDelayLowerTempValue);
                    parameter.AlarmDelayUpperHumi = ExportToAlarmDelayValue(p.AlarmDelayUpperHumiValue);
                    parameter.AlarmDelayLowerHumi = ExportToAlarmDelayValue(p.AlarmDelayLowerHumiValue); 
                }

                //COM的延迟时间和USB的延迟时间单位不一样，需要/6
                //(COM单位为10秒,USB为分钟)
                parameter.DelayTime = p.DelayTimeValue/6;

                // The remaining USB-only settings are copied whichever alarm branch ran above.
                parameter.TravelNum = p.TravelNum;
                parameter.PdfLanguage = p.PdfLanguageValue;
                parameter.Illumination = p.IlluminationValue;
                parameter.StartModel = p.StartModelValue;
                parameter.StopModeSetByButton = p.StopModeSetByButtonValue;
                parameter.StopModeSetBySoftware = p.StopModeSetBySoftwareValue;
                parameter.RepeatedlyStart = p.RepeatedlyStartValue;
                parameter.PauseAllow = p.PauseAllowValue;
                parameter.PasswordAllow = p.PasswordAllowValue;
                parameter.SensorTypeHumi = p.SensorTypeHumi;
                parameter.AlarmTypeUpperTemp =p.AlarmTypeUpperTempValue;
                parameter.AlarmTypeLowerTemp =p.AlarmTypeLowerTempValue;
                parameter.AlarmTypeUpperHumi = p.AlarmTypeUpperHumiValue;
                parameter.AlarmTypeLowerHumi =p.AlarmTypeLowerHumiValue;
                parameter.BackLight =p.LightValue;
                parameter.TimeZoneHour = p.TimeZoneHour;
                parameter.TimeZoneMintue = p.TimeZoneMintue;
                parameter.TimeZoneDesc = p.TimeZoneDesc;
                parameter.StopModeActual = p.StopModeActualValue;
                parameter.TemporaryPdf = p.TemporaryPdfValue;
                parameter.ConfigurationTime = p.ConfigurationTime;
                parameter.TimingStart = p.TimingStart;
                parameter.TimingStop = p.TimingStop;
                // Stored as ShadowNumber; importUsbParameters reads this field first, but
                // importParameters then overwrites it with Parameter.RearShadowNumber.
                parameter.ShadowNumber = p.RearShadowNumber;
                parameter.ResistanceCompensation = p.ResistanceCompensation;
                parameter.LEDFlashing =p.LEDFlashingValue;
                parameter.MarkFunc = p.MarkFuncValue;
                parameter.Password = p.Password;
                
                parameter.DeviceName = p.DeviceName;
            }
            return parameter;
        }
        /// <summary>
        /// Writes the statistics common to both kinds, then COM-only or USB-only fields.
        /// CycleRecordSum is written only for COM, although importParameters reads it for every
        /// file.
        /// </summary>
        private static Statistics exportStatistics(Parameters p)
        {
            Statistics statistics = new Statistics();
            
            statistics.ElapsedTimeDesc = p.ElapsedTimeDesc;
            statistics.RecordsNumberActual = p.RecordsNumberActual;
            statistics.FirstRecordTime =p.FirstRecordTimeValue;
            statistics.LastRecordTime = p.LastRecordTimeValue;
            statistics.MKT = p.MKTValue;
            statistics.MaxTem =p.MaxTemValue;
            statistics.MinTem = p.MinTemValue;
            statistics.AverageTem = p.AverageTemValue;
            statistics.MaxHumi = p.MaxHumiValue;
            statistics.MinHumi = p.MinHumiValue;
            statistics.AverageHumi = p.AverageHumiValue;
            statistics.FirstTiggeredTemp = p.FirstTiggeredTempValue;
            statistics.FirstTiggeredHumi = p.FirstTiggeredHumiValue;
            statistics.AlarmStatusUpTemp =p.AlarmStatusUpTempValue;
            statistics.AlarmStatusDownTemp = p.AlarmStatusDownTempValue;
            statistics.AlarmStatusUpHumi = p.AlarmStatusUpHumiValue;
            statistics.AlarmStatusDownHumi =p.AlarmStatusDownHumiValue;
            statistics.ReasonableTimeTemp = p.ReasonableTimeTempValue;
            statistics.ReasonableTimeHumi = p.ReasonableTimeHumiValue;

            if(p is COMParameters)
            {
                // Any object that is not COMParameters, USB or otherwise, takes the else branch
                // with alarm totals and mark records.
                statistics.RealStopTimeDesc = p.RealStopTimeDesc;
                statistics.CycleRecordSum = p.CycelRecordSum;
            }
            else
            {
                statistics.TotalTimeUpTemp =p.TotalTimeUpTempValue;
                statistics.AlarmEventUpTemp = p.AlarmEventUpTemp;
                statistics.TotalTimeDownTemp =p.TotalTimeDownTempValue;
                statistics.AlarmEventDownTemp =p.AlarmEventDownTemp;
                statistics.TotalTimeUpHumi =p.TotalTimeUpHumiValue;
                statistics.AlarmEventUpHumi =p.AlarmEventUpHumi;
                statistics.TotalTimeDownHumi = p.TotalTimeDownHumiValue;
                statistics.AlarmEventDwonHumi =p.AlarmEventDwonHumi;
                statistics.MarkCount = p.MarkCountAvailable;
                // MarkRecords here is what importUsbParameters turns back into MarkRecordList.
                statistics.MarkRecords = exportMarkRecords(p);
                // Stored as an array for the file; importUsbParameters rebuilds MarkRecord from
                // its sources instead of reading this field.
                statistics.MarkRecordDesc = p.MarkRecord.ToArray();
            }
            return statistics;
        }

        /// <summary>
        /// Numbers the mark records 1, 2, 3 in list order. Convert.ToInt32 turns a null
        /// Illumination or Vibration string into 0 and throws FormatException for non-numeric text.
        /// </summary>
        private static Record[] exportMarkRecords(Parameters p)
        {
            List<Record> list = new List<Record>();
            int i = 1;
            foreach (var r in p.MarkRecordList)
            {
                var record = new Record();
                record.Id = i++;
                record.Time = r.Time;
                record.P1 = r.Temp;
                record.P2 = r.Hum;
                record.Mark = r.Mark;
                record.Pause = r.Pause;
                record.Stop = r.Stop;
                record.Lux = Convert.ToInt32(r.Illumination);
                record.Acc = Convert.ToInt32(r.Vibration);
                list.Add(record);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Turns each table row into a record with a fresh 1-based Id. A DBNull value is skipped,
        /// leaving that Record field at its default, but Time is cast directly, so a DBNull Time
        /// throws InvalidCastException.
        /// </summary>
        private static Record[] exportRecords(Parameters p)
        {
            List<Record> list = new List<Record>();
            int i = 1;
            foreach (DataRow r in p.RecordDT.Rows)
            {
                var record = new Record();
                record.Id = i++;
                record.Time = (DateTime)r["Time"];
                if (!(r["Value1"] is DBNull))
                    record.P1 = Convert.ToSingle(r["Value1"]);

                if (!(r["Value2"] is DBNull))
                    record.P2 = Convert.ToSingle(r["Value2"]);

                if (!(r["Mark"] is DBNull))
                    record.Mark = Convert.ToInt32(r["Mark"]);

                if (!(r["Pause"] is DBNull))
                    record.Pause = Convert.ToInt32(r["Pause"]);

                if (!(r["Stop"] is DBNull))
                    record.Stop = Convert.ToInt32(r["Stop"]);

                if (!(r["Illumination"] is DBNull))
                    record.Lux = Convert.ToInt32(r["Illumination"]);

                if (!(r["Vibration"] is DBNull))
                    record.Acc = Convert.ToInt32(r["Vibration"]);
                list.Add(record);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Converts in-app tens of seconds to file seconds, for example [3, 6] to [30, 60]. A null
        /// array throws NullReferenceException on Length, which the catch turns into a null result.
        /// </summary>
        private static Int32[] ExportToAlarmDelayValue(Int32[] value)
        {
            try
            {
                var list = new List<int>();
                for (int i = 0; i < value.Length; i++)
                {
                    //esf中报警延迟以秒为单位
                    //param中报警延迟以10秒为单位
                    list.Add(value[i]*10);
                }
                return list.ToArray();
            }
            catch (Exception)
            {
                // Returns the input unchanged on any exception, which for a null input means null.
                return value;
            }
        }

        /// <summary>
        /// Feeds the JSON text to SharpZipLib as an IStaticDataSource, so ZipFile.Add can read the
        /// entry content when CommitUpdate runs.
        /// </summary>
        class StringDataSource : IStaticDataSource
        {
            public string Str { get; set; }

            public StringDataSource(string str)
            {
                Str = str;
            }
            public Stream GetSource()
            {
                // Creates a new stream of the string's UTF-8 bytes on each call, so repeated reads
                // all start from the beginning; importCommonFile decodes the entry with the same
                // encoding.
                Stream stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(Str));
                return stream;
            }
        }
    }
}
