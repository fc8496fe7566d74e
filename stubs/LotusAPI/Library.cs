// Stand-in for LotusAPI's Library and Registry: start-up of the library and the name under which
// the application keeps its registry values.
namespace LotusAPI
{
    public static class Library
    {
        public static void Initialize()
        {
            Logger.Trace("LotusAPI initialized");
        }
    }

    public static class Registry
    {
        public static string ApplicationName { get; private set; }

        public static void SetApplicationName(string name) => ApplicationName = name;
    }
}
