namespace ElroRia.Moonshots.Shared
{
    public interface ISave
    {
        /// <summary>
        /// Returns false, leaving outObject as passed, when nothing is saved under objectId.
        /// </summary>
        bool Load<T>(string objectId, ref T outObject);
        void Save<T>(string objectId, T data);
    }
}
