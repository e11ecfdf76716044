/*
 * Selects among the Default, QA and Production environments; Default is 0.
 */
namespace ZendaLio.Portable
{
    public enum EnvironmentKey
    {
        Default,
        QA,
        Production
    }
}
