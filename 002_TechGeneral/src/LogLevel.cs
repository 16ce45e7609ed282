/*
 * Three severities ordered Info, Warning, Error, with values 0 to 2.
 */
namespace Tech.General
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error
    }
}
