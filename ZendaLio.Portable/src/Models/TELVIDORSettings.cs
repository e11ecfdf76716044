/*
 * Holds the two validation question and prompt pairs, whether the second validation is required,
 * and a terms link.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public class TELVIDORSettings
    {
		public string Validation1Question { get; set; }
		public string Validation1Prompt { get; set; }
		public bool IsValidation2Required { get; set; }
		public string Validation2Question { get; set; }
		public string Validation2Prompt { get; set; }
		public Uri TermsUrl { get; set; }
	}
}
