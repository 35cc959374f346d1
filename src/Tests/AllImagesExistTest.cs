/*
 * Scans every node of every enumerated scene for stub textures. For each node it tests frame 0 and
 * each animation key frame, applying the animators at that frame, and records each broken frame
 * once. Every node with broken frames yields one error message, and Run reports success only while
 * ErrorMessages is still null.
 */
using System.Collections.Generic;
using System.Linq;
using Lime;
using Sugar;

namespace MM6.Tests
{
	public class AllImagesExistTest : Test
	{
		protected override string GetName()
		{
			return "All images exist.";
		}

		public override bool Run()
		{
			var scenes = EnumerateScenes();
			foreach (var scene in scenes) {
				CheckScene(scene);
			}
			return this.ErrorMessages == null;
		}
		
		private void CheckScene(Frame scene)
		{
			foreach (Node node in scene.Descendants<Node>()) {
				CheckNode(node);
			}
		}
		
		/// <summary>
		/// Example: with keys at frames 0 and 10, where only frame 10 has a stub texture, the
		/// message is "path: broken at frames [10]". A broken frame 0 found through a key is not
		/// listed twice because of the Contains check.
		/// </summary>
		private void CheckNode(Node node)
		{
			var brokenFrames = new List<int>();
			if (IsNodeBrokenAtFrame(node, 0)) {
				brokenFrames.Add(0);
			}
			foreach (var animator in node.Animators) {
				foreach (var k in animator.Keys) {
					node.Animators.Apply(AnimationUtils.FramesToMsecs(k.Frame));
					if (IsNodeBrokenAtFrame(node, k.Frame) && !brokenFrames.Contains(k.Frame)) {
						brokenFrames.Add(k.Frame);
					}
				}
			}
			if (brokenFrames.Count > 0) {
				AddErrorMessage("{0}: broken at frames [{1}]", node.GetPathInScene(), string.Join(",", brokenFrames.ToArray()));
			}
		}
		
		/// <summary>
		/// Images, distortion meshes and nine-grids are judged by their texture. Other node types,
		/// null textures and images whose R, G and B are all zero count as not broken.
		/// </summary>
		private bool IsNodeBrokenAtFrame(Node node, int frameIdx)
		{
			node.AnimationFrame = frameIdx;
			node.Animators.Apply(AnimationUtils.FramesToMsecs(frameIdx));
			var image = node as Image;
			var mesh = node as DistortionMesh;
			var nineGrid = node as NineGrid;
			ITexture texture = null;
			if (image != null) {
				texture = image.Texture;
				// Ignore images of black color as they serve some sort of frame in grid.
				if (image.Color.R == 0 && image.Color.G == 0 && image.Color.B == 0) {
					return false;
				}
			}
			if (mesh != null) {
				texture = mesh.Texture;
			}
			if (nineGrid != null) {
				texture = nineGrid.Texture;
			}
			if (texture != null) {
				if (texture.IsStubTexture) {
					return true;
				}
			}
			return false;
		}		
	}
}
