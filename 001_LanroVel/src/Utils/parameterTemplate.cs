/*
 * Turns a logger parameter set into an XOR-scrambled XML string, and turns such scrambled files
 * back into USB, COM or RS485 parameter objects; it also offers a separate pair of 3DES string
 * helpers. SaveParameters builds the XML with CreateXML and scrambles it with TextEncrypt under
 * the fixed key "ecfg". Each Get method reads a file as gb2312, undoes the scramble with
 * TextDecrypt under the same key, and passes the XML to its own parser. The parsers dispatch on
 * element name, so element order does not matter, and each one takes only the subset of elements
 * it knows. All three read paths turn any failure into a null result instead of throwing, while
 * the 3DES pair calls no other member and shares only the gb2312 encoding with the rest.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.Reflection;
using LanroVel.Models;

namespace LanroVel.Utils
{
    /// <summary>
    /// Every member is static and no field exists, so calls carry no shared state and can be made
    /// in any order.
    /// </summary>
    public class ParameterTemplate
    {
        /// <summary>
        /// Returns the scrambled text rather than writing a file; the caller decides where it goes.
        /// The Get methods can only recover the XML if the stored file decodes, under gb2312, back
        /// to exactly these characters in the same positions, because the XOR key position depends
        /// on each character's index from the start.
        /// </summary>
        public static string SaveParameters(Parameters rcCfg)
        {
            // Produces one flat document with one child element per setting, for example
            // <IntervalValue>60</IntervalValue> when IntervalValue is 60, all under the single
            // Parameter root.
            string str = ParameterTemplate.CreateXML(rcCfg);
            // The key must match the one the Get methods use. Worked example: the string starts
            // with the declaration's '<' (0x3C), which XOR 'e' (0x65) gives 0x59, 'Y'; the fifth
            // character wraps back to 'e' because 4 % 4 is 0.
            return ParameterTemplate.TextEncrypt(str, "ecfg");
        }

        /// <summary>
        /// 获取USB启动参数
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static USBParameters GetUSBParameters(string path)
        {
            // One try covers opening, reading, unscrambling and parsing, so a missing file and a
            // corrupt file both end as the same null result.
            try
            {
                // gb2312 matches the encoding named in the declaration CreateXML writes. The using
                // block disposes the reader on both the return path and the exception path.
                using (StreamReader streamReader = new StreamReader(path, Encoding.GetEncoding("gb2312")))
                {
                    // The whole file is read at once because TextDecrypt needs every character at
                    // its original index to pick the right key character.
                    string txt = streamReader.ReadToEnd();
                    // A fresh array is needed because TextDecrypt overwrites the array it is given
                    // in place.
                    char[] data = txt.ToCharArray();
                    // XOR is its own inverse, so applying the same key again restores the XML: (c
                    // ^ k) ^ k is c, for example 'Y' ^ 'e' gives back '<'.
                    string text = ParameterTemplate.TextDecrypt(data, "ecfg");
                    // USBRcCfg also returns null on malformed XML, so a null here can come either
                    // from this method's catch or from the parser's catch.
                    USBParameters usbRcCfg = ParameterTemplate.USBRcCfg(text);
                    return usbRcCfg;
                }
            }
            catch (System.Exception ex)
            {
                // Callers must check for null; no exception or partial object escapes this method.
                return null;
            }
        }

        /// <summary>
        /// 获取COM启动参数
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static COMParameters GetCOMParameters(string path)
        {
            // Same read path as GetUSBParameters; only the parser at the end differs.
            try
            {
                using (StreamReader streamReader = new StreamReader(path, Encoding.GetEncoding("gb2312")))
                {
                    string txt = streamReader.ReadToEnd();
                    char[] data = txt.ToCharArray();
                    string text = ParameterTemplate.TextDecrypt(data, "ecfg");
                    // COMRcCfg reads a smaller set of elements than the USB parser and fixes
                    // IntervalType at 1, whatever the file holds.
                    COMParameters comRcCfg = ParameterTemplate.COMRcCfg(text);
                    return comRcCfg;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including a null from COMRcCfg, reaches the caller as null.
                return null;
            }
        }

        /// <summary>
        /// 获取RS启动(485)启动参数
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static COMParameters GetCOMToUSBParameters(string path)
        {
            // Same read path as the other two Get methods; the result type is COMParameters,
            // filled by COMToUSBRcCfg.
            try
            {
                using (StreamReader streamReader = new StreamReader(path, Encoding.GetEncoding("gb2312")))
                {
                    string txt = streamReader.ReadToEnd();
                    char[] data = txt.ToCharArray();
                    string text = ParameterTemplate.TextDecrypt(data, "ecfg");
                    // Unlike COMRcCfg, this parser also reads ModelValue, AllowCycle, DeviceName
                    // and MaxMinValueType, and it leaves IntervalType at its default.
                    COMParameters usbToRcCfg = ParameterTemplate.COMToUSBRcCfg(text);
                    return usbToRcCfg;
                }
            }
            catch (System.Exception ex)
            {
                // Null covers file, decoding and XML errors alike.
                return null;
            }
        }

        /// <summary>
        /// Writes every setting as a text element, in the fixed order below, under one root. The
        /// XML element names are the contract with the three parsers, and several differ from the
        /// property names, such as StartMode from StartModelValue. Numbers go through ToString() in
        /// the current culture. Text values go through CreateTextNode, so characters like &lt; and
        /// &amp; are escaped on output. There is no try here: an exception, for example from a
        /// short array, propagates through SaveParameters to its caller.
        /// </summary>
        private static string CreateXML(Parameters rcCfg)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // The encoding name only becomes text inside the declaration. The returned string is
            // an ordinary .NET string, and gb2312 bytes only come into play where the Get methods
            // read the file.
            XmlNode newChild = xmlDocument.CreateXmlDeclaration("1.0", "gb2312", null);
            // The declaration is appended first, so it becomes ChildNodes index 0 of the document.
            xmlDocument.AppendChild(newChild);
            XmlElement xmlElement = xmlDocument.CreateElement("Parameter");
            // An empty text node adds no characters to the output, so the parsers never see it as
            // a child.
            xmlElement.AppendChild(xmlDocument.CreateTextNode(""));
            // The root is appended second and becomes ChildNodes index 1, which every Item(1)
            // below relies on.
            xmlDocument.AppendChild(xmlElement);
            // An empty prefix and empty namespace give a plain element name, so the parsers'
            // comparisons against xmlNode.Name match the bare name.
            XmlElement xmlElement2 = xmlDocument.CreateElement("", "ModelValue", "");
            xmlElement2.AppendChild(xmlDocument.CreateTextNode(rcCfg.ModelValue.ToString()));
            // Item(1) is the Parameter root only while the declaration is the sole node before it.
            // Inserting another document-level node before the root, such as a comment, would
            // shift the index and attach the settings elsewhere.
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement2);
            XmlElement xmlElement3 = xmlDocument.CreateElement("", "IntervalType", "");
            xmlElement3.AppendChild(xmlDocument.CreateTextNode(rcCfg.IntervalType.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement3);
            XmlElement xmlElement4 = xmlDocument.CreateElement("", "IntervalValue", "");
            xmlElement4.AppendChild(xmlDocument.CreateTextNode(rcCfg.IntervalValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement4);
            XmlElement xmlElement5 = xmlDocument.CreateElement("", "IntervalDay", "");
            xmlElement5.AppendChild(xmlDocument.CreateTextNode(rcCfg.IntervalDay.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement5);
            XmlElement xmlElement6 = xmlDocument.CreateElement("", "StartMode", "");
            // The element is named StartMode while the property is StartModelValue; USBRcCfg maps
            // it back by the element name.
            xmlElement6.AppendChild(xmlDocument.CreateTextNode(rcCfg.StartModelValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement6);
            XmlElement xmlElement7 = xmlDocument.CreateElement("", "DelayTime", "");
            xmlElement7.AppendChild(xmlDocument.CreateTextNode(rcCfg.DelayTimeValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement7);
            XmlElement xmlElement8 = xmlDocument.CreateElement("", "TimingStart", "");
            // The fixed pattern uses a 24-hour clock and stores no offset or zone. USBRcCfg reads
            // it back with Convert.ToDateTime.
            xmlElement8.AppendChild(xmlDocument.CreateTextNode(rcCfg.TimingStart.ToString("yyyy-MM-dd HH:mm:ss")));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement8);
            XmlElement xmlElement9 = xmlDocument.CreateElement("", "PasswordAllow", "");
            xmlElement9.AppendChild(xmlDocument.CreateTextNode(rcCfg.PasswordAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement9);
            XmlElement xmlElement10 = xmlDocument.CreateElement("", "Password", "");
            xmlElement10.AppendChild(xmlDocument.CreateTextNode(rcCfg.Password));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement10);
            XmlElement xmlElement11 = xmlDocument.CreateElement("", "CsvAllowValue", "");
            xmlElement11.AppendChild(xmlDocument.CreateTextNode(rcCfg.CsvAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement11);
            XmlElement xmlElement12 = xmlDocument.CreateElement("", "PauseAllow", "");
            xmlElement12.AppendChild(xmlDocument.CreateTextNode(rcCfg.PauseAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement12);
            XmlElement xmlElement13 = xmlDocument.CreateElement("", "RepeatedlyStart", "");
            xmlElement13.AppendChild(xmlDocument.CreateTextNode(rcCfg.RepeatedlyStartValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement13);
            XmlElement xmlElement14 = xmlDocument.CreateElement("", "TemporaryPDF", "");
            xmlElement14.AppendChild(xmlDocument.CreateTextNode(rcCfg.TemporaryPdfValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement14);
            XmlElement xmlElement15 = xmlDocument.CreateElement("", "RegulateT", "");
            // RegulateT and RegulateH are read back with Convert.ToSingle, which, like ToString()
            // here, follows the current culture. A value written as "0.5" under one culture would
            // be "0,5" under another, so writer and reader must agree.
            xmlElement15.AppendChild(xmlDocument.CreateTextNode(rcCfg.RegulateTValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement15);
            XmlElement xmlElement16 = xmlDocument.CreateElement("", "RegulateH", "");
            xmlElement16.AppendChild(xmlDocument.CreateTextNode(rcCfg.RegulateHValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement16);
            XmlElement xmlElement17 = xmlDocument.CreateElement("", "TimeZoneHour", "");
            // Hour and minute of the time zone are stored as two separate elements; TimeZoneMintue
            // keeps its spelling in both the writer and the USB parser.
            xmlElement17.AppendChild(xmlDocument.CreateTextNode(rcCfg.TimeZoneHour.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement17);
            XmlElement xmlElement18 = xmlDocument.CreateElement("", "TimeZoneMintue", "");
            xmlElement18.AppendChild(xmlDocument.CreateTextNode(rcCfg.TimeZoneMintue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement18);
            XmlElement xmlElement19 = xmlDocument.CreateElement("", "TempUnit", "");
            xmlElement19.AppendChild(xmlDocument.CreateTextNode(rcCfg.SensorTempUnitVAL.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement19);
            XmlElement xmlElement20 = xmlDocument.CreateElement("", "PdfLanguage", "");
            xmlElement20.AppendChild(xmlDocument.CreateTextNode(rcCfg.PdfLanguageValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement20);
            XmlElement xmlElement21 = xmlDocument.CreateElement("", "AllowCycle", "");
            xmlElement21.AppendChild(xmlDocument.CreateTextNode(rcCfg.AllowCycleValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement21);
            XmlElement xmlElement22 = xmlDocument.CreateElement("", "StopByButton", "");
            // StopByButton comes from StopModeSetByButtonValue and is read only by USBRcCfg.
            // StopByButtonAllow, further down, is a different element that only the COM parsers
            // read.
            xmlElement22.AppendChild(xmlDocument.CreateTextNode(rcCfg.StopModeSetByButtonValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement22);
            XmlElement xmlElement23 = xmlDocument.CreateElement("", "StopBySoftware", "");
            // A constant "1" is written whatever rcCfg holds, so a USB template loaded by USBRcCfg
            // always gets StopModeSetBySoftwareValue 1.
            xmlElement23.AppendChild(xmlDocument.CreateTextNode("1"));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement23);
            XmlElement xmlElement24 = xmlDocument.CreateElement("", "AlarmMode", "");
            xmlElement24.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmModeTempValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement24);
            XmlElement xmlElement25 = xmlDocument.CreateElement("", "TempAlarmUpperSelectState3", "");
            // The element suffix is the array index plus one, and the upper temperature elements
            // are written from index 2 down to 0. The TempAlarmUpperSelectState array therefore
            // needs at least three slots, and TempAlarmLowerSelectState at least two, or an
            // IndexOutOfRangeException leaves this method.
            xmlElement25.AppendChild(xmlDocument.CreateTextNode(rcCfg.TempAlarmUpperSelectState[2].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement25);
            XmlElement xmlElement26 = xmlDocument.CreateElement("", "TempAlarmUpperSelectState2", "");
            xmlElement26.AppendChild(xmlDocument.CreateTextNode(rcCfg.TempAlarmUpperSelectState[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement26);
            XmlElement xmlElement27 = xmlDocument.CreateElement("", "TempAlarmUpperSelectState1", "");
            xmlElement27.AppendChild(xmlDocument.CreateTextNode(rcCfg.TempAlarmUpperSelectState[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement27);
            XmlElement xmlElement28 = xmlDocument.CreateElement("", "TempAlarmLowerSelectState1", "");
            xmlElement28.AppendChild(xmlDocument.CreateTextNode(rcCfg.TempAlarmLowerSelectState[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement28);
            XmlElement xmlElement29 = xmlDocument.CreateElement("", "TempAlarmLowerSelectState2", "");
            xmlElement29.AppendChild(xmlDocument.CreateTextNode(rcCfg.TempAlarmLowerSelectState[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement29);
            XmlElement xmlElement30 = xmlDocument.CreateElement("", "HumiAlarmUpperSelectState", "");
            // Humidity has a single upper and a single lower alarm state, taken from index 0 of
            // each array.
            xmlElement30.AppendChild(xmlDocument.CreateTextNode(rcCfg.HumiAlarmUpperSelectState[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement30);
            XmlElement xmlElement31 = xmlDocument.CreateElement("", "HumiAlarmLowerSelectState", "");
            xmlElement31.AppendChild(xmlDocument.CreateTextNode(rcCfg.HumiAlarmLowerSelectState[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement31);
            XmlElement xmlElement32 = xmlDocument.CreateElement("", "UpperLimitTemp3", "");
            // Limit values follow the same index pattern, three upper and two lower for
            // temperature and one each for humidity. They are read back as floats.
            xmlElement32.AppendChild(xmlDocument.CreateTextNode(rcCfg.UpperLimitTempValue[2].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement32);
            XmlElement xmlElement33 = xmlDocument.CreateElement("", "UpperLimitTemp2", "");
            xmlElement33.AppendChild(xmlDocument.CreateTextNode(rcCfg.UpperLimitTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement33);
            XmlElement xmlElement34 = xmlDocument.CreateElement("", "UpperLimitTemp1", "");
            xmlElement34.AppendChild(xmlDocument.CreateTextNode(rcCfg.UpperLimitTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement34);
            XmlElement xmlElement35 = xmlDocument.CreateElement("", "LowerLimitTemp1", "");
            xmlElement35.AppendChild(xmlDocument.CreateTextNode(rcCfg.LowerLimitTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement35);
            XmlElement xmlElement36 = xmlDocument.CreateElement("", "LowerLimitTemp2", "");
            xmlElement36.AppendChild(xmlDocument.CreateTextNode(rcCfg.LowerLimitTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement36);
            XmlElement xmlElement37 = xmlDocument.CreateElement("", "UpperLimitHumi", "");
            xmlElement37.AppendChild(xmlDocument.CreateTextNode(rcCfg.UpperLimitHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement37);
            XmlElement xmlElement38 = xmlDocument.CreateElement("", "LowerLimitHumi", "");
            xmlElement38.AppendChild(xmlDocument.CreateTextNode(rcCfg.LowerLimitHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement38);
            XmlElement xmlElement39 = xmlDocument.CreateElement("", "AlarmTypeUpperTemp3", "");
            // Alarm types use the same 3/2/1/1 layout as the limits, each element suffix again
            // being the index plus one.
            xmlElement39.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeUpperTempValue[2].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement39);
            XmlElement xmlElement40 = xmlDocument.CreateElement("", "AlarmTypeUpperTemp2", "");
            xmlElement40.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeUpperTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement40);
            XmlElement xmlElement41 = xmlDocument.CreateElement("", "AlarmTypeUpperTemp1", "");
            xmlElement41.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeUpperTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement41);
            XmlElement xmlElement42 = xmlDocument.CreateElement("", "AlarmTypeLowerTemp1", "");
            xmlElement42.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeLowerTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement42);
            XmlElement xmlElement43 = xmlDocument.CreateElement("", "AlarmTypeLowerTemp2", "");
            xmlElement43.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeLowerTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement43);
            XmlElement xmlElement44 = xmlDocument.CreateElement("", "AlarmTypeUpperHumi", "");
            xmlElement44.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeUpperHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement44);
            XmlElement xmlElement45 = xmlDocument.CreateElement("", "AlarmTypeLowerHumi", "");
            xmlElement45.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmTypeLowerHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement45);
            XmlElement xmlElement46 = xmlDocument.CreateElement("", "AlarmDelayUpperTemp3", "");
            // Alarm delays repeat the same layout and are read back as integers.
            xmlElement46.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayUpperTempValue[2].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement46);
            XmlElement xmlElement47 = xmlDocument.CreateElement("", "AlarmDelayUpperTemp2", "");
            xmlElement47.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayUpperTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement47);
            XmlElement xmlElement48 = xmlDocument.CreateElement("", "AlarmDelayUpperTemp1", "");
            xmlElement48.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayUpperTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement48);
            XmlElement xmlElement49 = xmlDocument.CreateElement("", "AlarmDelayLowerTemp1", "");
            xmlElement49.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayLowerTempValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement49);
            XmlElement xmlElement50 = xmlDocument.CreateElement("", "AlarmDelayLowerTemp2", "");
            xmlElement50.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayLowerTempValue[1].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement50);
            XmlElement xmlElement51 = xmlDocument.CreateElement("", "AlarmDelayUpperHumi", "");
            xmlElement51.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayUpperHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement51);
            XmlElement xmlElement52 = xmlDocument.CreateElement("", "AlarmDelayLowerHumi", "");
            xmlElement52.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmDelayLowerHumiValue[0].ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement52);
            XmlElement xmlElement53 = xmlDocument.CreateElement("", "ProbeType", "");
            // The element is ProbeType, but the property is SensorTypeValue; all three parsers map
            // it back to SensorTypeValue.
            xmlElement53.AppendChild(xmlDocument.CreateTextNode(rcCfg.SensorTypeValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement53);
            XmlElement xmlElement54 = xmlDocument.CreateElement("", "Address", "");
            // Address carries NewDeviceAddress and is read only by the two COM parsers; USBRcCfg
            // skips it.
            xmlElement54.AppendChild(xmlDocument.CreateTextNode(rcCfg.NewDeviceAddress.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement54);
            XmlElement xmlElement55 = xmlDocument.CreateElement("", "StopByButtonAllow", "");
            // ButtonStopAllowValue is stored under StopByButtonAllow, separate from StopByButton
            // above.
            xmlElement55.AppendChild(xmlDocument.CreateTextNode(rcCfg.ButtonStopAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement55);
            XmlElement xmlElement56 = xmlDocument.CreateElement("", "KeyTone", "");
            xmlElement56.AppendChild(xmlDocument.CreateTextNode(rcCfg.KeyToneAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement56);
            XmlElement xmlElement57 = xmlDocument.CreateElement("", "AlarmTone", "");
            xmlElement57.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmToneAllowValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement57);
            XmlElement xmlElement58 = xmlDocument.CreateElement("", "AlarmToneInterval", "");
            // AlarmToneInterval is filled from AlarmToneInervalValue, and the parsers write it
            // back to that same property name.
            xmlElement58.AppendChild(xmlDocument.CreateTextNode(rcCfg.AlarmToneInervalValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement58);
            XmlElement xmlElement59 = xmlDocument.CreateElement("", "StroageMode", "");
            // StroageMode is spelled this way in both writer and COM parsers; changing either side
            // alone would make the value silently skipped.
            xmlElement59.AppendChild(xmlDocument.CreateTextNode(rcCfg.StroageModelValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement59);
            XmlElement xmlElement60 = xmlDocument.CreateElement("", "IntervalShortended", "");
            // The parsers match the exact spelling IntervalShortended, so this name must not
            // change on one side only.
            xmlElement60.AppendChild(xmlDocument.CreateTextNode(rcCfg.IntervalShortenedValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement60);
            XmlElement xmlElement61 = xmlDocument.CreateElement("", "DisplayTime", "");
            xmlElement61.AppendChild(xmlDocument.CreateTextNode(rcCfg.DisplayTimeValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement61);
            XmlElement xmlElement62 = xmlDocument.CreateElement("", "Illumination", "");
            xmlElement62.AppendChild(xmlDocument.CreateTextNode(rcCfg.IlluminationValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement62);
            XmlElement xmlElement63 = xmlDocument.CreateElement("", "Light", "");
            xmlElement63.AppendChild(xmlDocument.CreateTextNode(rcCfg.LightValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement63);
            XmlElement xmlElement64 = xmlDocument.CreateElement("", "TravelID", "");
            // TravelID is filled from the string TravelNum, which only USBRcCfg reads back.
            xmlElement64.AppendChild(xmlDocument.CreateTextNode(rcCfg.TravelNum));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement64);
            XmlElement xmlElement65 = xmlDocument.CreateElement("", "TravelDesc", "");
            xmlElement65.AppendChild(xmlDocument.CreateTextNode(rcCfg.TravelDesc));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement65);
            XmlElement xmlElement66 = xmlDocument.CreateElement("", "DeviceName", "");
            xmlElement66.AppendChild(xmlDocument.CreateTextNode(rcCfg.DeviceName));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement66);
            XmlElement xmlElement67 = xmlDocument.CreateElement("", "LEDFlashingValue", "");
            xmlElement67.AppendChild(xmlDocument.CreateTextNode(rcCfg.LEDFlashingValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement67);
            XmlElement xmlElement68 = xmlDocument.CreateElement("", "MarkFuncValue", "");
            xmlElement68.AppendChild(xmlDocument.CreateTextNode(rcCfg.MarkFuncValue.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement68);
            XmlElement xmlElement69 = xmlDocument.CreateElement("", "MaxMinValueType", "");
            // MaxMinValueType is read back only by COMToUSBRcCfg.
            xmlElement69.AppendChild(xmlDocument.CreateTextNode(rcCfg.MaxMinValueType.ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement69);
            XmlElement xmlElement70 = xmlDocument.CreateElement("", "IsDaylightSavingTime", "");
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false. USBRcCfg turns it back
            // with == 1, so any other number reads as false.
            xmlElement70.AppendChild(xmlDocument.CreateTextNode(Convert.ToInt32(rcCfg.IsDaylightSavingTime).ToString()));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement70);
            XmlElement xmlElement71 = xmlDocument.CreateElement("", "PCVersion", "");
            xmlElement71.AppendChild(xmlDocument.CreateTextNode(Assembly.GetExecutingAssembly().GetName().Version.ToString(3)));
            xmlDocument.ChildNodes.Item(1).AppendChild(xmlElement71);
            // InnerXml has no indentation and includes the declaration, so the result starts with
            // "<?xml".
            return xmlDocument.InnerXml;
        }

        /// <summary>
        /// Parses unscrambled XML into a USBParameters. It reads the widest set of elements of the
        /// three parsers but ignores ModelValue, Address, StopByButtonAllow, StroageMode and
        /// MaxMinValueType. Elements absent from the file leave the object's own defaults in place.
        /// </summary>
        private static USBParameters USBRcCfg(string xmlStr)
        {
            try
            {
                // Template is set before any element is read, so every non-null result carries it
                // as true.
                USBParameters usbParameters = new USBParameters
                {
                    Template = true
                };
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, LoadXml resolves no external DTDs or entities.
                xmldoc.XmlResolver = null;
                // Text unscrambled with the wrong key, or any other malformed XML, makes LoadXml
                // throw an XmlException, which the catch turns into null.
                xmldoc.LoadXml(xmlStr);
                // The path selects a root element named Parameter. Any other root name gives null
                // here, the next line then throws a NullReferenceException, and the result is
                // null.
                XmlNode xmlnode = xmldoc.SelectSingleNode("Parameter");
                // Only direct children of the root are visited; anything nested deeper is never
                // examined.
                XmlNodeList xmlNodeLists = xmlnode.ChildNodes;
                foreach (XmlNode xmlNode in xmlNodeLists)
                {
                    string name = xmlNode.Name;
                    string key;
                    // Matching is exact and case-sensitive. An element with no case, including
                    // ones written by CreateXML that this reader does not use, is skipped without
                    // error.
                    switch (key = name)
                    {
                        case "IntervalType":
                            // Integer fields go through Convert.ToInt32, so "60" gives 60, while
                            // an empty or decimal text such as "6.5" throws a FormatException and
                            // discards the whole object.
                            usbParameters.IntervalType = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalValue":
                            usbParameters.IntervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalDay":
                            usbParameters.IntervalDay = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "StartMode":
                            usbParameters.StartModelValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DelayTime":
                            usbParameters.DelayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TimingStart":
                            // Convert.ToDateTime parses with the current culture; the writer's
                            // yyyy-MM-dd HH:mm:ss pattern is the format expected here.
                            usbParameters.TimingStart = Convert.ToDateTime(xmlNode.InnerText);
                            break;
                        case "PasswordAllow":
                            usbParameters.PasswordAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "Password":
                            // Password is taken as raw text with no conversion, so an empty
                            // element yields an empty string rather than an error.
                            usbParameters.Password = xmlNode.InnerText;
                            break;
                        case "CsvAllowValue":
                            usbParameters.CsvAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "PauseAllow":
                            usbParameters.PauseAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "RepeatedlyStart":
                            usbParameters.RepeatedlyStartValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TemporaryPDF":
                            usbParameters.TemporaryPdfValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "RegulateT":
                            // Convert.ToSingle uses the current culture, matching the ToString()
                            // call that wrote the value.
                            usbParameters.RegulateTValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "RegulateH":
                            usbParameters.RegulateHValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "TimeZoneHour":
                            usbParameters.TimeZoneHour = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TimeZoneMintue":
                            usbParameters.TimeZoneMintue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "PdfLanguage":
                            usbParameters.PdfLanguageValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AllowCycle":
                            usbParameters.AllowCycleValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "StopByButton":
                            usbParameters.StopModeSetByButtonValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "StopBySoftware":
                            // CreateXML always writes "1" for this element, so a file it produced
                            // always sets 1 here.
                            usbParameters.StopModeSetBySoftwareValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmMode":
                            usbParameters.AlarmModeTempValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempAlarmUpperSelectState3":
                            // Writing to index 2 relies on USBParameters having allocated this
                            // array with at least three slots; otherwise the exception ends the
                            // parse with null.
                            usbParameters.TempAlarmUpperSelectState[2] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempAlarmUpperSelectState2":
                            usbParameters.TempAlarmUpperSelectState[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempAlarmUpperSelectState1":
                            usbParameters.TempAlarmUpperSelectState[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempAlarmLowerSelectState1":
                            usbParameters.TempAlarmLowerSelectState[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempAlarmLowerSelectState2":
                            usbParameters.TempAlarmLowerSelectState[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "HumiAlarmUpperSelectState":
                            usbParameters.HumiAlarmUpperSelectState[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "HumiAlarmLowerSelectState":
                            usbParameters.HumiAlarmLowerSelectState[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "UpperLimitTemp3":
                            // Float limits go back into the same indexes they were written from,
                            // element suffix minus one.
                            usbParameters.UpperLimitTempValue[2] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "UpperLimitTemp2":
                            usbParameters.UpperLimitTempValue[1] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "UpperLimitTemp1":
                            usbParameters.UpperLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitTemp1":
                            usbParameters.LowerLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitTemp2":
                            usbParameters.LowerLimitTempValue[1] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "UpperLimitHumi":
                            usbParameters.UpperLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitHumi":
                            usbParameters.LowerLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "AlarmTypeUpperTemp3":
                            usbParameters.AlarmTypeUpperTempValue[2] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeUpperTemp2":
                            usbParameters.AlarmTypeUpperTempValue[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeUpperTemp1":
                            usbParameters.AlarmTypeUpperTempValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeLowerTemp1":
                            usbParameters.AlarmTypeLowerTempValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeLowerTemp2":
                            usbParameters.AlarmTypeLowerTempValue[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeUpperHumi":
                            usbParameters.AlarmTypeUpperHumiValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTypeLowerHumi":
                            usbParameters.AlarmTypeLowerHumiValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayUpperTemp3":
                            usbParameters.AlarmDelayUpperTempValue[2] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayUpperTemp2":
                            usbParameters.AlarmDelayUpperTempValue[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayUpperTemp1":
                            usbParameters.AlarmDelayUpperTempValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayLowerTemp1":
                            usbParameters.AlarmDelayLowerTempValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayLowerTemp2":
                            usbParameters.AlarmDelayLowerTempValue[1] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayUpperHumi":
                            usbParameters.AlarmDelayUpperHumiValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmDelayLowerHumi":
                            usbParameters.AlarmDelayLowerHumiValue[0] = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "ProbeType":
                            usbParameters.SensorTypeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempUnit":
                            usbParameters.SensorTempUnitVAL = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "Illumination":
                            usbParameters.IlluminationValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TravelID":
                            // TravelID is copied as text with no conversion, so any characters
                            // survive the round trip.
                            usbParameters.TravelNum = xmlNode.InnerText;
                            break;
                        case "TravelDesc":
                            usbParameters.TravelDesc = xmlNode.InnerText;
                            break;
                        case "DeviceName":
                            usbParameters.DeviceName = xmlNode.InnerText;
                            break;
                        case "LEDFlashingValue":
                            usbParameters.LEDFlashingValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DisplayTime":
                            usbParameters.DisplayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "Light":
                            usbParameters.LightValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalShortended":
                            usbParameters.IntervalShortenedValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "KeyTone":
                            usbParameters.KeyToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTone":
                            usbParameters.AlarmToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmToneInterval":
                            usbParameters.AlarmToneInervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "MarkFuncValue":
                            usbParameters.MarkFuncValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IsDaylightSavingTime":
                            // "1" gives true; "0", "2" or any other integer gives false, and
                            // non-numeric text throws and yields null.
                            usbParameters.IsDaylightSavingTime = Convert.ToInt32(xmlNode.InnerText)==1;
                            break;
                        case "PCVersion":
                            // The version is only stored as text; it is not compared against the
                            // running assembly.
                            usbParameters.PCVersion = xmlNode.InnerText;
                            break;
                    }
                }
                // The object is returned even if many settings were missing, so a file with only a
                // Parameter root gives a template holding defaults.
                return usbParameters;
            }
            catch (Exception ex)
            {
                // Any exception discards everything parsed so far; no partially filled object is
                // returned.
                return null;
            }
        }

        /// <summary>
        /// Parses the same XML format into a COMParameters but only for the COM subset: interval,
        /// address, units, calibration, tones, first limits, storage, display, probe, travel
        /// description and version. Settings written for other device types are ignored.
        /// </summary>
        private static COMParameters COMRcCfg(string xmlStr)
        {
            try
            {
                // IntervalType is preset to 1, and no case below sets it, so every non-null result
                // has IntervalType 1.
                COMParameters comParameters = new COMParameters
                {
                    Template = true,
                    IntervalType = 1
                };
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xmlStr);
                XmlNode xmlnode = xmldoc.SelectSingleNode("Parameter");
                XmlNodeList xmlNodeLists = xmlnode.ChildNodes;
                foreach (XmlNode xmlNode in xmlNodeLists)
                {
                    string name = xmlNode.Name;
                    string key;
                    switch (key = name)
                    {
                        case "IntervalValue":
                            comParameters.IntervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "Address":
                            // Address, which USBRcCfg ignores, goes to NewDeviceAddress here.
                            comParameters.NewDeviceAddress = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempUnit":
                            comParameters.SensorTempUnitVAL = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DelayTime":
                            comParameters.DelayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "RegulateT":
                            comParameters.RegulateTValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "RegulateH":
                            comParameters.RegulateHValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "StopByButtonAllow":
                            // This is StopByButtonAllow, not the StopByButton element that
                            // USBRcCfg reads.
                            comParameters.ButtonStopAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "KeyTone":
                            comParameters.KeyToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTone":
                            comParameters.AlarmToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmToneInterval":
                            comParameters.AlarmToneInervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "UpperLimitTemp1":
                            // Only index 0 of each limit array is read, even though CreateXML
                            // writes up to three upper and two lower temperature values.
                            comParameters.UpperLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitTemp1":
                            comParameters.LowerLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "UpperLimitHumi":
                            comParameters.UpperLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitHumi":
                            comParameters.LowerLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "StroageMode":
                            // StroageMode is read here and in COMToUSBRcCfg but not by USBRcCfg.
                            comParameters.StroageModelValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalShortended":
                            comParameters.IntervalShortenedValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DisplayTime":
                            comParameters.DisplayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "ProbeType":
                            comParameters.SensorTypeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TravelDesc":
                            comParameters.TravelDesc = xmlNode.InnerText;
                            break;
                        case "PCVersion":
                            comParameters.PCVersion = xmlNode.InnerText;
                            break;
                    }
                }
                // Missing elements keep COMParameters defaults, apart from Template and
                // IntervalType fixed above.
                return comParameters;
            }
            catch (Exception ex)
            {
                // As in the USB parser, any failure gives null with no partial result.
                return null;
            }
        }

        /// <summary>
        /// RS485启动参数解析
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        private static COMParameters COMToUSBRcCfg(string xmlStr)
        {
            // Parses the same XML into a COMParameters with the COM subset plus ModelValue,
            // AllowCycle, DeviceName and MaxMinValueType. Unlike COMRcCfg, it does not force
            // IntervalType.
            try
            {
                // Only Template is preset, so IntervalType keeps whatever default COMParameters
                // gives it.
                COMParameters usbParameters = new COMParameters
                {
                    Template = true
                };
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xmlStr);
                XmlNode xmlnode = xmldoc.SelectSingleNode("Parameter");
                XmlNodeList xmlNodeLists = xmlnode.ChildNodes;
                foreach (XmlNode xmlNode in xmlNodeLists)
                {
                    string name = xmlNode.Name;
                    string key;
                    switch (key = name)
                    {
                        case "ModelValue":
                            // ModelValue is read only by this parser, though CreateXML writes it
                            // first for every file.
                            usbParameters.ModelValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalValue":
                            usbParameters.IntervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "Address":
                            usbParameters.NewDeviceAddress = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TempUnit":
                            usbParameters.SensorTempUnitVAL = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DelayTime":
                            usbParameters.DelayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "RegulateT":
                            usbParameters.RegulateTValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "RegulateH":
                            usbParameters.RegulateHValue = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "StopByButtonAllow":
                            usbParameters.ButtonStopAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "KeyTone":
                            usbParameters.KeyToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmTone":
                            usbParameters.AlarmToneAllowValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AlarmToneInterval":
                            usbParameters.AlarmToneInervalValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "UpperLimitTemp1":
                            usbParameters.UpperLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitTemp1":
                            usbParameters.LowerLimitTempValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "UpperLimitHumi":
                            usbParameters.UpperLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "LowerLimitHumi":
                            usbParameters.LowerLimitHumiValue[0] = Convert.ToSingle(xmlNode.InnerText);
                            break;
                        case "StroageMode":
                            usbParameters.StroageModelValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "AllowCycle":
                            // AllowCycle is shared with USBRcCfg but not read by COMRcCfg.
                            usbParameters.AllowCycleValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "IntervalShortended":
                            usbParameters.IntervalShortenedValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "DisplayTime":
                            usbParameters.DisplayTimeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "ProbeType":
                            usbParameters.SensorTypeValue = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "TravelDesc":
                            usbParameters.TravelDesc = xmlNode.InnerText;
                            break;
                        case "DeviceName":
                            // DeviceName is read here and by USBRcCfg but not by COMRcCfg.
                            usbParameters.DeviceName = xmlNode.InnerText;
                            break;
                        case "MaxMinValueType":
                            // This is the only parser that reads MaxMinValueType.
                            usbParameters.MaxMinValueType = Convert.ToInt32(xmlNode.InnerText);
                            break;
                        case "PCVersion":
                            usbParameters.PCVersion = xmlNode.InnerText;
                            break;
                    }
                }
                // Returns the filled object; missing elements leave defaults.
                return usbParameters;
            }
            catch (Exception ex)
            {
                // Any exception during load or conversion yields null.
                return null;
            }
        }

        /// <summary>
        /// Scrambles text by XORing each character with the key character at position i modulo the
        /// key length. For the four-character key "ecfg", index 6 uses 6 % 4 = 2, the 'f'. Chars
        /// are 16-bit, so each result stays a valid char value, though it may be a control
        /// character. Empty content returns an empty string without touching the key.
        /// </summary>
        private static string TextEncrypt(string content, string secretKey)
        {
            // ToCharArray makes a copy, so the caller's string is not changed.
            char[] array = content.ToCharArray();
            char[] array2 = secretKey.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                // The compound ^= on chars keeps the result as a char with no explicit cast.
                array[i] ^= array2[i % array2.Length];
            }
            return new string(array);
        }

        /// <summary>
        /// Performs the same XOR as TextEncrypt, which is its own inverse. Unlike TextEncrypt, it
        /// overwrites the caller's array in place and then wraps that array in a new string.
        /// </summary>
        private static string TextDecrypt(char[] data, string secretKey)
        {
            char[] array = secretKey.ToCharArray();
            for (int i = 0; i < data.Length; i++)
            {
                // Each character is XORed with the same key character used at that index when
                // scrambling, so positions must line up exactly with the saved text.
                data[i] ^= array[i % array.Length];
            }
            return new string(data);
        }

        /// <summary>
        /// 3DES加密
        /// </summary>
        /// <param name="strString"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static string Encrypt3DES(string strString, string strKey)
        {
            // Encrypts a string with Triple DES and returns Base64. The key is derived from
            // strKey, and any failure returns the input unchanged, so a caller cannot tell
            // ciphertext from a fallback by the return alone.
            string result;
            try
            {
                // The provider is created per call, and no state is carried between calls.
                TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
                // The MD5 digest of the key's gb2312 bytes is always 16 bytes, which Triple DES
                // takes as the two-key form, K1 K2 K1. Any key string length therefore works.
                tripleDESCryptoServiceProvider.Key = mD5CryptoServiceProvider.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(strKey));
                // ECB uses no IV, so the same text and key always give the same output.
                tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                ICryptoTransform cryptoTransform = tripleDESCryptoServiceProvider.CreateEncryptor();
                // The plaintext is turned into gb2312 bytes, matching what Decrypt3DES uses to
                // turn bytes back into text.
                byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(strString);
                // TransformFinalBlock pads to the 8-byte block size, PKCS7 by default, so 10 input
                // bytes become 16 cipher bytes and 24 Base64 characters.
                result = Convert.ToBase64String(cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length));
            }
            catch (Exception ex)
            {
                // On any exception the original plaintext is returned as the result.
                result = strString;
            }
            return result;
        }

        /// <summary>
        /// 3DES解密
        /// </summary>
        /// <param name="strString"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static string Decrypt3DES(string strString, string strKey)
        {
            // Reverses Encrypt3DES with the same MD5-derived key and ECB mode; any failure returns
            // an empty string rather than throwing.
            string result;
            try
            {
                TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
                // The key must be the same string passed to Encrypt3DES, since it is hashed the
                // same way into the same 16-byte key.
                tripleDESCryptoServiceProvider.Key = mD5CryptoServiceProvider.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(strKey));
                tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                ICryptoTransform cryptoTransform = tripleDESCryptoServiceProvider.CreateDecryptor();
                // Input that is not valid Base64, such as a plaintext fallback from Encrypt3DES,
                // makes FromBase64String throw, and the result is "".
                byte[] array = Convert.FromBase64String(strString);
                // TransformFinalBlock strips the padding; a wrong key usually fails the padding
                // check and lands in the catch. The bytes are decoded as gb2312 to mirror the
                // encrypt side.
                string @string = Encoding.GetEncoding("gb2312").GetString(cryptoTransform.TransformFinalBlock(array, 0, array.Length));
                result = @string;
            }
            catch (Exception ex)
            {
                // An empty string signals failure, so a caller cannot tell a failure from an
                // encrypted empty string by the value alone.
                result = "";
            }
            return result;
        }
    }
}
