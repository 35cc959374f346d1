/*
 * Binds a location to its scene file, exposes named scene nodes as typed properties, and on
 * initialization registers a closeup plugin that requires three items plus a second plugin given
 * another location's id.
 */
namespace MM6.Locations
{
	using Lime;
	using Kumquat;
	using MM6;
	using MM6.Gameplay;
	
	[ProtoBuf.ProtoContract]
	public sealed class A03b_Study_Mantel_CU : Location
	{
		/// <summary>
		/// The getters below use the same literals rather than these constants, so a renamed node
		/// must be changed in both places.
		/// </summary>
		public static class Ids
		{
			public const string Id = "A03b_Study_Mantel_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Guardsman = "Guardsman";
			public const string Caravel = "Caravel";
			public const string TwoDollars = "TwoDollars";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		
		protected override string GetPath()
		{
			return "Locations/Chapter_A/A03b_Study_Mantel_CU/A03b_Study_Mantel_CU.scene";
		}
		
		Area CloseButtonArea
		{
			// The as-cast yields null if the node is absent or is of another type.
			get { return this["CloseButtonArea"] as Area; }
		}
		
		Item Guardsman
		{
			get { return this["Guardsman"] as Item; }
		}
		
		Item Caravel
		{
			get { return this["Caravel"] as Item; }
		}
		
		Item TwoDollars
		{
			get { return this["TwoDollars"] as Item; }
		}
		
		Area CU
		{
			get { return this["CU"] as Area; }
		}
		
		ExitArea Exit
		{
			get { return this["Exit"] as ExitArea; }
		}
		
		public override void Initialize()
		{
			base.Initialize();
			
			var closeup = new MM6.Gameplay.LocationPlugins.CloseupPlugin();
			// These ids match the Item properties above.
			closeup.AddCompletionRequirements("Caravel", "Guardsman", "TwoDollars");
			AddPlugin(closeup);
			
			var slave = new MM6.Gameplay.LocationPlugins.SlaveHOPlugin();
			slave.SetMasterLocationId("A03_PlayerStudy");
			AddPlugin(slave);
		}
	}
}
