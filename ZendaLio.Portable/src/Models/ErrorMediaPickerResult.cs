/*
 * Media picker result that wraps another result, passing through its file name and stream while
 * reporting zero size and no presentation options; with no wrapped result, both return null.
 */
using System.IO;
using ZendaLio.Portable.Presentation;

namespace ZendaLio.Portable.Models;

public sealed class ErrorMediaPickerResult: IMediaPickerResult
{
    public IPresentationOptions GetPresentationOptions() => null;
    public IMediaPickerResult MediaPickerResult { get; set; }

    public string FileName => MediaPickerResult?.FileName;

    public Stream OpenRead() => MediaPickerResult?.OpenRead();
    public double FileSizeBytes => 0;
}
