/*
 * Specialises ItemSelectionElementNavParams for IMediaPickerResult items and adds no members of
 * its own.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public sealed record VideoSelectionElementNavParams : ItemSelectionElementNavParams<IMediaPickerResult>
{
}
