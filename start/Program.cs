/*
 * Runs an Application built from the command-line arguments in Lime's run loop.
 */
namespace MM6
{
	static class Program
	{
		static void Main(string[] args)
		{
			Lime.Application.Run(new Application(args));
		}
	}
}
