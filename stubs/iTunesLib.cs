// Stand-in for iTunes (iTunesLib, a host program's COM interface). The library is the .m3u files in the folder
// named by the environment variable ITUNES_PLAYLISTS (none when unset): a playlist per file, named by the file;
// each line not starting with "#" is a track's path, relative to the playlist's folder. Collections are 1-based.
using System;
using System.IO;
using System.Linq;

namespace iTunesLib
{
	public interface iTunesApp
	{
		IITSource LibrarySource { get; }
	}

	public interface IITSource
	{
		IITPlaylistCollection Playlists { get; }
	}

	public interface IITPlaylistCollection
	{
		int Count { get; }

		IITPlaylist this[int index] { get; }

		IITPlaylist get_ItemByName(string name);
	}

	public interface IITPlaylist
	{
		string Name { get; }

		IITTrackCollection Tracks { get; }
	}

	public interface IITTrackCollection
	{
		int Count { get; }

		IITTrack this[int index] { get; }
	}

	public interface IITTrack
	{
		string Name { get; }

		int Size { get; }
	}

	public interface IITFileOrCDTrack : IITTrack
	{
		string Location { get; }
	}

	// The application and its library source: the playlists are read from the folder at each use.
	public class iTunesAppClass : iTunesApp, IITSource, IITPlaylistCollection
	{
		public IITSource LibrarySource => this;

		public IITPlaylistCollection Playlists => this;

		private static string[] Files()
		{
			string folder = Environment.GetEnvironmentVariable("ITUNES_PLAYLISTS");
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return new string[0];
			}
			return Directory.GetFiles(folder, "*.m3u").OrderBy(file => file, StringComparer.Ordinal).ToArray();
		}

		public int Count => iTunesAppClass.Files().Length;

		public IITPlaylist this[int index] => new Playlist(iTunesAppClass.Files()[index - 1]);

		public IITPlaylist get_ItemByName(string name)
		{
			string file = iTunesAppClass.Files().FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
			return file == null ? null : new Playlist(file);
		}
	}

	public class Playlist : IITPlaylist
	{
		private readonly string file;

		public Playlist(string file)
		{
			this.file = file;
		}

		public string Name => Path.GetFileNameWithoutExtension(this.file);

		public IITTrackCollection Tracks
		{
			get
			{
				string folder = Path.GetDirectoryName(this.file);
				return new TrackCollection(File.ReadAllLines(this.file).Select(line => line.Trim())
					.Where(line => line.Length > 0 && !line.StartsWith("#")).Select(line => new Track(Path.GetFullPath(Path.Combine(folder, line)))).ToArray());
			}
		}
	}

	public class TrackCollection : IITTrackCollection
	{
		private readonly Track[] tracks;

		public TrackCollection(Track[] tracks)
		{
			this.tracks = tracks;
		}

		public int Count => this.tracks.Length;

		public IITTrack this[int index] => this.tracks[index - 1];
	}

	public class Track : IITFileOrCDTrack
	{
		public Track(string location)
		{
			this.Location = location;
		}

		public string Location { get; }

		public string Name => Path.GetFileNameWithoutExtension(this.Location);

		public int Size => (int)new FileInfo(this.Location).Length;
	}
}
