/*
 * Holds app-wide build flags and an Environment chosen once by the constructor from the given key.
 * Environment is fixed after construction; the other flags can be changed later.
 */
namespace ZendaLio.Portable
{
    public class AppConfiguration
    {
        public AppConfiguration(EnvironmentKey environmentKey)
        {
            switch (environmentKey)
            {
                case EnvironmentKey.QA:
                    Environment = new QaEnvironment();
                    return;
                case EnvironmentKey.Production:
                    Environment = new ProductionEnvironment();
                    return;
                // Any other key falls back to DefaultEnvironment, including a value cast into the
                // enum that has no name.
                default:
                    Environment = new DefaultEnvironment();
                    return;
            }
        }

        public Environment Environment { get; }

        public bool IsThriveBuild { get; set; }
        public string OrgShortName { get; set; }
        public bool TestConfigurationEnabled { get; set; }
        public bool IsTestBuild { get; set; }
    }
}
