/*
 * A validation rule that caps the size in bytes of each uploaded file.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public sealed class MaxFileSizeValidation : FormValidation
    {
        public override ValidationType ValidationType => ValidationType.MaxFileSize;
        public override string ErrorMessage { get; set; }

        public MaxFileSizeValidation(long maxFileSizeInBytes) : base(maxFileSizeInBytes)
        {
            // Limits below 1 byte throw, so 0 and -5 are rejected and 1 is the smallest accepted
            // limit.
            if (maxFileSizeInBytes < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(maxFileSizeInBytes), maxFileSizeInBytes, "Max file size must be greater that 0 bytes");
            }

            Value = maxFileSizeInBytes;
        }
    }
}
