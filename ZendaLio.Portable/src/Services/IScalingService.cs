namespace ZendaLio.Portable.Services
{
    public interface IScalingService
    {
        /// <summary>
        /// Converts points to pixels
        /// </summary>
        /// <param name="points">Points to convert to pixels</param>
        /// <returns>Returns converted pixels</returns>
        float PointsToPixels(float points);
    }
}
