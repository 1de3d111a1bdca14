namespace Quest.Tuning.Common.Business
{
    /// <summary>The Type of an engine message envelope (see TXMLOperator.WrapMessage).</summary>
    public enum TMessageType
    {
        UpdatingData,
        Data,
        Complete,
        Error,
        Aborted
    }
}
