// Host part of the stand-in for the Unity engine, which is not rebuilt here (see ../Object.cs): the engine's
// serialization rules on top of Newtonsoft.Json, used by JsonUtility, Resources and the bundle reader.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
	/// <summary>
	/// Host part: public fields and [SerializeField] ones, those of base classes too, no properties and
	/// nothing marked [NonSerialized]. A field holding a UnityEngine.Object is written as the name of one
	/// of the given references (null when none has that name). Lists and arrays are replaced, not appended.
	/// </summary>
	internal static class UnityFields
	{
		static readonly FieldsContractResolver resolver = new FieldsContractResolver();

		internal static JsonSerializerSettings Settings(IList<Object> references)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ContractResolver = resolver;
			settings.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.Converters.Add(new ObjectReferenceConverter(references));
			return settings;
		}

		internal static void Populate(object target, string json, IList<Object> references)
		{
			JsonConvert.PopulateObject(json, target, Settings(references));
		}

		sealed class FieldsContractResolver : DefaultContractResolver
		{
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				List<JsonProperty> properties = new List<JsonProperty>();
				HashSet<string> names = new HashSet<string>();
				for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
				{
					foreach (FieldInfo field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!(field.IsPublic || field.IsDefined(typeof(SerializeField), false)) || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly || !names.Add(field.Name)) continue;
						JsonProperty property = CreateProperty(field, memberSerialization);
						property.Readable = true;
						property.Writable = true;
						property.Ignored = false;
						properties.Add(property);
					}
				}
				return properties;
			}
		}

		sealed class ObjectReferenceConverter : JsonConverter
		{
			readonly IList<Object> references;

			internal ObjectReferenceConverter(IList<Object> references)
			{
				this.references = references;
			}

			public override bool CanWrite
			{
				get { return false; }
			}

			public override bool CanConvert(Type objectType)
			{
				return typeof(Object).IsAssignableFrom(objectType);
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null) return null;
				if (reader.TokenType != JsonToken.String) throw new JsonSerializationException("An object reference is the name of another object, at " + reader.Path);
				string name = (string)reader.Value;
				if (references != null)
				{
					for (int i = 0; i < references.Count; i++)
					{
						if (objectType.IsInstanceOfType(references[i]) && references[i].name == name) return references[i];
					}
				}
				return null;
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}
		}
	}
}
