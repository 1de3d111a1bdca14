namespace Quest.Tuning.Common
{
    /// <summary>Result of a connection profile check (TConnectionManager.IsConnectionProfileValid).</summary>
    public enum TErrorType
    {
        None = 0,
        InvalidConnectionProfile = 1
    }
}
