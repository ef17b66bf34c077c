/*
 * Drives the theme panel that Button2 opens. ListView1 lists the PC folder and ListView2 the PSP's
 * PSP/THEME folder. The tests cover browsing, copying, renaming, deleting, dropping files and
 * keeping the picked folders for the next start. Files are made with App.Write, actions run
 * through buttons or raised events, and App's queued steps fill in the folder and rename dialogs.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using プレコピPSP;
using プレコピPSP.My;
using プレコピPSP.My.Resources;
using Xunit;

namespace Tests
{
	public class ThemePanelTests
	{
		[Fact]
		public void The_theme_panel_browses_the_PC_folder_and_lists_the_PSP_themes()
		{
			using (App app = new App())
			{
				// Only folders and .ptf files are expected in ListView1, folders first: "sub" then
				// "Blue", without notes.txt.
				App.Write(Path.Combine(app.Dir, "pc", "sub", "deep.ptf"), 10);
				App.Write(Path.Combine(app.Dir, "pc", "Blue.ptf"), 10);
				App.Write(Path.Combine(app.Dir, "pc", "notes.txt"), 10);
				App.Write(app.Stick("PSP", "THEME", "Red.ptf"), 10);
				// The upper-case .PTF is still expected in the PSP list.
				App.Write(app.Stick("PSP", "THEME", "Green.PTF"), 10);
				string gone = Path.Combine(app.Dir, "gone");
				MySettingsProperty.Settings.PcThemeFolder = gone;
				// This step never dequeues itself: it confirms every dialog, and once more than
				// two messages have been seen it creates the missing folder so that a later
				// attempt finds it.
				app.Answers.Enqueue(dialog =>
				{
					if (app.Messages.Count > 2)
					{
						Directory.CreateDirectory(gone);
					}
					dialog.DialogResult = DialogResult.OK;
					return false;
				});
				Form1 form = app.Start();
				form.Button2.PerformClick();
				// Clearing the queue hands later dialogs to the default OK or to the steps queued
				// below.
				app.Answers.Clear();
				Assert.Equal(2, app.Messages.Count(message => message.StartsWith("開けないファイル／フォルダです。")));
				Assert.True(form.GroupBox2.Visible);
				Assert.False(form.Button6.Enabled);
				Assert.Equal(new string[] { "Green", "Red" }, App.Texts(form.ListView2).OrderBy(name => name));
				// Label9 shows the number of PSP themes.
				Assert.Equal("2個", form.Label9.Text);
				app.Answers.Enqueue(App.PickFolder(form, Path.Combine(app.Dir, "pc")));
				// Clicking the path label opens the folder dialog; the label then shows only the
				// folder's name.
				App.Raise(form.currentPath_label, "OnClick", EventArgs.Empty);
				Assert.Equal("フォルダ:[ pc ]", form.currentPath_label.Text);
				Assert.Equal(new string[] { "sub", "Blue" }, App.Texts(form.ListView1));
				App.Select(form.ListView1, "sub");
				// Double-clicking a folder enters it, and Button4 goes back to the parent.
				App.Raise(form.ListView1, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
				Assert.Equal(new string[] { "deep" }, App.Texts(form.ListView1));
				form.Button4.PerformClick();
				Assert.Equal(new string[] { "sub", "Blue" }, App.Texts(form.ListView1));
			}
		}

		[Fact]
		public void A_PC_theme_is_copied_to_the_PSP_but_a_folder_is_not()
		{
			using (App app = new App())
			{
				App.Write(Path.Combine(app.Dir, "Blue.ptf"), 10);
				Form1 form = app.Start();
				form.Button2.PerformClick();
				// The PC list is the working folder, so it holds E: as a folder; copying it must
				// put nothing on the PSP.
				App.Select(form.ListView1, "E:");
				form.Button_copy.PerformClick();
				App.Select(form.ListView1, "Blue");
				form.Button_copy.PerformClick();
				// The copy runs on BackgroundWorker1, so the test waits for it to finish before
				// checking.
				app.Pump(() => !form.BackgroundWorker1.IsBusy);
				Assert.Equal(new string[] { "Blue.ptf" }, Directory.GetFileSystemEntries(app.Stick("PSP", "THEME")).Select(Path.GetFileName));
				Assert.Equal(new string[] { "Blue" }, App.Texts(form.ListView2));
			}
		}

		[Fact]
		public void A_renamed_theme_is_renamed_on_the_PC_and_the_PSP_with_its_preview()
		{
			using (App app = new App())
			{
				App.Write(Path.Combine(app.Dir, "Blue.ptf"), 10);
				App.Write(app.Stick("PSP", "THEME", "Blue.ptf"), 10);
				Directory.CreateDirectory("preview_data");
				Resources.dont.Save(Path.Combine("preview_data", "Blue.png"), ImageFormat.Png);
				Form1 form = app.Start();
				form.Button2.PerformClick();
				App.Select(form.ListView1, "Blue");
				// The first rename is cancelled and must change nothing.
				app.Answers.Enqueue(dialog =>
				{
					((Form2)dialog).Cancel_Button.PerformClick();
					return true;
				});
				form.Button3.PerformClick();
				Assert.Equal(new string[] { "Blue" }, App.Texts(form.ListView2));
				App.Select(form.ListView1, "Blue");
				string shown = null;
				app.Answers.Enqueue(dialog =>
				{
					Form2 rename = (Form2)dialog;
					shown = rename.TextBox1.Text;
					// The dot is expected to become an underscore, and the PC file, the PSP copy
					// and the preview PNG are all renamed to Sky_blue.
					rename.TextBox1.Text = "Sky.blue";
					rename.OK_Button.PerformClick();
					return true;
				});
				form.Button3.PerformClick();
				Assert.Equal("Blue", shown);
				Assert.True(File.Exists("Sky_blue.ptf") && File.Exists(app.Stick("PSP", "THEME", "Sky_blue.ptf")) && File.Exists(Path.Combine("preview_data", "Sky_blue.png")));
				Assert.False(File.Exists("Blue.ptf") || File.Exists(app.Stick("PSP", "THEME", "Blue.ptf")) || File.Exists(Path.Combine("preview_data", "Blue.png")));
				Assert.Equal(new string[] { "Sky_blue" }, App.Texts(form.ListView2));
			}
		}

		[Fact]
		public void Delete_removes_a_PSP_theme_and_its_preview_but_not_a_PC_theme()
		{
			using (App app = new App())
			{
				App.Write(Path.Combine(app.Dir, "Blue.ptf"), 10);
				App.Write(app.Stick("PSP", "THEME", "Red.ptf"), 10);
				Directory.CreateDirectory("preview_data");
				Resources.dont.Save(Path.Combine("preview_data", "Red.png"), ImageFormat.Png);
				Form1 form = app.Start();
				form.Button2.PerformClick();
				App.Select(form.ListView1, "Blue");
				// Delete on a PC theme leaves the file in place and resets the picture to bgtx2.
				form.Button5.PerformClick();
				Assert.True(File.Exists("Blue.ptf"));
				Assert.Equal(App.Colour(Resources.bgtx2), App.Colour(form.PictureBox1.Image));
				App.Select(form.ListView2, "Red");
				// No answer is queued, so any confirmation is closed with OK.
				form.Button5.PerformClick();
				Assert.False(File.Exists(app.Stick("PSP", "THEME", "Red.ptf")) || File.Exists(Path.Combine("preview_data", "Red.png")));
				Assert.Equal("0個", form.Label9.Text);
			}
		}

		[Fact]
		public void Files_dropped_on_the_theme_button_or_lists_go_to_the_PSP_or_the_PC_folder()
		{
			using (App app = new App())
			{
				string pc = Directory.CreateDirectory(Path.Combine(app.Dir, "pc")).FullName;
				string[] files = { App.Write(Path.Combine(app.Dir, "in", "A.ptf"), 10), App.Write(Path.Combine(app.Dir, "in", "B.ptf"), 20) };
				MySettingsProperty.Settings.PcThemeFolder = pc;
				Form1 form = app.Start();
				form.Button2.PerformClick();
				// A drop on the theme button or on ListView2 copies to the PSP; the folder is
				// emptied between the two drops so each count checks a single drop.
				app.Drop(form.Button2, files);
				Assert.Equal(2, Directory.GetFiles(app.Stick("PSP", "THEME")).Length);
				Directory.Delete(app.Stick("PSP", "THEME"), true);
				Directory.CreateDirectory(app.Stick("PSP", "THEME"));
				app.Drop(form.ListView2, files);
				Assert.Equal(2, Directory.GetFiles(app.Stick("PSP", "THEME")).Length);
				// A drop on ListView1 copies into PcThemeFolder, and the list then shows the new
				// files.
				app.Drop(form.ListView1, files);
				Assert.Equal(new string[] { "A", "B" }, App.Texts(form.ListView1).OrderBy(name => name));
			}
		}
		[Fact]
		public void The_picked_PC_and_preview_folders_are_kept_for_the_next_start()
		{
			using (App app = new App())
			{
				string pc = Directory.CreateDirectory(Path.Combine(app.Dir, "pc")).FullName;
				string previews = Directory.CreateDirectory(Path.Combine(app.Dir, "previews")).FullName;
				Form1 main = null;
				string[] firstPaths = new string[2];
				// Each pick queues two steps. The first waits until the main window is the open
				// form and posts a click on the path label (0) or Label2 (1) with BeginInvoke, so
				// the click runs after this tick's handler has returned. The second records the
				// path the folder dialog starts with, then picks the given folder.
				Action<int, string> pick = (index, folder) =>
				{
					app.Answers.Enqueue(form =>
					{
						main = form as Form1;
						Control clicked = index == 0 ? main?.currentPath_label : main?.GroupBox2.Controls["Label2"];
						main?.BeginInvoke(new Action(() => App.Raise(clicked, "OnClick", EventArgs.Empty)));
						return main != null;
					});
					app.Answers.Enqueue(dialog =>
					{
						firstPaths[index] = main.FolderBrowserDialog1.SelectedPath;
						// Returning false for Form1 makes the step wait until the folder dialog is
						// the open form.
						return !(dialog is Form1) && App.PickFolder(main, folder)(dialog);
					});
				};
				pick(0, pc);
				pick(1, previews);
				// Closing the main window ends the run started by the entry point.
				app.Answers.Enqueue(form =>
				{
					form.Close();
					return true;
				});
				typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
				// With the "first" values set in App, the dialogs start at the working folder and
				// at its preview_data folder.
				Assert.Equal(new string[] { app.Dir, Path.Combine(app.Dir, "preview_data") }, firstPaths);
				// Reload reads the stored settings again, which shows that the picks were saved
				// and not only kept in memory.
				MySettingsProperty.Settings.Reload();
				Assert.Equal(pc, MySettingsProperty.Settings.PcThemeFolder);
				Assert.Equal(previews, MySettingsProperty.Settings.PreviewFolderPath);
				Form1 next = app.Start();
				next.Button2.PerformClick();
				// A new window is expected to open on the saved PC folder.
				Assert.Equal("フォルダ:[ pc ]", next.currentPath_label.Text);
			}
		}
	}
}
