/*
 * Exception type for the web API layer that carries a numeric error code and, when built by
 * CheckException, the response that produced it. Constructors without an explicit code fall back
 * to 1.
 */
using System;

namespace lornerex.App.Web
{
    public class bbHttpAPIException : Exception
    {
        #region [ Prop Private ]

        private readonly int errorCode;
        private readonly bbHttpAPIResponse response;

        #endregion

        #region [ Prop Public  ]

        public int ErrorCode => this.errorCode;        
        public bbHttpAPIResponse Response
        {
            get => response;
            init => response = value;
        }

        #endregion

        #region [ Ctor          ]

        public bbHttpAPIException(int errorCode, string message) : base(message)
        {
            this.errorCode = errorCode;
        }

        public bbHttpAPIException(string message) : base(message)
        {
            // Code 1 matches the fallback SetException uses for non-API exceptions, so 0 always
            // stays reserved for success.
            this.errorCode = 1;
        }

        public bbHttpAPIException(string message, Exception innerException) : base(message, innerException)
        {
            this.errorCode = 1;
        }

        #endregion
    }
}
