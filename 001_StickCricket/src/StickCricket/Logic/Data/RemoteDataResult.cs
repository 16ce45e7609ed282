/*
 * Success is 0, so a default-initialised result reads as Success.
 */
namespace StickCricket.Logic.Data
{
    public enum RemoteDataResult
    {
        Success,
        Failed
    }
}
