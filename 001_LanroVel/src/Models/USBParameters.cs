/*
 * Answers device-specific questions about a USB logger reading by testing its model number,
 * firmware version and protocol version against fixed values. The silent-upgrade members work in
 * two steps. IsSilentUpgradeWithUpload and CanSilentUpgrade judge the current reading alone.
 * CanSeilentSetParameter and CanSilentUpgradeWithUpload compare it with the earlier reading held
 * in Monitor.CUSB.LastSetParameters, and both require the same model and serial number.
 * FixedParameters and CheckRegulateValue change settings in place, and the CanSet* overrides
 * refuse the settings that FixedParameters forces.
 */
using LanroVel.Consts;
using System;

namespace LanroVel.Models {
  public partial class USBParameters : Parameters {
    public bool IsRC45v18 {
      get {
        return IsRC45FM && FirmwareVersionValue == 18;
      }
    }
    /// <summary>
    /// True for model 53254 below firmware 19, so firmware 18 gives true and 19 gives false.
    /// </summary>
    public bool IsGsp6Prov18 {
      get {
        return ModelValue == 53254 && FirmwareVersionValue < 19;
      }
    }
    /// <summary>
    /// Families are tested in order and the first match decides. The two earlier RC45 families need
    /// an upload unless the protocol is 144, the other three always need one, and any other device
    /// gives false.
    /// </summary>
    public bool IsSilentUpgradeWithUpload {
      get {
        if (IsRC45v12) {
          return ProtocolVersion != 144;
        } else if (IsRC45v14to16) {
          return ProtocolVersion != 144;
        } else if (IsRC45v18) {
          return true;
        } else if (IsGsp6Prov18) {
          return true;
        } else if (IsTlog100v40tov56) {
          return true;
        } else {
          return false;
        }
      }
    }
    public bool IsRC51FM() {
      return ModelValue == 52 || ModelValue == 308;
    }

    /// <summary>
    /// Falls back to firmware-update capability only for the Tlog100v15to20 family when the upload
    /// path does not apply.
    /// </summary>
    public bool CanSilentUpgrade {
      get {
        if (IsSilentUpgradeWithUpload) {
          return true;
        } else {
          return CanUpdateFirmware() && IsTlog100v15to20;
        }
      }
    }
    /// <summary>
    /// The family test reads the earlier stored parameters, while the version test reads this
    /// reading. A device is accepted only when its current firmware or protocol equals the value
    /// expected for that earlier family. For example, an earlier RC45v18 reading with the current
    /// firmware at 21 gives true, and at 18 gives false.
    /// </summary>
    public override bool CanSeilentSetParameter {
      get {
        if (Monitor.CUSB.LastSetParameters == null) {
          return false;
        }

        if (!Monitor.CUSB.LastSetParameters.CanSilentUpgrade) {
          return false;
        }

        bool sameDevice = Monitor.CUSB.LastSetParameters.ModelValue == ModelValue
          && Monitor.CUSB.LastSetParameters.SerialNum == SerialNum;
        if (sameDevice) {
          if (Monitor.CUSB.LastSetParameters.IsTlog100v15to20) {
            return FirmwareVersionValue == 20;
          } else if (Monitor.CUSB.LastSetParameters.IsRC45v12) {
            return ProtocolVersion == 144;
          } else if (Monitor.CUSB.LastSetParameters.IsRC45v14to16) {
            return ProtocolVersion == 144;
          } else if (Monitor.CUSB.LastSetParameters.IsRC45v18) {
            return FirmwareVersionValue == 21;
          } else if (Monitor.CUSB.LastSetParameters.IsGsp6Prov18) {
            return FirmwareVersionValue == 19;
          } else if (Monitor.CUSB.LastSetParameters.IsTlog100v40tov56) {
            return FirmwareVersionValue == 56;
          } else {
            return false;
          }
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Unlike CanSeilentSetParameter, no version is compared here. Both readings must be of the
    /// upload kind and come from the same model and serial.
    /// </summary>
    public bool CanSilentUpgradeWithUpload {
      get {
        if (Monitor.CUSB.LastSetParameters == null) {
          return false;
        }

        if (!Monitor.CUSB.LastSetParameters.IsSilentUpgradeWithUpload || !IsSilentUpgradeWithUpload) {
          return false;
        }

        bool sameDevice = Monitor.CUSB.LastSetParameters.ModelValue == ModelValue
          && Monitor.CUSB.LastSetParameters.SerialNum == SerialNum;
        return sameDevice;
      }
    }
    /// <summary>
    /// Models 17 and 4113 are flagged only at firmware 21.
    /// </summary>
    public bool IsRC17SFW21Bug() {
      switch (ModelValue) {
        case 17:
        case 4113:
          if (FirmwareVersionValue == 21) {
            return true;
          }
          break;
      }
      return false;
    }

    public bool IsLogEt1FW18Bug() {
      switch (ModelValue) {
        case 1:
        case 2:
        case 257:
        case 258:
        case 513:
          if (FirmwareVersionValue == 18) {
            return true;
          }
          break;
      }
      return false;
    }

    /// <summary>
    /// The two model groups use different firmware sets: models 1, 257 and 513 at firmware 30 to
    /// 33, and models 2 and 258 only at firmware 10.
    /// </summary>
    public bool IsLogEt1ShadowIntervalBug() {
      switch (ModelValue) {
        case 1:
        case 257:
        case 513:
          if (FirmwareVersionValue == 30 || FirmwareVersionValue == 31 || FirmwareVersionValue == 32 || FirmwareVersionValue == 33) {
            return true;
          }
          break;
        case 2:
        case 258:
          if (FirmwareVersionValue == 10) {
            return true;
          }
          break;
      }
      return false;
    }

    /// <summary>
    /// Converts the current UTC time into the zone named by TimeZoneDesc. When IsConvertCOMToUSB is
    /// true, that result is replaced by the PC's local time.
    /// </summary>
    public DateTime DeviceClockDestTime() {
      DateTime dt = Public.CalculateTimeZoneTime(TimeZoneDesc, DateTime.Now.ToUniversalTime());
      if (IsConvertCOMToUSB()) {
        dt = DateTime.Now;
      }
      return dt;
    }

    /// <summary>
    /// Protocol 56 or later is required before the model list is checked, so protocol 55 gives
    /// false for every model.
    /// </summary>
    public bool IsMarkFuncAvailable() {
      if (ProtocolVersion >= 56) {
        switch (ModelValue) {
          case 12293:
          case 45072:
          case 45073:
          case 45074:
          case 45075:
          case 45216:
          case 45472:
          case 45984:
          case 46240:
          case 46496:
          case 46752:
          case 49313:
          case 49569:
          case 50081:
          case 50337:
          case 50593:
          case 50849:
            return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Applies only when front shadow data is not downloaded, a shortened interval is available and
    /// its value is at least 1. Model 53256 then needs firmware below 13, models 45072 and 45074
    /// need 41 or later, three models always pass and all others fail.
    /// </summary>
    public bool IsCalculateIntervalValue() {
      if (!IsDownloaFrontShadowData && IntervalShortenedAvailable) {
        if (IntervalShortenedValue >= 1) {
          switch (ModelValue) {
            case 53256:
              if (FirmwareVersionValue < 13) {
                return true;
              }
              break;
            case 24616:
            case 53254:
            case 53257:
              return true;
            case 45072:
            case 45074:
              if (FirmwareVersionValue >= 41) {
                return true;
              } else {
                return false;
              }
            default:
              return false;
          }
        }
      }
      return false;
    }

    public override bool CanStopLoggerBySoftware() {
      return DeviceStatusRecording && StopModeSetBySoftwareValue == 1;
    }

    /// <summary>
    /// BaseModelDesc is only checked for null. A custom model also needs ProductProperty of at
    /// least 2 and a non-empty CustomModelDesc.
    /// </summary>
    public override bool IsCustomModel() {
      if (CustomModelDesc == null || BaseModelDesc == null) {
        return false;
      } else {
        if (ProductProperty >= 2 && CustomModelDesc.Length > 0) {
          return true;
        } else {
          return false;
        }
      }
    }

    public bool IsFoodLog() {
      if (base.ModelValue == 22 && IsCustomModel()) {
        // Exact, case-sensitive comparison of the custom description.
        return CustomModelDesc == "Food Log 2";
      } else {
        return false;
      }
    }

    public override bool IsLogEt5BSeries() {
      return base.ModelValue == 45106 ||
             base.ModelValue == 45107 ||
             base.ModelValue == 45108 ||
             base.ModelValue == 45109;
    }

    /// <summary>
    /// Out-of-range values are reset to 0, not clamped to the limit. The bounds are inclusive, so a
    /// temperature offset of 6 becomes 0 while 5 or -4.9 stays.
    /// </summary>
    public void CheckRegulateValue() {
      if (RegulateTValue > Convert.ToSingle((decimal)5.0) ||
        RegulateTValue < Convert.ToSingle((decimal)(-5.0))) {
        RegulateTValue = 0;
      }
      if (RegulateHValue > Convert.ToSingle((decimal)20.0) ||
        RegulateHValue < Convert.ToSingle((decimal)(-20.0))) {
        RegulateHValue = 0;
      }
    }

    /// <summary>
    /// Forces the settings that the CanSet* overrides below refuse for GSP6ProWHO devices, so those
    /// values cannot differ from what is set here.
    /// </summary>
    public void FixedParameters() {
      if (IsGSP6ProWHO()) {
        StopModeSetByButtonValue = 0;
        StopModeSetBySoftwareValue = 0;
        TemporaryPdfValue = 0;
        AllowCycleValue = 1;
        PauseAllowValue = 1;
        StartModelValue = 1;
        PdfLanguageValue = 0;
      }
    }

    public override bool IsRC5P() {
      return this.ModelValue == 0x3005;
    }

    public override bool IsWHO {
      get {
        return base.ModelValue == 1 && FirmwareVersionValue >= 43; 
      }
    }

    public override bool CanSetStopByButton() {
      return !IsGSP6ProWHO();
    }

    public override bool CanSetTemporaryPdf() {
      return !IsGSP6ProWHO();
    }

    public override bool CanSetAllowCycle() {
      return !IsGSP6ProWHO();
    }

    public override bool CanSetPasueAllow() {
      return !IsGSP6ProWHO();
    }

		public override bool IsAlarmtTresholdIncluded() {
			return IsGSP6ProWHO() || IsLogEt1BSeries();
		}
	}
}
