/*
 * Constant layer numbers, ascending from the interface at 10 to the cursor at 99.
 */
namespace MM6.Shell.Core
{
	public static class Layers
	{
		public const int Interface = 10;

		public const int CheatsMenu = 80;

		public const int Debug = 90;

		public const int Cursor = 99;
	}
}
