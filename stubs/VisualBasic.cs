// Stand-in for the Microsoft.VisualBasic runtime (Debian's Mono has none, NuGet's has no Interaction, FileIO
// or most of Strings for net48). Only the members that Form1 and the My namespace call, doing the real work.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public enum AppWinStyle
	{
		Hide = 0
	}

	public enum MsgBoxStyle
	{
		OkOnly = 0
	}

	public enum MsgBoxResult
	{
		Ok = 1
	}

	public enum CompareMethod
	{
		Binary = 0
	}

	public static class Interaction
	{
		// COM monikers don't bind here; "winmgmts:" hands back the WMI stand-in's service.
		public static object GetObject(string PathName, string Class)
		{
			if (PathName != null && PathName.StartsWith("winmgmts:", StringComparison.OrdinalIgnoreCase))
			{
				return new WbemScripting.SWbemServices();
			}
			throw new Exception("Cannot create ActiveX component.");
		}

		// Starts the program named first in the command line (quoted or up to the first space) with the rest as
		// its arguments; returns 0 when it waited for the end, else the process ID.
		public static int Shell(string PathName, AppWinStyle Style, bool Wait, int Timeout)
		{
			string line = PathName.Trim();
			int end = line.StartsWith("\"") ? line.IndexOf('"', 1) + 1 : line.IndexOf(' ');
			if (end <= 0)
			{
				end = line.Length;
			}
			ProcessStartInfo info = new ProcessStartInfo(line.Substring(0, end).Trim('"'), line.Substring(end).Trim());
			// Mono's own CreateProcess, which runs a .NET program with Mono, is reached through shell execute.
			info.UseShellExecute = true;
			info.CreateNoWindow = Style == AppWinStyle.Hide;
			Process process = Process.Start(info);
			if (Wait && process.WaitForExit(Timeout))
			{
				return 0;
			}
			return process.Id;
		}

		public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
		{
			string title = Title == null ? Application.ProductName : CompilerServices.Conversions.ToString(Title);
			// Only the button bits (0 to 7) reach MessageBox here; VB's MsgBox also shows the icon
			// and default button set by the higher bits.
			return (MsgBoxResult)MessageBox.Show(CompilerServices.Conversions.ToString(Prompt), title, (MessageBoxButtons)((int)Buttons & 7));
		}
	}

	public static class Strings
	{
		public static string[] Split(string Expression, string Delimiter, int Limit, CompareMethod Compare)
		{
			if (string.IsNullOrEmpty(Expression))
			{
				return new string[] { "" };
			}
			if (string.IsNullOrEmpty(Delimiter))
			{
				return new string[] { Expression };
			}
			List<string> parts = new List<string>();
			int start = 0;
			int found;
			while ((Limit < 0 || parts.Count < Limit - 1) && (found = Expression.IndexOf(Delimiter, start, StringComparison.Ordinal)) >= 0)
			{
				parts.Add(Expression.Substring(start, found - start));
				start = found + Delimiter.Length;
			}
			parts.Add(Expression.Substring(start));
			return parts.ToArray();
		}

		public static string UCase(string Value)
		{
			return Value == null ? null : Value.ToUpper();
		}

		// As VB's: the result starts at Start (1-based), Nothing when Start is past the end; Count -1 replaces all.
		public static string Replace(string Expression, string Find, string Replacement, int Start, int Count, CompareMethod Compare)
		{
			if (Expression == null || Start > Expression.Length)
			{
				return null;
			}
			Expression = Expression.Substring(Start - 1);
			if (string.IsNullOrEmpty(Find) || Count == 0)
			{
				return Expression;
			}
			return string.Join(Replacement, Strings.Split(Expression, Find, Count < 0 ? -1 : Count + 1, Compare));
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DesignerGeneratedAttribute : Attribute
	{
	}

	public static class NewLateBinding
	{
		private const BindingFlags LateFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.InvokeMethod | BindingFlags.GetProperty;

		// A property (indexed or not) or a method, by VB's case-insensitive name.
		public static object LateGet(object Instance, Type Type, string MemberName, object[] Arguments, string[] ArgumentNames, Type[] TypeArguments, bool[] CopyBack)
		{
			// ArgumentNames, TypeArguments and CopyBack are ignored here, so named arguments and
			// ByRef copy-back, which VB's late binding supports, do not work.
			return Instance.GetType().InvokeMember(MemberName, LateFlags, null, Instance, Arguments);
		}

		// The default member ("Item" on a collection) with the given index.
		public static object LateIndexGet(object Instance, object[] Arguments, string[] ArgumentNames)
		{
			return Instance.GetType().InvokeMember("", LateFlags, null, Instance, Arguments);
		}
	}

	public static class Operators
	{
		// Nothing compares as ""; the result is -1, 0 or 1.
		public static int CompareString(string Left, string Right, bool TextCompare)
		{
			StringComparison comparison = TextCompare ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
			return Math.Sign(string.Compare(Left ?? "", Right ?? "", comparison));
		}

		public static object ConcatenateObject(object Left, object Right)
		{
			return Conversions.ToString(Left) + Conversions.ToString(Right);
		}
	}

	public static class Conversions
	{
		public static bool ToBoolean(object Value)
		{
			// Convert.ToBoolean throws on a string such as "1", which VB's CBool turns into True.
			return Convert.ToBoolean(Value);
		}

		public static string ToString(object Value)
		{
			return Value == null ? null : Convert.ToString(Value);
		}

		public static int ToInteger(object Value)
		{
			// Convert.ToInt32 rejects strings such as "&H10" that VB's CInt accepts.
			return Convert.ToInt32(Value);
		}
	}
}

namespace Microsoft.VisualBasic.FileIO
{
	public enum DeleteDirectoryOption
	{
		DeleteAllContents = 5
	}

	public enum UIOption
	{
		OnlyErrorDialogs = 2
	}

	public enum RecycleOption
	{
		DeletePermanently = 2
	}

	public static class FileSystem
	{
		public static bool FileExists(string file)
		{
			return File.Exists(file);
		}

		public static bool DirectoryExists(string directory)
		{
			return Directory.Exists(directory);
		}

		public static FileInfo GetFileInfo(string file)
		{
			return new FileInfo(file);
		}

		public static void DeleteFile(string file)
		{
			if (!File.Exists(file))
			{
				throw new FileNotFoundException("Could not find file '" + file + "'.", file);
			}
			File.Delete(file);
		}

		// newName is a name only: the file stays in its folder.
		public static void RenameFile(string file, string newName)
		{
			File.Move(file, Path.Combine(Path.GetDirectoryName(file), newName));
		}

		public static void CreateDirectory(string directory)
		{
			Directory.CreateDirectory(directory);
		}

		public static void DeleteDirectory(string directory, DeleteDirectoryOption onDirectoryNotEmpty)
		{
			Directory.Delete(directory, true);
		}

		public static void CopyDirectory(string sourceDirectoryName, string destinationDirectoryName, bool overwrite)
		{
			Directory.CreateDirectory(destinationDirectoryName);
			foreach (string file in Directory.GetFiles(sourceDirectoryName))
			{
				File.Copy(file, Path.Combine(destinationDirectoryName, Path.GetFileName(file)), overwrite);
			}
			foreach (string folder in Directory.GetDirectories(sourceDirectoryName))
			{
				FileSystem.CopyDirectory(folder, Path.Combine(destinationDirectoryName, Path.GetFileName(folder)), overwrite);
			}
		}
	}
}

namespace Microsoft.VisualBasic.MyServices
{
	// My.Computer.FileSystem: the same work as FileIO.FileSystem, as instance members.
	public class FileSystemProxy
	{
		public bool FileExists(string file)
		{
			return FileIO.FileSystem.FileExists(file);
		}

		public bool DirectoryExists(string directory)
		{
			return FileIO.FileSystem.DirectoryExists(directory);
		}

		public void DeleteFile(string file)
		{
			FileIO.FileSystem.DeleteFile(file);
		}

		public void DeleteFile(string file, FileIO.UIOption showUI, FileIO.RecycleOption recycle)
		{
			FileIO.FileSystem.DeleteFile(file);
		}

		public void CreateDirectory(string directory)
		{
			FileIO.FileSystem.CreateDirectory(directory);
		}

		public void DeleteDirectory(string directory, FileIO.DeleteDirectoryOption onDirectoryNotEmpty)
		{
			FileIO.FileSystem.DeleteDirectory(directory, onDirectoryNotEmpty);
		}

		public void CopyDirectory(string sourceDirectoryName, string destinationDirectoryName, bool overwrite)
		{
			FileIO.FileSystem.CopyDirectory(sourceDirectoryName, destinationDirectoryName, overwrite);
		}
	}
}

namespace Microsoft.VisualBasic.Devices
{
	public class Computer
	{
		private readonly MyServices.FileSystemProxy fileSystem = new MyServices.FileSystemProxy();

		public MyServices.FileSystemProxy FileSystem
		{
			get
			{
				return this.fileSystem;
			}
		}
	}
}
