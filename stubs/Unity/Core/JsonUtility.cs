// Stand-in for the Unity engine: JsonUtility, handed on to Newtonsoft.Json with Unity's rules: public fields and
// [SerializeField] fields, no properties, enums as numbers, engine-object references left out, empty arrays, lists and
// serializable objects made rather than left null, byte arrays as numbers, ISerializationCallbackReceiver called around the conversion.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Include,
            Converters = { new ByteArrayConverter() },
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            try
            {
                var result = JsonConvert.DeserializeObject(json, type, Settings);
                FillNulls(result, MaxDepth);
                return result;
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrWhiteSpace(json)) return;
            try
            {
                JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
                FillNulls(objectToOverwrite, MaxDepth);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            if (objectToOverwrite is ISerializationCallbackReceiver receiver) receiver.OnAfterDeserialize();
        }

        private const int MaxDepth = 7;

        private static bool IsSerializableClass(Type type)
            => type.IsClass && !type.IsAbstract && type != typeof(string) && !typeof(Object).IsAssignableFrom(type)
               && !typeof(Delegate).IsAssignableFrom(type) && type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null;

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
            => ((UnityContractResolver)Settings.ContractResolver).Fields(type);

        /// <summary>What Unity's serializer puts in a field it finds empty: an empty array or list, a new serializable object.</summary>
        internal static object NewSerializable(Type type) => NewSerializable(type, MaxDepth);

        private static object NewSerializable(Type type, int depth)
        {
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (!IsSerializableClass(type) || depth <= 0) return null;
            var value = Activator.CreateInstance(type);
            FillNulls(value, depth - 1);
            return value;
        }

        private static void FillNulls(object owner, int depth)
        {
            if (owner == null || depth <= 0 || owner.GetType().IsPrimitive || owner is string) return;
            foreach (var f in SerializedFields(owner.GetType()))
            {
                var value = f.GetValue(owner);
                if (value == null) f.SetValue(owner, NewSerializable(f.FieldType, depth));
                else if (value is System.Collections.IList list)
                    foreach (var item in list) { if (item != null && IsSerializableClass(item.GetType())) FillNulls(item, depth - 1); }
                else if (IsSerializableClass(f.FieldType)) FillNulls(value, depth - 1);
            }
        }

        /// <summary>A copy of serialized data, as Instantiate makes it: engine objects are shared, the rest is copied.</summary>
        internal static object Copy(object value, Func<object, object> mapObject)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (value is Object) return mapObject(value);
            var type = value.GetType();
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), mapObject), i);
                return copy;
            }
            if (value is System.Collections.IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Copy(item, mapObject));
                return copy;
            }
            if (!type.IsSerializable || typeof(Delegate).IsAssignableFrom(type)) return value;
            var clone = FormatterServices.GetUninitializedObject(type);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) clone = ctor.Invoke(null);
            foreach (var f in SerializedFields(type)) f.SetValue(clone, Copy(f.GetValue(value), mapObject));
            return clone;
        }

        /// <summary>Unity writes a byte array as an array of numbers.</summary>
        private sealed class ByteArrayConverter : JsonConverter<byte[]>
        {
            public override void WriteJson(JsonWriter writer, byte[] value, JsonSerializer serializer)
            {
                writer.WriteStartArray();
                foreach (var b in value) writer.WriteValue(b);
                writer.WriteEndArray();
            }

            public override byte[] ReadJson(JsonReader reader, Type objectType, byte[] existingValue, bool hasExistingValue, JsonSerializer serializer)
                => reader.TokenType == JsonToken.Null ? null : serializer.Deserialize<List<byte>>(reader).ToArray();
        }

        /// <summary>
        /// Newtonsoft.Json chooses a contract by a value's runtime type. A field declared as a base
        /// class that holds a subclass therefore writes the subclass's fields too, whereas Unity
        /// writes only those of the declared type.
        /// </summary>
        private sealed class UnityContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Fields whose declared type is an engine object are dropped, whereas Unity's
            /// JsonUtility writes such a reference as an instance ID. Dictionary fields, which
            /// Unity leaves out, are written here.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
                => Fields(objectType).Where(f => !typeof(Object).IsAssignableFrom(f.FieldType)).Cast<MemberInfo>().ToList();

            public List<FieldInfo> Fields(Type objectType)
            {
                var fields = new List<FieldInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute))) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) && !f.IsDefined(typeof(SerializeReference))) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        fields.Insert(0, f);
                    }
                }
                return fields;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                    contract.DefaultCreator = () => typeof(ScriptableObject).IsAssignableFrom(objectType)
                        ? ScriptableObject.CreateInstance(objectType)
                        : FormatterServices.GetUninitializedObject(objectType);
                return contract;
            }

            protected override JsonConverter ResolveContractConverter(Type objectType)
                => objectType.IsEnum ? null : base.ResolveContractConverter(objectType);
        }
    }
}
