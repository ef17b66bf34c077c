// Stand-in for WMI (System.Management and the "winmgmts:" service) and the PSP, a USB device: Mono's
// System.Management throws NotImplementedException. A drive is an entry of the working folder named as a drive
// letter and colon ("E:"), a folder or a link to one; each is a removable disk, and one whose root holds a PSP
// folder has a caption with "PSP". ExecQuery answers as WMI does for disk drives, their partitions and logical disks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
	public class EventQuery
	{
		public EventQuery(string query)
		{
			this.QueryString = query;
		}

		public string QueryString { get; }
	}

	public class EventArrivedEventArgs : EventArgs
	{
	}

	public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

	// Looks at the drives every N seconds (the query's "Within N") and raises EventArrived when they change.
	public class ManagementEventWatcher : IDisposable
	{
		private readonly int period;

		private Timer timer;

		private string drives;

		public ManagementEventWatcher(EventQuery query)
		{
			Match within = Regex.Match(query.QueryString, "\\bWithin\\s+(\\d+)", RegexOptions.IgnoreCase);
			this.period = (within.Success ? int.Parse(within.Groups[1].Value) : 1) * 1000;
		}

		public event EventArrivedEventHandler EventArrived;

		public void Start()
		{
			this.drives = string.Join("|", WbemScripting.SWbemServices.Drives());
			this.timer = new Timer(this.Look, null, this.period, this.period);
		}

		private void Look(object state)
		{
			string now = string.Join("|", WbemScripting.SWbemServices.Drives());
			if (now != this.drives && this.timer != null)
			{
				this.drives = now;
				this.EventArrived?.Invoke(this, new EventArrivedEventArgs());
			}
		}

		public void Stop()
		{
			this.timer?.Dispose();
			this.timer = null;
		}

		public void Dispose()
		{
			this.Stop();
		}
	}
}

namespace WbemScripting
{
	public class SWbemServices
	{
		// The drive entries of the working folder, "E:" and so on.
		public static string[] Drives()
		{
			return Directory.GetFileSystemEntries(Directory.GetCurrentDirectory()).Select(Path.GetFileName)
				.Where(name => Regex.IsMatch(name, "^[A-Za-z]:$") && Directory.Exists(name)).OrderBy(name => name).ToArray();
		}

		public IEnumerable ExecQuery(string query)
		{
			string wmiClass = Regex.Match(query, "\\bfrom\\s+(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value.ToLowerInvariant();
			string[] drives = SWbemServices.Drives();
			List<object> result = new List<object>();
			for (int i = 0; i < drives.Length; i++)
			{
				string physical = "\\\\.\\PHYSICALDRIVE" + (i + 1);
				string partition = "Disk #" + (i + 1) + ", Partition #0";
				switch (wmiClass)
				{
				case "win32_diskdrive":
					string caption = Directory.Exists(Path.Combine(drives[i], "PSP")) ? "Sony PSP USB Device" : "USB Flash Disk USB Device";
					result.Add(new DiskDrive("Removable Media", caption, physical));
					break;
				case "win32_diskdrivetodiskpartition":
					result.Add(new Association(ObjectPath("Win32_DiskDrive", physical), ObjectPath("Win32_DiskPartition", partition)));
					break;
				case "win32_logicaldisktopartition":
					result.Add(new Association(ObjectPath("Win32_DiskPartition", partition), ObjectPath("Win32_LogicalDisk", drives[i])));
					break;
				default:
					throw new ArgumentException("Invalid class: " + query);
				}
			}
			return result;
		}

		private static string ObjectPath(string wmiClass, string key)
		{
			return "\\\\" + Environment.MachineName + "\\root\\cimv2:" + wmiClass + ".DeviceID=\"" + key.Replace("\\", "\\\\") + "\"";
		}
	}

	public class DiskDrive
	{
		public DiskDrive(string mediaType, string caption, string deviceID)
		{
			this.MediaType = mediaType;
			this.Caption = caption;
			this.DeviceID = deviceID;
		}

		public string MediaType { get; }

		public string Caption { get; }

		public string DeviceID { get; }
	}

	// A WMI association: the object paths of its two ends.
	public class Association
	{
		public Association(string antecedent, string dependent)
		{
			this.Antecedent = antecedent;
			this.Dependent = dependent;
		}

		public string Antecedent { get; }

		public string Dependent { get; }
	}
}
