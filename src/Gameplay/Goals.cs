using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Sugar;
using MM6.Gameplay.GoalHelpers;

namespace MM6.Gameplay
{
	/// <summary>
	/// The game's objectives in the order they were set. Saved with the game; the handlers are
	/// assigned by the HUD bars and are not saved.
	/// </summary>
	[ProtoContract]
	public class Goals
	{
		[ProtoMember(1)]
		List<GoalData> goals = new List<GoalData>();

		public Action<GoalData> GoalCompleted;
		public Action<GoalData> NewGoalSet;

		public int Count
		{
			get { return goals.Count; }
		}

		public GoalData this[int index]
		{
			get { return goals[index]; }
		}

		/// <summary>
		/// A goal is set once; setting it again does nothing.
		/// </summary>
		public void Set(Goal goal)
		{
			if (Find(goal) == null) {
				var goalData = new GoalData(goal);
				goals.Add(goalData);
				NewGoalSet.SafeInvoke(goalData);
			}
		}

		/// <summary>
		/// Only a goal that was set and is still open is completed.
		/// </summary>
		public void SetCompleted(Goal goal)
		{
			var goalData = Find(goal);
			if (goalData != null && !goalData.IsComplete) {
				goalData.IsComplete = true;
				GoalCompleted.SafeInvoke(goalData);
			}
		}

		/// <summary>
		/// The most recently set goal that is not complete, or null.
		/// </summary>
		public GoalData GetLastIncompleteGoal()
		{
			return goals.LastOrDefault(g => !g.IsComplete);
		}

		GoalData Find(Goal goal)
		{
			return goals.Find(g => g.Goal == goal);
		}
	}
}
