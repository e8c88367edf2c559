namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// Internal to this assembly. Platform, app and version are all kept as plain strings.
    /// </summary>
    class GeneratorInfo
    {
        public string Platform;                 // Projects Name that generated this json file
        public string AppName;                  // private App Name
        public string AppVersion;               // Windows 0 - 3: Major, Minor, Build, Revision | Android: Major.Minor.Buildl

        public GeneratorInfo() { }
    }
}
