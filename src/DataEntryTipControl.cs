using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using Interop.HoverTool;
using Sage.Configuration;
using Sage.Formatting;

namespace Sage.Windows.Forms.CompositeControls
{
	[Designer(typeof(DataEntryTipDesigner))]
	public class DataEntryTipControl : System.Windows.Forms.UserControl
	{
		#region Construction
		public DataEntryTipControl()
			: base()
		{
			InitializeComponent();

			// create the window
			// NOTE: all calls to Help.ShowHelp() with the same parent window param will use the same window,
			// so two different controls with the same parent window would pop up one window for both of them
			_helpFormParent.CreateControl();

			// Set the default tip type
			SetTipType(DataEntryTipType.DidYouKnow);
		}
		#endregion

		#region Public Properties
		[Category(CATEGORY_TEXT)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Set the full path of the file (html or CHM) to be displayed in " +
					 "Tip window when tip control is clicked.No window will be displayed " +
					 "if path is invalid or property is left empty")]
		[Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TipWindowFilePath
		{
			get { return _sTipWindowFilePath; }
			set { _sTipWindowFilePath = value; }
		}

		[Category(CATEGORY_TEXT)]
		[Description("Specify the html page within a CHM file to be displayed." +
					 "This is only applicable for CHM files")]
		public string TipWindowHelpPage
		{
			get { return _sTipWindowTopicFile; }
			set { _sTipWindowTopicFile = value; }
		}

		[Category(CATEGORY_TEXT)]
		[Description("Set the type of data entry tip.  This will change which icon is displayed for the tip")]
		public DataEntryTipType TipType
		{
			get { return _eDataEntryTip; }
			set { SetTipType(value); }
		}

		/// <summary>
		/// Gets or sets an <see cref="IStringFormatter"/> that will be used to format strings passed to <see cref="SetHoverTipText"/>.
		/// </summary>
		/// <remarks>
		/// By default, tips on this control are set via <see cref="SetHoverTipText"/>. These tips can contain custom tokens which are
		/// usually resolved by the error provider and its associated library. Apps can however create their own formatter, subclassing
		/// <see cref="StringFormatter"/> and overriding <see cref="StringFormatter.OnCustomToken"/>.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IStringFormatter StringFormatter
		{
			get { return _formatter; }
			set { _formatter = value; }
		}
		#endregion

		#region Public Methods
		public string GetTipTypeDescription()
		{
			switch (_eDataEntryTip)
			{
				case DataEntryTipType.CutCopyPasteTip:
					return CUTCOPYPASTE;
				case DataEntryTipType.DidYouKnow:
					return DIDYOUKNOW;
				case DataEntryTipType.ImportantInfo:
					return IMPINFO;
				case DataEntryTipType.ShowMeHow:
					return SHOWMEHOW;
				default:
					return null;
			}
		}

		/// <summary>
		/// Set the tip description (from the available types)
		/// </summary>
		/// <param name="eTipType"></param>
		public void SetTipType(DataEntryTipType eTipType)
		{
			_eDataEntryTip = eTipType;
			SetTipImage();
		}

		/// <summary>
		/// Based on the Data Entry Tip type, set the tip image accordingly
		/// </summary>
		private void SetTipImage()
		{
			// The enum value doubles as the image index, so the order of DataEntryTipType members
			// must match the order of images in imgList. A value past the end of the list leaves
			// the previous image in place.
			int iTipImageIndex = (int)_eDataEntryTip;
			if (iTipImageIndex < imgList.Images.Count)
			{
				pctTipImage.Image = imgList.Images[iTipImageIndex];
			}
		}

		/// <summary>
		/// Set the text to be displayed in the hover window
		/// </summary>
		/// <param name="sHoverTipText"></param>
		public void SetHoverTipText(string sHoverTipText)
		{
			// Tokens are resolved once, when the text is set. Assigning a different
			// StringFormatter later does not change text already set.
			_hoverTipText = StringFormatHelper.ReplaceCustomTokens(sHoverTipText, _formatter);
			// The tip window is created lazily here, so OnHover must only reach it after text has
			// been set. The non-empty check in OnHover relies on this.
			CreateTipWindowContainer();
			_tipWindow.SetTip(_hoverTipText);
		}

		[Conditional("DEBUG")]
		private static void _AddDebugInfoToHelpNotFoundMsg(ref string msg, string helpFile)
		{
			msg += Environment.NewLine + Environment.NewLine + "Looking for Help File:  " + helpFile;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Launch the tip window (if one exists).  
		/// </summary>
		private void LaunchTipWindow()
		{
			// An empty or blank path means no tip file, so a click does nothing and shows no
			// message.
			if (TipWindowFilePath != null && TipWindowFilePath.Trim().Length > 0)
			{
				try
				{
					if (!System.IO.File.Exists(PathRegistrar.ResolveUrl(TipWindowFilePath)))
					{
						MessageBox.Show("No Help topic is associated with this item.", "Help Topic Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						// With no help page, the whole file opens. With a page, it is opened as a
						// topic, which only CHM files support.
						if (string.IsNullOrEmpty(TipWindowHelpPage))
						{
							Help.ShowHelp(_helpFormParent,
										  PathRegistrar.ResolveUrl(TipWindowFilePath));

						}
						else
						{
							Help.ShowHelp(_helpFormParent,
										  PathRegistrar.ResolveUrl(TipWindowFilePath),
										  HelpNavigator.Topic,
										  TipWindowHelpPage);

						}
					}
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message);
				}
			}
		}

		/// <summary>
		/// Create the underlying tip window container so tips can be displayed
		/// </summary>
		private void CreateTipWindowContainer()
		{
			if (_tipWindow == null)
			{
				_tipWindow = new ToolTipClass();
				_tipWindow.BalloonType = Interop.HoverTool.BALLOON_TYPE.BALLOON_STARSHINE;
				_tipWindow.IconType = Interop.HoverTool.ICON_TYPE.ICON_NONE;
			}
		}
		#endregion

		#region Event Handlers
		private void OnHover(object sender, EventArgs e)
		{
			if (_hoverTipText != null && _hoverTipText.Trim().Length > 0)
			{
				// Indicate change through cursor
				pctTipImage.Cursor = Cursors.Hand;

				// IsVisible returns 0 or 1, not a bool. Checking it keeps repeated hover events
				// from showing the tip again while it is already open.
				if (_tipWindow.IsVisible() == 0)
				{
					Point ptPictureBox = this.PointToScreen(pctTipImage.Location);

					// Places the tip 15 pixels right of and below the image's top-left corner, in
					// screen coordinates. For an image at screen point (100, 200) the tip appears
					// at (115, 215).
					_tipWindow.Show(ptPictureBox.X + 15, ptPictureBox.Y + 15, 0, 0, (int)pctTipImage.Handle);
				}
			}
			else
			{
				pctTipImage.Cursor = Cursors.Default;
			}
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			// This handler is wired to both the control and the picture box, so it has to be
			// harmless when called twice.
			pctTipImage.BorderStyle = BorderStyle.None;
			// The null check is needed because the mouse can leave before any hover text was ever
			// set.
			if (_tipWindow != null && _tipWindow.IsVisible() == 1)
			{
				_tipWindow.Hide();
			}
		}

		private void OnClick(object sender, System.EventArgs e)
		{
			LaunchTipWindow();
		}
		#endregion

		#region Clean Up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				pctTipImage.Dispose();
				// Clears the images before disposing the list so their resources are released
				// along with it.
				imgList.Images.Clear();
				imgList.Dispose();
				_helpFormParent.Dispose();

				if(components != null)
				{
					components.Dispose();
				}
			}
		
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataEntryTipControl));
			this.pctTipImage = new System.Windows.Forms.PictureBox();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// pctTipImage
			// 
			this.pctTipImage.BackColor = System.Drawing.Color.Transparent;
			this.pctTipImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pctTipImage.Location = new System.Drawing.Point(0, 0);
			this.pctTipImage.Name = "pctTipImage";
			this.pctTipImage.Size = new System.Drawing.Size(32, 32);
			this.pctTipImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pctTipImage.TabIndex = 0;
			this.pctTipImage.TabStop = false;
			this.pctTipImage.Click += new System.EventHandler(this.OnClick);
			this.pctTipImage.MouseHover += new System.EventHandler(this.OnHover);
			this.pctTipImage.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// imgList
			//
			this.imgList.ImageSize = new System.Drawing.Size(30, 30);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// DataEntryTip
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.pctTipImage);
			this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "DataEntryTipControl";
			this.Size = new System.Drawing.Size(32, 32);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Variables
		private System.Windows.Forms.PictureBox pctTipImage;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgList;
		private string _hoverTipText;
		private ToolTipClass _tipWindow;
		private IStringFormatter _formatter;
		private DataEntryTipType _eDataEntryTip;
		private string _sTipWindowFilePath;
		private string _sTipWindowTopicFile;
		private Form _helpFormParent = new Form();		// window for ContextHelp

		const string CATEGORY_TEXT = "Data Entry Tip Settings";
		const string CUTCOPYPASTE = " Cut, Copy and Paste";
		const string DIDYOUKNOW = "Did you know?";
		const string IMPINFO = "Important Information";
		const string SHOWMEHOW = "Show me how";

		#endregion
	}

	// defines a security permission for loading the designer for the class that takes it
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
	public class DataEntryTipDesigner : ControlDesigner
	{
		#region Private Variables
		DesignerActionListCollection actionLists;
		#endregion

		#region Public Properties
		// Override the ActionLists property of the System.Windows.Forms.Design.ControlDesigner class.
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (null == actionLists)
				{
					actionLists = new DesignerActionListCollection();
					// Component is the DataEntryTipControl being designed. The list is built once
					// and then reused.
					actionLists.Add(new DataEntryTipActionList(Component));
				}

				return actionLists;
			}
		}
		#endregion
	}

	// defines the member or members that will appear in the smart panel
	public class DataEntryTipActionList : DesignerActionList
	{
		#region Construction
		public DataEntryTipActionList(IComponent component)
			: base(component)
		{
			detControl = component as DataEntryTipControl;
			designerActionUISvc =
				GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
		}
		#endregion

		#region Public Properties
		public string TipWindowFilePath
		{
			get
			{
				return detControl.TipWindowFilePath;
			}
			set
			{
				// Setting through the PropertyDescriptor, not the property itself, lets the
				// designer see the change, so it can be undone and is serialised.
				GetPropertyByName("TipWindowFilePath").SetValue(
					detControl, value);
			}
		}

		public string TipWindowHelpPage
		{
			get
			{
				return detControl.TipWindowHelpPage;
			}
			set
			{
				GetPropertyByName("TipWindowHelpPage").SetValue(
					detControl, value);
			}
		}

		public DataEntryTipType TipType
		{
			get
			{
				return detControl.TipType;
			}
			set
			{
				GetPropertyByName("TipType").SetValue(
					detControl, value);
			}
		}
		#endregion

		#region Public Method
		// Add the smart tag items to the collection in the order that they should appear.
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items =
				new DesignerActionItemCollection();
			items.Add(new DesignerActionHeaderItem("Data Entry Tip Settings"));
			items.Add(new DesignerActionPropertyItem("TipWindowFilePath", "Tip File Path", "Data Entry Tip Settings", "Path for the file that will be displayed when clicked on the control."));
			items.Add(new DesignerActionPropertyItem("TipWindowHelpPage", "Tip Page Url", "Data Entry Tip Settings", "Address of the page that will be displayed when clicked on the control."));
			items.Add(new DesignerActionPropertyItem("TipType", "Type Of the Tip", "Data Entry Tip Settings", "Select the type of tip you want to display"));

			return items;
		}
		#endregion

		#region Private Method
		private PropertyDescriptor GetPropertyByName(string propName)
		{
			// The property names passed in here must match DataEntryTipControl's members and the
			// names used in GetSortedActionItems.
			PropertyDescriptor returnPropertyDescriptor = TypeDescriptor.GetProperties(detControl)[propName];

			if (null == returnPropertyDescriptor)
			{
				// Thrown when a name in this class no longer matches a property on
				// DataEntryTipControl, for example after one is renamed.
				throw new ArgumentException("Matching DataEntryTipControl property not found!", propName);
			}
			return returnPropertyDescriptor;
		}
		#endregion

		#region Private Variables
		private DataEntryTipControl detControl;
		DesignerActionUIService designerActionUISvc;
		#endregion
	}
}
