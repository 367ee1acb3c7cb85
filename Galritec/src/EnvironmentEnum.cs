namespace Galritec
{
    /// <summary>
    /// The cloud environment a process runs against (EnvironmentConfig.GetEnviromentEnum).
    /// </summary>
    public enum EnvironmentEnum
    {
        Shopping,
        Stage,
        Food
    }
}
