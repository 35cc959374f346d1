/*
 * Editor overlay for areas that need tools. When BBT editor mode is on, each visible, enabled area
 * with required tools gets a tinted frame, and a middle click on it builds an EditBBT for its
 * wrong-tool text. Accepting stores the text on the area, rewrites a generated source file holding
 * the texts of every area in the location, and recolours that area's frame. Icons are refreshed on
 * entry and on every item or state change, so they follow area visibility.
 */
using Lime;
using Sugar;
using Kumquat;
using ProtoBuf;
using MM6.Shell;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class BBTEditorPlugin : Plugin
	{
		private const string ContainerId = "BBTEditorIcons";

		public override void OnEnter()
		{
			base.OnEnter();
			RefreshAllAreaIcons();
		}

		public override void OnItemsStateChanged()
		{
			base.OnItemsStateChanged();
			RefreshAllAreaIcons();
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			RefreshAllAreaIcons();
		}

		public override void Update(float delta)
		{
			base.Update(delta);

			// Each hot spot under the mouse gets its own EditBBT, so overlapping hot spots each
			// get one.
			if (Input.WasKeyPressed(Key.MouseMiddle)) {
				foreach (var area in Location.Frame.Descendants<Area>()) {
					if (IsHotSpot(area) && area.IsMouseOver()) {
						MiddleClickOnArea(area);
					}
				}
			}
		}

		public void RefreshAllAreaIcons()
		{
			foreach (var area in Location.Frame.Descendants<Area>()) {
				RefreshAreaIcon(area);
			}
		}

		private void RefreshAreaIcon(Area area)
		{
			// The overlay is created once per area and found by id afterwards, so later calls only
			// change its visibility and colour.
			var icon = area.TryFind<Widget>(ContainerId);
			var color1 = new Color4(196, 0, 0, 64);
			var color2 = new Color4(127, 0, 0, 96);
			var color3 = new Color4(0, 196, 196, 64);
			var color4 = new Color4(0, 127, 127, 96);
			if (icon == null) {
				icon = new Frame {
					Id = ContainerId,
					Size = area.Size,
					Pivot = Vector2.Zero,
					Position = Vector2.Zero
				};
				area.PushNode(icon);
				new Image("Stuff/White_Screen") {
					Id = "Background",
					Pivot = Vector2.Zero,
					Position = Vector2.Zero,
					Size = icon.Size,
					Color = color1
				}.PushToNode(icon);
				new NineGrid {
					Id = "Border",
					Texture = new SerializableTexture("Stuff/White_Rect"),
					Pivot = Vector2.Zero,
					Position = Vector2.Zero,
					Size = icon.Size,
					Color = color2,
					TopOffset = 0.1f,
					BottomOffset = 0.1f,
					LeftOffset = 0.1f,
					RightOffset = 0.1f
				}.PushToNode(icon);
			}
			icon.Visible = IsHotSpot(area);
			// A red tint marks areas with no text yet, and a cyan tint marks areas that already
			// have text.
			if (string.IsNullOrEmpty(area.WrongToolUseBBTText)) {
				icon["Background"].Color = color1;
				icon["Border"].Color = color2;
			} else {
				icon["Background"].Color = color3;
				icon["Border"].Color = color4;
			}
		}

		private bool IsHotSpot(Area area)
		{
			return Cheats.IsBBTEditorModeOn && area.Visible && area.Enabled && area.RequiredTools.Count > 0;
		}

		private void MiddleClickOnArea(Area area)
		{
			var dialog = new EditBBT(area.WrongToolUseBBTText ?? "", area.Id);
			dialog.Accepted = newText => {
				// The prefix is stored with the text and so is also written into the generated
				// file.
				area.WrongToolUseBBTText = "[9]" + newText;
				GenerateLocationBBTsFile();
				RefreshAreaIcon(area);
			};
		}

		private void GenerateLocationBBTsFile()
		{
			CodeGenerator.GenerateCodeForLocation("BBTs", Location.Id, GenerateFileCode());
		}

		private string GenerateFileCode()
		{
			string code = @"using MM6.Gameplay;

namespace MM6.Locations
{
	public sealed partial class <%LOCATION_NAME%> : Location
	{
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			<%BBTs%>
		}
	}
}
";
			code = code.Replace("<%LOCATION_NAME%>", Location.Id);
			code = code.Replace("<%BBTs%>", GenerateBBTs());
			return code;
		}

		private string GenerateBBTs()
		{
			// Starts with a line break so the first assignment begins on its own line after the
			// placeholder; each area with text adds one tab-indented assignment line.
			var code = "\n";
			foreach (var area in Location.Frame.Descendants<Area>()) {
				if (!string.IsNullOrEmpty(area.WrongToolUseBBTText)) {
					// Text is escaped so quotes, backslashes and line breaks survive in the generated
					// source.
					code += string.Format("\t\t\t{0}.WrongToolUseBBTText = \"{1}\";\n", area.Id, area.WrongToolUseBBTText
						.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n"));
				}
			}
			return code;
		}
	}
}
