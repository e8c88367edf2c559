namespace LanroVel.Consts
{
    public enum SegmentType
    {
        PrivaRo,
        Belsavia,
        Galtetor,
        /// <summary>
        /// 定制版
        /// </summary>
        Customized,
        Neutral
    }
}
