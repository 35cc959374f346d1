/*
 * Runs the compass close-up. Touching the cap opens it and enables the compass area, and using the
 * compass there sets IsCompassSet and completes the close-up. Both flags are persisted and read by
 * the boat close-up: IsCapOpened to replay the cap animation, IsCompassSet as one of its readiness
 * conditions.
 */
using System.Collections.Generic;
using System.Collections;
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B04j_Wharf_Compass_CU : Location
	{
		#region MemberwiseCloneable

		[ProtoBuf.ProtoMember(101)]
		public bool IsCompassSet;

		[ProtoBuf.ProtoMember(102)]
		public bool IsCapOpened;
		#endregion




		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04j_Wharf_Compass_CU/B04j_Wharf_Compass_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04j_Wharf_Compass_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string OpenCapArea = "OpenCapArea";
			public const string UseCompassArea = "UseCompassArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Area OpenCapArea { get { return this[Ids.OpenCapArea] as Kumquat.Area; } }
		private Kumquat.Area UseCompassArea { get { return this[Ids.UseCompassArea] as Kumquat.Area; } }
		private Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		private Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());

			// Stays off until the cap handler has opened the cap.
			Disable(UseCompassArea);
		}

		[TouchHandler("OpenCapArea")]
		IEnumerator<object> OpenCapAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["CapAni"].Play("Open");
			IsCapOpened = true;
			Enable(UseCompassArea);
		}

		[TouchHandler("UseCompassArea")]
		IEnumerator<object> UseCompassAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["CompassAni"].Play("Start");
			IsCompassSet = true;
			// The close-up completes here, after the compass flag is set.
			GetPlugin<CloseupPlugin>().Complete();
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseCompassArea.WrongToolUseBBTText = "[54]Compass is missing.";
		}
	}
}
