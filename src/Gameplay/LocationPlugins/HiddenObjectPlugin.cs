/*
 * Runs a hidden-object scene: it collects enabled, untaken items from this location and its slave
 * locations into shuffled groups, then presents them one page at a time. masterPages sets the page
 * sizes: a master page holds one group and any other page holds ItemsOnPageCount groups, and
 * GetPageStartIndex adds these sizes up to map a page to its first group. Clicks take items or
 * play the open and close animations of hider areas, and each state refresh checks whether the
 * page is done so TurnThePageTask can advance or finish the scene. UpdateItemsClickability has to
 * run again after the groups, the hiders or the page change, because it is what enables the
 * unhidden items of the current page.
 */
using Lime;
using Sugar;
using System;
using System.Collections.Generic;
using System.Linq;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class HiddenObjectPlugin : Plugin
	{
		public const int ItemsOnPageDefaultCount = 12;
		/// <summary>
		/// Used only by IsColumnComplete, which treats a default page of 12 as three columns of 4.
		/// </summary>
		public const int ItemsInColumnDefaultCount = 4;

		public Action<Item> ItemTaken;
		public Func<IEnumerator<object>> PageComplete;

		public int PageIndex { get { return pageIdx; } }

		[ProtoMember(1)]
		List<HiddenObject.Group> groups;

		[ProtoMember(2)]
		List<bool> masterPages = new List<bool>();

		[ProtoMember(3)]
		int pageIdx;

		[ProtoMember(4)]
		List<HiddenObject.HiderData> hiderDatas = new List<HiddenObject.HiderData>();

		[ProtoMember(5)]
		public bool IsComplete;

		[ProtoMember(6)]
		List<HiddenObject.CombineData> combines = new List<HiddenObject.CombineData>();

		[ProtoMember(7)]
		List<string> combineTools = new List<string>();

		[ProtoMember(8)]
		public bool IsStarted = true;

		[ProtoMember(9)]
		List<string> slaveLocations = new List<string>();

		[ProtoMember(10)]
		public int ItemsOnPageCount = ItemsOnPageDefaultCount;

		[ProtoMember(11)]
		public Widget OverHUD;

		[ProtoMember(12)]
		public bool IsAutoExitOnCompletionEnabled = true;

		[ProtoMember(13)]
		public List<string> SilhouetteItems = new List<string>();

		/// <summary>
		/// The default page layout is one ordinary page followed by one master page. Groups must
		/// exist before clickability is computed.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			SetMasterPages(false, true);
			PopulateGroups();
			UpdateItemsClickability();
			pageIdx = 0;
		}

		public override void OnMouseDown()
		{
			base.OnMouseDown();
			var stone = The.Game.CurrentLocation.GetStoneUnderCursor();
			if (IsStarted && stone != null) {
				ClickStone(stone);
			}
		}

		/// <summary>
		/// Each untaken silhouette item is enabled only once its own column is complete. The page
		/// can turn only when every silhouette item is taken and the current page is complete.
		/// </summary>
		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			var columnIsComplete = true;
			for (int i = 0; i < SilhouetteItems.Count; i++) {
				var item = Location[SilhouetteItems[i]] as Item;
				if (!item.IsTaken) {
					columnIsComplete = false;
					item.Enabled = IsColumnComplete(i);
				}
			}

			if (!IsComplete && columnIsComplete && IsPageComplete()) {
				Location.Workflow.Add(TurnThePageTask());
			}
		}

		public void SetMasterPages(params bool[] pages)
		{
			masterPages = new List<bool>(pages);
		}

		/// <summary>
		/// Every item hidden by an area records that area's id in HiderIds, which is how GetHider
		/// finds it. The close area starts disabled and is revealed once the open animation
		/// finishes.
		/// </summary>
		public void SetHidden(HiddenObject.InteractiveAreaData openAreaData, HiddenObject.InteractiveAreaData closeAreaData = null)
		{
			var hd = new HiddenObject.HiderData();
			hd.ClosedHiddenItems = new List<string>();
			foreach (var hiddenItem in openAreaData.HiddenItems) {
				hiddenItem.HiderIds.Add(openAreaData.AreaId);
				hd.ClosedHiddenItems.Add(hiddenItem.Id);
			}
			hd.OpenArea = openAreaData.AreaId;
			hd.OpenWidget = openAreaData.WidgetName;
			hd.OpenAnimation = openAreaData.AnimationName;
			if (closeAreaData != null) {
				Location[closeAreaData.AreaId].Enabled = false;
				hd.OpenedHiddenItems = new List<string>();
				foreach (var hiddenItem in closeAreaData.HiddenItems) {
					hiddenItem.HiderIds.Add(closeAreaData.AreaId);
					hd.OpenedHiddenItems.Add(hiddenItem.Id);
				}
				hd.CloseArea = closeAreaData.AreaId;
				hd.CloseWidget = closeAreaData.WidgetName;
				hd.CloseAnimation = closeAreaData.AnimationName;
			}
			hiderDatas.Add(hd);
			UpdateItemsClickability();
		}

		public bool IsItemHidden(Item item)
		{
			var hider = GetHider(item);
			return hider != null;
		}

		public bool IsItemCombine(Item item)
		{
			return combines.Find(cd => cd.CombineId == item.Id) != null;
		}

		public void SetNecessaries(int pageIdx, List<Item> items)
		{
			// Every item is inserted at position 0, so each one goes in front of the previous one
			// and the last item in the list ends up first on the page.
			items.ForEach(it => SetNecessary(pageIdx, 0, it));
		}

		/// <summary>
		/// Throws when the item belongs to no group, for example when it was disabled during
		/// PopulateGroups. With 12 items per page and pages [false, true], SetNecessary(1, 0, item)
		/// inserts at index 12, which is the single group of the master page.
		/// </summary>
		public void SetNecessary(int pageIdx, int positionIdx, Item item)
		{
			var itemGroup = GetItemGroup(item);
			if (itemGroup == null) {
				throw new Lime.Exception("No hidden object group found for {0}. Hint: check if {0} is enabled.", item.Id);
			}
			groups.Remove(itemGroup);
			groups.Insert(GetPageStartIndex(pageIdx) + positionIdx, itemGroup);
			UpdateItemsClickability();
		}

		/// <summary>
		/// The index is relative to the current page. It returns null past the end of the groups
		/// list.
		/// </summary>
		public HiddenObject.Group GetPageGroup(int index)
		{
			var idx = index + GetPageStartIndex(pageIdx);
			return (idx < groups.Count) ? groups[idx] : null;
		}

		public bool IsMasterPage()
		{
			// pageIdx must stay below masterPages.Count.
			return masterPages[pageIdx];
		}

		public void ClickStone(Stone stone)
		{
			OnItemClicked(stone as Item);
			OnAreaClicked(stone as Area);
		}

		public void RegisterCombine(Item item, Area area)
		{
			var cd = new HiddenObject.CombineData();
			cd.CombineId = item.Id;
			cd.CombineAreaId = area.Id;
			combines.Add(cd);
			combineTools.AddRange(area.RequiredTools);
		}

		/// <summary>
		/// Besides updating the item, it lets the visualizer animate tools and plain items
		/// differently, notifies ItemTaken, and clears any hint highlight.
		/// </summary>
		public void TakeItem(Item item)
		{
			item.Enabled = false;
			item.IsTaken = true;
			item.Visible = false;
			if (item is Tool) {
				The.Game.Visualizer.TakeTool(item as Tool);
			} else {
				The.Game.Visualizer.TakeItem(item);
			}
			ItemTaken.SafeInvoke(item);
			ClearHighlights();
		}

		public void DelayStart()
		{
			IsStarted = false;
		}

		public void Start()
		{
			IsStarted = true;
		}

		public void AddSlaveLocationId(string locationId)
		{
			slaveLocations.Add(locationId);
		}

		public void OverrideHUD(Widget newHUD)
		{
			newHUD.Unlink();
			OverHUD = newHUD;
		}

		public void SetSilhouetteItems(params Item[] items)
		{
			SilhouetteItems = new List<string>();
			foreach (var item in items) {
				item.Enabled = false;
				SilhouetteItems.Add(item.Id);
			}
		}

		public Item GetSilhouetteItem(int index)
		{
			return (index < SilhouetteItems.Count) ? (Location[SilhouetteItems[index]] as Item) : null;
		}

		/// <summary>
		/// Only a page of the default size 12 can have complete columns; any other nonzero size
		/// returns false, and a size of 0 returns true. Column 1 covers groups 4 to 7 of the
		/// current page, and a missing group counts as taken.
		/// </summary>
		public bool IsColumnComplete(int index)
		{
			var isColumnComplete = ItemsOnPageCount == ItemsOnPageDefaultCount;
			var isPageSizeZero = ItemsOnPageCount == 0;
			if (isColumnComplete && !isPageSizeZero) {
				for (int i = 0; i < ItemsInColumnDefaultCount; i++) {
					var group = GetPageGroup(i + index * ItemsInColumnDefaultCount);
					isColumnComplete = isColumnComplete && (group == null || group.IsTaken);
				}
			}
			return isColumnComplete || isPageSizeZero;
		}

		public void Complete()
		{
			The.Game.Scenario.MakeStepCompleteHO();
			IsComplete = true;
		}

		/// <summary>
		/// With no item given it falls back to the first untaken item on the page, then to the
		/// silhouette items. In the current location it highlights the hider if the item is hidden;
		/// for a combine item it highlights the item and every untaken required tool; otherwise it
		/// highlights the item itself. Only this branch resets HintCharge, and only when unlimited
		/// hints are off. For an item in another location it highlights the exit toward the first
		/// step of the route. It returns true only when a highlight was placed.
		/// </summary>
		public bool TryRunHint(Item item)
		{
			var result = false;
			if (item == null) {
				item = GetFirstUntakenItem();
			}
			if (item != null) {
				var location = FindItemLocation(item);
				if (location != null) {
					if (location == The.Game.CurrentLocation) {
						var itemOnLocation = The.Game.CurrentLocation[item.Id] as Item;
						if (itemOnLocation != null && !itemOnLocation.IsTaken) {
							ClearHighlights();
							var hider = GetHider(itemOnLocation);
							var combineData = GetCombineData(itemOnLocation);
							if (hider != null) {
								PutHighlightTo(hider);
							} else if (combineData != null) {
								PutHighlightTo(itemOnLocation);
								var area = The.Game.CurrentLocation[combineData.CombineAreaId] as Area;
								if (area != null) {
									foreach (var toolId in area.RequiredTools) {
										var tool = (Tool)The.Game.CurrentLocation[toolId];
										if (!tool.IsTaken) {
											PutHighlightTo(tool);
										}
									}
								}
							} else {
								PutHighlightTo(itemOnLocation);
							}
							if (!CommandLineFlag.UnlimitedHint.IsSet()) {
								The.Game.HintCharge = 0;
							}
							result = true;
						}
					} else {
						var route = The.Router.Route(The.Game.CurrentLocation.Id, location.Id);
						if (route != null && route.Count > 0) {
							var nextLocation = route[0];
							var exitArea = The.Game.CurrentLocation.Stones.Find(s => s is ExitArea && ((ExitArea)s).ExitTo.Equals(nextLocation));
							ClearHighlights();
							PutHighlightTo(exitArea);
							result = true;
						}
					}
				}
			}
			return result;
		}

		public HiddenObject.CombineData GetCombineData(Item itemOnLocation)
		{
			return combines.Find(cd => cd.CombineId == itemOnLocation.Id);
		}

		/// <summary>
		/// Checks this location first and then each slave location. The loop does not stop at a
		/// match, so the last location holding the item wins, and the result is null when none
		/// holds it.
		/// </summary>
		public Location FindItemLocation(Item item)
		{
			var candidates = new List<Location> { Location };
			foreach (var id in slaveLocations) {
				candidates.Add(The.Game.Locations[id]);
			}
			var result = default(Location);
			foreach (var candidate in candidates) {
				if (candidate[item.Id] is Item) {
					result = candidate;
				}
			}
			return result;
		}

		public Item GetFirstUntakenItem()
		{
			for (int i = 0; i < groups.Count; i++) {
				var group = groups[i];
				for (int j = 0; j < group.Count; j++) {
					var item = group[j];
					var isGroupOnCurrentPage = i >= GetPageStartIndex(pageIdx) && i < GetPageStartIndex(pageIdx + 1);
					if (!item.IsTaken) {
						if (isGroupOnCurrentPage) {
							return item;
						}
					}
				}
			}
			// Silhouette items are looked up in the current location rather than in Location.
			foreach (var itemName in SilhouetteItems) {
				var item = The.Game.CurrentLocation[itemName] as Item;
				if (!item.IsTaken) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Waits for the PageComplete coroutine when one is set. Before the last page it advances
		/// and refreshes the view; on the last page it completes the scene and may exit.
		/// </summary>
		IEnumerator<object> TurnThePageTask()
		{
			if (PageComplete != null) {
				yield return PageComplete();
			}
			if (pageIdx < masterPages.Count - 1) {
				pageIdx++;
				UpdateItemsClickability();
				The.Game.Visualizer.StateRefreshed();
			} else {
				Complete();
				if (IsAutoExitOnCompletionEnabled) {
					yield return CompleteHOTask();
				}
			}
		}

		IEnumerator<object> CompleteHOTask()
		{
			// Yields frame by frame until changing location is allowed or the location has an
			// exit.
			while (!The.Game.IsChangeLocationAllowed() && Location.CurrentExit == null) {
				yield return 0;
			}
			Location.TryExitBack();
		}

		void OnAreaClicked(Area area)
		{
			if (area != null) {
				// An area can be the open area of one hider and the close area of another, and in
				// that case both tasks are queued.
				var openAreaDat = hiderDatas.Find(hd => hd.OpenArea == area.Id);
				var closeAreaDat = hiderDatas.Find(hd => hd.CloseArea == area.Id);
				if (openAreaDat != null) {
					Location.Workflow.Add(OpenAreaTask(openAreaDat));
				}
				if (closeAreaDat != null) {
					Location.Workflow.Add(CloseAreaTask(closeAreaDat));
				}
			}
		}

		void OnItemClicked(Item item)
		{
			// Only a plain click with no tool on the cursor takes an item. Combine targets and the
			// tools they require are left for other handling.
			if (The.Game.Cursor.Tool == null && item != null && item.Enabled && !item.IsTaken && !IsItemCombine(item) && !IsCombineTool(item)) {
				TakeItem(item);
			}
		}

		bool IsCombineTool(Item item)
		{
			return combineTools.Contains(item.Id);
		}

		HiddenObject.Group GetItemGroup(Item item)
		{
			return groups.Find(g => g.Id == item.GroupId);
		}

		/// <summary>
		/// Disabled or taken items, clovers, coins, draggable tools and silhouette items are
		/// skipped. Items with the same GroupId share one group even across locations, and that
		/// group keeps the LocationId where its first item was found. Shuffling gives a different
		/// page order on each run.
		/// </summary>
		void PopulateGroups()
		{
			var candidates = new List<Location> { Location };
			foreach (var id in slaveLocations) {
				candidates.Add(The.Game.Locations[id]);
			}
			groups = new List<HiddenObject.Group>();
			foreach (var location in candidates) {
				var items = location.Frame.Descendants<Item>();
				foreach (var item in items) {
					if (!item.IsClover() && !item.IsCoin()) {
						var tool = item as Tool;
						if (item.Enabled && !item.IsTaken) {
							if (tool == null || !tool.IsDraggable) {
								if (!SilhouetteItems.Contains(item.Id)) {
									var group = GetItemGroup(item);
									if (group == null) {
										group = new HiddenObject.Group();
										group.LocationId = location.Id;
										groups.Add(group);
									}
									group.Add(item);
								}
							}
						}
					}
				}
			}
			groups.Shuffle();
		}

		/// <summary>
		/// With pages [false, true] and 12 items per page, page 0 starts at 0, page 1 at 12 and
		/// page 2 at 13.
		/// </summary>
		int GetPageStartIndex(int pageIdx)
		{
			var result = 0;
			for (int i = 0; i < pageIdx; i++) {
				if (masterPages[i]) {
					result++;
				} else {
					result += ItemsOnPageCount;
				}
			}
			return result;
		}

		void UpdateItemsClickability()
		{
			for (int i = 0; i < groups.Count; i++) {
				var group = groups[i];
				for (int j = 0; j < group.Count; j++) {
					var item = group[j];
					var isGroupOnCurrentPage = i >= GetPageStartIndex(pageIdx) && i < GetPageStartIndex(pageIdx + 1);
					// An item is clickable only when it is untaken, on the current page and not
					// covered by an enabled, visible hider.
					item.Enabled = !item.IsTaken && isGroupOnCurrentPage && !IsItemHidden(item);
					if (isGroupOnCurrentPage && IsMasterPage()) {
						item.FlightAnimation = "HOSTool";
					}
				}
			}
		}

		/// <summary>
		/// A master page checks just its one group; any other page checks ItemsOnPageCount
		/// positions, and positions past the end count as taken.
		/// </summary>
		bool IsPageComplete()
		{
			var result = true;
			for (int i = 0; i < (IsMasterPage() ? 1 : ItemsOnPageCount); i++) {
				var group = GetPageGroup(i);
				result = result && (group == null || group.IsTaken);
			}
			return result;
		}

		IEnumerator<object> OpenAreaTask(HiddenObject.HiderData hiderData)
		{
			// The open area is disabled before the animation so it cannot be clicked twice.
			// Clickability is recomputed afterwards because hiding depends on the areas' Enabled
			// and Visible flags.
			var openArea = (Area)Location[hiderData.OpenArea];
			openArea.Enabled = false;
			openArea.Visible = false;
			yield return Location.Frame[hiderData.OpenWidget].Play(hiderData.OpenAnimation);
			if (hiderData.CloseArea != null) {
				var closeArea = (Area)Location[hiderData.CloseArea];
				closeArea.Enabled = true;
				closeArea.Visible = true;
			}
			UpdateItemsClickability();
			The.Game.Visualizer.StateRefreshed();
		}

		IEnumerator<object> CloseAreaTask(HiddenObject.HiderData hiderData)
		{
			var closeArea = (Area)Location[hiderData.CloseArea];
			closeArea.Enabled = false;
			closeArea.Visible = false;
			yield return Location.Frame[hiderData.CloseWidget].Play(hiderData.CloseAnimation);
			var openArea = (Area)Location[hiderData.OpenArea];
			openArea.Enabled = true;
			openArea.Visible = true;
			UpdateItemsClickability();
			The.Game.Visualizer.StateRefreshed();
		}

		/// <summary>
		/// An area hides the item only while it is both enabled and visible. When several areas
		/// qualify, the last one in HiderIds is returned.
		/// </summary>
		public Area GetHider(Item item)
		{
			Area result = null;
			if (item.HiderIds != null) {
				foreach (var hiderId in item.HiderIds) {
					var hider = Location[hiderId] as Area;
					if (hider.Enabled && hider.Visible) {
						result = hider;
					}
				}
			}
			return result;
		}

		void ClearHighlights()
		{
			The.Game.CurrentLocation.GetPlugin<HintHighlightPlugin>().ClearHighlights();
		}

		void PutHighlightTo(Stone stoneToHighlight)
		{
			The.Game.CurrentLocation.GetPlugin<HintHighlightPlugin>().PutHighlightTo(stoneToHighlight);
		}
	}
}
