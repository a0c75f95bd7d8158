/*
 * Reads the arguments ("classic", "--scene NAME", "--prefs FILE", with playerprefs.txt as the
 * default file) and starts the host. It prints the help and one stepped frame, then sends each
 * console line to Host.Run until quit or end of input.
 */
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		bool classic = Array.IndexOf(args, "classic") >= 0;
		int scene = Array.IndexOf(args, "--scene");
		int prefs = Array.IndexOf(args, "--prefs");
		Host.Start(classic, scene >= 0 ? args[scene + 1] : null, prefs >= 0 ? args[prefs + 1] : "playerprefs.txt");
		Console.WriteLine("Commands: frames N | click TEXT | click X Y | tap X Y | drag X1 Y1 X2 Y2 | rightclick | key NAME | send OBJECT METHOD [ARG] | show OBJECT | gizmos | ad finish|skip|fail|offline|online | quit");
		Console.WriteLine(Host.Run("frames 1"));
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Host.Run(line));
		}
	}
}
