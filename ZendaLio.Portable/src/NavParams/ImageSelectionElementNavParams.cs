/*
 * Same shape as FileSelectionElementNavParams: the generic selection payload closed over
 * IMediaPickerResult.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ImageSelectionElementNavParams : ItemSelectionElementNavParams<IMediaPickerResult>;
