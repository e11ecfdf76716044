using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Validation
{
    /// <summary>
    ///
    /// Checks if the given file extension is in the accepted list.
    /// NOTE: it only does this on IMediaPickerResults (single and multiple))
    /// NOTE: if  the value is NULL - this will return true.
    /// For being empty/not required, use the IsNotNullOrEmptyRule.
    /// 
    /// This makes validation flexible, so you can use this or other rules in conjunction.
    /// 
    /// </summary>
    public class FilePhotoExtensionValidationRule<T> : IValidationRule<T>
    {
        public IEnumerable<string> AcceptedFileExtensions { get; init; }

        public string ValidationMessage { get; set; }
        
        /// <summary>
        /// The extension is the text after the last '.', compared case-insensitively: "photo.JPG"
        /// matches "jpg". A name without a dot is compared whole.
        /// </summary>
        private bool CheckItem(IMediaPickerResult mediaFile)
        {
            string extension = @mediaFile.FileName?.Split('.')?.LastOrDefault();

            // A null file name, or a trailing dot as in "photo.", fails.
            if (string.IsNullOrEmpty(extension))
                return false;
            
            if (!string.IsNullOrEmpty(extension?.Trim()))
            {
                // A null AcceptedFileExtensions list fails every file.
                return AcceptedFileExtensions?.Select(x =>x.ToLowerInvariant()).Contains(extension?.ToLowerInvariant()) == true;
            }
            
            return false;
            
        }
        
        /// <summary>
        /// An empty collection, a null value and any other type all pass. A collection fails at its
        /// first bad file.
        /// </summary>
        public bool Check(T value)
        {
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
