/*
 * Runs the transfer form end to end against temporary folders through the App test helper. Each
 * test starts the form, acts through its buttons, list views and file drops, and then checks the
 * copied files, the list contents and the message texts that App collects. Playlist copies finish
 * on a background path, so the test waits for the final status text before checking anything.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using プレコピPSP;
using Xunit;

namespace Tests
{
	public class TransferTests
	{
		[Fact]
		public void A_playlist_is_copied_to_MUSIC_with_its_m3u_and_a_second_copy_asks_first()
		{
			using (App app = new App())
			{
				App.Write(Path.Combine(app.Playlists, "one.mp3"), 1000);
				App.Write(Path.Combine(app.Playlists, "two.mp3"), 2000);
				File.WriteAllLines(Path.Combine(app.Playlists, "Best.of.m3u"), new string[] { "one.mp3", "two.mp3" });
				Form1 form = app.Start();
				List<string> status = new List<string>();
				// Every status text is recorded as it changes, because the per-track progress line
				// is replaced before the copy finishes.
				form.Label_status.TextChanged += (sender, e) => status.Add(form.Label_status.Text);
				App.Select(form.ListView4, "Best.of");
				form.Button_copy.PerformClick();
				// The playlist copy completes asynchronously, so the test waits for the final
				// status text before reading the copied folder.
				app.Pump(() => form.Label_status.Text == "コピー完了");
				// The folder name comes from the playlist name with its dot replaced: "Best.of"
				// becomes "Best_of".
				string folder = app.Stick("MUSIC", "Best_of");
				Assert.Equal(2000, new FileInfo(Path.Combine(folder, "two.mp3")).Length);
				// The written m3u ends with an empty line, so reading it back gives three entries.
				Assert.Equal(new string[] { "one.mp3", "two.mp3", "" }, File.ReadAllLines(Path.Combine(folder, "Best_of.m3u")));
				Assert.Contains("2/2:  two.mp3をコピーしています", status);
				Assert.Equal(new string[] { "Best_of" }, App.Texts(form.ListView3));
				File.Delete(Path.Combine(folder, "one.mp3"));
				// The queued handler cancels the replace prompt. The second copy therefore stops,
				// and the deleted one.mp3 is not copied back.
				app.Answers.Enqueue(dialog =>
				{
					dialog.DialogResult = DialogResult.Cancel;
					return true;
				});
				form.Button_copy.PerformClick();
				Assert.Equal(new string[] { "終了しました。", "既に同名のフォルダがあります。新しいリストに置き換えますか？" }, app.Messages);
				Assert.False(File.Exists(Path.Combine(folder, "one.mp3")));
				Assert.True(form.Button_copy.Enabled);
			}
		}

		[Fact]
		public void PSP_music_lists_MUSIC_and_deletes_the_picked_folder_or_file()
		{
			using (App app = new App())
			{
				App.Write(app.Stick("MUSIC", "Album", "a.mp3"), 1048576);
				App.Write(app.Stick("MUSIC", "Album", "b.mp3"), 524288);
				App.Write(app.Stick("MUSIC", "single.mp3"), 10);
				Form1 form = app.Start();
				Assert.Equal(new string[] { "Album", "single.mp3" }, App.Texts(form.ListView3));
				App.Select(form.ListView3, "Album");
				Assert.Equal(new object[] { "a.mp3", "b.mp3" }, form.ListBox_tracks.Items.Cast<object>().OrderBy(item => item));
				// 1048576 + 524288 = 1572864 bytes, which is 1.5 × 1048576, so the label shows
				// 1.5MB.
				Assert.Equal("2トラック　：　1.5MB", form.Label_tracks.Text);
				form.Button10.PerformClick();
				Assert.False(Directory.Exists(app.Stick("MUSIC", "Album")));
				Assert.Equal(new string[] { "single.mp3" }, App.Texts(form.ListView3));
				App.Select(form.ListView3, "single.mp3");
				form.Button10.PerformClick();
				Assert.False(File.Exists(app.Stick("MUSIC", "single.mp3")));
				Assert.Empty(App.Texts(form.ListView3));
			}
		}

		[Fact]
		public void Files_dropped_on_the_music_photo_and_video_buttons_go_to_their_PSP_folders()
		{
			using (App app = new App())
			{
				Directory.CreateDirectory(app.Stick("PICTURE"));
				Directory.CreateDirectory(app.Stick("VIDEO"));
				string[] files = { App.Write(Path.Combine(app.Dir, "in", "a.jpg"), 10), App.Write(Path.Combine(app.Dir, "in", "b.jpg"), 20) };
				Form1 form = app.Start();
				app.Drop(form.Button1, files);
				// Dropping the two files on Button1 puts both of them straight into MUSIC.
				Assert.Equal(2, Directory.GetFiles(app.Stick("MUSIC")).Length);
				// MUSIC is emptied so that the loop below proves the drop on ListView3 copies on
				// its own.
				Directory.Delete(app.Stick("MUSIC"), true);
				Directory.CreateDirectory(app.Stick("MUSIC"));
				app.Drop(form.ListView3, files);
				app.Drop(form.Button8, files);
				app.Drop(form.Button9, files);
				foreach (string folder in new string[] { "MUSIC", "PICTURE", "VIDEO" })
				{
					Assert.Equal(20, new FileInfo(app.Stick(folder, "b.jpg")).Length);
					Assert.True(File.Exists(app.Stick(folder, "a.jpg")));
				}
			}
		}

		[Fact]
		public void The_music_photo_and_video_buttons_open_the_PSP_folders_in_Explorer()
		{
			using (App app = new App())
			{
				Directory.CreateDirectory(app.Stick("PICTURE"));
				Directory.CreateDirectory(app.Stick("VIDEO"));
				File.WriteAllText("EXPLORER.EXE", "#!/bin/sh\necho \"$@\" >> explorer.log\n");
				Process.Start("chmod", "+x EXPLORER.EXE").WaitForExit();
				Form1 form = app.Start();
				form.Button1.PerformClick();
				form.Button8.PerformClick();
				form.Button9.PerformClick();
				// The launches run asynchronously, so the test waits for three log lines and sorts
				// them before comparing.
				app.Pump(() => File.Exists("explorer.log") && File.ReadAllLines("explorer.log").Length == 3);
				Assert.Equal(new string[] { "/e, E:/MUSIC", "/e, E:/PICTURE", "/e, E:/VIDEO" }, File.ReadAllLines("explorer.log").OrderBy(line => line));
			}
		}

		[Fact]
		public void The_music_panel_says_what_is_missing_and_copies_nothing()
		{
			string file;
			// With the false argument, both the drop and the click report the same not-connected
			// message.
			using (App app = new App(false))
			{
				file = App.Write(Path.Combine(app.Dir, "a.jpg"), 10);
				Form1 form = app.Start();
				app.Drop(form.Button1, file);
				form.Button8.PerformClick();
				Assert.Equal(new string[] { "PSPが接続されていません", "PSPが接続されていません" }, app.Messages);
			}
			using (App app = new App())
			{
				file = App.Write(Path.Combine(app.Dir, "a.jpg"), 10);
				Form1 form = app.Start();
				app.Drop(form.Button9, file);
				form.Button9.PerformClick();
				form.Button_copy.PerformClick();
				// With VIDEO absent, the drop and the click each report the missing folder.
				// Copying with no playlist selected adds a third message and leaves MUSIC empty.
				Assert.Equal(new string[] { "フォルダがありません", "フォルダがありません", "プレイリストが選択されていません" }, app.Messages);
				Assert.False(Directory.Exists(app.Stick("VIDEO")));
				Assert.Empty(Directory.GetFileSystemEntries(app.Stick("MUSIC")));
			}
		}
	}
}
