/*
 * Base content item read from JSON. The converter on the class controls how instances are created,
 * and the JSON field Type fills ContentType.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models;

[JsonConverter(typeof(ContentResourceCreationConverter))]
public class Content
{
    public int Id { get; set; }

    [JsonProperty("Type")]
    public ContentType ContentType { get; set; }

    public string Title { get; set; }

    public string ContentUrl { get; set; }

    public Image FeaturedImage { get; set; }

    public Location Location { get; set; }

    public int Version { get; set; }

    /// <summary>
    /// These dates are nullable, so an absent date stays null rather than taking a default value.
    /// </summary>
    public DateTimeOffset? PublishDate { get; set; }

    public DateTimeOffset? ModifiedDate { get; set; }

    public DateTimeOffset? TimeStamp { get; set; }

    public bool LikingEnabled { get; set; }

    public bool CommentingEnabled { get; set; }

    public bool AcknowledgementsEnabled { get; set; }

    public AcknowledgementType AcknowledgementsType { get; set; }

    public string AcknowledgementsButtonText { get; set; }
    public string SocialInfoUrl { get; set; }


    public string ShareLink { get; set; }
        
    public string ContentEventPayload { get; set; }
}
