/*
 * Describes one device model by segment type, numeric model value, description and image, and
 * falls back to a shared unknown-device image when no image is set. Clone copies the object and
 * gives the copy its own image objects.
 */
using LanroVel.Consts;
using LanroVel.Utils;
using System;
using System.Drawing;

namespace LanroVel.Customized
{
    [Serializable]
    public class Parameters
    {
        /// <summary>
        /// Fallback image taken from UIUtil.UnknowDeviceImg in the constructor; the DeviceImage
        /// getter returns it whenever deviceImage is null.
        /// </summary>
        private Image imgUnknowDevice = null;
        public Parameters(SegmentType type, int model, string desc, Image image)
        {
            try
            {
                this.SegmentType = type;
                this.ModelValue = model;
                this.ModelDesc = desc;
                this.DeviceImage = image;
                imgUnknowDevice = UIUtil.UnknowDeviceImg;
            }
            catch (Exception) { }
        }
        public SegmentType SegmentType { get; set; }
        public int ModelValue { get; set; }
        public string ModelDesc { get; set; }
        public string Initial { get; set; }
        private Image deviceImage = null;
        public Image DeviceImage
        {
            // Setting DeviceImage to null does not clear the picture: the getter then returns the
            // unknown-device image instead.
            get { return deviceImage ?? imgUnknowDevice; }
            set { deviceImage = value; }
        }

        public Parameters Clone()
        {
            // MemberwiseClone copies only references, so both images are cloned below and the copy
            // does not share Image objects with the original; the int, enum and string fields can
            // be shared as they are.
            Parameters copy = (Parameters)this.MemberwiseClone();
            copy.deviceImage = deviceImage == null ? null : (Image)deviceImage.Clone();
            copy.imgUnknowDevice = imgUnknowDevice == null ? null : (Image)imgUnknowDevice.Clone();
            return copy;
        }
    }
}
