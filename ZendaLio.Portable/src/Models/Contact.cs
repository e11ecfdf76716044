/*
 * Plain contact record with no logic: featured image, title and subtitle, phone numbers, email,
 * website, postal address parts and a map location.
 */
namespace ZendaLio.Portable.Models;

public class Contact
{
    public Image FeaturedImage { get; set; }

    public string Title { get; set; }

    public string Subtitle { get; set; }

    public string Telephone { get; set; }

    public string Mobile { get; set; }

    public string Email { get; set; }

    public string WebSite { get; set; }

    public string Address1 { get; set; }

    public string Address2 { get; set; }

    public string TownCity { get; set; }

    public string StateCounty { get; set; }

    public string Country { get; set; }

    public string PostalCode { get; set; }

    public Location Location { get; set; }
}
