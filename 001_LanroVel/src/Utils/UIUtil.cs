/*
 * Loads UI images and icons from folders under the application base path, mainly the brand folder
 * chosen by Segment. Each loader builds a path and passes it to GetImageFromFile, which logs any
 * error and returns a fallback image when the file is missing or cannot be read. Device images are
 * picked by protocol mode and model value, with custom models served from Customized parameters
 * first.
 */
using LanroVel.Consts;
using LanroVel.Models;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    public static class UIUtil
    {
        /// <summary>
        /// Each access reads the file again and returns a new Image; unlike the loaders, these
        /// properties throw if the file cannot be read.
        /// </summary>
        public static Image ErrorImg => fromFile(Public.BasePath + "\\Images\\UI\\Brand\\Default\\img-not-found.png");
        public static Image UnknowDeviceImg => fromFile(Public.BasePath + "\\Images\\UI\\Brand\\Default\\unknown.png");
        public static Image DisconnectDeviceImg => fromFile(Public.BasePath + "\\Images\\UI\\Brand\\Default\\disconnect.png");
        

        private static string BrandImageFolder = null;
        /// <summary>
        /// The folder is cached and rebuilt only when unset or no longer on disk; it ends with a
        /// backslash, so callers append file names directly.
        /// </summary>
        private static string GetBrandImageFolder()
        {
            if (BrandImageFolder == null || !System.IO.Directory.Exists(BrandImageFolder))
            {
                string brandFolder = Segment.GetDeviceBrandFolder();
                BrandImageFolder = Public.BasePath + "\\Images\\UI\\Brand\\" + brandFolder + "\\";
            }
            return BrandImageFolder;
        }

        /// <summary>
        /// 品牌ICON图标
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static Icon LoadUIBrandIcon(string imgName)
        {
            try
            {
                string uipath = GetBrandImageFolder() + imgName;
                // Any failure, including a missing file, falls back to the embedded belsavia icon.
                return new Icon(uipath);
            }
            catch (Exception e)
            {
                logger.Debug(Actions.SYSTEM_EVENT, e.ToString());
                return Properties.Resources.belsavia;
            }

        }
        /// <summary>
        /// 品牌UI中加载固定图片
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetImagePath(string imgName)
        {
            // The path is returned without checking that the file exists.
            string uipath = GetBrandImageFolder() + imgName;
            return uipath;
        }
        /// <summary>
        /// 品牌UI中加载固定图片
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static Image LoadUIBrandImage(string imgName)
        {
            string uipath = GetBrandImageFolder() + imgName;
            return GetImageFromFile(uipath, ErrorImg);
        }

        public static Image LoadUIMainForm2Image(string imgName)
        {
            string uipath = Public.BasePath + "\\Images\\UI\\MainForm2\\" + imgName + ".png";
            return GetImageFromFile(uipath, ErrorImg);
        }

        public static Image LoadUIMessageFormImage(string imgName)
        {
            string uipath = Public.BasePath + "\\Images\\UI\\Forms2\\MessageForm\\" + imgName + ".png";
            return GetImageFromFile(uipath, ErrorImg);
        }

        /// <summary>
        /// 品牌UI中USB设备图片
        /// </summary>
        /// <param name="deviceModelValue"></param>
        /// <returns></returns>
        public static Image LoadUSBDeviceImage(int deviceModelValue)
        {
            // The model value is written as four uppercase hex digits, so 4660 looks for
            // 0x1234.png under Device\USB.
            string deviceProduceId = string.Format("0x{0:X4}", deviceModelValue);
            string devicePic = GetBrandImageFolder() + "Device\\USB\\" + deviceProduceId + ".png";
            return GetImageFromFile(devicePic, UnknowDeviceImg);
        }
        /// <summary>
        /// 品牌UI中COM设备图片
        /// </summary>
        /// <param name="deviceModelValue"></param>
        /// <returns></returns>
        public static Image LoadCOMDeviceImage(int deviceModelValue)
        {
            // COM models use the plain decimal value, so 4660 looks for 4660.png under Device\COM.
            string devicePic = GetBrandImageFolder() + "Device\\COM\\" + deviceModelValue.ToString() + ".png";
            return GetImageFromFile(devicePic, UnknowDeviceImg);
        }

        /// <summary>
        /// 品牌UI中自定义设备图片
        /// </summary>
        /// <returns></returns>
        public static Image LoadCustomDeviceImage(Parameters p)
        {
            // Custom models come first; otherwise protocol mode 0 picks the USB naming and any
            // other mode the COM naming.
            if (Customized.Public.IsCustomModel(p.ModelValue, p.ModelDesc, out Customized.Parameters cp))
            {
                return cp.Clone().DeviceImage;
            }
            else if (p.DeviceProtocolMode == 0)
            {
                return LoadUSBDeviceImage(p.ModelValue);
            }
            else
            {
                return LoadCOMDeviceImage(p.ModelValue);
            }

        }

        /// <summary>
        /// 品牌UI中中性设备图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Image LoadNeutralDeviceImage(Parameters p)
        {
            //USB通讯时，deviceModelValue为十进制，需要转成16进制
            if (p.DeviceProtocolMode == 0)
            {
                // Unlike LoadCustomDeviceImage, this looks in the Device folder itself, with no
                // USB or COM subfolder.
                string deviceProduceId = string.Format("0x{0:X4}", p.ModelValue);
                string devicePic = GetBrandImageFolder() + "Device\\" + deviceProduceId + ".png";
                return GetImageFromFile(devicePic, UnknowDeviceImg);
            }
            else
            {
                string devicePic = GetBrandImageFolder() + "Device\\" + p.ModelValue + ".png";
                return GetImageFromFile(devicePic, UnknowDeviceImg);
            }

        }

        /// <summary>
        /// 从文件加载图片（经文件流读取，Mono 下反斜杠路径也能找到）
        /// </summary>
        private static Image fromFile(string filename)
        {
            // The image is decoded from an in-memory copy of the bytes, so the file is not held
            // open; the MemoryStream is not disposed here because the Image reads from it for its
            // whole life.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(filename)));
        }

        private static Image GetImageFromFile(string filename, Image defaultImg)
        {
            try
            {
                // The existence check handles a missing file without logging; errors while
                // decoding are still caught, logged and answered with the default.
                if (File.Exists(filename))
                {
                    return fromFile(filename);
                }
                else
                {
                    return defaultImg;
                }
            }
            catch (Exception e)
            {
                logger.Debug(Actions.SYSTEM_EVENT, e.ToString());
                return defaultImg;
            }
        }
    }
}
