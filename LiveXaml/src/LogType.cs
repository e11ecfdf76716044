/*
 * Two logging levels, Info and Debug, with default values 0 and 1.
 */
namespace __livexaml
{
    internal enum LogType
    {
        Info,
        Debug
    };
}
