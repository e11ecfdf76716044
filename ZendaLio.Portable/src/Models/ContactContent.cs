/*
 * The contact kind of content item, adding phone, email, website and postal address fields to the
 * shared Content members. GetModelType maps ContentType.Contact to this class, and the attribute
 * gives Contact as its JSON title.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models;

[JsonObject(Title = "Contact")]
public class ContactContent : Content
{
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
}
