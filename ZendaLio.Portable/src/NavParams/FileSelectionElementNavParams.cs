/*
 * Closes the generic selection payload over IMediaPickerResult and adds no members of its own.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record FileSelectionElementNavParams : ItemSelectionElementNavParams<IMediaPickerResult>;
