/*
 * Defines a protobuf-net serializable set of twelve gameplay assistance options, with three
 * factory methods that each return a new instance preset for casual, advanced or expert play.
 * ToString dumps every public field through reflection.
 */
using System;
using System.Reflection;
using ProtoBuf;


namespace MM6
{
	/// <summary>
	/// ProtoMember numbers identify each field in serialized data. Existing numbers must stay
	/// fixed, or stored settings would load into the wrong fields.
	/// </summary>
	[ProtoContract]
	public sealed class DifficultySettings
	{
		[ProtoMember(1)]
		public bool IsTutorialOn;
		[ProtoMember(2)]
		public bool IsObjectivesOn;
		[ProtoMember(3)]
		public bool IsActivitiesShownOnMap;
		[ProtoMember(4)]
		public bool IsCombineActivitiesShown;
		[ProtoMember(5)]
		public bool IsActiveAreasSparkle;
		[ProtoMember(6)]
		public bool IsHOPuzzlesSparkle;
		[ProtoMember(7)]
		public bool IsCursorShowsActiveAreas;
		[ProtoMember(8)]
		public bool IsHintOn;
		[ProtoMember(9)]
		public bool IsBisqueOn;
		[ProtoMember(10)]
		public bool IsSolveOn;
		[ProtoMember(11)]
		public int HintRechangeTime;
		[ProtoMember(12)]
		public int SolveRechargeTime;

		/// <summary>
		/// Every option is on, and both recharge values are 30.
		/// </summary>
		public static DifficultySettings CreateCasualLevel()
		{
			DifficultySettings result = new DifficultySettings()
			{
				IsTutorialOn = true,
				IsObjectivesOn = true,
				IsActivitiesShownOnMap = true,
				IsCombineActivitiesShown = true,
				IsActiveAreasSparkle = true,
				IsHOPuzzlesSparkle = true,
				IsCursorShowsActiveAreas = true,
				IsHintOn = true,
				HintRechangeTime = 30,
				IsBisqueOn = true,
				IsSolveOn = true,
				SolveRechargeTime = 30
			};

			return result;
		}

		/// <summary>
		/// Like casual, but the tutorial and IsBisqueOn are off and both recharge values double to
		/// 60.
		/// </summary>
		public static DifficultySettings CreateAdvancedLevel()
		{
			DifficultySettings result = new DifficultySettings()
			{
				IsTutorialOn = false,
				IsObjectivesOn = true,
				IsActivitiesShownOnMap = true,
				IsCombineActivitiesShown = true,
				IsActiveAreasSparkle = true,
				IsHOPuzzlesSparkle = true,
				IsCursorShowsActiveAreas = true,
				IsHintOn = true,
				HintRechangeTime = 60,
				IsBisqueOn = false,
				IsSolveOn = true,
				SolveRechargeTime = 60
			};

			return result;
		}

		/// <summary>
		/// Turns the tutorial, objectives and map aids off, as well as IsBisqueOn and IsSolveOn;
		/// HintRechangeTime goes to 120.
		/// </summary>
		public static DifficultySettings CreateExpertLevel()
		{
			DifficultySettings result = new DifficultySettings()
			{
				IsTutorialOn = false,
				IsObjectivesOn = false,
				IsActivitiesShownOnMap = false,
				IsCombineActivitiesShown = false,
				IsActiveAreasSparkle = true,
				IsHOPuzzlesSparkle = true,
				IsCursorShowsActiveAreas = true,
				IsHintOn = true,
				HintRechangeTime = 120,
				IsBisqueOn = false,
				IsSolveOn = false,
				SolveRechargeTime = 60
			};

			return result;
		}

		/// <summary>
		/// Appends one "Name = value" line ending in CRLF per public field, e.g. "IsTutorialOn =
		/// True"; the order is whatever GetFields returns.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			FieldInfo[] fieldInfos = this.GetType().GetFields();

			foreach (FieldInfo fieldInfo in fieldInfos)
			{
				result += String.Format("{0} = {1}\r\n", fieldInfo.Name, fieldInfo.GetValue(this));
			}

			return result;
		}
	}
}
