using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.ExtendedWidgets;

namespace MM6.Gameplay.LocationPlugins
{
	/// <summary>
	/// Puts hint circles over stones of the location. A circle lives in the world, follows its
	/// stone each frame and removes itself after a few seconds; it is not saved.
	/// </summary>
	[ProtoContract]
	public class HintHighlightPlugin : Plugin
	{
		class Highlight
		{
			public HighlightEffect Effect;
			public Stone Stone;
		}

		List<Highlight> highlights = new List<Highlight>();

		public void PutHighlightTo(Stone stone)
		{
			var highlight = new Highlight {
				Effect = new HighlightEffect(),
				Stone = stone
			};
			highlight.Effect.PushToNode(The.World);
			highlights.Add(highlight);
			UpdatePosition(highlight);
		}

		/// <summary>
		/// Lets every circle still shown fade out.
		/// </summary>
		public void ClearHighlights()
		{
			foreach (var highlight in highlights) {
				if (!highlight.Effect.isDying) {
					highlight.Effect.Die();
				}
			}
			highlights.Clear();
		}

		public override void Update(float delta)
		{
			base.Update(delta);
			// Circles that have removed themselves are dropped.
			highlights.RemoveAll(h => h.Effect.Parent == null);
			foreach (var highlight in highlights) {
				UpdatePosition(highlight);
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();
			ClearHighlights();
		}

		void UpdatePosition(Highlight highlight)
		{
			var stone = highlight.Stone;
			highlight.Effect.Position = stone.CalcTransitionToSpaceOf(The.World).TransformVector(stone.Size * 0.5f);
		}
	}
}
