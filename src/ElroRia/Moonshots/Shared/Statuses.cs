namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// The state of a promise. A promise leaves Pending once, for Resolved or Rejected.
    /// </summary>
    public enum Statuses
    {
        Pending,
        Resolved,
        Rejected
    }
}
