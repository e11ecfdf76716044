using System.Collections.Generic;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Validation
{
    /// <summary>
    ///
    /// Checks if the provided file/s are below/equal a given file size.
    /// NOTES: Only works on IMediaPickerResult (single and multiple)
    /// NOTE: If the value is NULL - this will return true.
    /// For being empty/not required, use the IsNotNullOrEmptyRule.
    ///
    /// This makes validation flexible, so you can use this or other rules in conjunction.
    ///
    /// </summary>
    public class FilePhotoMaxFileSizeValidationRule<T> : IValidationRule<T>
    {
        public long MaxFileSize { get; init; }
        
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Size is the stream Length in bytes; a file exactly MaxFileSize long passes.
        /// </summary>
        private bool CheckItem(IMediaPickerResult item)
        {
            var stream = item.OpenRead();

            return MaxFileSize >= stream.Length;
        }
        
        /// <summary>
        /// A null value, an empty collection and other types pass. A collection stops at the first
        /// oversized file.
        /// </summary>
        public bool Check(T value)
        {
            if (@value == null)
                return true;
            
            switch (value) 
            {
                case IEnumerable<IMediaPickerResult> mediaFiles:
                {
                    foreach (var mediaFile in mediaFiles)
                    {
                        if (CheckItem(mediaFile) == false)
                        {
                            return false;
                        }
                    }
                    break;
                }
                case IMediaPickerResult mediaFile:
                    return CheckItem(mediaFile);
            }
            
            return true;
        }
        
    }
}
