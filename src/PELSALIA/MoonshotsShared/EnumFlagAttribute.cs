using System;
using UnityEngine;

namespace PELSALIA.MoonshotsShared
{

    /// <summary>
    /// Usage
    /// [System.Flags] public enum Fruit { Apple = 0x0001, Pear = 0x0010, Banana = 0x0100 }
    /// [EnumFlag] public Fruit one;
    /// [EnumFlag("Custom Inspector Name")] public Fruit other;
    /// </summary>
    public class EnumFlagAttribute : PropertyAttribute
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        public string enumName;

        public EnumFlagAttribute() { }

        public EnumFlagAttribute(string name)
        {
            enumName = name;
        }
    }
}
