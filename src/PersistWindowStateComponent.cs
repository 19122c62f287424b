/*
 * Remembers a form's location, size and maximized state between runs. Assigning Form hooks the
 * form's Load, Move, Resize and FormClosing events. Load builds a PersistedSettings<WindowState>
 * store from SettingsFolderName and SettingsFileName and applies any saved bounds. Move and Resize
 * keep the store's Data in step with the window, and FormClosing saves it. _loadingForm keeps Move
 * from recording positions set while restoring, and a false PersistenceEnabled stops restoring,
 * tracking and saving.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;

using Sage.AOF;
using Sage.Diagnostics;
using Sage.Windows.Forms.CompositeControls.Internal;


namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Summary description for PersistWindowStateComponent.
	/// </summary>
	public sealed class PersistWindowStateComponent : System.ComponentModel.Component
	{
		public PersistWindowStateComponent()
		{
			InitializeComponent();
		}

		public PersistWindowStateComponent( System.ComponentModel.IContainer container )
		{
			ArgumentValidator.ValidateNonNullReference( container, Internal.Constants.Container, GetType().FullName );
			container.Add( this );
			InitializeComponent();
		}

		#region Member Variables
		bool _persistenceEnabled = true;

		Form _form;
		PersistedSettings<WindowState> _settings;
		bool _loadingForm;

		string _settingsFolderName = String.Empty;
		string _settingsFileName = Strings.WindowState;

		private System.ComponentModel.IContainer components;
		#endregion

		#region Private Methods

		/// <summary>
		/// Runs on every form Load, so folder and file names set any time before Load are the ones
		/// used. Data starts from the form's current location, size and state before anything saved
		/// is read. In design mode no store is made and _settings stays null, which OnMove and
		/// OnResize check for.
		/// </summary>
		private void InternalInit()
		{
			if (!DesignMode)
			{
				_settings = new PersistedSettings<WindowState>( SettingsFolderName, SettingsFileName );
				_settings.Data.Location = _form.Location;
				_settings.Data.Size = _form.Size;
				_settings.Data.FormWindowState = _form.WindowState;				
			}
		}

		#endregion

		#region Public Properties

		public bool DesignMode
		{
			get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
		}

		[DefaultValue("true"), Browsable(false)]
		public bool PersistenceEnabled
		{
			get { return _persistenceEnabled; }
			set { _persistenceEnabled = value; }
		}

		[Browsable(false)]
		public Form Form
		{
			get
			{
				// At design time with no form assigned, the designer host's root component is
				// used; a root that is not a Form leaves the result null.
				if (_form == null && this.Site != null && this.Site.DesignMode)
				{
					IDesignerHost designerHost = 
						(IDesignerHost)GetService(typeof(IDesignerHost));
					if (designerHost != null)
					{
						Object formObject = designerHost.RootComponent;
						if (formObject != null)
						{
							_form = formObject as Form;						
						}
					}
				}

				return _form;
			}
			set 
			{
				// Only the first non-null form is kept, so the four handlers are attached once;
				// later assignments and null are ignored.
				if(_form != null)
					return;

				if (value != null)
				{
					_form = value;
					_form.FormClosing += new FormClosingEventHandler(OnFormClosing);
					_form.Load += new EventHandler(OnLoad);
					_form.Move += new EventHandler(OnMove);
					_form.Resize += new EventHandler(OnResize);
				}
			}
		}

		/// <summary>
		/// Checks the specified string for any invalid characters and throws an exception if any are found
		/// </summary>
		private static void ValidateForInvalidPathChars( string propertyName, string value )
		{
			// GetInvalidFileNameChars includes the directory separators, so a nested name such as
			// "a\b" is rejected too; a null value makes IndexOfAny throw.
			if ( value.IndexOfAny( Path.GetInvalidFileNameChars() ) >= 0 )
			{
				throw new Exception( string.Format( CultureInfo.CurrentCulture,
					Strings.InvalidPropertyValueFormat, propertyName, Environment.NewLine ) );
			}
		}

		[DefaultValue(""), Description("Folder name of the isolated storage settings.  This is the SettingsCoordinator.BucketName."), Category("Persist Window State")]
		public string SettingsFolderName
		{
			get { return _settingsFolderName; }
			set 
			{
				ValidateForInvalidPathChars("SettingsFolderName", value);
				_settingsFolderName = value; 
			}
		}

		[DefaultValue("WindowState"), Description("File name of the isolated storage settings."), Category("Persist Window State")]
		public string SettingsFileName
		{
			get { return _settingsFileName; }
			set
			{
				ValidateForInvalidPathChars("SettingsFileName", value);
				_settingsFileName = value; 
			}
		}

		#endregion

		void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (! PersistenceEnabled)
				return;

			try
			{
				_settings.Save();
			}
			catch (Exception )
			{}
		}

		void OnLoad(object sender, System.EventArgs e)
		{
			InternalInit();

			if (! PersistenceEnabled)
			{
				return;
			}

			_loadingForm = true;
			
			try
			{
				if (_settings.Load())
				{
					// Prevent screen flicker.
					_form.SuspendLayout();

					// Set form position and size.
					_form.Location = _settings.Data.Location;
					_form.Size = _settings.Data.Size;
					
					_form.StartPosition = FormStartPosition.Manual;

					// Only Maximized is restored; a saved Minimized state is not applied here.
					if ( _settings.Data.FormWindowState == 
						FormWindowState.Maximized )
					{
						_form.WindowState = _settings.Data.FormWindowState;
					}

					// Fit the form to the working area
					if ( _form.WindowState == FormWindowState.Normal )
					{
						// The top edge is kept inside the working area, and at least 100 pixels
						// stay visible at the bottom, right and left. Example, area 0,0 to
						// 1920,1040: Top 1000 becomes 940, Left 1900 becomes 1820, and a form 800
						// wide at Left -900 (Right -100) moves to Left -700. Top is checked before
						// Bottom, so on an area under 100 pixels high the bottom rule wins.
						Rectangle border = 
							Screen.GetWorkingArea( _form );
						if ( _form.Top < border.Top )
						{
							_form.Top = border.Top;
						}
					
						if ( _form.Top + 100 > border.Bottom )
						{
							_form.Top = border.Bottom - 100;
						}

						if ( _form.Left + 100 > border.Right )
						{
							_form.Left = border.Right - 100;
						}

						if ( _form.Right - 100 < border.Left )
						{
							_form.Left = border.Left - _form.Width + 100;
						}
					}
				}
			}
			catch (Exception )
			{}
			finally
			{
				_form.ResumeLayout( true );
				_loadingForm = false;
			}
		}

		/// <summary>
		/// Location is recorded only in the Normal state, so maximizing or minimizing keeps the
		/// last restored position; the window state itself is recorded on every move outside
		/// loading.
		/// </summary>
		void OnMove(object sender, System.EventArgs e)
		{
			if ( PersistenceEnabled == false || _settings == null )
				return;

			if ( _loadingForm == false )
			{
				if ( _form.WindowState == FormWindowState.Normal )
				{
					_settings.Data.Location = _form.Location;
				}

				_settings.Data.FormWindowState = _form.WindowState;
			}
		}

		/// <summary>
		/// Size is taken only in the Normal state, and without a _loadingForm check, so sizes
		/// applied while restoring are recorded as well.
		/// </summary>
		void OnResize(object sender, System.EventArgs e)
		{
			if ( PersistenceEnabled == false || _settings == null )
				return;

			if ( _form.WindowState == FormWindowState.Normal )
			{
				_settings.Data.Size = _form.Size;
			}
		}

		#region Disposable Support
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
						components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
