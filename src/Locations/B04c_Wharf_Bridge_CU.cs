/*
 * Bridge close-up built as a chain of steps that ends in the wood plank. Clearing the grass
 * enables the first tap part. Once all four part areas are disabled and partsCollected reaches 4,
 * the assembled tap hides its pieces and the faucet and barrel areas open. Using the barrel area
 * hides the faucet and records isFaucetDisabled; the faucet area then enables the push area, and
 * pushing drops the barrel and enables WoodPlank. The completion requirements are WoodPlank and
 * Tongs, and both private fields are serialized alongside IsBarrelRemoved.
 */
using System.Collections.Generic;
using Lime;
using LimeExtensions = Lime.Extensions;
using Kumquat;
using Kumquat.Extensions;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B04c_Wharf_Bridge_CU : Location
	{
		[ProtoBuf.ProtoMember(101)]
		public bool IsBarrelRemoved;

		/// <summary>
		/// Incremented in FaucetPartAreaTouch after that area is disabled, so each part adds one as
		/// long as its area stays disabled.
		/// </summary>
		[ProtoBuf.ProtoMember(102)]
		int partsCollected;

		/// <summary>
		/// Set by BarrelAreaTouch and read by OnEnter.
		/// </summary>
		[ProtoBuf.ProtoMember(103)]
		bool isFaucetDisabled;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04c_Wharf_Bridge_CU/B04c_Wharf_Bridge_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04c_Wharf_Bridge_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string FaucetArea = "FaucetArea";
			public const string FaucetAreaA = "FaucetAreaA";
			public const string FaucetAreaB = "FaucetAreaB";
			public const string FaucetAreaC = "FaucetAreaC";
			public const string FaucetAreaD = "FaucetAreaD";
			public const string GrassArea = "GrassArea";
			public const string Faucet = "Faucet";
			public const string Tongs = "Tongs";
			public const string WoodPlank = "WoodPlank";
			public const string BarrelArea = "BarrelArea";
			public const string IncompleteFaucetArea = "IncompleteFaucetArea";
			public const string PushBarrelArea = "PushBarrelArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; }}
		private Area FaucetArea { get { return this["FaucetArea"] as Area; }}
		private Area FaucetAreaA { get { return this["FaucetAreaA"] as Area; }}
		private Area FaucetAreaB { get { return this["FaucetAreaB"] as Area; }}
		private Area FaucetAreaC { get { return this["FaucetAreaC"] as Area; }}
		private Area FaucetAreaD { get { return this["FaucetAreaD"] as Area; }}
		private Area GrassArea { get { return this["GrassArea"] as Area; }}
		private Tool Faucet { get { return this["Faucet"] as Tool; }}
		private Tool Tongs { get { return this["Tongs"] as Tool; }}
		private Tool WoodPlank { get { return this["WoodPlank"] as Tool; }}
		private Area BarrelArea { get { return this["BarrelArea"] as Area; }}
		private Area IncompleteFaucetArea { get { return this["IncompleteFaucetArea"] as Area; }}
		private Area PushBarrelArea { get { return this["PushBarrelArea"] as Area; }}
		private Area CU { get { return this["CU"] as Area; }}
		private ExitArea Exit { get { return this["Exit"] as ExitArea; }}

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements("WoodPlank", "Tongs");
			AddPlugin(closeupPlugin);

			// FaucetAreaB, C and D start enabled, while A waits for GrassAreaTouch.
			Disable(WoodPlank, Faucet, FaucetArea, FaucetAreaA, PushBarrelArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Repeats on entry the disable and hide that BarrelAreaTouch applied, driven by the
			// saved flag.
			if (isFaucetDisabled) {
				Disable(Faucet);
				Faucet.Visible = false;
			}
		}

		/// <summary>
		/// Needs both conditions. For example, after B, C and D are taken, A is still disabled from
		/// Initialize, so all four areas read disabled, but the counter is 3 and the check fails;
		/// only taking A brings it to 4.
		/// </summary>
		IEnumerator<object> CheckFaucetCompletion()
		{
			var areAllAreasDisabled =
				!FaucetAreaA.Enabled && !FaucetAreaB.Enabled &&
				!FaucetAreaC.Enabled && !FaucetAreaD.Enabled;
			if (areAllAreasDisabled && partsCollected == 4) {
				yield return Frame["TapA01Ani"];
				yield return Frame["TapB01Ani"];
				yield return Frame["TapC01Ani"];
				yield return Frame["TapD01Ani"];
				yield return Frame["TapAni"].Play("Hide");
				// The incomplete-tap hint is turned off at the same moment the working faucet and
				// the barrel open.
				Disable(IncompleteFaucetArea);
				Enable(Faucet);
				Enable(BarrelArea);
			}
		}

		#region Handlers
		[TouchHandler(Ids.FaucetAreaA)]
		[TouchHandler(Ids.FaucetAreaB)]
		[TouchHandler(Ids.FaucetAreaC)]
		[TouchHandler(Ids.FaucetAreaD)]
		IEnumerator<object> FaucetPartAreaTouch(Area area)
		{
			Disable(area);
			// Takes the last character of the area id, so FaucetAreaC gives C and the frame key
			// becomes TapC01Ani; all four ids end in their letter.
			var id = area.Id.Substring(area.Id.Length - 1, 1);
			yield return Frame["Tap{0}01Ani", id].Play("Hide");
			partsCollected++;
			// The completion check runs after every part, so whichever part comes last triggers
			// the assembly.
			yield return CheckFaucetCompletion();
		}

		[TouchHandler(Ids.BarrelArea)]
		IEnumerator<object> BarrelAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["InnerTapAni"].Play("Tap01");
			Disable(Faucet);
			Faucet.Visible = false;
			// Stored so that OnEnter can hide the faucet again on the next visit.
			isFaucetDisabled = true;
			// The faucet area opens only after the barrel step, and it in turn gates
			// PushBarrelArea.
			Enable(FaucetArea);
		}

		/// <summary>
		/// Shows the text set in InitWrongToolUseBBTs and plays the barrel's Touch animation,
		/// without disabling the area.
		/// </summary>
		[TouchWrongHandler(Ids.BarrelArea)]
		void BarrelAreaWrongTouch(Area area)
		{
			BBT(area.WrongToolUseBBTText);
			Frame["BarrelAni"].Play("Touch");
		}

		[TouchHandler(Ids.FaucetArea)]
		IEnumerator<object> FaucetAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["InnerTapAni"].Play("Tap02");
			Enable(PushBarrelArea);
		}

		[TouchHandler(Ids.PushBarrelArea)]
		IEnumerator<object> PushBarrelAreaTouch(Area area)
		{
			Disable(area);
			// The flag is set before the drop animation plays; WoodPlank is enabled only after it.
			IsBarrelRemoved = true;
			yield return Frame["BarrelAni"].Play("Drop");
			Enable(WoodPlank);
		}

		[TouchHandler(Ids.GrassArea)]
		IEnumerator<object> GrassAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["GrassAni"].Play("Start");
			// The grass is the only step that enables FaucetAreaA.
			Enable(FaucetAreaA);
		}

		[TouchHandler(Ids.IncompleteFaucetArea)]
		void IncompleteFaucetAreaTouch(Area area)
		{
			BBT("[111]Some parts of the tap are missing.");
		}

		#endregion Handlers
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			BarrelArea.WrongToolUseBBTText = "[47]The barrel is full of water.";
		}

	}
}
