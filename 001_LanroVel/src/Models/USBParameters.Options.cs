using LanroVel.Consts;
using LanroVel.Models.CommonFile;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanroVel.Models {
  /// <summary>
  /// USB 记录仪参数：型号判断、描述与选项、界面设置值的转换、报警值检查、记录统计
  /// </summary>
  [Serializable]
  public partial class USBParameters {
    public const int TempUnitC = 18;
    public const int TempUnitF = 19;

    public USBParameters() {
      TravelNum = "";
      TravelDesc = "";
      DeviceName = "";
      Password = "";
      TimingStart = Default.ZeroDateTime1;
      SensorTempUnitVAL = TempUnitC;
      SensorNumberValue = 1;
    }

    #region 型号与固件
    bool IsTlog100Series {
      get {
        return USB.DeviceSeriesModelMap[(int)USB.DeviceSeries.Tlog100].Contains(ModelValue);
      }
    }

    /// <summary>RC-45 / RC-45H（FM 固件）</summary>
    public bool IsRC45FM {
      get {
        return ModelValue == 45 || ModelValue == 301;
      }
    }

    public bool IsRC45v12 {
      get {
        return IsRC45FM && FirmwareVersionValue == 12;
      }
    }

    public bool IsRC45v14to16 {
      get {
        return IsRC45FM && FirmwareVersionValue >= 14 && FirmwareVersionValue <= 16;
      }
    }

    /// <summary>Tlog 100 固件 V1.5 及以上、V2.0 以下：可静默升级到 Firmware/Tlog100_V2.0.bin</summary>
    public bool IsTlog100v15to20 {
      get {
        return IsTlog100Series && FirmwareVersionValue >= 15 && FirmwareVersionValue < 20;
      }
    }

    public bool IsTlog100v40tov56 {
      get {
        return IsTlog100Series && FirmwareVersionValue >= 40 && FirmwareVersionValue < 56;
      }
    }

    public bool CanUpdateFirmware() {
      return IsTlog100Series && (FirmwareEncryptMode == 0 || FirmwareEncryptMode == 1);
    }

    /// <summary>Tlog 100 收到最后一包固件即重启，不再应答</summary>
    public bool IsFirmwarePkgSendCompleted() {
      return IsTlog100v15to20 || IsTlog100v40tov56;
    }

    public override bool IsGSP8A228W() {
      return ModelValue == (int)USB.ProductNumber.GSP8A228W;
    }

    public bool isJalnoDorProduct() {
      return IsCustomModel() && CustomWebsite == Public.JalnoDorWebsiteURL;
    }
    #endregion

    #region 记录仪上报的功能位（参数块第 45、46 字节）
    byte featureFlags;
    byte featureFlags2;

    /// <summary>bit0 设备名称，bit1 密码，bit2 CSV，bit3 多重启动，bit4 LED闪烁，bit5 标记，bit6 光传感器，bit7 USB停止</summary>
    public byte FeatureFlags {
      get {
        return featureFlags;
      }
      set {
        featureFlags = value;
        DeviceNameSetAvailable = (value & 0x01) != 0;
        IlluminationAviable = (value & 0x40) != 0;
      }
    }

    /// <summary>bit0 后影子，bit1 前影子，bit2 前影子扩展命令，bit3 4字节记录，bit4 允许暂停，bit5 循环存储，bit6 PDF语言，bit7 传感器类型可选</summary>
    public byte FeatureFlags2 {
      get {
        return featureFlags2;
      }
      set {
        featureFlags2 = value;
        RearShadowAvailable = (value & 0x01) != 0;
        FrontShadowAvailable = (value & 0x02) != 0;
        PauseAllowAvailable = (value & 0x10) != 0;
        SensorSetAvailable = (value & 0x80) != 0;
      }
    }

    public bool PasswordAllowAvailable => (featureFlags & 0x02) != 0;
    public bool CsvAllowAvilable => (featureFlags & 0x04) != 0;
    public bool RepeatedlyStartAvaiable => (featureFlags & 0x08) != 0;
    public override bool LEDFlashingAvailable => (featureFlags & 0x10) != 0;
    public override bool MarkFuncAvailable => (featureFlags & 0x20) != 0;
    public override bool UsbStopAvailable => (featureFlags & 0x80) != 0;
    public bool IsFrontShadowExCommand => (featureFlags2 & 0x04) != 0;
    public override bool IsData4Bytes() {
      return (featureFlags2 & 0x08) != 0;
    }
    public override bool AllowCycleAvailable => (featureFlags2 & 0x20) != 0;
    public override bool PdfLanguageAvailable => (featureFlags2 & 0x40) != 0;

    public override bool Sensor2AlarmAviable => SensorNumberValue == 0 || SensorNumberValue == 2;
    public override bool RegulateHAvailable => Sensor2AlarmAviable;

    //协议版本 22 及以上有第 6 条设置命令：提示音、显示、背光、超限间隔缩短
    public override bool KeyToneAllowAvailable => ProtocolVersion >= 22;
    public override bool AlarmToneAllowAvailable => ProtocolVersion >= 22;
    public override bool AlarmToneInervalAvailable => ProtocolVersion >= 22;
    public override bool DispalyTimeAvailable => ProtocolVersion >= 22;
    public override bool LightAvailable => ProtocolVersion >= 22;
    public override bool IntervalShortenedAvailable => ProtocolVersion >= 22;
    public bool IsAlarmDelay24H => ProtocolVersion >= 22;
    #endregion

    #region 状态
    public override bool DeviceStatusRecording => DeviceStateValue == (int)Devices.Usb.DeviceStateValue.正在记录;
    public override bool DeviceStatusStopped => DeviceStateValue == (int)Devices.Usb.DeviceStateValue.已停止;
    public override bool DeviceStatusUnopened => DeviceStateValue == (int)Devices.Usb.DeviceStateValue.未启动 || DeviceStateValue == (int)Devices.Usb.DeviceStateValue.延时启动;

    public override string DeviceStateDesc {
      get {
        switch ((Devices.Usb.DeviceStateValue)DeviceStateValue) {
          case Devices.Usb.DeviceStateValue.未启动:
            return T._("未启动");
          case Devices.Usb.DeviceStateValue.正在记录:
            return T._("正在记录");
          case Devices.Usb.DeviceStateValue.已停止:
            return T._("已停止");
          case Devices.Usb.DeviceStateValue.延时启动:
            return T._("延时启动");
          case Devices.Usb.DeviceStateValue.无校准证书或未配置:
            return T._("无校准证书或未配置");
          case Devices.Usb.DeviceStateValue.生产测试:
            return T._("生产测试");
          default:
            return DeviceStateValue.ToString();
        }
      }
    }

    public override string FirmwareVersionDesc => "V" + (FirmwareVersionValue / 10.0).ToString("0.0");
    public override string IntervalDesc => Public.IntervalTimeToString(IntervalValue);
    public override string Sensor1TempUnitDesc => SensorTempUnitVAL == TempUnitF ? "°F" : "°C";
    #endregion

    #region 选项与描述
    string desc(List<string> collection, int value) {
      return value >= 0 && value < collection.Count ? collection[value] : "";
    }

    string allowDesc(int value) {
      return value == 1 ? T._("允许") : T._("禁止");
    }

    int allowValue(string text) {
      return text == T._("允许") ? 1 : 0;
    }

    public override Dictionary<int, string> SensorTypeTempCollection => new Dictionary<int, string> { { 0, T._("内置") }, { 1, T._("外置") } };
    public override string SensorTypeTempDesc => SensorTypeTempCollection.ContainsKey(SensorTypeValue) ? SensorTypeTempCollection[SensorTypeValue] : "";
    public override void SetSensorType(string Desc) {
      foreach (var item in SensorTypeTempCollection) {
        if (item.Value == Desc) SensorTypeValue = item.Key;
      }
    }

    public override List<string> PdfLanguageCollection => new List<string> { "English", "中文" };
    public override string PdfLanguageDesc => desc(PdfLanguageCollection, PdfLanguageValue);
    public override void SetPdfLanguage(string language) {
      if (PdfLanguageCollection.Contains(language)) PdfLanguageValue = PdfLanguageCollection.IndexOf(language);
    }

    public override List<string> StartModelCollection => new List<string> { T._("按键启动"), T._("延时启动"), T._("定时启动") };
    public override string StartModelDesc => desc(StartModelCollection, StartModelValue);
    public override void SetStartMode(string Desc) {
      if (StartModelCollection.Contains(Desc)) StartModelValue = StartModelCollection.IndexOf(Desc);
    }

    public override List<string> PauseAllowCollection => new List<string> { T._("禁止"), T._("允许") };
    public override string PauseAllowDesc => allowDesc(PauseAllowValue);
    public override string AllowCycleDesc => allowDesc(AllowCycleValue);
    public override void SetAllowCycle(string cycle) {
      AllowCycleValue = allowValue(cycle);
    }
    public override string RepeatedlyStartDesc => allowDesc(RepeatedlyStartValue);
    public override void SetRepeatedlyStart(string Desc) {
      RepeatedlyStartValue = allowValue(Desc);
    }
    public override string IlluminationDesc => allowDesc(IlluminationValue);
    public override void SetIllumination(string Desc) {
      IlluminationValue = allowValue(Desc);
    }
    public override string TemporaryPdfDesc => allowDesc(TemporaryPdfValue);
    public override void SetTemporaryPdf(string Desc) {
      TemporaryPdfValue = allowValue(Desc);
    }
    public override string DelayTimeDSC => timeDesc(DelayTimeValue * 10);
    public override string StopModeSetDesc => string.Join(", ", new[] { StopModeSetByButtonValue == 1 ? T._("按键") : "", StopModeSetBySoftwareValue == 1 ? T._("软件") : "", UsbStopValue == 1 ? T._("USB") : "" }.Where(m => m != ""));
    public override void SetStopByButton(bool value) {
      StopModeSetByButtonValue = value ? 1 : 0;
    }
    public override string KeyToneAllowDesc => allowDesc(KeyToneAllowValue);
    public override void SetKeyToneAllow(string str) {
      KeyToneAllowValue = allowValue(str);
    }
    public override string LightDesc => allowDesc(LightValue);
    public override void SetLight(string Desc) {
      LightValue = allowValue(Desc);
    }
    public override string MarkFuncDesc => allowDesc(MarkFuncValue);
    public override void SetMarkFuncValue(string Desc) {
      MarkFuncValue = allowValue(Desc);
    }

    public override List<string> AlarmToneAllowCollection => new List<string> { T._("禁止"), T._("允许") };
    public override string AlarmToneAllowDesc => desc(AlarmToneAllowCollection, AlarmToneAllowValue);
    public override void SetAlarmToneAllow(string str) {
      AlarmToneAllowValue = Math.Max(0, AlarmToneAllowCollection.IndexOf(str));
    }
    public override List<string> AlarmToneInervalCollection => new List<string> { "1M", "5M", "10M", "30M" };
    public override string AlarmToneInervalDesc => desc(AlarmToneInervalCollection, AlarmToneInervalValue);
    public override void SetAlarmToneInerval(string str) {
      AlarmToneInervalValue = Math.Max(0, AlarmToneInervalCollection.IndexOf(str));
    }
    public override List<string> DisplayTimeCollection => new List<string> { "15S", "30S", "60S", "120S" };
    public override string DisplayTimeDesc => desc(DisplayTimeCollection, DisplayTimeValue);
    public override void SetDisplayTime(string Desc) {
      if (DisplayTimeCollection.Contains(Desc)) DisplayTimeValue = DisplayTimeCollection.IndexOf(Desc);
    }
    /// <summary>超限后间隔缩短：0 禁止，1-5 分钟（界面选项 禁止、1M…5M）</summary>
    public override string IntervalShortenedDesc => IntervalShortenedValue == 0 ? T._("禁止") : IntervalShortenedValue + "M";
    public override void SetIntervalShortened(string str) {
      IntervalShortenedValue = str == T._("禁止") ? 0 : Convert.ToInt32(str.TrimEnd('M'));
    }

    /// <summary>记录周期（天）</summary>
    public override List<int> LoggingCycleCollection => new List<int> { 6, 15, 30, 60, 90, 120, 150, 180 };
    public override List<int> AlarmModeTempCollection => new List<int> { 0, 1, 2 };
    public override List<string> AlarmTypeDescCollection => new List<string> { T._("单次"), T._("累计") };

    public void SetAlarmType(int[] alarmType, int index, string desc) {
      alarmType[index] = Math.Max(0, AlarmTypeDescCollection.IndexOf(desc));
    }

    string[] alarmTypeDesc(int[] values) {
      return values.Select(v => desc(AlarmTypeDescCollection, v)).ToArray();
    }
    public override string[] AlarmTypeUpperTempDesc => alarmTypeDesc(AlarmTypeUpperTempValue);
    public override string[] AlarmTypeLowerTempDesc => alarmTypeDesc(AlarmTypeLowerTempValue);
    public override string[] AlarmTypeUpperHumiDesc => alarmTypeDesc(AlarmTypeUpperHumiValue);
    public override string[] AlarmTypeLowerHumiDesc => alarmTypeDesc(AlarmTypeLowerHumiValue);

    string[] limitDesc(float[] values) {
      return values.Select(v => Public.IsUnsedSensor1(this, v) ? Default.NotApplicable : v.ToString(Default.OneDecimalPoint)).ToArray();
    }
    public override string[] UpperLimitTempDSC => limitDesc(UpperLimitTempValue);
    public override string[] LowerLimitTempDSC => limitDesc(LowerLimitTempValue);
    public override string[] UpperLimitHumiDSC => limitDesc(UpperLimitHumiValue);
    public override string[] LowerLimitHumiDSC => limitDesc(LowerLimitHumiValue);

    public override bool SetTempUnit(string Desc) {
      SensorTempUnitVAL = Desc == "°F" ? TempUnitF : TempUnitC;
      return true;
    }

    public override bool SetSerialNum(string serial) {
      if (string.IsNullOrEmpty(serial) || serial.Length > 12 || !serial.All(char.IsLetterOrDigit)) {
        return false;
      }
      SerialNum = serial;
      return true;
    }
    #endregion

    #region 启动延时
    public bool IsCheckDelayTime() {
      return true;
    }

    /// <summary>启动延时最大值，单位 10 秒（24 小时）</summary>
    public int DelayTimeMaxValue => 24 * 360;
    public string DelayTimeMaxValueDSC => (DelayTimeMaxValue / 360).ToString();
    #endregion

    #region 时区
    /// <summary>时区与 UTC 的差（分钟）</summary>
    public int TimeZoneOffsetMinutes => TimeZoneHour < 0 ? TimeZoneHour * 60 - TimeZoneMintue : TimeZoneHour * 60 + TimeZoneMintue;

    public override List<string> TimeZoneCollection {
      get {
        List<int> minutes = Enumerable.Range(-12, 27).Select(h => h * 60).ToList();
        minutes.AddRange(new[] { -570, -210, 210, 270, 330, 345, 390, 525, 570, 630, 765, 825 });
        return minutes.OrderBy(m => m).Select(timeZoneDesc).ToList();
      }
    }

    static string timeZoneDesc(int minutes) {
      return string.Format("(UTC{0}{1:00}:{2:00})", minutes < 0 ? "-" : "+", Math.Abs(minutes) / 60, Math.Abs(minutes) % 60);
    }

    public override string TimeZoneDesc => timeZoneDesc(TimeZoneOffsetMinutes);

    /// <summary>定时启动时间（UTC）</summary>
    public override DateTime TimingStartUniversal => TimingStart.AddMinutes(-TimeZoneOffsetMinutes);

    public int timeZoneSectionHour(string desc) {
      int minutes = Convert.ToInt32(GetTimeZoneValueOrDSC(0, desc));
      return minutes < 0 ? -(-minutes / 60) : minutes / 60;
    }

    public int timeZoneSectionMin(string desc) {
      return Math.Abs(Convert.ToInt32(GetTimeZoneValueOrDSC(0, desc))) % 60;
    }

    /// <summary>
    /// type 0：时区描述转为与 UTC 的差（分钟）；其他：当前时区的描述
    /// </summary>
    public string GetTimeZoneValueOrDSC(int type, string desc) {
      if (type != 0) {
        return TimeZoneDesc;
      }
      int i = desc.IndexOf("UTC");
      if (i < 0 || desc.Length < i + 9) {
        return TimeZoneOffsetMinutes.ToString();
      }
      int hour = Convert.ToInt32(desc.Substring(i + 4, 2));
      int min = Convert.ToInt32(desc.Substring(i + 7, 2));
      int minutes = hour * 60 + min;
      return (desc[i + 3] == '-' ? -minutes : minutes).ToString();
    }

    public override void UTCToLocalTime(int timeZone, DateTime previousTime, ref DateTime laterTime) {
      laterTime = previousTime.AddMinutes(timeZone);
    }
    #endregion

    #region 报警值检查
    public override bool AlarmLegitimacyTemp(float[] UP, float[] Down, int upNumber, int downNumber) {
      float max = Public.TempValueCToF(AlarmRangeMaxTemp, SensorTempUnitVAL);
      float min = Public.TempValueCToF(AlarmRangeMinTemp, SensorTempUnitVAL);
      for (int i = 0; i < upNumber; i++) {
        if (UP[i] > max || UP[i] < min) {
          Utils.Message.ShowInfo(T._("报警值超出范围") + string.Format(" ({0} ~ {1})", min, max));
          return false;
        }
      }
      for (int i = 0; i < downNumber; i++) {
        if (Down[i] > max || Down[i] < min) {
          Utils.Message.ShowInfo(T._("报警值超出范围") + string.Format(" ({0} ~ {1})", min, max));
          return false;
        }
      }
      if (upNumber > 0 && downNumber > 0 && UP[0] <= Down[0]) {
        Utils.Message.ShowInfo(T._("报警上限必须大于报警下限"));
        return false;
      }
      return true;
    }

    public override bool AlarmLegitimacyHumi(float UP, float Down) {
      if (UP > AlarmRangeMaxHumi || UP < AlarmRangeMinHumi || Down > AlarmRangeMaxHumi || Down < AlarmRangeMinHumi) {
        Utils.Message.ShowInfo(T._("报警值超出范围") + string.Format(" ({0} ~ {1})", AlarmRangeMinHumi, AlarmRangeMaxHumi));
        return false;
      }
      if (UP <= Down) {
        Utils.Message.ShowInfo(T._("报警上限必须大于报警下限"));
        return false;
      }
      return true;
    }
    #endregion

    #region 记录统计
    /// <summary>
    /// 根据下载的记录计算最大、最小、平均值及首末记录时间
    /// </summary>
    public override bool CalculateParameters() {
      List<DataRow> rows = RecordDT.Rows.Cast<DataRow>().ToList();
      if (rows.Count == 0) {
        return false;
      }
      InitializeAlarmStatistics();
      FirstRecordTimeValue = (DateTime)rows[0]["Time"];
      LastRecordTimeValue = (DateTime)rows[rows.Count - 1]["Time"];
      List<DataRow> temps = rows.Where(r => r["Value1"] != DBNull.Value && (float)r["Value1"] != Default.ErrorValueSoftware).ToList();
      if (temps.Count > 0) {
        DataRow max = temps.OrderByDescending(r => (float)r["Value1"]).First();
        DataRow min = temps.OrderBy(r => (float)r["Value1"]).First();
        MaxTemValue = (float)max["Value1"];
        MaxRecordTime = (DateTime)max["Time"];
        MinTemValue = (float)min["Value1"];
        MinRecordTime = (DateTime)min["Time"];
        AverageTemValue = (float)Math.Round(temps.Average(r => (float)r["Value1"]), 1);
        MKTValue = mkt(temps.Select(r => (float)r["Value1"]));
        MKTAvailable = true;
      }
      ElapsedTimeDesc = Public.TimeToString(LastRecordTimeValue - FirstRecordTimeValue);
      List<float> humis = rows.Where(r => r["Value2"] != DBNull.Value && (float)r["Value2"] != Default.ErrorValueSoftware).Select(r => (float)r["Value2"]).ToList();
      if (humis.Count > 0) {
        MaxHumiValue = humis.Max();
        MinHumiValue = humis.Min();
        AverageHumiValue = (float)Math.Round(humis.Average(), 1);
      }
      //报警延时（下载的值以 10 秒为单位）；超限时长、理想区域（H1 与 L1 之间）时长 = 记录数 × 记录间隔
      List<float> values1 = temps.Select(r => (float)r["Value1"]).ToList();
      AlarmDelayUpperTempDesc = AlarmDelayUpperTempValue.Select(v => timeDesc(v * 10)).ToArray();
      AlarmDelayLowerTempDesc = AlarmDelayLowerTempValue.Select(v => timeDesc(v * 10)).ToArray();
      AlarmDelayUpperHumiDesc = AlarmDelayUpperHumiValue.Select(v => timeDesc(v * 10)).ToArray();
      AlarmDelayLowerHumiDesc = AlarmDelayLowerHumiValue.Select(v => timeDesc(v * 10)).ToArray();
      TotalTimeUpTempValue = UpperLimitTempValue.Select(l => values1.Count(v => v > l) * IntervalValue).ToArray();
      TotalTimeDownTempValue = LowerLimitTempValue.Select(l => values1.Count(v => v < l) * IntervalValue).ToArray();
      TotalTimeUpHumiValue = UpperLimitHumiValue.Select(l => humis.Count(v => v > l) * IntervalValue).ToArray();
      TotalTimeDownHumiValue = LowerLimitHumiValue.Select(l => humis.Count(v => v < l) * IntervalValue).ToArray();
      ReasonableTimeTempValue = values1.Count(v => v <= UpperLimitTempValue[0] && v >= LowerLimitTempValue[0]) * IntervalValue;
      ReasonableTimeHumiValue = humis.Count(v => v <= UpperLimitHumiValue[0] && v >= LowerLimitHumiValue[0]) * IntervalValue;
      TotalTimeUpTempDesc = TotalTimeUpTempValue.Select(timeDesc).ToArray();
      TotalTimeDownTempDesc = TotalTimeDownTempValue.Select(timeDesc).ToArray();
      TotalTimeUpHumiDesc = TotalTimeUpHumiValue.Select(timeDesc).ToArray();
      TotalTimeDownHumiDesc = TotalTimeDownHumiValue.Select(timeDesc).ToArray();
      ReasonableTimeTempDSC = timeDesc(ReasonableTimeTempValue);
      ReasonableTimeHumiDSC = timeDesc(ReasonableTimeHumiValue);
      AlarmStatusUpTempDesc = alarmStatistics(values1, UpperLimitTempValue, 3, true, AlarmTypeUpperTempValue, AlarmDelayUpperTempValue, AlarmEventUpTemp, AlarmStatusUpTempValue);
      AlarmStatusDownTempDesc = alarmStatistics(values1, LowerLimitTempValue, 2, false, AlarmTypeLowerTempValue, AlarmDelayLowerTempValue, AlarmEventDownTemp, AlarmStatusDownTempValue);
      AlarmStatusUpHumiDesc = alarmStatistics(humis, UpperLimitHumiValue, 1, true, AlarmTypeUpperHumiValue, AlarmDelayUpperHumiValue, AlarmEventUpHumi, AlarmStatusUpHumiValue);
      AlarmStatusDownHumiDesc = alarmStatistics(humis, LowerLimitHumiValue, 1, false, AlarmTypeLowerHumiValue, AlarmDelayLowerHumiValue, AlarmEventDwonHumi, AlarmStatusDownHumiValue);
      DeviceAlarmStatusValue = new[] { AlarmStatusUpTempValue, AlarmStatusDownTempValue, AlarmStatusUpHumiValue, AlarmStatusDownHumiValue }.Any(a => a.Any(v => v > 0)) ? 1 : 0;
      //首次报警：同上，温度看 H1-H3、L1-L2，湿度看一组上下限（未用的限值 ±300 不会超出）
      FirstTiggeredTempValue = firstAlarm(temps, "Value1", UpperLimitTempValue.Take(3), LowerLimitTempValue.Take(2));
      FirstTiggeredHumiValue = firstAlarm(rows, "Value2", UpperLimitHumiValue.Take(1), LowerLimitHumiValue.Take(1));
      //记录仪上按下的标记：曲线下方的标记列表与报表的标记时间
      MarkRecordList = rows.Where(r => (bool)r["Mark"]).Select(r => new Record { Time = (DateTime)r["Time"], Temp = r["Value1"] is DBNull ? 0f : (float)r["Value1"], Hum = r["Value2"] is DBNull ? 0f : (float)r["Value2"], Mark = 1 }).ToList();
      MarkRecord = this.GetMarkStringFromMarkRecordList();
      MarkCountAvailable = MarkRecord.Count;
      return true;
    }

    /// <summary>
    /// 报警次数与状态：连续超限的记录算一次报警；单次报警看最长一次、累计报警看总时长，达到报警延时（10 秒为单位）即报警
    /// </summary>
    string[] alarmStatistics(List<float> values, float[] limits, int levels, bool upper, int[] types, int[] delays, int[] events, int[] status) {
      for (int i = 0; i < levels; i++) {
        int run = 0, longest = 0, total = 0;
        foreach (float v in values) {
          bool over = upper ? v > limits[i] : v < limits[i];
          events[i] += over && run == 0 ? 1 : 0;
          run = over ? run + 1 : 0;
          longest = Math.Max(longest, run);
          total += over ? 1 : 0;
        }
        status[i] = total > 0 && (types[i] == 1 ? total : longest) * IntervalValue >= delays[i] * 10 ? 1 : 0;
      }
      return status.Select(alarmDesc).ToArray();
    }

    static string timeDesc(int seconds) {
      return Public.TimeToString(seconds, false);
    }
    #endregion
  }
}
