/*
 * Each location class is one game scene: a Frame loaded from a scene file whose path comes from
 * the class name, wrapped in a larger superFrame that also holds a full-size "BlackCover" image,
 * plus plugins that receive every lifecycle and input event. Initialize builds the Frame and
 * plugins and calls OnLoadContent. OnLoadContent wraps the Frame, collects its Stones, hooks the
 * Workflow and Update into the Frame's update events, and binds methods marked with TouchHandler
 * to their areas by reflection. ProtoBuf persists only the ProtoMember fields, and
 * AfterDeserialization reruns OnLoadContent and restores ambient sounds and movies. OnEnter,
 * Unlink and the nested VisualEffects class handle arriving, leaving and the zoom and fade
 * transitions between scenes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lime;
using Sugar;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using MM6.ExtendedWidgets;
using ProtoBuf;

namespace MM6.Gameplay
{
	/// <summary>
	/// Only ProtoMember fields are persisted; superFrame, Stones, Effects and the event hooks are
	/// rebuilt by OnLoadContent after deserialization.
	/// </summary>
	[ProtoContract]
	public class Location
	{
		[ProtoMember(1)]
		public Frame Frame;

		/// <summary>
		/// SetFlag appends without checking, so a flag can appear more than once; IsFlagSet only
		/// tests membership.
		/// </summary>
		[ProtoMember(3)]
		private List<string> flags = new List<string>();

		/// <summary>
		/// Created in the constructor with this location as owner; every event method dispatches by
		/// iterating over it.
		/// </summary>
		[ProtoMember(2)]
		private PluginCollection plugins;

		[ProtoMember(4)]
		private bool isVisited;

		[ProtoMember(5)]
		public LocationMusicData Music;

		/// <summary>
		/// Set by Initialize when the Frame contains a stone with Id "Clover";
		/// RefreshCloversControl reads it together with cloverItem.
		/// </summary>
		[ProtoMember(7)]
		private bool isCloverExists;

		[ProtoMember(8)]
		private Item cloverItem;

		/// <summary>
		/// Null means no restriction; a list limits GetStone and TryExitBack to stones whose Id is
		/// in it. AfterDeserialization sets it back to null, so a loaded game starts unrestricted.
		/// </summary>
		[ProtoMember(9)]
		private List<string> stonesAllowedByTutorial;

		/// <summary>
		/// Movie Id mapped to its paused state, rebuilt by MovieStatesSave before each
		/// serialization; stopped movies are left out.
		/// </summary>
		[ProtoMember(10)]
		private Dictionary<string, bool> savedMovies;

		/// <summary>
		/// Ids of looping audio that was playing when Unlink ran, replayed by AmbientsRestore.
		/// </summary>
		[ProtoMember(6)]
		private List<string> ambientIds = new List<string>();

		/// <summary>
		/// Entries leave the list in UpdateInventoryToolHighlights once their tool is clicked or
		/// their highlight is dying.
		/// </summary>
		public List<InventoryToolHighlight> inventoryToolHighlights = new List<InventoryToolHighlight>();

		public Sugar.Workflow Workflow = new Sugar.Workflow();

		public List<Stone> Stones = new List<Stone>();

		/// <summary>
		/// Container built in OnLoadContent holding the Frame and the BlackCover; PushToNode
		/// attaches it and Unlink detaches it.
		/// </summary>
		private Frame superFrame;

		/// <summary>
		/// Raised by state changes; CheckForSaveTask turns it into a save once the Workflow has no
		/// tasks left.
		/// </summary>
		private bool isSaveRequired;

		private Vector2 lastMousePosition;

		public VisualEffects Effects;

		/// <summary>
		/// The runtime class name, so each subclass has its own Id; it also names the Frame and
		/// builds the scene path.
		/// </summary>
		public string Id
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// Linear search of Stones for the first stone with this Id; null when none matches.
		/// </summary>
		public Stone this[string id]
		{
			get { return FindStone(id); }
		}

		/// <summary>
		/// Formats the id first, e.g. this["Door{0}", 2] looks up "Door2".
		/// </summary>
		public Stone this[string id, object arg]
		{
			get { return FindStone(id, arg); }
		}

		public ExitArea CurrentExit
		{
			get;
			set;
		}

		public bool IsLocked
		{
			get;
			private set;
		}

		public bool IsVisited
		{
			get { return isVisited; }
		}

		public Chapter Chapter
		{
			get { return Utils.GetChapter(Id); }
		}

		public bool IsLocationChangeLocked
		{
			get { return GetIsLocationChangeLocked(); }
		}

		public bool IsCutSceneActive
		{
			get;
			private set;
		}

		public float CutSceneCursorStillTimer
		{
			get;
			private set;
		}

		private Stone FindStone(string id)
		{
			foreach (Stone s in Stones) {
				if (s.Id == id) {
					return s;
				}
			}

			return null;
		}

		private Stone FindStone(string id, object arg)
		{
			return FindStone(string.Format(id, arg));
		}

		protected virtual bool GetIsLocationChangeLocked()
		{
			return false;
		}

		/// <summary>
		/// For a subclass named Forest this gives "Locations/Forest/Forest.scene"; subclasses
		/// override it to load a different scene.
		/// </summary>
		protected virtual string GetPath()
		{
			return string.Format("Locations/{0}/{0}.scene", GetType().Name);
		}

		/// <summary>
		/// Only the plugin collection exists after construction; the Frame is built later by
		/// Initialize.
		/// </summary>
		public Location()
		{
			plugins = new PluginCollection(this);
		}

		protected virtual void InitWrongToolUseBBTs()
		{
		}

		protected virtual void InitDefaultMusic()
		{
			Music = null;
		}

		public virtual void WantMusic(bool isFirstVisit = false)
		{
			if (!Utils.IsCloseup(this)) {
				The.Game.WantMusic(Music, isFirstVisit);
			}
		}

		/// <summary>
		/// The Frame must exist before OnLoadContent, which wraps it. AddPlugin initializes each
		/// plugin at once, so BehaviourPlugin is initialized before content loads, and the rest
		/// after the wrong-tool texts and default music are set.
		/// </summary>
		public virtual void Initialize()
		{
			var id = GetType().Name;
			var path = GetPath();
			Frame = new Frame(path);
			Frame.Id = id;
			Frame.IsRunning = true;

			AddPlugin(new BehaviourPlugin());
			OnLoadContent();
			InitWrongToolUseBBTs();
			InitDefaultMusic();
			AddPlugin(new LocationSignPlugin());
			AddPlugin(new HintHighlightPlugin());
			AddPlugin(new MusicPlugin());
			AddPlugin(new ScenarioPlugin());
			AddPlugin(new BBTEditorPlugin());
			AddPlugin(new ClueParticlesPlugin());

			isCloverExists = false;
			// The explicit cast requires a stone named "Clover" to be an Item; any other Stone
			// type throws InvalidCastException.
			cloverItem = (Item)Frame.TryFind<Stone>("Clover");

			if (cloverItem != null) {
				isCloverExists = true;
				cloverItem.FlightAnimation = "Unlocker";
			}
		}

		/// <summary>
		/// The Frame comes back from the stream, but everything OnLoadContent builds does not, so
		/// it runs again here before sounds and movies are restarted.
		/// </summary>
		[ProtoAfterDeserialization()]
		private void AfterDeserialization()
		{
			OnLoadContent();
			AmbientsRestore();
			MovieStatesRestore();

			stonesAllowedByTutorial = null;
		}

		[ProtoBeforeSerialization()]
		private void BeforeSerialization()
		{
			MovieStatesSave();
		}

		/// <summary>
		/// Each saved movie is started and then paused again if it was paused when saved; ids that
		/// do not resolve to a Movie are skipped.
		/// </summary>
		private void MovieStatesRestore()
		{
			if (savedMovies != null) {
				foreach (string id in savedMovies.Keys) {
					Movie movie = Frame[id] as Movie;

					if (movie != null) {
						movie.Play();

						if (savedMovies[id]) {
							movie.Pause();
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts a fresh dictionary on every save. The cast assumes each Movie's texture is a
		/// MovieTexture.
		/// </summary>
		private void MovieStatesSave()
		{
			savedMovies = new Dictionary<string, bool>();

			foreach (Movie movie in Frame.Descendants<Movie>()) {
				MovieTexture texture = (MovieTexture)movie.Texture;

				if (!texture.Stopped) {
					savedMovies[movie.Id] = texture.Paused;
				}
			}
		}

		/// <summary>
		/// Only audio that is not already playing gets started, so running this after
		/// deserialization and again from AmbientsRestoreTask does not restart a sound.
		/// </summary>
		private void AmbientsRestore()
		{
			if (Frame != null) {
				foreach (string id in ambientIds) {
					Audio audio = Frame.TryFind<Audio>(id);

					if (audio != null && !audio.IsPlaying()) {
						audio.Play();
					}
				}
			}
		}

		/// <summary>
		/// Clears the list first, then records only sounds that are both looping and playing at
		/// this moment.
		/// </summary>
		private void AmbientsSave()
		{
			if (Frame != null) {
				ambientIds.Clear();

				foreach (Audio audio in Frame.Descendants<Audio>()) {
					if (audio.Looping && audio.IsPlaying()) {
						ambientIds.Add(audio.Id);
					}
				}
			}
		}

		/// <summary>
		/// Attaches superFrame rather than Frame, so the cover and the offset wrapping come along;
		/// Effects.PushToNode does nothing.
		/// </summary>
		public void PushToNode(Node node)
		{
			superFrame.PushToNode(node);
			Effects.PushToNode(node);
		}

		public bool TryGetPlugin<T>()
			where T : Plugin
		{
			T plg;
			return TryGetPlugin<T>(out plg);
		}

		/// <summary>
		/// Matches the exact runtime type, so subclasses of T are not found; if several plugins
		/// match, the last one in the collection wins. Returns false with a null plugin when none
		/// matches.
		/// </summary>
		public bool TryGetPlugin<T>(out T plugin)
			where T : Plugin
		{
			plugin = default(T);

			for (int i = 0; i < plugins.Count; i++) {
				if (plugins[i].GetType() == typeof(T)) {
					plugin = plugins[i] as T;
				}
			}

			return plugin != null;
		}

		/// <summary>
		/// Throws a Lime.Exception naming the plugin type and this location's Id when none is
		/// found.
		/// </summary>
		public T GetPlugin<T>()
			where T : Plugin
		{
			T plg;
			bool result = TryGetPlugin<T>(out plg);

			if (result) {
				return plg;
			} else {
				throw new Lime.Exception("Plugin of type \"{0}\" not found in location {1}.", typeof(T).Name, Id);
			}
		}

		/// <summary>
		/// superFrame is 1366x768 at x = -171. The Frame gets a centred pivot, so transitions scale
		/// it about its middle, and it is shifted by +171. For a 1024x768 Frame, Position = (171,0)
		/// + (512,384) = (683,384), which puts its top-left at (171,0) inside superFrame, i.e. at x
		/// = 0 in superFrame's parent.
		/// </summary>
		protected virtual void OnLoadContent()
		{
			superFrame = new Frame();
			superFrame.Size = new Vector2(1366, 768);
			superFrame.Position = new Vector2(-171, 0);
			superFrame.Tasks.Add(CheckForSaveTask());

			Frame.PushToNode(superFrame);

			// Starts transparent; CookAnimation finds it by the "BlackCover" Id and animates its
			// Color to fade the scene to black.
			Node cover = new Image {
				Id = "BlackCover",
				Size = superFrame.Size,
				Pivot = Vector2.Zero,
				Position = Vector2.Zero,
				Color = Color4.Transparent,
				Blending = Blending.Alpha,
				Shader = ShaderId.Silhuette
			};
			cover.PushToNode(superFrame);

			Frame.Pivot = Vector2.Half;
			Frame.Position = new Vector2(171, 0) + Frame.Pivot * Frame.Size;

			foreach (Stone s in Frame.Descendants<Stone>()) {
				Stones.Add(s);
			}

			Effects = new Location.VisualEffects(this, superFrame);

			// Workflow tasks advance only while the Frame is updated, and Update (plugins,
			// highlights) runs on the Frame's Updating event.
			Frame.Updated += Workflow.Update;
			Frame.Updating += Update;

			OnLoadContent_ProcessTouchHandlers();
		}

		/// <summary>
		/// Runs every frame on superFrame's task list. Saving waits until the Workflow is idle, so
		/// a save never lands in the middle of a running scripted task; the flag is cleared after
		/// each save.
		/// </summary>
		private IEnumerator<object> CheckForSaveTask()
		{
			while (true) {
				if (isSaveRequired && Workflow.TaskCount == 0) {
					The.Application.SaveAppData();
					isSaveRequired = false;
				}

				yield return 0;
			}
		}

		/// <summary>
		/// Collects public and non-public, instance and static methods that carry TouchHandler.
		/// Each attribute's AreaName must name an Area among Stones, because the handler is
		/// assigned to that area directly.
		/// </summary>
		private void OnLoadContent_ProcessTouchHandlers()
		{
			MethodInfo[] methods = GetType().GetMethods(
				BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic
			);
			MethodInfo[] touchMethods = methods.Where(m => m.GetCustomAttributes(typeof(TouchHandler), false).Length > 0).ToArray();
			
			foreach (MethodInfo method in touchMethods) {
				object[] handlerAttributes = method.GetCustomAttributes(typeof(TouchHandler), true);

				foreach (object handlerAttributeRaw in handlerAttributes) {
					TouchHandler handlerAttribute = handlerAttributeRaw as TouchHandler;
					
					Area area = this[handlerAttribute.AreaName] as Area;

					OnLoadContent_ProcessTouchHandlers_PrepareTouchHandler(handlerAttribute, area, method);
				}
			}
		}

		/// <summary>
		/// A void method is invoked as soon as the area is touched. Any other method must return
		/// IEnumerator&lt;object&gt;; its result is queued on the Workflow and runs as a task.
		/// TouchWrongHandler attributes set TouchedWrong; all other TouchHandler attributes set
		/// Touched.
		/// </summary>
		private void OnLoadContent_ProcessTouchHandlers_PrepareTouchHandler(TouchHandler handlerAttribute, Area area, MethodInfo method)
		{
			MethodInfo localMethod = method;
			Area localArea = area;

			// Static methods must have null "sender"
			Location sender = localMethod.IsStatic ? null : this;

			Action<Tool> handler = delegate(Tool tool) {
				object[] parameters = PrepareMethodParameters(localMethod, localArea, tool);

				if (localMethod.ReturnType == typeof(void)) {
					localMethod.Invoke(sender, parameters);
				} else {
					Workflow.Add(localMethod.Invoke(sender, parameters) as IEnumerator<object>);
				}
			};

			if (handlerAttribute is TouchWrongHandler) {
				area.TouchedWrong = handler;
			} else {
				area.Touched = handler;
			}
		}

		/// <summary>
		/// Prepares the method parameters for touch handler. This method will prepare
		/// and output list of parameters for a touch handler, matching the parameter's list
		/// passed to <em>PrepareMethodParameters</em>. Parameters can have following types:
		/// ‚Ä¢ Kumquat.Area - this type of parameter will get an area, a gesture
		/// is performed for
		/// ‚Ä¢ Kumquat.Tool - this type of parameter will get a tool used for
		/// triggering this handler.
		/// </summary>
		/// <returns>The method parameters.</returns>
		/// <param name="method">Method being parsed for parameters</param>
		/// <param name="area">Area this method is bound to</param>
		/// <param name="tool">Tool this method is bound to</param>
		private object[] PrepareMethodParameters(MethodInfo method, Area area, Tool tool)
		{
			List<object> toReturn = new List<object>();
			ParameterInfo[] parameters = method.GetParameters();

			// Scan parameters for various known types
			foreach (ParameterInfo param in parameters) {
				if (param.ParameterType == typeof(Area)) {
					toReturn.Add(area);
				}

				if (param.ParameterType == typeof(Tool)) {
					toReturn.Add(tool);
				}
			}

			return toReturn.ToArray();
		}

		/// <summary>
		/// While locked, mouse events are not passed on to the plugins; OnEnter and OnLeave are not
		/// gated.
		/// </summary>
		public virtual void OnMouseDown()
		{
			if (!IsLocked) {
				foreach (Plugin plugin in plugins) {
					plugin.OnMouseDown();
				}
			}
		}

		public virtual void OnMouseUp()
		{
			if (!IsLocked) {
				foreach (Plugin plugin in plugins) {
					plugin.OnMouseUp();
				}
			}
		}

		public virtual void OnLeave()
		{
			foreach (Plugin plugin in plugins) {
				plugin.OnLeave();
			}
		}

		/// <summary>
		/// WantMusic receives the first-visit state before isVisited is set, and OnFirstEnterTask
		/// is queued only on that first entry. Ambient and tutorial restoration are deferred until
		/// the location is visible and current.
		/// </summary>
		public virtual void OnEnter()
		{
			// Do not save on geographic map
			if (The.Game.CurrentLocation != The.Game.Locations.A01_Study_Ext) {
				The.Application.SaveAppData();
			}

			CurrentExit = null;
			The.Game.RegisterVisit(this);

			foreach (Plugin plugin in plugins) {
				plugin.OnEnter();
			}

			WantMusic(!isVisited);

			if (!isVisited) {
				isVisited = true;
				Workflow.Add(OnFirstEnterTask());
			}

			Workflow.Add(AmbientsRestoreTask());
			Workflow.Add(RestoreTutorialsTask());
			RefreshCloversControl();
		}

		/// <summary>
		/// With no clover in this location the HUD control is reset to (false, false).
		/// </summary>
		public void RefreshCloversControl()
		{
			// Will not be called in unit testing mode, because The.GameScreen 
			// does not exist.
			if (The.GameScreen != null) {
				if (isCloverExists && cloverItem != null) {
					The.GameScreen.HUD.CloversControl.Reset(isCloverExists, cloverItem.IsTaken);
				} else {
					The.GameScreen.HUD.CloversControl.Reset(false, false);
				}
			}
		}

		protected virtual void Update(float delta)
		{
			foreach (Plugin plugin in plugins) {
				plugin.Update(delta);
			}

			UpdateInventoryToolHighlights();
		}

		/// <summary>
		/// A clicked tool kills its highlight and its entry is dropped; an entry whose highlight is
		/// already dying is dropped without killing it again.
		/// </summary>
		private void UpdateInventoryToolHighlights()
		{
			if (inventoryToolHighlights != null) {
				for (int i = 0; i < inventoryToolHighlights.Count; i++) {
					InventoryToolHighlight highlightData = inventoryToolHighlights[i];

					if (highlightData.tool.WasClicked()) {
						highlightData.highlight.Die();
						inventoryToolHighlights.Remove(highlightData);
					} else if (highlightData.highlight.isDying) {
						inventoryToolHighlights.Remove(highlightData);
					}
				}
			}
		}

		/// <summary>
		/// True when any entry refers to this tool.
		/// </summary>
		public bool IsToolHighlighting(Tool tool)
		{
			bool isHighlighting = false;

			if (inventoryToolHighlights != null) {
				for (int i = 0; i < inventoryToolHighlights.Count; i++) {
					InventoryToolHighlight highlightData = inventoryToolHighlights[i];

					if (highlightData.tool == tool) {
						isHighlighting = true;
						break;
					}
				}
			}

			return isHighlighting;
		}

		private IEnumerator<object> RestoreTutorialsTask()
		{
			yield return WaitForShowTask();
			The.Game.Tutorial.Restore(this);
		}

		/// <summary>
		/// By default the task just waits until the Frame is globally visible; subclasses override
		/// it for first-visit behaviour.
		/// </summary>
		protected virtual IEnumerator<object> OnFirstEnterTask()
		{
			while (!Frame.GloballyVisible) {
				yield return 0;
			}
		}

		protected void AddPlugin(Plugin plugin)
		{
			plugins.Add(plugin);
			plugin.Initialize();
		}

		protected void RemovePlugin(Plugin plugin)
		{
			plugins.Remove(plugin);
		}

		private IEnumerator<object> AmbientsRestoreTask()
		{
			yield return WaitForShowTask();
			AmbientsRestore();
		}

		/// <summary>
		/// Yielded as a nested task; it ends only when the Frame is visible and the game's current
		/// location is this one.
		/// </summary>
		public IEnumerator<object> WaitForShowTask()
		{
			while (!Frame.GloballyVisible || The.Game.CurrentLocation != this) {
				yield return 0;
			}
		}

		public Stone GetStoneUnderCursor()
		{
			return GetStone(Frame);
		}

		/// <summary>
		/// Depth-first search in node order. A child that passes every check is returned before
		/// anything beneath it is searched; a Frame child is searched only if it was not itself a
		/// match. Checks: visible, enabled, allowed by the tutorial list, and under the mouse.
		/// </summary>
		private Stone GetStone(Node root)
		{
			foreach (Node node in root.Nodes) {
				Stone stone = node as Stone;

				if (
					stone != null &&
					stone.GloballyVisible &&
					stone.Enabled &&
					(
						stonesAllowedByTutorial == null || stonesAllowedByTutorial.Contains(stone.Id)
					) &&
					stone.IsMouseOver()
				) {
					return stone;
				}

				Frame frame = node as Frame;

				if (frame != null) {
					Stone foundStone = GetStone(node);

					if (foundStone != null) {
						return foundStone;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Does nothing if superFrame is already detached. Looping sounds are recorded before all
		/// audio is stopped, so AmbientsRestore can bring them back on the next entry.
		/// </summary>
		public void Unlink()
		{
			if (superFrame.Parent != null) {
				AmbientsSave();

				foreach (Audio audio in superFrame.Descendants<Audio>()) {
					audio.Stop();
				}

				foreach (Movie movie in superFrame.Descendants<Movie>()) {
					movie.Stop();
				}

				Effects.Unlink();
				superFrame.Unlink();
			}
		}

		/// <summary>
		/// Besides notifying the plugins, this marks the location for saving.
		/// </summary>
		public virtual void OnStateRefresh()
		{
			foreach (Plugin plugin in plugins) {
				plugin.OnStateRefresh();
			}

			isSaveRequired = true;
		}

		/// <summary>
		/// Plugins are told about the change after all stones are updated, and a save is requested.
		/// </summary>
		protected void Enable(params Stone[] stones)
		{
			foreach (Stone s in stones) {
				s.Enabled = true;
			}

			foreach (Plugin plg in plugins) {
				plg.OnItemsStateChanged();
			}

			isSaveRequired = true;
		}

		protected void Disable(params Stone[] stones)
		{
			foreach (Stone s in stones) {
				s.Enabled = false;
			}

			foreach (Plugin plg in plugins) {
				plg.OnItemsStateChanged();
			}

			isSaveRequired = true;
		}

		/// <summary>
		/// Null or empty text shows nothing.
		/// </summary>
		public void BBT(string text)
		{
			if (!string.IsNullOrEmpty(text)) {
				The.GameScreen.BBT.Show(text);
			}
		}

		/// <summary>
		/// The voiceover is ignored; only the text is shown.
		/// </summary>
		public void Say(Voiceover voiceover, string text)
		{
			BBT(text);
		}

		/// <summary>
		/// Returns the last matching ExitArea in descendant order, or null.
		/// </summary>
		public ExitArea TryFindExitArea(string locationName)
		{
			ExitArea area = null;

			foreach (ExitArea a in Frame.Descendants<ExitArea>()) {
				if (a.ExitTo == locationName) {
					area = a;
				}
			}

			return area;
		}

		public void SetFlag(string flag)
		{
			flags.Add(flag);
		}

		public bool IsFlagSet(string flag)
		{
			return flags.Contains(flag);
		}

		/// <summary>
		/// Returns true only on the first call after the other location's flag is set, and records
		/// that in this location under the key Flags.CheckFlag builds. Trace: flag set and no
		/// record yet gives true and a record; the next call finds the record and gives false. If
		/// the flag is not set, it returns false and records nothing.
		/// </summary>
		public bool CheckFlagOnce(Location location, string flag)
		{
			bool isFlagExists = location.IsFlagSet(flag);
			bool isFlagAlreadyExists = IsFlagSet(Flags.CheckFlag(location.Id, flag));

			if (isFlagExists) {
				SetFlag(Flags.CheckFlag(location.Id, flag));
			}

			return !isFlagAlreadyExists ? isFlagExists : false;
		}
		
		/// <summary>
		/// True once: the first call with a true condition sets the flag, and later calls find it
		/// and return false.
		/// </summary>
		public bool CheckFlagOnce(string flagId, bool condition)
		{
			if (condition && !IsFlagSet(flagId)) {
				SetFlag(flagId);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Blocks only OnMouseDown and OnMouseUp.
		/// </summary>
		public void Lock()
		{
			IsLocked = true;
		}

		public void Unlock()
		{
			IsLocked = false;
		}

		/// <summary>
		/// Returns each stone's previous Enabled value; passing this dictionary to EnableAllStones
		/// restores those exact values. Stones not in the dictionary are left as they are.
		/// </summary>
		public Dictionary<Stone, bool> DisableAllStones()
		{
			Dictionary<Stone, bool> stones = new Dictionary<Stone, bool>();

			foreach (Stone stone in Stones) {
				stones[stone] = stone.Enabled;
				stone.Enabled = false;
			}

			foreach (Plugin plugin in plugins) {
				plugin.OnItemsStateChanged();
			}

			return stones;
		}

		public void EnableAllStones(Dictionary<Stone, bool> stones)
		{
			foreach (Stone stone in stones.Keys) {
				stone.Enabled = stones[stone];
			}

			foreach (Plugin plugin in plugins) {
				plugin.OnItemsStateChanged();
			}
		}

		/// <summary>
		/// Uses the last exit-back area found. It moves only if that area is enabled, visible and
		/// allowed by the tutorial list, which always passes when the list is null.
		/// </summary>
		public void TryExitBack()
		{
			ExitArea exitBack = null;

			foreach (ExitArea area in Frame.Descendants<ExitArea>()) {
				if (area.IsExitBack) {
					exitBack = area;
				}
			}

			bool isStoneAllowed = exitBack == null ||
				stonesAllowedByTutorial == null ||
				stonesAllowedByTutorial.Contains(exitBack.Id);

			if (
				exitBack != null &&
				exitBack.Enabled &&
				exitBack.GloballyVisible &&
				isStoneAllowed
			) {
				The.Game.ChangeLocation(exitBack);
			}
		}

		/// <summary>
		/// Uses the first exit-back area found and looks up the location named by its ExitTo; null
		/// when there is none.
		/// </summary>
		public Location GetBackLocation()
		{
			Location location = null;
			ExitArea exitBack = null;

			foreach (ExitArea area in Frame.Descendants<ExitArea>()) {
				if (area.IsExitBack) {
					exitBack = area;
					break;
				}
			}

			if (exitBack != null) {
				location = The.Game.Locations[exitBack.ExitTo];
			}


			return location;
		}

		/// <summary>
		/// Closeup status comes only from having a CloseupPlugin, matched by exact type.
		/// </summary>
		public bool IsCloseUp()
		{
			return TryGetPlugin<CloseupPlugin>();
		}

		public bool IsCombine()
		{
			return TryGetPlugin<CombineLocationPlugin>();
		}

		/// <summary>
		/// Prefers this location's own HiddenObjectPlugin, then the master of a SlaveHOPlugin; null
		/// when neither is present.
		/// </summary>
		public HiddenObjectPlugin GetHOPlugin()
		{
			HiddenObjectPlugin plg = null;
			SlaveHOPlugin slavePlg = null;

			TryGetPlugin<HiddenObjectPlugin>(out plg);

			if (plg == null && TryGetPlugin<SlaveHOPlugin>(out slavePlg)) {
				plg = slavePlg.GetMasterPlugin();
			}

			return plg;
		}

		/// <summary>
		/// Ends on a mouse press, in auto-play mode, or once the accumulated Frame update time
		/// reaches timeout; with timeout 2 and 1/60 s updates that is about 120 updates. Time
		/// counts only while the Frame updates, and the handler is detached when the task ends.
		/// </summary>
		public IEnumerator<object> WaitForClickTask(float? timeout = null)
		{
			bool isClicked = false;
			float timer = 0.0f;

			UpdateHandler handler = delegate(float delta) {
				timer += delta;

				if (timeout != null && timer >= timeout) {
					isClicked = true;
				}

				if (Input.WasMousePressed() || Scenario.IsAutoPlayModeOn) {
					isClicked = true;
				}
			};

			Frame.Updated += handler;

			while (!isClicked) {
				yield return 0;
			}

			Frame.Updated -= handler;
		}

		/// <summary>
		/// Replaces any previous list. Called with no stones, the list is empty, so GetStone finds
		/// nothing and TryExitBack is blocked until TutorialRelease.
		/// </summary>
		public void AllowStonesByTutorial(params Stone[] stones)
		{
			stonesAllowedByTutorial = new List<string>();

			foreach (Stone s in stones) {
				stonesAllowedByTutorial.Add(s.Id);
			}
		}

		public void TutorialRelease()
		{
			stonesAllowedByTutorial = null;
		}

		/// <summary>
		/// The skip action jumps to the marker only while the animation is still before it. The
		/// still-cursor timer grows while the mouse stays put and resets on any movement; without a
		/// skip button it is preset and never updated. Once the Workflow is done with the yielded
		/// widget, everything is undone and a save is requested.
		/// </summary>
		public IEnumerator<object> ShowCutSceneTask(Widget sceneWidget, Marker skipMarker, bool isSkipButtonRequires = true)
		{
			Action skip = delegate {
				if (sceneWidget.AnimationTime < skipMarker.Time) {
					sceneWidget.RunAnimation(skipMarker.Id);
				}
			};

			UpdateHandler updateHandler = delegate(float delta) {
				// Отслеживание перемещения курсора мыши - появляется кнопка пропуска при перемещении (или через 4 сек)
				if (isSkipButtonRequires) {
					if (lastMousePosition == Input.MousePosition) {
						CutSceneCursorStillTimer += delta;
					} else {
						CutSceneCursorStillTimer = 0.0f;
						lastMousePosition = Input.MousePosition;
					}
				}
			};

			if (isSkipButtonRequires) {
				The.GameScreen.HUD.ShowSkip(skip);
			}

			sceneWidget.Updated += updateHandler;

			IsCutSceneActive = true;
			if (isSkipButtonRequires) {
				CutSceneCursorStillTimer = 0.0f;
			} else {
				CutSceneCursorStillTimer = 4.0f; // Делаем кнопку пропуска сразу доступной
			}
			lastMousePosition = Input.MousePosition;
			yield return sceneWidget;
			IsCutSceneActive = false;

			sceneWidget.Updated -= updateHandler;

			if (isSkipButtonRequires) {
				The.GameScreen.HUD.HideSkip();
			}

			isSaveRequired = true;
		}

		/// <summary>
		/// Builds transition animations from keys on the location Frame's Scale and Color animators
		/// and on the BlackCover's Color animator, bounded by Start and Stop markers on superFrame.
		/// </summary>
		public class VisualEffects
		{
			public enum AnimationTypes
			{
				None,
				FadeIn,
				EnterFWToLocFromLoc,
				EnterBKToLocFromLoc,
				EnterBKFromCU,
				EnterFWToCU,
				ExitFWToCloseup,
				ExitFWToLoc,
				ExitBKFromLoc,
				ExitBKFromCU
			}

			public struct ExitData {
				public bool IsExitBack;
				public Vector2? ExitCoords;
				public bool IsToCloseUp;
				public bool IsFromCloseUp;
			}

			private BlurFrame blurFrame;
			private Frame superFrame;
			/// <summary>
			/// Mirrors superFrame.IsRunning, which the Stop marker placed by CookAnimation ends.
			/// </summary>
			public bool IsBusy {
				get { return superFrame.IsRunning; }
			}

			private Location location;
			/// <summary>
			/// One-shot override: the next CookAnimation uses it in place of the requested type and
			/// then clears it.
			/// </summary>
			public AnimationTypes? ForcedEffect = null;

			public VisualEffects(Location location, Frame superFrame)
			{
				this.location = location;
				this.superFrame = superFrame;
			}

			public void PushToNode(Node node)
			{
			}

			/// <summary>
			/// Clears the markers and animator keys and resets scale to 1 and colour to white, so
			/// the next entry starts from a neutral frame.
			/// </summary>
			public void Unlink()
			{
				superFrame.Markers.Clear();
				
				Vector2Animator scaleAnimator = location.Frame.Animators["Scale"] as Vector2Animator;
				Color4Animator colorAnimator = location.Frame.Animators["Color"] as Color4Animator;
				
				scaleAnimator.Clear();
				colorAnimator.Clear();
				
				location.Frame.Scale = Vector2.One;
				location.Frame.Color = Color4.White;
			}

			/// <summary>
			/// Inserts a single BlurFrame just before superFrame in its parent's node list;
			/// updating the parent with zero time applies it immediately.
			/// </summary>
			private void Blur()
			{
				if (blurFrame == null) {
					blurFrame = new BlurFrame(superFrame);
					superFrame.Parent.Nodes.Insert(superFrame.Parent.Nodes.IndexOf(superFrame), blurFrame);
					blurFrame.Play("Show");
					superFrame.Parent.Update(0.0f);
				}
			}

			/// <summary>
			/// Plays the hide animation and removes the BlurFrame once that animation stops.
			/// </summary>
			private void Unblur()
			{
				if (blurFrame != null) {
					blurFrame.ChangeCloneTo(superFrame);
					blurFrame.Play("Hide");
					blurFrame.AnimationStopped += delegate {
						blurFrame.Unlink();
						blurFrame = null;
						superFrame.Parent.Update(0.0f);
					};
				}
			}
			
			/// <summary>
			/// Moves the pivot onto target while shifting Position by the same amount, so at scale
			/// 1 nothing moves and later zooms centre on target. For a 1024x768 Frame at (683,384)
			/// with target (883,384): delta (200,0), pivot becomes (0.5+200/1024, 0.5), about
			/// (0.695,0.5), and position becomes (883,384).
			/// </summary>
			private void SetAnimationZoomTarget(Vector2? target)
			{
				if (target != null) {
					var origTarget = (Vector2)target;
					var targetDelta = (origTarget - location.Frame.Position);
					location.Frame.Pivot += targetDelta / location.Frame.Size;
					location.Frame.Position += targetDelta;
				}
			}

			/// <summary>
			/// Keys are animation frame numbers and stopFrame is where the Stop marker goes. For
			/// example, EnterFWToLocFromLoc jumps from transparent through black at frame 5 to
			/// white at 10, and EnterFWToCU scales from 0 to 1 over 5 frames.
			/// </summary>
			private void SetKeyFrames(AnimationTypes type, Vector2Animator zoomAnimator, Color4Animator colorAnimator, Color4Animator coverColorAnimator, out int stopFrame)
			{
				var transparent = new Color4(0, 0, 0, 0);
				stopFrame = 10;

				switch (type) {
					case AnimationTypes.None:
						stopFrame = 10;
						break;
					
					case AnimationTypes.FadeIn:
						stopFrame = 10;
						colorAnimator.Keys.Add(0, transparent);
						colorAnimator.Keys.Add(5, Color4.White);
						break;
					
					case AnimationTypes.ExitFWToLoc:
						stopFrame = 5;
						zoomAnimator.Keys.Add(0, Vector2.One * (1.0f));
						zoomAnimator.Keys.Add(5, Vector2.One * (1.1f));
						coverColorAnimator.Keys.Add(0, transparent);
						coverColorAnimator.Keys.Add(5, Color4.Black);
						break;
					
					case AnimationTypes.EnterFWToLocFromLoc:
						stopFrame = 10;
						colorAnimator.Keys.Add(0, transparent, KeyFunction.Steep);
						colorAnimator.Keys.Add(5, Color4.Black);
						colorAnimator.Keys.Add(10, Color4.White);
						break;
					
					case AnimationTypes.ExitBKFromLoc:
						stopFrame = 5;
						coverColorAnimator.Keys.Add(0, transparent);
						coverColorAnimator.Keys.Add(5, Color4.Black);
						break;
					
					case AnimationTypes.EnterBKToLocFromLoc:
						stopFrame = 10;
						colorAnimator.Keys.Add(0, transparent, KeyFunction.Steep);
						colorAnimator.Keys.Add(5, Color4.Black);
						colorAnimator.Keys.Add(10, Color4.White);
						zoomAnimator.Keys.Add(0, Vector2.One * (1.1f));
						zoomAnimator.Keys.Add(10, Vector2.One * (1.0f));
						break;
					
					case AnimationTypes.ExitFWToCloseup:
						stopFrame = 5;
						zoomAnimator.Keys.Add(0, Vector2.One * (1.0f));
						zoomAnimator.Keys.Add(5, Vector2.One * (1.1f));
						colorAnimator.Keys.Add(0, Color4.White);
						colorAnimator.Keys.Add(5, Color4.DarkGray);
						break;
					
					case AnimationTypes.EnterFWToCU:
						stopFrame = 5;
						zoomAnimator.Keys.Add(0, Vector2.One * (0.0f));
						zoomAnimator.Keys.Add(5, Vector2.One * (1.0f));
						break;
					
					case AnimationTypes.ExitBKFromCU:
						stopFrame = 5;
						zoomAnimator.Keys.Add(0, Vector2.One * (1.0f));
						zoomAnimator.Keys.Add(5, Vector2.One * (0.0f));
						break;
					
					case AnimationTypes.EnterBKFromCU:
						stopFrame = 5;
						zoomAnimator.Keys.Add(0, Vector2.One * (1.1f));
						zoomAnimator.Keys.Add(5, Vector2.One * (1.0f));
						colorAnimator.Keys.Add(0, Color4.DarkGray);
						colorAnimator.Keys.Add(5, Color4.White);
						break;

				}
			}

			/// <summary>
			/// Clears all three animators first, then applies any forced effect, moves the zoom
			/// pivot and sets the keys. An animator left without keys gets one neutral key
			/// (transparent cover, white colour, scale 1), so leftovers from the previous
			/// transition cannot show.
			/// </summary>
			private void CookAnimation(AnimationTypes type, Vector2? target)
			{
				Vector2Animator zoomAnimator = location.Frame.Animators["Scale"] as Vector2Animator;
				Color4Animator colorAnimator = location.Frame.Animators["Color"] as Color4Animator;
				Color4Animator coverColorAnimator = superFrame["BlackCover"].Animators["Color"] as Color4Animator;

				zoomAnimator.Clear();
				colorAnimator.Clear();
				coverColorAnimator.Clear();

				int startFrame = 0;
				int stopFrame;

				if (ForcedEffect != null) {
					type = (AnimationTypes)ForcedEffect;
					ForcedEffect = null;
				}

				SetAnimationZoomTarget(target);
				SetKeyFrames(type, zoomAnimator, colorAnimator, coverColorAnimator, out stopFrame);

				if (coverColorAnimator.Keys.Count == 0) {
					coverColorAnimator.Keys.Add(0, Color4.Transparent);
				}

				if (colorAnimator.Keys.Count == 0) {
					colorAnimator.Keys.Add(0, Color4.White);
				}

				if (zoomAnimator.Keys.Count == 0) {
					zoomAnimator.Keys.Add(0, Vector2.One);
				}

				superFrame.Markers.Clear();
				superFrame.Markers.Add(new Marker { Frame = startFrame, Id = "Start", Action = MarkerAction.None });
				superFrame.Markers.Add(new Marker { Frame = stopFrame, Id = "Stop", Action = MarkerAction.Stop });
			}

			/// <summary>
			/// Entering a closeup uses EnterFWToCU unless it comes from another closeup through an
			/// exit-back. Closeup transitions play the WhooshCU sound. The zero-time update applies
			/// the starting keyframes right away rather than waiting for the next update.
			/// </summary>
			public void Enter(ExitData exitData)
			{
				if (Utils.IsCloseup(location)) {
					The.SoundManager.PlaySound("WhooshCU", false);
					if (exitData.IsFromCloseUp) {
						if (exitData.IsExitBack) {
							CookAnimation(AnimationTypes.EnterBKFromCU, null);
						} else {
							CookAnimation(AnimationTypes.EnterFWToCU, exitData.ExitCoords);
						}
					} else {
						CookAnimation(AnimationTypes.EnterFWToCU, exitData.ExitCoords);
					}
				} else if (exitData.IsFromCloseUp) {
					The.SoundManager.PlaySound("WhooshCU", false);
					CookAnimation(AnimationTypes.EnterBKFromCU, null);
				} else if (exitData.IsExitBack) {
					CookAnimation(AnimationTypes.EnterBKToLocFromLoc, null);
				} else {
					CookAnimation(AnimationTypes.EnterFWToLocFromLoc, null);
				}

				superFrame.Play("Start");
				superFrame.Update(0f);
			}

			/// <summary>
			/// IsExitBack takes priority over IsToCloseUp; forward exits zoom toward ExitCoords.
			/// </summary>
			public void Leave(ExitData exitData)
			{
				if (exitData.IsExitBack) {
					if (Utils.IsCloseup(location)) {
						CookAnimation(AnimationTypes.ExitBKFromCU, null);
					} else {
						CookAnimation(AnimationTypes.ExitBKFromLoc, null);
					}
				} else if (exitData.IsToCloseUp) {
					CookAnimation(AnimationTypes.ExitFWToCloseup, exitData.ExitCoords);
				} else {
					CookAnimation(AnimationTypes.ExitFWToLoc, exitData.ExitCoords);
				}

				superFrame.Play("Start");
				superFrame.Update(0f);
			}

			/// <summary>
			/// Fills only IsExitBack and ExitCoords, the latter in superFrame's space; the closeup
			/// flags stay false unless the caller sets them, and with no CurrentExit every field
			/// keeps its default.
			/// </summary>
			public ExitData GetExitData()
			{
				ExitArea exitBack = location.CurrentExit;

				ExitData exitData = new ExitData();
				if (exitBack != null) {
					exitData.IsExitBack = exitBack.IsExitBack;
					exitData.ExitCoords = exitBack.CalcPositionInSpaceOf(superFrame);
				}

				return exitData;
			}

			public void Earthquake(float time, float maxAmplitude)
			{
				location.Workflow.Add(EarthquakeTask(time, maxAmplitude));
			}

			/// <summary>
			/// The shake shrinks linearly from maxAmplitude to 10% of it: with time 2 and
			/// maxAmplitude 10, the range is 10 at the start, 5.5 after one second and 1 at the
			/// end. time must be positive for timer/time to stay between 0 and 1; the original
			/// position is restored afterwards.
			/// </summary>
			private IEnumerator<object> EarthquakeTask(float time, float maxAmplitude)
			{
				float timer = time;

				Vector2 originalPosition = superFrame.Position;

				UpdateHandler updateHandler = delegate(float delta) {
					timer -= delta;
					float distance = maxAmplitude * (0.1f + 0.9f * (timer / time));
					float xShift = Mathf.RandomFloat(-distance, distance);
					float yShift = Mathf.RandomFloat(-distance, distance);

					superFrame.Position = originalPosition + new Vector2(xShift, yShift);
				};

				superFrame.Updating += updateHandler;
				yield return time;
				superFrame.Updating -= updateHandler;

				superFrame.Position = originalPosition;
			}
		}
	}
}
