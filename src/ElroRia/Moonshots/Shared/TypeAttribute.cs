using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Marks a string field that names a type deriving from Type.
	/// </summary>
	public class TypeAttribute : PropertyAttribute
	{
		public readonly System.Type Type;

		public TypeAttribute(System.Type type)
		{
			Type = type;
		}
	}
}
