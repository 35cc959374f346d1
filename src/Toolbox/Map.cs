using System.Collections.Generic;
using ProtoBuf;

namespace MM6.Toolbox
{
	/// <summary>
	/// String-keyed map that protobuf can store: pairs is the serialized form, and dictionary is
	/// the lookup rebuilt after loading.
	/// </summary>
	[ProtoContract]
	public class Map<T> 
	{
		[ProtoMember(1)]
		private List<Pair> pairs = new List<Pair> ();
		Dictionary<string, T> dictionary = new Dictionary<string, T>();

		/// <summary>
		/// A missing key yields default(T) instead of throwing.
		/// </summary>
		public T this[string key] {
			get {
				if (dictionary.ContainsKey (key)) {
					return dictionary [key];
				} else {
					return default (T);
				}
			}
			set { 
				// Only new keys are added to pairs, in insertion order. For an existing key the
				// last matching entry in pairs is replaced in place.
				if (!dictionary.ContainsKey (key)) {
					pairs.Add (new Pair{ Key = key, Value = value});
				} else {
					pairs [pairs.FindLastIndex (p => p.Key == key)] = new Pair{ Key = key, Value = value};
				}
				dictionary [key] = value;
			}
		}

		[ProtoAfterDeserialization]
		void Synchronize ()
		{
			// When pairs holds a key twice, the later entry wins.
			foreach (var pair in pairs) {
				dictionary [pair.Key] = pair.Value;
			}
		}

		[ProtoContract]
		struct Pair
		{
			[ProtoMember(1)]
			public string Key;
			[ProtoMember(2)]
			public T Value;
		}
	}
}
