/*
 * Result envelope for web API calls, where ErrorCode 0 means success. SetException turns a caught
 * exception into a code, a message and a type name, and CheckException turns a nonzero code back
 * into a thrown bbHttpAPIException.
 */
using System;

namespace lornerex.App.Web
{
    public class bbHttpAPIResponse
    {
        #region [ Prop Public ]

        public bool OK => ErrorCode == 0;
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string ExceptionType { get; set; }
        public string StackTrace { get; set; }

        #endregion

        #region [ Ctor ]

        public bbHttpAPIResponse()
        {

        }

        #endregion

        #region [ Method Public ]

        public void SetException(Exception ex)
        {
            // An API exception keeps its own code, and any other exception type maps to 1.
            if (ex is bbHttpAPIException apiEx)
                ErrorCode = apiEx.ErrorCode;
            else
                ErrorCode = 1; // UNKNOWN

            ErrorMessage = ex.Message;
            ExceptionType = ex.GetType().Name;
        }

        public void CheckException()
        {
            // The thrown exception carries this response, so callers can still read ExceptionType
            // and StackTrace from it.
            if (ErrorCode != 0)
                throw new bbHttpAPIException(ErrorCode, ErrorMessage)
                {
                    Response = this
                };
        }

        #endregion

    }
}
