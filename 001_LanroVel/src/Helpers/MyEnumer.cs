namespace LanroVel.Helpers
{
    public class MyEnumer
    {
        /// <summary>
        /// 曲线显示方式（0 温湿度曲线）
        /// </summary>
        public enum CurveShowType
        {
            统计温度 = 1,
            湿度曲线 = 2,
            温湿差 = 3,
        }
    }
}
