/*
 * Keeps saved objects as JSON strings in an in-memory map keyed by object id, and stores the whole
 * map as one JSON string under saveGameID in PlayerPrefs. Save, Load and Remove only touch the
 * map. Nothing reaches PlayerPrefs until SaveToPersistentLocation runs, and LoadData replaces the
 * map with the stored copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace ElroRia.Moonshots.Shared
{
    public class PlayerPrefSaveConfig : SaveConfig
    {
        SaveData _savedData = new SaveData();

        class SaveData : Dictionary<string, string>
        {
            public SaveData() : base()
            {}
        }

        public PlayerPrefSaveConfig() : base()
        {}

        public override bool LoadData()
        {
            _savedData.Clear();

            string saveDataString = PlayerPrefs.GetString(saveGameID, string.Empty);

            // With nothing stored, the map stays empty after the Clear above and false is
            // returned.
            if(saveDataString != string.Empty)
            {
                // Replaces the map object outright, so entries saved before LoadData are gone.
                _savedData = JsonConvert.DeserializeObject<SaveData>(saveDataString);
                return true;
            }

            return false;
        }
        
        public override void Save<T>(string objectId, T data)
        {
            _savedData[objectId] = JsonConvert.SerializeObject(data);
        }
        
        public override bool Load<T>(string objectId, ref T outObject) 
        {
            if(_savedData.ContainsKey(objectId))
            {
                // When the id is absent, outObject keeps whatever the caller passed in.
                outObject = JsonConvert.DeserializeObject<T>(_savedData[objectId]);
                return true;
            }
            
            return false;
        }

        public override bool Remove(string objectId)
        {
            return _savedData.Remove(objectId);
        }
        
        public override void SaveToPersistentLocation()
        {
            string saveDataString = JsonConvert.SerializeObject(_savedData);
            PlayerPrefs.SetString(saveGameID, saveDataString);
            PlayerPrefs.Save();
        }
        
        public override string[] GetAllSavedKeys()
        {
            string[] keys = new string[_savedData.Count];
            
            int index = 0;
            foreach (string key in _savedData.Keys)
            {
                keys[index++] = key;
            }
                        
            return keys;
        }

        public override void Clear()
        {
            // The key is deleted and then written again from the now empty map, so afterwards
            // PlayerPrefs holds an empty JSON object rather than no entry.
            _savedData.Clear();

            PlayerPrefs.DeleteKey(saveGameID);
            SaveToPersistentLocation();
        }
    }
}
