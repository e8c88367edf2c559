namespace dorlabex
{
    /// <summary>
    /// The platform supplies the database folder and SQLite platform through DependencyService.
    /// </summary>
    public interface IConfig
    {
        string DirectoryDB { get; }
        SQLite.Net.Interop.ISQLitePlatform Platform { get; }
    }
}
