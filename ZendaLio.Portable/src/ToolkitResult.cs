/*
 * Carries the outcome of a toolkit operation: a success flag, a sequence of errors and an optional
 * response message. A generic subclass adds a typed Result. The convenience constructors chain
 * down to the one taking an error sequence, wrapping a single error type or error in a one-item
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable
{
    public class ToolkitResult
    {
        public ToolkitResult(bool succeeded, ToolkitErrorType errorType) : this(succeeded, new ToolkitError(errorType))
        {
        }

        public ToolkitResult(bool succeeded, ToolkitError error) : this(succeeded, new List<ToolkitError> { error })
        {
        }

        private readonly IEnumerable<ToolkitError> _errors = new List<ToolkitError>();

        public ToolkitResult(bool succeeded, IEnumerable<ToolkitError> errors = null)
        {
            this.Succeeded = succeeded;
            // A null errors argument keeps the field's initial empty list, so Errors is non-null
            // after this constructor.
            this._errors = errors ?? this._errors;
        }

        public ToolkitResult(ResponseMessage responseMessage)
        {
            this.Succeeded = true;
            // This constructor marks success and leaves Errors as the initial empty list.
            this.ResponseMessage = responseMessage;
        }

        public ResponseMessage ResponseMessage { get; set; }

        public bool Succeeded { get; set; }

        public IEnumerable<ToolkitError> Errors
        {
            get
            {
                return this._errors;
            }
        }

        /// <summary>
        /// Returns null when the error sequence is empty.
        /// </summary>
        public ToolkitError FirstError => this._errors?.FirstOrDefault();
    }

    public class ToolkitResult<TResult> : ToolkitResult
    {
        public TResult Result { get; set; }

        public ToolkitResult(bool succeeded)
            : this(succeeded, default(TResult), succeeded ? null : new List<ToolkitError>() { new ToolkitError(ToolkitErrorType.Unspecified) })
        { }

        public ToolkitResult(bool succeeded, TResult result, ToolkitErrorType errorType)
            : this(succeeded, result, new ToolkitError(errorType)) { }

        public ToolkitResult(bool succeeded, TResult result, ToolkitError error)
            : this(succeeded, result, new List<ToolkitError>() { error }) { }

        public ToolkitResult(bool succeeded, TResult result, IEnumerable<ToolkitError> errors = null) :
            base(succeeded, errors)
        {
            this.Result = result;
        }
    }
}
