/*
 * A geographic position given as latitude and longitude values.
 */
namespace ZendaLio.Portable.Models
{
    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
