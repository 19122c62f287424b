using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Keeps settings of type T in the user's isolated storage, XML-serialized, in the file
	/// settingsFileName inside the folder settingsFolderName (an empty folder name: the store's root).
	/// </summary>
	internal class PersistedSettings<T> where T : new()
	{
		string _path;
		T _data = new T();

		public PersistedSettings( string settingsFolderName, string settingsFileName )
		{
			if ( settingsFolderName == null )
				throw new ArgumentNullException( "settingsFolderName", Strings.SettingsFolderCannotBeNull );
			if ( settingsFileName == null )
				throw new ArgumentNullException( "settingsFileName", Strings.SettingsFileCannotBeNull );

			_path = Path.Combine( settingsFolderName, settingsFileName );
		}

		/// <summary>
		/// The settings; a new T until Load reads saved ones.
		/// </summary>
		public T Data
		{
			get { return _data; }
		}

		/// <summary>
		/// Reads the saved settings into Data, and says whether there were any.
		/// </summary>
		public bool Load()
		{
			using ( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() )
			{
				if ( !store.FileExists( _path ) )
					return false;

				using ( Stream stream = store.OpenFile( _path, FileMode.Open, FileAccess.Read ) )
				{
					_data = (T)new XmlSerializer( typeof(T) ).Deserialize( stream );
				}
			}
			return true;
		}

		/// <summary>
		/// Writes Data.
		/// </summary>
		public void Save()
		{
			using ( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() )
			{
				string folder = Path.GetDirectoryName( _path );
				if ( folder.Length > 0 )
					store.CreateDirectory( folder );

				using ( Stream stream = store.OpenFile( _path, FileMode.Create, FileAccess.Write ) )
				{
					new XmlSerializer( typeof(T) ).Serialize( stream, _data );
				}
			}
		}
	}
}
