namespace Belsavia.UI.WinForm
{
    /// <summary>
    /// 圆角（四个角的半径）
    /// </summary>
    public struct CornerRadius
    {
        public int TopLeft;
        public int TopRight;
        public int BottomRight;
        public int BottomLeft;

        public CornerRadius(int radius) : this(radius, radius, radius, radius) { }

        public CornerRadius(int topLeft, int topRight, int bottomRight, int bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        public static bool operator ==(CornerRadius a, CornerRadius b)
        {
            return a.TopLeft == b.TopLeft && a.TopRight == b.TopRight && a.BottomRight == b.BottomRight && a.BottomLeft == b.BottomLeft;
        }

        public static bool operator !=(CornerRadius a, CornerRadius b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is CornerRadius && this == (CornerRadius)obj;
        }

        public override int GetHashCode()
        {
            return TopLeft ^ (TopRight << 8) ^ (BottomRight << 16) ^ (BottomLeft << 24);
        }
    }
}
