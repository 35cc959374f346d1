/*
 * Handles a close-up view. On entry it makes the close button exit back. On each state refresh it
 * checks whether every listed tool item is taken, and if so it marks itself complete and queues a
 * task. That task waits until no tutorial is running, then exits back.
 */
using ProtoBuf;
using System.Collections.Generic;
using Lime;
using Kumquat;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class CloseupPlugin : Plugin
	{
		[ProtoMember(1)]
		public bool IsComplete;

		[ProtoMember(2)]
		List<string> toolNames = new List<string>();

		public void AddCompletionRequirements(params string[] toolNames)
		{
			this.toolNames.AddRange(toolNames);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			var closeButton = Location.Frame.TryFind<Button>("BtnCloseCloseup");
			if (closeButton != null)
			{
				closeButton.Clicked = () => Location.TryExitBack();
			}
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			OnStateRefresh_CheckCompletion();
		}

		void OnStateRefresh_CheckCompletion()
		{
			// Starts false when no requirements were added, so an empty list never completes by
			// itself.
			bool allTools = toolNames.Count > 0;
			foreach (var toolName in toolNames) {
				if (!((Item)Location[toolName]).IsTaken) {
					allTools = false;
				}
			}
			if (allTools) {
				Complete();
			}
		}

		public void Complete()
		{
			IsComplete = true;
			Location.Workflow.Add(ExitBackTask());
		}

		IEnumerator<object> ExitBackTask()
		{
			while (The.Game.Tutorial.CurrentTutorial != null) {
				yield return 0;
			}
			Location.TryExitBack();
		}
	}
}
