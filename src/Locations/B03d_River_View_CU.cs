/*
 * Defines the river-view closeup location. It names its scene file, gives typed access to named
 * scene nodes, and adds a closeup plugin when initialized. On the first entry it adds a journal
 * entry and marks the museum drawing puzzle active on the map. It then waits until no tutorial is
 * running before passing a line to BBT.
 */
using Lime;
using System.Collections.Generic;

using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;
using Kumquat;

#pragma warning disable 169
#pragma warning disable 108

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B03d_River_View_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B03d_River_View_CU/B03d_River_View_CU.scene";
		}

		public static class Ids {
			public const string Id = "B03d_River_View_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		/// <summary>
		/// Each accessor looks the node up by id on every call; `as` gives null if the node is
		/// missing or of another type.
		/// </summary>
		private Kumquat.Area CloseButtonArea { get { return this[B03d_River_View_CU.Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Area CU { get { return this[B03d_River_View_CU.Ids.CU] as Kumquat.Area; } }
		private Kumquat.ExitArea Exit { get { return this[B03d_River_View_CU.Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			// Base first-enter work finishes before this location's own steps run.
			yield return base.OnFirstEnterTask();
			The.Game.NewJournalEntry("@EntryB01_DrawPicture");
			The.Game.Locations.B18_Museum_Drawing_PZ.GetPlugin<PuzzlePlugin>().MarkAsActiveAtMap();
			// Yields once per step while a tutorial is showing, so the closing line never appears
			// over it.
			while (The.Game.Tutorial.CurrentTutorial != null)
				yield return 0;
			BBT("[109]If only I can draw...");
		}

		public override void OnEnter()
		{
			base.OnEnter();
		}
	}
}
