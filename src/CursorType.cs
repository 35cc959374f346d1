/*
 * Enumerates the cursor shapes the game can show, from a plain arrow and grab to eight walking
 * directions and raven variants, marked so protobuf-net can serialize a cursor value.
 */
namespace MM6
{
	/// <summary>
	/// ProtoEnum without an explicit value leaves each member's number as its declaration position,
	/// so reordering members changes the stored numbers.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum CursorType
	{
		[ProtoBuf.ProtoEnum] Act,
		[ProtoBuf.ProtoEnum] Arrow,
		[ProtoBuf.ProtoEnum] Eye,
		[ProtoBuf.ProtoEnum] Grab,
		[ProtoBuf.ProtoEnum] Invisible,
		[ProtoBuf.ProtoEnum] Raven,
		[ProtoBuf.ProtoEnum] RavenAct,
		[ProtoBuf.ProtoEnum] Talk,
		[ProtoBuf.ProtoEnum] WalkDown,
		[ProtoBuf.ProtoEnum] WalkDownLeft,
		[ProtoBuf.ProtoEnum] WalkDownRight,
		[ProtoBuf.ProtoEnum] WalkLeft,
		[ProtoBuf.ProtoEnum] WalkRight,
		[ProtoBuf.ProtoEnum] WalkUp,
		[ProtoBuf.ProtoEnum] WalkUpLeft,
		[ProtoBuf.ProtoEnum] WalkUpRight,
		[ProtoBuf.ProtoEnum] Zoom
	}
}
