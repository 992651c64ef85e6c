/*
 * Exception carrying an enErrorsID code and an optional text; GetErrorCode returns the code as its
 * integer value, and GetAdditionalInfo returns null when the one-argument constructor was used.
 */
using System;

namespace ralnelin
{
    public class ATLibraryException : Exception
    {
        private enErrorsID ErrorCode;
        private String AdditionalInfo;

        public ATLibraryException(enErrorsID ErrorCode)
        {
            this.ErrorCode = ErrorCode;
        }

        public ATLibraryException(enErrorsID ErrorCode, String AdditionalInfo)
        {
            this.AdditionalInfo = AdditionalInfo;
            this.ErrorCode = ErrorCode;
        }

        public int GetErrorCode()
        {
            return ((int)ErrorCode);
        }

        public String GetAdditionalInfo()
        {
            return AdditionalInfo;
        }
    }
}
