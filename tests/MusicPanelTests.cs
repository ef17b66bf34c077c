/*
 * Tests the music panel. The program's own entry point must open Form1 with GroupBox1 shown. The
 * drive list, the PSP picture and the copy button must follow the E: folder as it appears and
 * disappears. Playlists must be listed with their tracks and total size. Each test runs inside an
 * App, which provides the folders and answers the dialogs.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using プレコピPSP;
using プレコピPSP.My;
using プレコピPSP.My.Resources;
using Xunit;

namespace Tests
{
	public class MusicPanelTests
	{
		[Fact]
		public void Start_opens_the_main_window_on_the_music_panel()
		{
			using (App app = new App())
			{
				Form1 main = null;
				// App.Form is null here, so the timer hands this step the main window; closing it
				// lets the entry point's Invoke return.
				app.Answers.Enqueue(form =>
				{
					main = (Form1)form;
					main.Close();
					return true;
				});
				typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
				Assert.True(main.GroupBox1.Visible);
				Assert.False(main.GroupBox2.Visible);
				Assert.Equal("E:", main.psp_path_button.Text);
			}
		}

		[Fact]
		public void The_drive_list_follows_the_PSP_plugged_in_and_out()
		{
			using (App app = new App())
			{
				// A drive with MUSIC but no PSP folder is expected to stay off the list, which
				// must hold only E:.
				Directory.CreateDirectory(Path.Combine(app.Dir, "F:", "MUSIC"));
				Form1 form = app.Start();
				Assert.Equal(new object[] { "E:" }, form.psp_path_button.Items.Cast<object>());
				Assert.Equal(App.Colour(Resources.psp_ok), App.Colour(form.PictureBox2.Image));
				Assert.True(form.Button_copy.Enabled);
				// Moving the E: folder away acts as unplugging the PSP; Pump waits until the
				// form's own polling notices.
				Directory.Move(app.Stick(), Path.Combine(app.Dir, "unplugged"));
				app.Pump(() => form.psp_path_button.Text == "PSPがつながっていません");
				Assert.Equal(App.Colour(Resources.psp_no), App.Colour(form.PictureBox2.Image));
				Assert.False(form.Button_copy.Enabled);
				Directory.Move(Path.Combine(app.Dir, "unplugged"), app.Stick());
				app.Pump(() => form.psp_path_button.Text == "E:");
			}
		}

		[Fact]
		public void Playlists_but_iTunes_own_are_listed_and_a_pick_shows_its_tracks()
		{
			using (App app = new App())
			{
				// 786432 bytes is 0.75 MB, so the two tracks of Mix show as 786432 × 2 / 1048576 =
				// 1.5MB in the label.
				App.Write(Path.Combine(app.Playlists, "songs", "one.mp3"), 786432);
				App.Write(Path.Combine(app.Playlists, "songs", "two.mp3"), 786432);
				File.WriteAllLines(Path.Combine(app.Playlists, "Mix.m3u"), new string[] { "#EXTM3U", "songs/one.mp3", "songs/two.mp3" });
				// This playlist is expected to be left out of the list, which must hold only Big
				// and Mix.
				File.WriteAllLines(Path.Combine(app.Playlists, "ライブラリ.m3u"), new string[] { "songs/one.mp3" });
				foreach (string big in new string[] { "big1.mp3", "big2.mp3" })
				{
					using (FileStream track = File.Create(Path.Combine(app.Playlists, "songs", big)))
					{
						// SetLength gives each file a length of 1200 MB without writing any data,
						// so two files show as 2400.0MB; the size comes from the file length
						// alone.
						track.SetLength(1200L * 1048576);
					}
				}
				File.WriteAllLines(Path.Combine(app.Playlists, "Big.m3u"), new string[] { "songs/big1.mp3", "songs/big2.mp3" });
				Form1 form = app.Start();
				Assert.Equal(new string[] { "Big", "Mix" }, App.Texts(form.ListView4));
				App.Select(form.ListView4, "Mix");
				Assert.Equal(new object[] { "one", "two" }, form.ListBox_tracks.Items.Cast<object>());
				Assert.Equal("2トラック　：　1.5MB", form.Label_tracks.Text);
				App.Select(form.ListView4, "Big");
				Assert.Equal("2トラック　：　2400.0MB", form.Label_tracks.Text);
				// A playlist added after start is expected to appear only after Button7 is
				// clicked.
				File.WriteAllLines(Path.Combine(app.Playlists, "New.m3u"), new string[] { "songs/two.mp3" });
				form.Button7.PerformClick();
				Assert.Equal(new string[] { "Big", "Mix", "New" }, App.Texts(form.ListView4));
			}
		}
	}
}
