// Stand-in for Windows Explorer (EXPLORER.EXE): for "/e, <folder>" it prints the folder and its listing, folders
// first with a trailing separator.
using System;
using System.IO;
using System.Linq;

namespace EXPLORER
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			string line = string.Join(" ", args).Trim();
			// Real Explorer opens a window for any arguments; here other arguments fail with exit
			// code 1.
			if (!line.StartsWith("/e,"))
			{
				Console.Error.WriteLine("usage: EXPLORER.EXE /e, <folder>");
				return 1;
			}
			string folder = line.Substring(3).Trim();
			Console.WriteLine(Path.GetFullPath(folder));
			foreach (string entry in Directory.GetDirectories(folder).Select(d => Path.GetFileName(d) + Path.DirectorySeparatorChar)
				.Concat(Directory.GetFiles(folder).Select(Path.GetFileName)).OrderBy(name => name, StringComparer.Ordinal))
			{
				Console.WriteLine("  " + entry);
			}
			return 0;
		}
	}
}
