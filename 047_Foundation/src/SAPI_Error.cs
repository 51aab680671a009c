/*
 * Numbers error codes, with zero for none, 1 for an internal error and 100 onward for request and
 * measurement failures.
 */
namespace Foundation
{
    public enum SAPI_ERROR
    {
        No_Error,
        Internal_Error             = 1,
        Malformed_Request          = 100,
        Unsupported_API_Version    = 101,
        Invalid_Command            = 102,
        Invalid_Missing_Parameters = 103,
        Failed_To_Start_Measurement = 104,
        Measurement_Not_Running     = 105,
        /// <summary>
        /// Alias of No_Error, so both equal zero.
        /// </summary>
        SAPI_ERROR_NONE = No_Error
    }
}
