namespace LanroVel.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanroVel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        private static global::System.Drawing.Icon GetIcon(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }

        private static byte[] GetBytes(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((byte[])(obj));
        }

        internal static global::System.Drawing.Bitmap CancelButtonLarge { get { return GetBitmap("CancelButtonLarge"); } }
        internal static global::System.Drawing.Bitmap CancelButtonLarge_L { get { return GetBitmap("CancelButtonLarge_L"); } }
        internal static global::System.Drawing.Bitmap CancelButtonLargeHover { get { return GetBitmap("CancelButtonLargeHover"); } }
        internal static global::System.Drawing.Bitmap CancelButtonLargeHover_L { get { return GetBitmap("CancelButtonLargeHover_L"); } }
        internal static global::System.Drawing.Bitmap CancelButtonLargePress { get { return GetBitmap("CancelButtonLargePress"); } }
        internal static global::System.Drawing.Bitmap CancelButtonLargePress_L { get { return GetBitmap("CancelButtonLargePress_L"); } }
        internal static global::System.Drawing.Icon belsavia { get { return GetIcon("belsavia"); } }
        internal static global::System.Drawing.Bitmap lanroVelo { get { return GetBitmap("lanroVelo"); } }
        internal static global::System.Drawing.Bitmap FoodLog { get { return GetBitmap("FoodLog"); } }
        internal static global::System.Drawing.Bitmap FoodLog2 { get { return GetBitmap("FoodLog2"); } }
        internal static byte[] GSP6Pro_V19 { get { return GetBytes("GSP6Pro_V19"); } }
        internal static byte[] GSP6ProV18 { get { return GetBytes("GSP6ProV18"); } }
        internal static global::System.Drawing.Bitmap icold_brand_cn { get { return GetBitmap("icold-brand-cn"); } }
        internal static global::System.Drawing.Bitmap icold_brand_en { get { return GetBitmap("icold-brand-en"); } }
        internal static string IndustryAppExport { get { return ResourceManager.GetString("IndustryAppExport", resourceCulture); } }
        internal static global::System.Drawing.Icon PrivaRo { get { return GetIcon("PrivaRo"); } }
        internal static global::System.Drawing.Bitmap PrivaRoLogo { get { return GetBitmap("PrivaRoLogo"); } }
        internal static global::System.Drawing.Bitmap jpg1 { get { return GetBitmap("jpg1"); } }
        internal static global::System.Drawing.Bitmap jpg2 { get { return GetBitmap("jpg2"); } }
        internal static global::System.Drawing.Bitmap Loget5_Ex { get { return GetBitmap("Loget5_Ex"); } }
        internal static global::System.Drawing.Bitmap Loget5_In { get { return GetBitmap("Loget5_In"); } }
        internal static global::System.Drawing.Bitmap Loget8_Ex { get { return GetBitmap("Loget8_Ex"); } }
        internal static global::System.Drawing.Bitmap Loget8_In { get { return GetBitmap("Loget8_In"); } }
        internal static global::System.Drawing.Bitmap OKButtonLarge { get { return GetBitmap("OKButtonLarge"); } }
        internal static global::System.Drawing.Bitmap OKButtonLargeHover { get { return GetBitmap("OKButtonLargeHover"); } }
        internal static global::System.Drawing.Bitmap OKButtonLargePress { get { return GetBitmap("OKButtonLargePress"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLarge { get { return GetBitmap("PrimaryButtonLarge"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLarge2 { get { return GetBitmap("PrimaryButtonLarge2"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLargeHover { get { return GetBitmap("PrimaryButtonLargeHover"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLargeHover2 { get { return GetBitmap("PrimaryButtonLargeHover2"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLargePress { get { return GetBitmap("PrimaryButtonLargePress"); } }
        internal static global::System.Drawing.Bitmap PrimaryButtonLargePress2 { get { return GetBitmap("PrimaryButtonLargePress2"); } }
        internal static global::System.Drawing.Bitmap RC_41_Ex { get { return GetBitmap("RC_41_Ex"); } }
        internal static global::System.Drawing.Bitmap RC_41_In { get { return GetBitmap("RC_41_In"); } }
        internal static global::System.Drawing.Bitmap RC16 { get { return GetBitmap("RC16"); } }
        internal static byte[] RC4FMV12Upload { get { return GetBytes("RC4FMV12Upload"); } }
        internal static byte[] RC4FMV12Upload0x90 { get { return GetBytes("RC4FMV12Upload0x90"); } }
        internal static byte[] RC4FMV16Upload { get { return GetBytes("RC4FMV16Upload"); } }
        internal static byte[] RC4FMV16Upload0x90 { get { return GetBytes("RC4FMV16Upload0x90"); } }
        internal static byte[] RC4FMV20Upload { get { return GetBytes("RC4FMV20Upload"); } }
        internal static byte[] RC4FMV21Upload { get { return GetBytes("RC4FMV21Upload"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonLarge { get { return GetBitmap("SecondaryButtonLarge"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonLargeHover { get { return GetBitmap("SecondaryButtonLargeHover"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonLargePress { get { return GetBitmap("SecondaryButtonLargePress"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonMiddle { get { return GetBitmap("SecondaryButtonMiddle"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonMiddleHover { get { return GetBitmap("SecondaryButtonMiddleHover"); } }
        internal static global::System.Drawing.Bitmap SecondaryButtonMiddlePress { get { return GetBitmap("SecondaryButtonMiddlePress"); } }
        internal static global::System.Drawing.Bitmap ShadowSkin { get { return GetBitmap("ShadowSkin"); } }
        internal static global::System.Drawing.Icon Tem { get { return GetIcon("Tem"); } }
        internal static global::System.Drawing.Bitmap Threshold1 { get { return GetBitmap("Threshold1"); } }
        internal static global::System.Drawing.Bitmap Threshold2 { get { return GetBitmap("Threshold2"); } }
        internal static global::System.Drawing.Bitmap TIM截图20190114143110 { get { return GetBitmap("TIM截图20190114143110"); } }
        internal static global::System.Drawing.Bitmap TIM截图20190115143027 { get { return GetBitmap("TIM截图20190115143027"); } }
        internal static byte[] Tlog100__V56_Upload_20260616110217 { get { return GetBytes("Tlog100__V56_Upload_20260616110217"); } }
        internal static byte[] Tlog100_V55_Upload { get { return GetBytes("Tlog100_V55_Upload"); } }
        internal static byte[] Tlog100V2_0 { get { return GetBytes("Tlog100V2_0"); } }
        internal static string UpgradeToV5_0_0 { get { return ResourceManager.GetString("UpgradeToV5_0_0", resourceCulture); } }
        internal static string UpgradeToV5_0_1 { get { return ResourceManager.GetString("UpgradeToV5_0_1", resourceCulture); } }
        internal static string UpgradeToV5_0_2 { get { return ResourceManager.GetString("UpgradeToV5_0_2", resourceCulture); } }
        internal static global::System.Drawing.Icon Galtetor { get { return GetIcon("Galtetor"); } }
        internal static global::System.Drawing.Bitmap GaltetorLogo { get { return GetBitmap("GaltetorLogo"); } }
    }
}
