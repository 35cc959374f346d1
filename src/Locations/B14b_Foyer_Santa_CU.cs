/*
 * Close-up puzzle in which Santa is dressed. The head area takes glasses and a hat, the torso area
 * takes a glove and a bucket as belt, and the foot area needs only a touch for the boot. Each
 * handler disables its area while animating and records the piece in the saved ClothesOnSanta
 * list. The head and torso areas are re-enabled until both of their pieces are present.
 * CheckCompletion runs after each handler and completes the CloseupPlugin once all three areas
 * stay disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kumquat;
using Lime;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B14b_Foyer_Santa_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B14b_Foyer_Santa_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string HeadArea = "HeadArea";
			public const string FootArea = "FootArea";
			public const string TorsoArea = "TorsoArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		
		/// <summary>
		/// Entries follow the order in which pieces were applied, but the handlers only test
		/// membership with Contains.
		/// </summary>
		[ProtoMember(101)]
		public List<SantaCloth> ClothesOnSanta = new List<SantaCloth>();
		[ProtoMember(102)]
		public bool IsComplete = false;
		
		/// <summary>
		/// Enum values are implicit, 0 to 4, so reordering the members changes the meaning of saved
		/// lists.
		/// </summary>
		[ProtoContract]
		public enum SantaCloth
		{
			[ProtoEnum]
			Glasses,
			[ProtoEnum]
			Cap,
			[ProtoEnum]
			Belt,
			[ProtoEnum]
			Glove,
			[ProtoEnum]
			Boot
		}
		
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B14b_Foyer_Santa_CU/B14b_Foyer_Santa_CU.scene";
		}
		
		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		private Area HeadArea { get { return this["HeadArea"] as Area; } }
		private Area FootArea { get { return this["FootArea"] as Area; } }
		private Area TorsoArea { get { return this["TorsoArea"] as Area; } }
		private Area CU { get { return this["CU"] as Area; } }
		private ExitArea Exit { get { return this["Exit"] as ExitArea; } }
		
		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}
		
		/// <summary>
		/// Uses the Enabled state of the three areas as the record of progress. It relies on each
		/// handler leaving its area disabled only once all of that area's pieces are on.
		/// </summary>
		private void CheckCompletion()
		{
			if (!HeadArea.Enabled && !TorsoArea.Enabled && !FootArea.Enabled) {
				IsComplete = true;
				GetPlugin<CloseupPlugin>().Complete();
			}
		}
		
		[TouchHandler(Ids.HeadArea)]
		private IEnumerator<object> HeadAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool.Id == "Glasses") {
				ClothesOnSanta.Add(SantaCloth.Glasses);
				yield return Frame["GlassesAni"].Play("Show");
			}
			if (tool.Id == "Hat") {
				ClothesOnSanta.Add(SantaCloth.Cap);
				yield return Frame["CapAni"].Play("Show");
			}
			// Example: glasses first gives {Glasses}; Cap is missing, so the area is re-enabled.
			// After the hat both are present and the area stays disabled. A tool matching neither
			// id adds nothing, and the area is re-enabled.
			if (!ClothesOnSanta.Contains(SantaCloth.Glasses) ||!ClothesOnSanta.Contains(SantaCloth.Cap)) {
				Enable(area);
			}
			CheckCompletion();
		}

		[TouchHandler(Ids.TorsoArea)]
		private IEnumerator<object> TorsoAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool.Id == "SantaGlove") {
				ClothesOnSanta.Add(SantaCloth.Glove);
				yield return Frame["GloveAni"].Play("Show");
			}
			if (tool.Id == "Bucket") {
				ClothesOnSanta.Add(SantaCloth.Belt);
				yield return Frame["BeltAni"].Play("Show");
			}
			if (!ClothesOnSanta.Contains(SantaCloth.Glove) ||!ClothesOnSanta.Contains(SantaCloth.Belt)) {
				Enable(area);
			}
			CheckCompletion();
		}

		/// <summary>
		/// Takes no tool, so one touch finishes the feet. Unlike the other two handlers, it adds
		/// the piece after the animation.
		/// </summary>
		[TouchHandler(Ids.FootArea)]
		private IEnumerator<object> FootAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["BootAni"].Play("Show");
			ClothesOnSanta.Add(SantaCloth.Boot);
			CheckCompletion();
		}
		
		/// <summary>
		/// Only the torso area gets a custom wrong-tool text here.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			TorsoArea.WrongToolUseBBTText = "[73]Santa must be freezing with bare hands.";
		}
	}
}
