using System;

namespace ZendaLio.Portable.NavParams;

/// <inheritdoc />
public record AcknowledgementContentNavParams : INavParams
{
    /// <summary>
    /// Gets the identifier of lorbedor.
    /// </summary>
    public Guid AppGuid { get; init; }
}
