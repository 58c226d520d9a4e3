namespace WelmeBex.Dashboards
{
    using WelmeBex.Core.Graphics;

    /// <summary>
    /// What a round gauge shows when it is given a new item.
    /// </summary>
    public static class DashboardConstants
    {
        public const bool ShowValueInCenterDefault = true;

        public static Color ValueTextColorDefault => Color.White;

        public static Color LabelColorDefault => Color.White;

        public static Color ArcColorDefault => Color.FromRgba(220, 200, 30);

        public static Color ArrowColorDefault => Color.Red;
    }
}
