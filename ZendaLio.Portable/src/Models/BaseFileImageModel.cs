/*
 * Base for a file or image picked for upload. The constructor wires UploadProgress so that each
 * report stores the bytes sent and a percentage of the picked media's size.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models;

public abstract class BaseFileImageModel
{
    public BaseFileImageModel()
    {
        UploadProgress = new Progress<double>(x =>
        {
            UploadedBytes = x;
            // For example, 512 of 2048 bytes gives 25. With no MediaPickerResult, the
            // null-propagated result falls back to 0.
            UploadedPercentage = x / MediaPickerResult?.FileSizeBytes * 100 ?? 0;
        });
    }
    
    public abstract string FileNameOrCaption { get; }

    [JsonIgnore]
    public IMediaPickerResult MediaPickerResult { get; set; }

    public string Value { get; set; }

    public Progress<double> UploadProgress { get; }

    public double UploadedBytes { get; private set; }

    public double UploadedPercentage { get; private set; }

    public abstract FormElementType ElementType { get; }
}
