namespace LanroVel.Utils
{
    /// <summary>
    /// 数学工具类
    /// </summary>
    internal class MathUtil
    {
        /// <summary>
        /// 取小数点后1位小数
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static float Round(float f)
        {
            // Truncates toward zero rather than rounding: 2.37 gives 2.3 and -2.37 gives -2.3.
            float temp = f * 10;
            int t = (int)temp;
            double bb = t / 10.0;
            return (float)bb;
        }
        /// <summary>
        /// 取小数点后1位小数
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static float Round(decimal d)
        {
            // Casting a decimal to int throws OverflowException outside the int range.
            decimal temp = d * 10;
            int t = (int)temp;
            double bb = t / 10.0;
            return (float)bb;
        }
    }
}
