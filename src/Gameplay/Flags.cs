namespace MM6.Gameplay
{
	/// <summary>
	/// Keys of the location flags the game sets by itself. Each kind has its own prefix, so a key
	/// never equals a flag named by a location.
	/// </summary>
	public static class Flags
	{
		/// <summary>
		/// Set on the checking location once it has seen the flag of another location.
		/// </summary>
		public static string CheckFlag(string locationId, string flag)
		{
			return string.Format("CheckFlag:{0}:{1}", locationId, flag);
		}

		/// <summary>
		/// Set on the location where the tool was taken.
		/// </summary>
		public static string TakeTool(string toolId)
		{
			return "TakeTool:" + toolId;
		}
	}
}
