/*
 * Fills the device-parameter form from a USBParameters object, builds the translated captions and
 * fonts, and hands the parameters on to be written, running a silent firmware upgrade first when
 * one applies. LoadParameters stores the object in Parameters, fills every option list, and then
 * sets the current values unless the device reports the production-test state. LoadLang, called
 * from Base_Load, reads Parameters.TimeZoneDesc, so LoadParameters has to run first.
 * SaveParameters may instead call SeilentFirmwareUpdate, which reads a firmware file, checks its
 * CRC and returns the bytes to send through EUpdateFirmware.
 */
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Utils;
using Force.Crc32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Message = LanroVel.Utils.Message;
namespace LanroVel.Forms.Setting.USB
{
    public partial class BaseOld : Form
    {
        /// <summary>
        /// Runs in two phases: it fills the lists with the choices the device allows, then copies
        /// in the device's current values. Items are appended without clearing first, except for
        /// cbxCycle, so each call adds its entries again.
        /// </summary>
        public void LoadParameters(USBParameters p)
        {
            // Kept for LoadLang and SaveParameters, which both read this field rather than the
            // controls.
            Parameters = p;
            loadMode = 0;
            txtDeviceName.Text = p.DeviceName;
            for (int i = 0; i < p.SensorTypeTempCollection.Count; i++)
            {
                lcbxProbeMode.AddItem(p.SensorTypeTempCollection[i]);
            }
            // Shows the probe mode before the state check, so the sensor type appears even when
            // the value phase below is skipped.
            lcbxProbeMode.Text = p.SensorTypeTempDesc;
            lcbxProbeMode.Enabled = p.SensorSetAvailable;
            // The list order sets what each index means: here index 0 is the "allow" text, while
            // the lists below put "forbid" first.
            lcbxAllowCycle.AddItem(T._("允许"));
            lcbxAllowCycle.AddItem(T._("禁止"));
            lcbxLanguage.Enabled = p.PdfLanguageAvailable;
            for (int j = 0; j < p.PdfLanguageCollection.Count; j++)
            {
                lcbxLanguage.AddItem(p.PdfLanguageCollection[j]);
            }
            lcbxRepeatedly.AddItem(T._("禁止"));
            lcbxRepeatedly.AddItem(T._("允许"));
            lcbxIllumination.AddItem(T._("禁止"));
            lcbxIllumination.AddItem(T._("允许"));
            lcbxLEDFlashing.AddItem(T._("禁止"));
            lcbxLEDFlashing.AddItem(T._("允许"));
            for (int k = 0; k < p.TimeZoneCollection.Count; k++)
            {
                lcbxTimeZone.AddItem(p.TimeZoneCollection[k]);
            }
            // GSP8A228W devices get only the "forbid" option, already selected; other models get
            // both options and take their value from TemporaryPdfDesc later.
            if (p.IsGSP8A228W())
            {
                lcbxTemporaryPdf.AddItem(T._("禁止"));
                lcbxTemporaryPdf.SelectedIndex = 0;
            }
            else
            {
                lcbxTemporaryPdf.AddItem(T._("允许"));
                lcbxTemporaryPdf.AddItem(T._("禁止"));
            }
            for (int l = 0; l < p.StartModelCollection.Count; l++)
            {
                lcbxStartMode.AddItem(p.StartModelCollection[l]);
            }
            // The software stop box is always disabled; its checked state is replaced by the
            // device value further down, but it stays read-only.
            chkStopBySoftware.Enabled = false;
            chkStopBySoftware.Checked = true;
            for (int m = 0; m < p.PauseAllowCollection.Count; m++)
            {
                lcbxPauseAllow.AddItem(p.PauseAllowCollection[m]);
            }
            // Selects the first entry as a default until the device value is applied below.
            lcbxPauseAllow.SelectedIndex = 0;
            lcbxTempUnit.AddItem("°C");
            lcbxTempUnit.AddItem("°F");
            lcbxTempUnit.SelectedIndex = 0;
            // Only this list is cleared before filling, so it never holds duplicate day counts
            // across calls.
            cbxCycle.Items.Clear();
            foreach (int days in p.LoggingCycleCollection)
            {
                cbxCycle.Items.Add(days.ToString());
            }
            // cbxCycle is a standard ComboBox, so index 0 throws ArgumentOutOfRangeException if
            // LoggingCycleCollection is empty; the alarm-type boxes below have the same
            // requirement.
            cbxCycle.SelectedIndex = 0;
            // After the negations cancel, the cycle option is disabled when the device is a GSP8A
            // product on firmware 12, or a GSP8A228W.
            if (!((!p.IsGSP8AProduct() || p.FirmwareVersionValue != 12U) && !p.IsGSP8A228W()))
            {
                rbtnCycle.Enabled = false;
            }
            // Runs after cbxCycle holds its day list and rbtnCycle has its enabled state.
            calcIntervalToDays();
            // All seven alarm-type boxes get the same AlarmTypeDescCollection and start on its
            // first entry; the stored type for each active limit is set later.
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxTempAlarmH1.Items.Add(item);
            }
            cbxTempAlarmH1.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxTempAlarmH2.Items.Add(item);
            }
            cbxTempAlarmH2.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxTempAlarmH3.Items.Add(item);
            }
            cbxTempAlarmH3.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxTempAlarmL1.Items.Add(item);
            }
            cbxTempAlarmL1.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxTempAlarmL2.Items.Add(item);
            }
            cbxTempAlarmL2.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxHumiAlarmH1.Items.Add(item);
            }
            cbxHumiAlarmH1.SelectedIndex = 0;
            foreach (string item in p.AlarmTypeDescCollection)
            {
                cbxHumiAlarmL1.Items.Add(item);
            }
            cbxHumiAlarmL1.SelectedIndex = 0;
            // In the production-test state the user only gets a message; none of the values below
            // are loaded and loadFinish is not set.
            if (p.DeviceStateDesc == T._("生产测试"))
            {
                Message.ShowInfo(p.DeviceStateDesc + " " + T._("无法设置参数"));
            }
            else
            {
                // The serial number can be edited only when the device reports no calibration
                // certificate or no configuration.
                if (p.DeviceStateDesc == T._("无校准证书或未配置"))
                {
                    lboxSerialId.Enabled = true;
                }
                else
                {
                    lboxSerialId.Enabled = false;
                }

                // Start mode 2 keeps the device's scheduled start, in UTC, as the reference; any
                // other mode uses the current time converted to UTC.
                if (p.StartModelValue == 2)
                    initialTimingStart = p.TimingStart.ToUniversalTime();
                else
                    initialTimingStart = DateTime.Now.ToUniversalTime();

                dtpTimingStart.Value = p.TimingStart;
                lboxSerialId.Value = p.SerialNum.ToString();
                lboxSerialId.SetMaxLen(12);
                intervalHMS1.Value = p.IntervalValue;
                // The stored delay is scaled by 10 before being passed as seconds, e.g. a
                // DelayTimeValue of 6 becomes 60 seconds.
                dtpStartDelay.Value = Public.GetDateTimeBySeconds(p.DelayTimeValue * 10);
                lableProcessBar1.Value = p.BatteryValue;
                txtTravelDesc.Text = p.TravelDesc;
                lboxTravelId.Value = p.TravelNum.ToString();
                lboxTravelId.SetMaxLen(7);
                lcbxProbeMode.Text = p.SensorTypeTempDesc;
                lcbxTimeZone.Text = p.TimeZoneDesc;
                lcbxTemporaryPdf.Text = p.TemporaryPdfDesc;
                lcbxRepeatedly.Text = p.RepeatedlyStartDesc;
                lcbxRepeatedly.Enabled = p.RepeatedlyStartAvaiable;
                lcbxIllumination.Text = p.IlluminationDesc;
                lcbxIllumination.Enabled = p.IlluminationAviable;
                lcbxStartMode.Text = p.StartModelDesc;
                lcbxPauseAllow.Text = p.PauseAllowDesc;
                lcbxPauseAllow.Enabled = p.PauseAllowAvailable;
                // The unit comes from the shared Public.Sensor1Unit, not from p, so it shows
                // whatever unit that value holds.
                lcbxTempUnit.Text = Public.Sensor1Unit;
                ludRegulateSensor1.Value = (decimal)p.RegulateTValue;
                ludRegulateSensor2.Value = (decimal)p.RegulateHValue;
                lcbxAllowCycle.Text = p.AllowCycleDesc;
                lcbxAllowCycle.Enabled = p.AllowCycleAvailable;
                chkPassword.Checked = Convert.ToBoolean(p.PasswordAllowValue);
                chkPassword.Enabled = p.PasswordAllowAvailable;
                lblPassword.Enabled = p.PasswordAllowAvailable;
                txtPassword.Enabled = p.PasswordAllowAvailable;
                // When passwords are supported, the text box is editable only while the device
                // flag is 1; the stored password is still shown, masked with '*'.
                if (p.PasswordAllowAvailable)
                {
                    if (p.PasswordAllowValue == 1)
                        txtPassword.Enabled = true;
                    else
                        txtPassword.Enabled = false;
                    txtPassword.PasswordChar = '*';
                    txtPassword.Text = p.Password;
                }
                chkCSV.Checked = Convert.ToBoolean(p.CsvAllowValue);
                chkCSV.Enabled = p.CsvAllowAvilable;
                lbCSV.Enabled = p.CsvAllowAvilable;
                lcbxLanguage.Text = p.PdfLanguageDesc;
                chkStopByButton.Checked = Convert.ToBoolean(p.StopModeSetByButtonValue);
                // Overrides the forced check from earlier with the device value; the box keeps its
                // disabled state.
                chkStopBySoftware.Checked = Convert.ToBoolean(p.StopModeSetBySoftwareValue);
                chkUsbStop.Checked = Convert.ToBoolean(p.UsbStopValue);
                chkUsbStop.Enabled = Convert.ToBoolean(p.UsbStopAvailable);
                // Humidity calibration is editable only when both humidity calibration and the
                // second sensor's alarms are available.
                ludRegulateSensor2.Enabled = p.RegulateHAvailable & p.Sensor2AlarmAviable;
                // Replaces the name set at the start: it is trimmed when the name can be set, and
                // cleared when it cannot.
                if (p.DeviceNameSetAvailable)
                {
                    pnlDeviceName.Enabled = true;
                    txtDeviceName.Text = p.DeviceName.Trim();
                }
                else
                {
                    pnlDeviceName.Enabled = false;
                    txtDeviceName.Text = string.Empty;
                }
                lcbxLEDFlashing.Enabled = p.LEDFlashingAvailable;
                if (p.LEDFlashingAvailable)
                {
                    // The device value is used directly as the list index, so 0 selects "forbid"
                    // and 1 selects "allow", matching the order they were added.
                    lcbxLEDFlashing.SelectedIndex = p.LEDFlashingValue;
                }
                else
                {
                    lcbxLEDFlashing.SelectedIndex = 0;
                }
                // Only raises the hour limit of the seven delay boxes; when the flag is false they
                // keep their existing maximum.
                if (p.IsAlarmDelay24H)
                {
                    adbTempAlarmDelayH3.setMax_Hours = 24;
                    adbTempAlarmDelayH2.setMax_Hours = 24;
                    adbTempAlarmDelayH1.setMax_Hours = 24;
                    adbTempAlarmDelayL1.setMax_Hours = 24;
                    adbTempAlarmDelayL2.setMax_Hours = 24;
                    adbHumiAlarmDelayH1.setMax_Hours = 24;
                    adbHumiAlarmDelayL1.setMax_Hours = 24;
                }
                // The single and multiple radios are hidden and then shown only for the modes
                // listed in AlarmModeTempCollection. rdbNoAlarm is never hidden here, so it keeps
                // its earlier visibility if mode 0 is absent.
                rdbSinglAlarm.Visible = false;
                rdbMultipleAlarm.Visible = false;
                for (int n = 0; n < p.AlarmModeTempCollection.Count; n++)
                {
                    switch (p.AlarmModeTempCollection[n])
                    {
                        case 0:
                            rdbNoAlarm.Visible = true;
                            break;
                        case 1:
                            rdbSinglAlarm.Visible = true;
                            break;
                        case 2:
                            rdbMultipleAlarm.Visible = true;
                            break;
                    }
                }
                // Only the H1 humidity controls are switched on or off here. L1 changes only in
                // the GSP8A built-in and gel-bottle case, where both limits and humidity
                // calibration are disabled.
                if (p.Sensor2AlarmAviable)
                {
                    if (p.IsGSP8AProduct() && ((p.SensorTypeTempDesc == T._("内置")) || (p.SensorTypeTempDesc == T._("外置凝胶瓶"))))
                    {
                        DisableHumiAlarmL1();
                        DisableHumiAlarmH1();
                        ludRegulateSensor2.Enabled = false;
                    }
                    else
                    {
                        chkHumiAlarmH1.Enabled = true;
                        txtHumiAlarmValueH1.Enabled = true;
                        cbxHumiAlarmH1.Enabled = true;
                        adbHumiAlarmDelayH1.Enabled = true;
                    }
                }
                else
                {
                    chkHumiAlarmH1.Enabled = false;
                    txtHumiAlarmValueH1.Enabled = false;
                    cbxHumiAlarmH1.Enabled = false;
                    adbHumiAlarmDelayH1.Enabled = false;
                }
                // Mode 0 checks "no alarm". Modes 1 and 2 check "multiple" first, then switch to
                // "single" only for mode 1 on work mode 1; mode 1 under any other work mode shows
                // as multiple. Any other value checks no radio and loads no limits.
                if (p.AlarmModeTempValue == 0)
                {
                    rdbNoAlarm.Checked = true;
                }
                else if ((p.AlarmModeTempValue == 2) || (p.AlarmModeTempValue == 1))
                {
                    rdbMultipleAlarm.Checked = true;
                    if ((p.DeviceWorkMode == 1) && (p.AlarmModeTempValue == 1))
                    {
                        rdbSinglAlarm.Checked = true;
                    }
                    chkTempAlarmH1.Checked = true;
                    // Walks the upper limits. A value different from the unused marker for sensor
                    // 1 turns on its row and fills in the threshold, type and delay; the marker
                    // value unchecks the row. Indexes beyond 2 have no row and are ignored.
                    for (int i = 0; i < p.UpperLimitTempValue.Length; i++)
                    {
                        if (p.UpperLimitTempValue[i] != Public.UnsedUpperSensor1(p))
                        {
                            switch (i)
                            {
                                case 0:
                                    chkTempAlarmH1.Checked = true;
                                    txtTempAlarmValueH1.Text = p.UpperLimitTempValue[i].ToString(Default.OneDecimalPoint);
                                    cbxTempAlarmH1.Text = p.AlarmTypeUpperTempDesc[i];
                                    // The stored delay is scaled by 10 for the delay box, e.g. a
                                    // stored 3 becomes 30.
                                    adbTempAlarmDelayH1.Value = p.AlarmDelayUpperTempValue[i] * 10;
                                    break;
                                case 1:
                                    chkTempAlarmH2.Checked = true;
                                    txtTempAlarmValueH2.Text = p.UpperLimitTempValue[i].ToString(Default.OneDecimalPoint);
                                    cbxTempAlarmH2.Text = p.AlarmTypeUpperTempDesc[i];
                                    adbTempAlarmDelayH2.Value = p.AlarmDelayUpperTempValue[i] * 10;
                                    break;
                                case 2:
                                    chkTempAlarmH3.Checked = true;
                                    txtTempAlarmValueH3.Text = p.UpperLimitTempValue[i].ToString(Default.OneDecimalPoint);
                                    cbxTempAlarmH3.Text = p.AlarmTypeUpperTempDesc[i];
                                    adbTempAlarmDelayH3.Value = p.AlarmDelayUpperTempValue[i] * 10;
                                    break;
                            }
                            // Skips the unchecking switch below, which only applies to limits
                            // holding the unused marker.
                            continue;
                        }
                        switch (i)
                        {
                            case 0:
                                chkTempAlarmH1.Checked = false;
                                break;
                            case 1:
                                chkTempAlarmH2.Checked = false;
                                break;
                            case 2:
                                chkTempAlarmH3.Checked = false;
                                break;
                        }
                    }
                    // Same handling for the lower limits, which have only two rows, L1 and L2.
                    for (int i = 0; i < p.LowerLimitTempValue.Length; i++)
                    {
                        if (p.LowerLimitTempValue[i] != Public.UnsedLowerSensor1(p))
                        {
                            switch (i)
                            {
                                case 0:
                                    chkTempAlarmL1.Checked = true;
                                    txtTempAlarmValueL1.Text = p.LowerLimitTempValue[i].ToString(Default.OneDecimalPoint);
                                    cbxTempAlarmL1.Text = p.AlarmTypeLowerTempDesc[i];
                                    adbTempAlarmDelayL1.Value = p.AlarmDelayLowerTempValue[i] * 10;
                                    break;
                                case 1:
                                    chkTempAlarmL2.Checked = true;
                                    txtTempAlarmValueL2.Text = p.LowerLimitTempValue[i].ToString(Default.OneDecimalPoint);
                                    cbxTempAlarmL2.Text = p.AlarmTypeLowerTempDesc[i];
                                    adbTempAlarmDelayL2.Value = p.AlarmDelayLowerTempValue[i] * 10;
                                    break;
                            }
                            continue;
                        }
                        switch (i)
                        {
                            case 0:
                                chkTempAlarmL1.Checked = false;
                                break;
                            case 1:
                                chkTempAlarmL2.Checked = false;
                                break;
                        }
                    }
                    // The humidity limit counts as set only if it matches neither of the sensor-2
                    // unused markers and sensor-2 alarms are available; otherwise H1 is unchecked.
                    if ((p.UpperLimitHumiValue[0] != Public.UnsedUpperSensor2(p)) && ((p.UpperLimitHumiValue[0] != Public.UnsedLowerSensor2(p)) && p.Sensor2AlarmAviable))
                    {
                        // GSP8A devices with the built-in sensor disable H1 even when a limit is
                        // stored.
                        if (p.IsGSP8AProduct() && (p.SensorTypeTempDesc == T._("内置")))
                        {
                            DisableHumiAlarmH1();
                        }
                        else
                        {
                            chkHumiAlarmH1.Checked = true;
                            txtHumiAlarmValueH1.Text = p.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint);
                            cbxHumiAlarmH1.Text = p.AlarmTypeUpperHumiDesc[0];
                            adbHumiAlarmDelayH1.Value = p.AlarmDelayUpperHumiValue[0] * 10;
                        }
                    }
                    else
                    {
                        chkHumiAlarmH1.Checked = false;
                    }
                    // Same checks for the lower humidity limit, applied to the L1 row.
                    if ((p.LowerLimitHumiValue[0] != Public.UnsedUpperSensor2(p)) && ((p.LowerLimitHumiValue[0] != Public.UnsedLowerSensor2(p)) && p.Sensor2AlarmAviable))
                    {
                        if (p.IsGSP8AProduct() && (p.SensorTypeTempDesc == T._("内置")))
                        {
                            DisableHumiAlarmL1();
                        }
                        else
                        {
                            chkHumiAlarmL1.Checked = true;
                            txtHumiAlarmValueL1.Text = p.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint);
                            cbxHumiAlarmL1.Text = p.AlarmTypeLowerHumiDesc[0];
                            adbHumiAlarmDelayL1.Value = p.AlarmDelayLowerHumiValue[0] * 10;
                        }
                    }
                    else
                    {
                        chkHumiAlarmL1.Checked = false;
                    }
                }
                // Set only on this path, after all alarm values are loaded; the remaining lists
                // below are still filled after it.
                loadFinish = true;
                lcbxKeyTone.Enabled = p.KeyToneAllowAvailable;
                foreach (string item in p.EnableDisableCollection)
                {
                    lcbxKeyTone.AddItem(item);
                }
                // The current value is shown only when the feature is available; otherwise the
                // list stays filled but disabled with no value set.
                if (p.KeyToneAllowAvailable)
                    lcbxKeyTone.Text = p.KeyToneAllowDesc;
                lcbxMarkFuncSw.AddItem(T._("禁止"));
                lcbxMarkFuncSw.AddItem(T._("允许"));
                lcbxMarkFuncSw.Text = p.MarkFuncDesc;
                lcbxMarkFuncSw.Enabled = p.MarkFuncAvailable;
                lcbxMarkFuncSw.Visible = p.MarkFuncAvailable;
                lcbxAlarmTone.Enabled = p.AlarmToneAllowAvailable;
                foreach (string item in p.AlarmToneAllowCollection)
                {
                    lcbxAlarmTone.AddItem(item);
                }
                if (p.AlarmToneAllowAvailable)
                    lcbxAlarmTone.Text = p.AlarmToneAllowDesc;
                // Depends on the alarm-tone text being set just above, since index 0 of that list
                // keeps the interval list disabled.
                lcbxAlarmToneInterval.Enabled = p.AlarmToneInervalAvailable && (lcbxAlarmTone.SelectedIndex != 0);
                foreach (string item in p.AlarmToneInervalCollection)
                {
                    lcbxAlarmToneInterval.AddItem(item);
                }
                if (p.AlarmToneInervalAvailable)
                    lcbxAlarmToneInterval.Text = p.AlarmToneInervalDesc;
                // A fixed list, not taken from p: the "forbid" text followed by 1M to 5M.
                List<string> list = new List<string>
				{
					T._("禁止"),
					"1M",
					"2M",
					"3M",
					"4M",
					"5M"
				};
                lcbxShortended.Enabled = p.IntervalShortenedAvailable;
                foreach (string item in list)
                {
                    lcbxShortended.AddItem(item);
                }
                if (p.IntervalShortenedAvailable)
                    lcbxShortended.Text = p.IntervalShortenedDesc;
                lcbxDisplayTime.Enabled = p.DispalyTimeAvailable;
                foreach (string item in p.DisplayTimeCollection)
                {
                    lcbxDisplayTime.AddItem(item);
                }
                if (p.DispalyTimeAvailable)
                    lcbxDisplayTime.Text = p.DisplayTimeDesc;
                lcbxLight.Enabled = p.LightAvailable;
                foreach (string item in p.EnableDisableCollection)
                {
                    lcbxLight.AddItem(item);
                }
                if (p.LightAvailable)
                    lcbxLight.Text = p.LightDesc;
                // For GSP8A products this overrides every earlier humidity enable setting: H1 and
                // L1 are enabled only for the external sensor type with a nonzero alarm mode.
                if (p.IsGSP8AProduct())
                {
                    chkHumiAlarmH1.Enabled = chkHumiAlarmL1.Enabled = (p.SensorTypeTempDesc == T._("外置")) && (p.AlarmModeTempValue != 0);
                }

				// When the device still has free capacity and cycle mode is allowed, cycle mode is
				// selected and its day count is worked out from the interval by GetDaysByInterval.
				if (p.DeviceCapacityActual < p.DevicerCapacityMax && rbtnCycle.Enabled)
                {
                    rbtnCycle.Checked = true;
                    cbxCycle.Text = Convert.ToString(GetDaysByInterval(p));
                }
            }
        }
        /// <summary>
        /// Sets the translated captions and fonts; any exception is swallowed, so a failure partway
        /// through leaves the later controls with their designer text.
        /// </summary>
        private void LoadLang()
        {
            try
            {
                dtpTimingStart.Format = DateTimePickerFormat.Custom;
                dtpTimingStart.CustomFormat = Default.DateTimeFormat;
                lbDeviceName.Text = T._("设备名称");
                label3.Text = T._("设备信息");
                lboxSerialId.Caption = T._("序列号");
                rbtnInterval.Text = T._("记录间隔");
                rbtnCycle.Text = T._("记录周期");
                lblStartDelay.Text = T._("启动延时") + " (HH:MM)";
                // Reads Parameters, so LoadParameters must have run before; a null Parameters
                // would throw here and skip every caption after it.
                refreshStartTimeText(Parameters.TimeZoneDesc);
                lblStartTime.Text = T._("定时启动时间");
                lblPassword.Text = T._("设置密码");
                lbCSV.Text = "CSV";
                lboxTravelId.Caption = T._("行程编码");
                lblTravelDesc.Text = T._("行程描述");
                lcbxStartMode.Caption = T._("启动模式");
                lcbxPauseAllow.Caption = T._("允许暂停");
                label5.Text = T._("停止模式");
                chkStopByButton.Text = T._("按键");
                chkUsbStop.Text = T._("USB");
                chkStopBySoftware.Text = T._("软件");
                lcbxProbeMode.Caption = T._("传感器类型");
                lcbxTempUnit.Caption = T._("温度单位");
                lcbxLanguage.Caption = T._("PDF 语言");
                // Uses BaseUtcOffset, which ignores daylight saving. The sign is added by hand
                // because the hh\:mm format has no sign, e.g. an offset of -5 hours gives
                // "UTC-05:00".
                lcbxTimeZone.Caption = T._("时区") + " (" + T._("电脑时区:") + "UTC" + (TimeZoneInfo.Local.BaseUtcOffset < TimeSpan.Zero ? "-" : "+") + TimeZoneInfo.Local.BaseUtcOffset.ToString(@"hh\:mm") + ")";
                ludRegulateSensor1.Caption = T._("校正") + " (" + Public.Sensor1Name + ")";
                lableProcessBar1.Caption = T._("设备电量");
                lcbxAllowCycle.Caption = T._("循环存储");
                lcbxRepeatedly.Caption = T._("多重启动");
                lcbxIllumination.Caption = T._("光传感器");
                lcbxTemporaryPdf.Caption = T._("临时 PDF");
                ludRegulateSensor2.Caption = T._("校正") + " (" + Public.Sensor2Name + ")";
                rdbNoAlarm.Text = T._("无报警");
                rdbSinglAlarm.Text = T._("单报警");
                rdbMultipleAlarm.Text = T._("多重报警");
                label9.Text = T._("报警");
                lbAlarmValue.Text = T._("报警阈值");
                label7.Text = T._("报警类型");
                label6.Text = T._("报警延时");
                chkTempAlarmH3.Text = T._("高于3:") + "(" + Public.Sensor1Name + ")";
                chkTempAlarmH2.Text = T._("高于2:") + "(" + Public.Sensor1Name + ")";
                chkTempAlarmH1.Text = T._("高于1:") + "(" + Public.Sensor1Name + ")";
                chkTempAlarmL1.Text = T._("低于1:") + "(" + Public.Sensor1Name + ")";
                chkTempAlarmL2.Text = T._("低于2:") + "(" + Public.Sensor1Name + ")";
                chkHumiAlarmH1.Text = T._("高于1:") + "(" + Public.Sensor2Name + ")";
                chkHumiAlarmL1.Text = T._("低于1:") + "(" + Public.Sensor2Name + ")";
                btnSave.Text = T._("保存参数");
                btnExport.Text = T._("导出模板");
                button1.Text = T._("插入模板");
                lcbxKeyTone.Caption = T._("按键提示音");
                lcbxMarkFuncSw.Caption = T._("标记功能");
                lcbxAlarmToneInterval.Caption = T._("声音报警间隔");
                lcbxShortended.Caption = T._("超限后间隔缩短");
                lcbxDisplayTime.Caption = T._("屏幕显示时间");
                lcbxAlarmTone.Caption = T._("声音报警");
                lcbxLight.Caption = T._("背光灯");
                lcbxLEDFlashing.Caption = T._("LED闪烁");
                // Every control listed below gets the same font, Default.EnFont, whatever language
                // the captions are in.
                lbDeviceName.Font = Default.EnFont;
                lcbxKeyTone.Font = Default.EnFont;
                lcbxAlarmToneInterval.Font = Default.EnFont;
                lcbxShortended.Font = Default.EnFont;
                lcbxDisplayTime.Font = Default.EnFont;
                lcbxAlarmTone.Font = Default.EnFont;
                lcbxLight.Font = Default.EnFont;
                label3.Font = Default.EnFont;
                rbtnInterval.Font = Default.EnFont;
                rbtnCycle.Font = Default.EnFont;
                label2.Font = Default.EnFont;
                lbCycel.Font = Default.EnFont;
                lblTravelDesc.Font = Default.EnFont;
                txtTravelDesc.Font = Default.EnFont;
                rdbNoAlarm.Font = Default.EnFont;
                rdbSinglAlarm.Font = Default.EnFont;
                rdbMultipleAlarm.Font = Default.EnFont;
                label9.Font = Default.EnFont;
                lbAlarmValue.Font = Default.EnFont;
                label7.Font = Default.EnFont;
                label6.Font = Default.EnFont;
                chkTempAlarmH3.Font = Default.EnFont;
                txtTempAlarmValueH3.Font = Default.EnFont;
                cbxTempAlarmH3.Font = Default.EnFont;
                chkTempAlarmH2.Font = Default.EnFont;
                txtTempAlarmValueH2.Font = Default.EnFont;
                cbxTempAlarmH2.Font = Default.EnFont;
                chkTempAlarmH1.Font = Default.EnFont;
                txtTempAlarmValueH1.Font = Default.EnFont;
                cbxTempAlarmH1.Font = Default.EnFont;
                chkTempAlarmL1.Font = Default.EnFont;
                txtTempAlarmValueL1.Font = Default.EnFont;
                cbxTempAlarmL1.Font = Default.EnFont;
                chkTempAlarmL2.Font = Default.EnFont;
                txtTempAlarmValueL2.Font = Default.EnFont;
                cbxTempAlarmL2.Font = Default.EnFont;
                chkHumiAlarmH1.Font = Default.EnFont;
                txtHumiAlarmValueH1.Font = Default.EnFont;
                cbxHumiAlarmH1.Font = Default.EnFont;
                chkHumiAlarmL1.Font = Default.EnFont;
                txtHumiAlarmValueL1.Font = Default.EnFont;
                cbxHumiAlarmL1.Font = Default.EnFont;
                btnSave.Font = Default.EnFont;
                btnExport.Font = Default.EnFont;
                button1.Font = Default.EnFont;
                lcbxLEDFlashing.Font = Default.EnFont;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the captions and then sets the splitter position; errors are swallowed, so the
        /// form still opens with whatever was set before the failure.
        /// </summary>
        private void Base_Load(object sender, EventArgs e)
        {
            try
            {
                LoadLang();
                spcPar.SplitterDistance = 350;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A zero interval is replaced with 10 when the box loses focus, so an interval of 0 can
        /// never be left in the box.
        /// </summary>
        private void IntervalHMS1_Leave(object sender, EventArgs e)
        {
            if (intervalHMS1.Value == 0)
                intervalHMS1.Value = 10;
        }
        /// <summary>
        /// Returns false when the parameters were handed to a firmware upgrade instead, and true
        /// once they were passed to EShowSetParameters and logged. The form is disabled on entry
        /// and is not re-enabled here.
        /// </summary>
        public bool SaveParameters()
        {
            this.Enabled = false;
            // HoldOn records whether a silent upgrade may run, and LastSetParameters is cleared so
            // it is set only when an upgrade actually starts.
            CUSB.HoldOn = Parameters.CanSilentUpgrade;
            CUSB.LastSetParameters = null;
            if (CUSB.HoldOn)
            {
                byte[] bs;
                // If the firmware check fails, control falls through to the normal parameter path
                // below, the same as when no upgrade applies.
                if (this.SeilentFirmwareUpdate(out bs))
                {
                    if (bs!=null)
                    {
                        // The parameters are stored on CUSB and the upgrade bytes are passed to
                        // the EUpdateFirmware handler. The normal parameter path and its log line
                        // are skipped.
                        CUSB.SetParModel = 0;
                        CUSB.LastSetParameters = Parameters;
                        string data = Parameters.ModelDesc + " SN=" + Parameters.SerialNum + " " + T._("固件版本号") + "=" + Parameters.FirmwareVersionDesc;
                        logger.Info(Actions.FIRMWAREUPGRADE, data);
                        EUpdateFirmware.Invoke(Parameters, bs);
                        return false;
                    }
                }
            }
            EShowSetParameters(Parameters, 0);
            // Builds one log line with the model, serial number, calibration values, interval,
            // time zone, unit, first high and low limits, the device clock target time and the
            // battery level.
            string logmsg = string.Format(T._("{0} 配置参数，序列号={1}，CT={2}，CH={3}"), Parameters.ModelDesc, Parameters.SerialNum, Parameters.RegulateTValue, Parameters.RegulateHValue);
            logmsg += "，i=" + Parameters.IntervalDesc;
            logmsg += "，z=" + Parameters.TimeZoneDesc;
            logmsg += string.Format("，u={0}", Parameters.SensorTempUnitVAL);
            logmsg += "，h=" + Parameters.UpperLimitTempDSC[0];
            logmsg += "，l=" + Parameters.LowerLimitTempDSC[0];
            logmsg += "，t=" + Parameters.DeviceClockDestTime().ToString(Default.DateTimeFormat);
            logmsg += string.Format("，b={0}", Parameters.BatteryValue);
            logger.Info(Actions.CONFIGURE_DEVICE, logmsg);
            return true;
        }
        //静默升级
        private bool SeilentFirmwareUpdate(out byte[] updateBuff)
        {
            try
            {
                byte[] source = null;
                string path = "";

                updateBuff = null;

				// Only devices where IsTlog100v15to20 holds have an upgrade file; all others
				// return false at once.
				if (Parameters.IsTlog100v15to20) {
					path = Path.Combine(Application.StartupPath, "Firmware", "Tlog100_V2.0.bin");
				}
				else
				{
					return false;
				}
				// A missing file leaves source null, which returns false just below.
				if (File.Exists(path))
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        if (fs!=null)
                        {
                            // The whole file is read into memory in one buffer.
                            int streamLen = (int)fs.Length;
                            source = new byte[streamLen];
                            fs.Read(source, 0, streamLen);
                            fs.Flush();
                        }
                    }
                }
                if (source == null)
                {
                    return false;
                }
                // Bytes 0 to 11 are the header; the payload that is checked, and decoded if
                // needed, starts at byte 12.
                int validIndex = 12;
                // Byte 7 says whether the payload is encoded: 0 means plain, 1 means encoded, and
                // any other value rejects the file. A file shorter than 12 bytes throws and ends
                // in the catch.
                byte encryptFlag = source[7];
                if (encryptFlag != 0 && encryptFlag != 1)
                {
                    return false;
                }
                bool encrypted = source[7] == 1;

                // The decode works on a copy, so source keeps the file exactly as read, which the
                // device needs when FirmwareEncryptMode is 1.
                byte[] data = new byte[source.Length];
                System.Array.Copy(source, data, source.Length);

                if (encrypted)
                {
                    byte key = 128;
                    // Each payload byte is passed through DecryptionEncryption1 with the fixed
                    // key; header bytes are copied unchanged.
                    for (int i = validIndex; i < source.Length; i++)
                    {
                        data[i] = Utils.EncryptUtil.DecryptionEncryption1(source[i], key);
                    }
                }
                // The CRC32 covers only the payload after decoding. For a plain file this is the
                // same as the file bytes.
                uint crc = Crc32Algorithm.Compute(data, validIndex, data.Length - validIndex);
                // Bytes 8 to 11 hold the expected CRC, least significant byte first.
                byte[] bytes = new byte[]
				{
					source[8],
					source[9],
					source[10],
					source[11]
				};
                // The reverse makes BitConverter read the bytes as little-endian on any platform,
                // e.g. bytes 78 56 34 12 give 0x12345678.
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(bytes);
                }
                uint fileCrc = BitConverter.ToUInt32(bytes, 0);
                if (crc != fileCrc)
                {
                    return false;
                }
                // Mode 0 sends the decoded bytes, mode 1 sends the file unchanged, and any other
                // mode gives no upgrade. The header stays in front in both cases.
                if (Parameters.FirmwareEncryptMode == 0)
                {
                    updateBuff = data;
                }
                else
                {
                    if (Parameters.FirmwareEncryptMode != 1)
                    {
                        return false;
                    }
                    updateBuff = source;
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception, including a short file or a read error, ends as a failed check
                // with no buffer.
                updateBuff = null;
                return false;
            }
        }
    }
}
