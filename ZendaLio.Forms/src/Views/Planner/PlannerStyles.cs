namespace ZendaLio.Forms.Views.Planner
{
    /// <summary>
    /// Sizes of the planner's views.
    /// </summary>
    public static class PlannerStyles
    {
        public static readonly double HeaderViewCardHeight = 100;
    }
}
