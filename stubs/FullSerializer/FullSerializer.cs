// Stands in for the FullSerializer JSON library: fsSerializer, fsData, fsResult, fsJsonParser and fsJsonPrinter, handing on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullSerializer
{
	public sealed class fsData
	{
		internal readonly JToken token;
		internal fsData(JToken token) { this.token = token ?? JValue.CreateNull(); }
		public override string ToString() => token.ToString(Formatting.None);
	}

	public struct fsResult
	{
		readonly string error;
		public bool Failed => error != null;
		public static readonly fsResult Success = default;
		public static fsResult Fail(string message) => new fsResult(message);
		fsResult(string error) { this.error = error; }

		/// <summary>
		/// Only a failure throws in this stub; FullSerializer's own method also throws when the
		/// result carries warnings, which this stub never records.
		/// </summary>
		public fsResult AssertSuccessWithoutWarnings()
		{
			if (Failed) throw new Exception(error);
			return this;
		}
	}

	public class fsSerializer
	{
		readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings {
			ContractResolver = FieldsResolver.Instance,
			Converters = { new StringEnumConverter() },
			FloatParseHandling = FloatParseHandling.Double,
			DateParseHandling = DateParseHandling.None,
		});

		/// <summary>
		/// storageType is ignored in this stub; FullSerializer writes a $type entry when the
		/// instance's runtime type differs from storageType.
		/// </summary>
		public fsResult TrySerialize(Type storageType, object instance, out fsData data)
		{
			data = null;
			try { data = new fsData(instance == null ? null : JToken.FromObject(instance, json)); return fsResult.Success; }
			catch (Exception e) { return fsResult.Fail(e.Message); }
		}

		/// <summary>
		/// The incoming result is always replaced with a new object in this stub; FullSerializer
		/// fills a non-null result in place.
		/// </summary>
		public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
		{
			try { result = data.token.ToObject(storageType, json); return fsResult.Success; }
			catch (Exception e) { return fsResult.Fail(e.Message); }
		}

		// As FullSerializer: public fields, [SerializeField] fields and public auto-properties, never [NonSerialized];
		// objects are made without running their constructors.
		sealed class FieldsResolver : DefaultContractResolver
		{
			internal static readonly FieldsResolver Instance = new FieldsResolver { IgnoreSerializableInterface = true, IgnoreSerializableAttribute = true };
			const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				var chain = new List<Type>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
				var members = new List<MemberInfo>();
				foreach (var t in chain) {
					members.AddRange(t.GetFields(Members).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(CompilerGeneratedAttribute))
						&& (f.IsPublic || f.IsDefined(typeof(UnityEngine.SerializeField)))));
					members.AddRange(t.GetProperties(Members).Where(p => p.GetMethod != null && p.GetMethod.IsPublic && p.SetMethod != null
						&& p.GetIndexParameters().Length == 0 && p.GetMethod.IsDefined(typeof(CompilerGeneratedAttribute))));
				}
				return members;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Readable = property.Writable = true;
				property.Ignored = false;
				return property;
			}

			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				var contract = base.CreateObjectContract(objectType);
				if (!objectType.IsAbstract && !objectType.IsInterface) {
					contract.CreatorParameters.Clear();
					contract.OverrideCreator = _ => RuntimeHelpers.GetUninitializedObject(objectType);
				}
				return contract;
			}
		}
	}

	public static class fsJsonParser
	{
		public static fsData Parse(string input) =>
			new fsData(JToken.ReadFrom(new JsonTextReader(new System.IO.StringReader(input)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Double }));
	}

	public static class fsJsonPrinter
	{
		public static string CompressedJson(fsData data) => data.ToString();
	}
}
