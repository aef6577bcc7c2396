namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// A system handed to Systems.Register. Every AwakeSystem runs before any PostAwakeSystem, so
    /// AwakeSystem may look up other systems and PostAwakeSystem may use what they set up.
    /// </summary>
    public interface ISystem
    {
        void AwakeSystem();
        void PostAwakeSystem();
    }
}
