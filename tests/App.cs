/*
 * Each test gets its own working folder and a timer that always runs on the UI thread, so Form1's
 * dialogs are answered even while a button click is waiting on them. A test creates App, may fill
 * the folders, calls Start, then drives controls with PerformClick, Raise or Drop and waits with
 * Pump. Dispose closes the form, deletes the folder and fails the test if any exception reached
 * Application.ThreadException. App changes the process's current folder, an environment variable
 * and shared settings, so the assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using プレコピPSP;
using プレコピPSP.My;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Runs Form1 as the program does, in a temporary working folder: E: there is the PSP's memory stick, the
	// iTunes playlists are in Playlists. Dialogs are answered by a timer: each step of Answers gets the open
	// dialog and says whether it is done with it; with none left a dialog is closed with OK.
	public sealed class App : IDisposable
	{
		/// <summary>
		/// The Guid makes the name unique to this instance; Dispose deletes the whole folder.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "precopi-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// Holds the text of each message dialog, read from its private msgbox_text field and added
		/// once per dialog.
		/// </summary>
		public readonly List<string> Messages = new List<string>();

		/// <summary>
		/// The head step runs on every tick while a dialog is open and is removed only when it
		/// returns true, so a step that returns false runs again on the next tick.
		/// </summary>
		public readonly Queue<Func<Form, bool>> Answers = new Queue<Func<Form, bool>>();

		public Form1 Form;

		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Remembers the last dialog handled, so a dialog that stays open over several ticks adds
		/// its message only once.
		/// </summary>
		private Form seen;

		private readonly List<Exception> errors = new List<Exception>();

		public App(bool psp = true)
		{
			Directory.CreateDirectory(this.Playlists);
			// With psp false the E: folder is never created.
			if (psp)
			{
				Directory.CreateDirectory(this.Stick("PSP", "THEME"));
				Directory.CreateDirectory(this.Stick("MUSIC"));
			}
			Directory.SetCurrentDirectory(this.Dir);
			Environment.SetEnvironmentVariable("ITUNES_PLAYLISTS", this.Playlists);
			// This must come before the form exists, so that BackgroundWorker completion events
			// are raised on this thread and not on a pool thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// ThemePanelTests expects this value to make the folder dialogs start at the working
			// folder and at its preview_data folder.
			MySettingsProperty.Settings.PcThemeFolder = "first";
			MySettingsProperty.Settings.PreviewFolderPath = "first";
			// The handler replaces the default error dialog for exceptions thrown in UI event
			// handlers; Dispose asserts that none arrived.
			Application.ThreadException += this.Failed;
			this.timer.Interval = 100;
			this.timer.Tick += this.Answer;
			this.timer.Start();
		}

		public string Playlists => Path.Combine(this.Dir, "playlists");

		// A path on the PSP's memory stick, E: in the working folder.
		public string Stick(params string[] parts)
		{
			return Path.Combine(new string[] { this.Dir, "E:" }.Concat(parts).ToArray());
		}

		public static string Write(string path, int size)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, new byte[size]);
			return path;
		}

		public Form1 Start()
		{
			this.Form = new Form1();
			this.Form.Show();
			// Start returns only once the drive list has been filled at least once.
			this.Pump(() => this.Form.psp_path_button.Items.Count > 0);
			return this.Form;
		}

		// Lets the window work until the condition holds (at most 15 seconds).
		public void Pump(Func<bool> until)
		{
			// Runs DoEvents every 20 ms; the last DoEvents and the assert make a timeout fail the
			// test with "timed out".
			DateTime end = DateTime.Now.AddSeconds(15);
			while (!until() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Application.DoEvents();
			Assert.True(until(), "timed out");
		}

		public static void Raise(Control control, string onEvent, EventArgs e)
		{
			// Control's On… methods are protected, so they are called through reflection; the
			// caller keeps the same args object and can read back what a handler set.
			typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		// Drags the files over the control and drops them there, then waits for the copy to end.
		public void Drop(Control target, params string[] files)
		{
			// The args carry key state 0, point (0,0), allowed effects All and current effect
			// None; OnDragEnter must set Effect to All, and the same args then go to OnDragDrop.
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
			App.Raise(target, "OnDragEnter", e);
			Assert.Equal(DragDropEffects.All, e.Effect);
			App.Raise(target, "OnDragDrop", e);
			this.Pump(() => !this.Form.BackgroundWorker1.IsBusy);
		}

		// Picks the folder in the open folder dialog of the form.
		public static Func<Form, bool> PickFolder(Form1 form, string folder)
		{
			return dialog =>
			{
				// The path is set directly; setting DialogResult on the open modal form closes it
				// with OK.
				form.FolderBrowserDialog1.SelectedPath = folder;
				dialog.DialogResult = DialogResult.OK;
				return true;
			};
		}

		public static Color Colour(Image image)
		{
			// Pictures are told apart by their pixel at (1,1), so an image must be at least 2×2.
			return ((Bitmap)image).GetPixel(1, 1);
		}

		public static string[] Texts(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		public static void Select(ListView list, string text)
		{
			list.SelectedItems.Clear();
			// First throws if no item has that text; DoEvents lets the selection-change handlers
			// run before the caller checks anything.
			list.Items.Cast<ListViewItem>().First(item => item.Text == text).Selected = true;
			Application.DoEvents();
		}

		private void Answer(object sender, EventArgs e)
		{
			// This picks the most recently opened visible form that is not Form; when Form is null
			// because the test ran the entry point, the main window itself counts as the dialog.
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this.Form && f.Visible);
			if (dialog == null)
			{
				return;
			}
			// Only forms with a msgbox_text field add to Messages.
			FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text != null && dialog != this.seen)
			{
				this.Messages.Add((string)text.GetValue(dialog));
			}
			this.seen = dialog;
			if (this.Answers.Count == 0)
			{
				// With no steps left, any dialog is closed with OK.
				dialog.DialogResult = DialogResult.OK;
			}
			else if (this.Answers.Peek()(dialog))
			{
				this.Answers.Dequeue();
			}
		}

		private void Failed(object sender, ThreadExceptionEventArgs e)
		{
			this.errors.Add(e.Exception);
		}

		public void Dispose()
		{
			if (this.Form != null && !this.Form.IsDisposed)
			{
				this.Form.Close();
				this.Form.Dispose();
			}
			this.timer.Dispose();
			Application.DoEvents();
			// The current folder is moved out first, because Windows cannot delete a folder that
			// is still a process's working directory.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(this.Dir, true);
			Application.ThreadException -= this.Failed;
			// This check comes after cleanup, so the folder is removed even when it fails.
			Assert.Empty(this.errors);
		}
	}
}
