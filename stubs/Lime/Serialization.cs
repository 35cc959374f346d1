// Stand-in for the Lime engine (headless): serialization through a protobuf-net model.
using System.IO;
using ProtoBuf.Meta;

namespace Lime
{
	public static class Serialization
	{
		public static readonly RuntimeTypeModel Serializer = RuntimeTypeModel.Create();

		// False and zero are written too, so that a member that starts true (AppData's) reads back false.
		// Interpreted, not compiled: protobuf-net cannot compile a map with struct values (a saved Dictionary<string, Color4>).
		static Serialization()
		{
			Serializer.UseImplicitZeroDefaults = false;
			Serializer.AutoCompile = false;
		}

		// A data asset the bundle lacks reads as a new empty object.
		public static T ReadObject<T>(string path)
		{
			var bundle = AssetsBundle.Instance;
			if (bundle == null || !bundle.FileExists(path)) {
				return System.Activator.CreateInstance<T>();
			}
			using (var stream = bundle.OpenFile(path)) {
				return (T)Serializer.Deserialize(stream, null, typeof(T));
			}
		}

		public static T ReadObjectFromFile<T>(string path)
		{
			using (var stream = File.OpenRead(path)) {
				return (T)Serializer.Deserialize(stream, null, typeof(T));
			}
		}

		public static void WriteObjectToFile<T>(string path, T obj)
		{
			using (var stream = File.Create(path)) {
				Serializer.Serialize(stream, obj);
			}
		}
	}
}
