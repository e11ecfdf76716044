/*
 * Names two values: Image is 0 and the default, Carousel 1.
 */
namespace ZendaLio.Portable.Models
{
    public enum HeroType
    {
        Image,
        
        Carousel
    }
}
