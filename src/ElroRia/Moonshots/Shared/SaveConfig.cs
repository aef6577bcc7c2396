using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Base of the save stores. saveGameID names the slot the data is kept under.
    /// </summary>
    public abstract class SaveConfig : ScriptableObject, ISave
    {
        [SerializeField]
        protected string saveGameID = "SaveGame";

        /// <summary>
        /// Reads the stored data into memory; false when there is none.
        /// </summary>
        public abstract bool LoadData();
        public abstract void Save<T>(string objectId, T data);
        public abstract bool Load<T>(string objectId, ref T outObject);
        public abstract bool Remove(string objectId);
        /// <summary>
        /// Writes the data in memory to the store.
        /// </summary>
        public abstract void SaveToPersistentLocation();
        public abstract string[] GetAllSavedKeys();
        /// <summary>
        /// Drops the data, in memory and in the store.
        /// </summary>
        public abstract void Clear();
    }
}
