/*
 * Defines a validation for accepted file types: the constructor forwards the list to the base
 * class, rejects a null or empty list with ArgumentNullException, then stores it as Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendaLio.Portable.Models
{
	public class AcceptedFileTypeValidation : FormValidation
	{
		public override ValidationType ValidationType => ValidationType.AcceptedFileType;

		public override string ErrorMessage { get; set; }

		public AcceptedFileTypeValidation(IEnumerable<string> acceptedFileTypesList) : base (acceptedFileTypesList)
		{
			if (acceptedFileTypesList is null || !acceptedFileTypesList.Any())
			{
				throw new ArgumentNullException(nameof(acceptedFileTypesList), "Must supply accepted file types");
			}

			this.Value = acceptedFileTypesList;
		}
	}
}
