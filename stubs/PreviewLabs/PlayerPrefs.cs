// Stand-in for the PreviewLabs PlayerPrefs plug-in: a key/value store kept in memory, read from
// one file in Application.persistentDataPath at first use and written back on Flush.
using System.Collections.Generic;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";
		static Dictionary<string, int> sValues;

		static string FilePath { get { return Path.Combine( UnityEngine.Application.persistentDataPath, FileName ); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if ( sValues == null )
				{
					sValues = new Dictionary<string, int>();
					foreach ( string line in File.Exists( FilePath ) ? File.ReadAllLines( FilePath ) : new string[ 0 ] )
					{
						int split = line.LastIndexOf( '=' );
						sValues[ line.Substring( 0, split ) ] = int.Parse( line.Substring( split + 1 ) );
					}
				}
				return sValues;
			}
		}

		public static bool HasKey( string key ) { return Values.ContainsKey( key ); }
		public static int GetInt( string key ) { return GetInt( key, 0 ); }
		public static int GetInt( string key, int defaultValue ) { int value; return Values.TryGetValue( key, out value ) ? value : defaultValue; }
		public static void SetInt( string key, int value ) { Values[ key ] = value; }
		public static bool GetBool( string key ) { return GetInt( key ) != 0; }
		public static void SetBool( string key, bool value ) { SetInt( key, value ? 1 : 0 ); }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach ( KeyValuePair<string, int> pair in Values )
			{
				lines.Add( pair.Key + "=" + pair.Value );
			}
			File.WriteAllLines( FilePath, lines );
		}

		/// <summary>For the engine's reset: the next use reads the file again.</summary>
		internal static void Forget() { sValues = null; }
	}
}
