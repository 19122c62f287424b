/*
 * A Windows Forms control that shows read-only text either in a rich text box or, in browser mode,
 * in an embedded web browser, framed by optional title, left tip-image and right-image panels.
 * Text comes from one string or a string collection, and both pass through
 * StringFormatHelper.ReplaceCustomTokens with the current formatter before display. The
 * BrowserMode setter is the switch: it discards the sources that belong to the other mode and
 * chooses which display control is visible. The browser is built after InitializeComponent and
 * shares the rich text box's host panel.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sage.Windows.Forms.Controls;
using Sage.Formatting;

namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Summary description for OnScreenTextControl.
	/// </summary>
	public class OnScreenTextControl : UserControl
	{		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;
		/// <summary>
		/// Shown only while BrowserMode is false; its Visible is always set as the opposite of
		/// browserCtrl's.
		/// </summary>
		private RichTextBoxWithPrint rtcOnScreenText;
		private Panel pnlBrowserHost;
		private Panel pnlLeftImage;
		private Panel pnlRightImage;
		private Panel pnlTitle;
		private PictureBox pctRightImage;
		private Panel pnlRichTextCtrlHost;
		private DataEntryTipControl detInformationalImage;
		private Label lblInfoTipTitle;
		private Panel pnlBufferTop;
		private Panel pnlBufferLeft;
		/// <summary>
		/// Not created by InitializeComponent; CreateBrowserControl builds it, and it stays null
		/// until that runs.
		/// </summary>
		private AxSHDocVw.AxWebBrowser browserCtrl;
		/// <summary>
		/// Wraps browserCtrl and sets its border and scroll bars.
		/// </summary>
		private Sage.Windows.Forms.Controls.BrowserHostUIHandler browserHostUIHandler;

		#region Private Data Members
		
		/// <summary>
		/// Source for the rich text box; it is set to null when browser mode is turned on.
		/// </summary>
		private StringCollection _scTextCollection;
		private IStringFormatter _formatter;
		private const string NEWLINE = "\r\n";
		private string _sStaticTextSource;
		/// <summary>
		/// Passed to Navigate2 as the URL; it is set to null whenever browser mode is turned off.
		/// </summary>
		private string _sHtmlSource;
		/// <summary>
		/// CreateBrowserControl leaves the browser visible and the rich text box hidden, so the two
		/// controls match this flag only after the BrowserMode setter has run.
		/// </summary>
		private bool _bBrowserMode = false;
		private const string ONSCREENTEXT_CATEGORY = "On Screen Text Settings";
		
		#endregion

		#region Constructor 
		
		public OnScreenTextControl()
		{
			InitializeComponent();
			// The browser is created only when DesignMode reads false at this point.
			if (!this.DesignMode)
			{
				CreateBrowserControl();
			}			
		}

		#endregion

		#region Public Properties

		[Description("Provide the text to be displayed in the Control"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public string StaticTextSource
		{			
			get{return _sStaticTextSource;}
			set
			{
				_sStaticTextSource = value;
				// Formats with whatever formatter is set now, so set StringFormatter first. A null
				// value leaves the text already shown in place.
				this.PopulateOnScreenTextControl();
			}
		}
		
		[Description("If you have ShowRightImage property set to true, use this property to adjust the" +
			"width of the image if default width is not appropriate"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public int RightImageWidth
		{
			get{return this.pnlRightImage.Width;}
			set{this.pnlRightImage.Width = value;}
		}
		
		[Description("Select true to show right image and false to hide"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public bool ShowRightImage
		{
			get{return this.pnlRightImage.Visible;}
			set{this.pnlRightImage.Visible = value;}
		}
		
		[Description("Select true to show left image and false to hide"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public bool ShowLeftImage
		{
			get{return this.pnlLeftImage.Visible;}
			// The left spacer panel is shown or hidden together with the image, so no gap remains
			// beside the text.
			set{this.pnlLeftImage.Visible = this.pnlBufferLeft.Visible = value;}
		}

		[Description("Select true to show Title and false to hide"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public bool ShowTitle
		{
			get{return pnlTitle.Visible;}
			// The top spacer panel follows the title in the same way.
			set{pnlTitle.Visible = pnlBufferTop.Visible = value;}
		}			

		[Description("Select true to show the control in browser mode and false to " +
			" set the control in Rich text edit control mode"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public bool BrowserMode
		{
			get{return _bBrowserMode;}
			set
			{
				_bBrowserMode = value;				
				// Turning browser mode on drops both text sources, and turning it off drops the
				// HTML source. Whatever is needed must be set again after the switch. This setter
				// never navigates, so call SetHtmlFileSource after enabling browser mode.
				this.ToggleOnScreenControlSpecificProperties();
				if(!value){_sHtmlSource = null;}
			}
		}

		[Description("Select true to show the border for the control" +
			"false to show display control without border"),
		Category(ONSCREENTEXT_CATEGORY),
		RefreshProperties(RefreshProperties.All),
		Localizable(true)]
		public bool ControlHasBorder
		{
			// The border is drawn on the outer host panel, which holds every other panel.
			get{return (this.pnlBrowserHost.BorderStyle != BorderStyle.None);}					
			set
			{		
					this.pnlBrowserHost.BorderStyle = 
						value ? BorderStyle.FixedSingle : BorderStyle.None;
			}
		}
		
		[Browsable(false)]
		public StringCollection TextSourceColection
		{
			get{return _scTextCollection;}
			set
			{
				_scTextCollection = value;
				// A null collection leaves the current text unchanged.
				this.PopulateOnScreenTextUsingStringCollection();
			}
		}

		[Browsable(false)]
		public string InfoTipTitle
		{
			get{return lblInfoTipTitle.Text;}
			set{lblInfoTipTitle.Text = value;}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IStringFormatter StringFormatter
		{
			get{return _formatter;}
			set
			{
				_formatter = value;
				if (this.detInformationalImage != null)
				{
					this.detInformationalImage.StringFormatter = value;
				}					
			}
		}

		#endregion

		#region Browser Control specific methods
		
		/// <summary>
		/// Navigates only in browser mode with a source set. The four null by-ref arguments send no
		/// flags, target, post data or headers. A COMException is caught and ignored, so a failed
		/// navigation leaves the previous page.
		/// </summary>
		private void SetBrowserPage()
		{
			if(this.BrowserMode && _sHtmlSource != null)
			{	
				object o = null;					
				object url = _sHtmlSource;				
				try
				{
					this.browserCtrl.Enabled = true;
					browserCtrl.Navigate2(ref url, ref o, ref o, ref o, ref o);
					browserCtrl.Refresh();
				}
				catch (System.Runtime.InteropServices.COMException){}
			}
		}

		private void ToggleOnScreenControlSpecificProperties()
		{
			if(!this.BrowserMode)
			{
				_sHtmlSource = null;
			}		
			else
			{
				_scTextCollection = null;
				_sStaticTextSource = null;						
			}
			this.rtcOnScreenText.Visible = !BrowserMode;
			this.browserCtrl.Visible = BrowserMode;
		}
	
		/// <summary>
		/// Adds CRLF after every entry, so {"A","B"} becomes "A\r\nB\r\n" before tokens are
		/// replaced. An empty collection clears the text.
		/// </summary>
		private void PopulateOnScreenTextUsingStringCollection()
		{
			if (_scTextCollection == null){return;}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();			
			foreach(string s in _scTextCollection)
			{
				sb.Append(s);
				sb.Append(NEWLINE);
			}
			this.rtcOnScreenText.Text =  
				StringFormatHelper.ReplaceCustomTokens(sb.ToString(), _formatter);
		}
		private void PopulateOnScreenTextControl()
		{
			if(_sStaticTextSource != null)
			{
				this.rtcOnScreenText.Text =  
					StringFormatHelper.ReplaceCustomTokens(_sStaticTextSource, this._formatter);
			}
		}						
		#endregion
	
		#region Component Control Methods
		
		/// <summary>
		/// Sets ContainingControl between BeginInit and EndInit, so the ActiveX control is hosted
		/// by this control. It is docked into the same panel as the rich text box.
		/// </summary>
		private void CreateBrowserControl()
		{        				
			this.browserCtrl = new AxSHDocVw.AxWebBrowser();
			this.browserHostUIHandler = new BrowserHostUIHandler(this.browserCtrl);
			this.browserHostUIHandler.ShowBorder = false;
			
			((System.ComponentModel.ISupportInitialize)(this.browserCtrl)).BeginInit();
			//
			// Add the web browser control to our host box
			//
			this.pnlRichTextCtrlHost.Controls.Add(this.browserCtrl);
			//
			// Set important browserctrl properties
			//
			this.browserCtrl.ContainingControl = this;
			this.browserCtrl.Dock = System.Windows.Forms.DockStyle.Fill;		
			this.browserCtrl.Visible = true;		
			// Resizes the browser each time it becomes visible.
			this.browserCtrl.VisibleChanged += new EventHandler(browserCtrl_VisibleChanged);

			this.rtcOnScreenText.Visible = false;
			((System.ComponentModel.ISupportInitialize)(this.browserCtrl)).EndInit();
		}
		
		#endregion

		#region Public Control specific Methods
		
		/// <summary>
		/// A null source is ignored and the old one kept. Outside browser mode the source is
		/// stored, but the page is not loaded.
		/// </summary>
		public void SetHtmlFileSource(string sHtmlSource)
		{
			if (sHtmlSource == null){return;}
			_sHtmlSource = sHtmlSource;		
			this.SetBrowserPage();
		}

		/// <summary>
		/// Assigns RTF directly and skips token replacement by the formatter.
		/// </summary>
		public void SetRtfText(string sRtfText)
		{
			this.rtcOnScreenText.Rtf = sRtfText;
		}

		public void SetLeftImage(DataEntryTipType eTipType)
		{
			this.detInformationalImage.SetTipType(eTipType);
			// The title label takes the description that matches the chosen tip type.
			this.InfoTipTitle = this.detInformationalImage.GetTipTypeDescription();			
		}

		public void SetRightImage(Image img)
		{			
			this.pctRightImage.Image = img;
		}

		/// <summary>
		/// Has no effect unless browser mode is already on.
		/// </summary>
		public void SetBrowserScrollBar(bool bShow)
		{
			if(this.BrowserMode)
			{
				this.browserHostUIHandler.ShowScrollBars = bShow;
			}
		}
		
		#endregion	
	
		#region DisposeMethod
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.pctRightImage.Dispose();
				this.detInformationalImage.Dispose();			
				browserCtrl.Dispose();
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OnScreenTextControl));
			this.pnlBrowserHost = new Panel();
			this.pnlRichTextCtrlHost = new Panel();
			this.rtcOnScreenText = new RichTextBoxWithPrint();
			this.pnlBufferTop = new Panel();
			this.pnlTitle = new Panel();
			this.lblInfoTipTitle = new Label();
			this.pnlBufferLeft = new Panel();
			this.pnlRightImage = new Panel();
			this.pctRightImage = new PictureBox();
			this.pnlLeftImage = new Panel();
			this.detInformationalImage = new Sage.Windows.Forms.CompositeControls.DataEntryTipControl();
			this.pnlBrowserHost.SuspendLayout();
			this.pnlRichTextCtrlHost.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			this.pnlRightImage.SuspendLayout();
			this.pnlLeftImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBrowserHost
			// 
			this.pnlBrowserHost.AccessibleDescription = resources.GetString("pnlBrowserHost.AccessibleDescription");
			this.pnlBrowserHost.AccessibleName = resources.GetString("pnlBrowserHost.AccessibleName");
			this.pnlBrowserHost.Anchor = ((AnchorStyles)(resources.GetObject("pnlBrowserHost.Anchor")));
			this.pnlBrowserHost.AutoScroll = ((bool)(resources.GetObject("pnlBrowserHost.AutoScroll")));
			this.pnlBrowserHost.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBrowserHost.AutoScrollMargin")));
			this.pnlBrowserHost.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBrowserHost.AutoScrollMinSize")));
			this.pnlBrowserHost.BackgroundImage = ((Image)(resources.GetObject("pnlBrowserHost.BackgroundImage")));
			this.pnlBrowserHost.BorderStyle = BorderStyle.FixedSingle;
			this.pnlBrowserHost.Controls.Add(this.pnlRichTextCtrlHost);
			this.pnlBrowserHost.Controls.Add(this.pnlBufferTop);
			this.pnlBrowserHost.Controls.Add(this.pnlTitle);
			this.pnlBrowserHost.Controls.Add(this.pnlBufferLeft);
			this.pnlBrowserHost.Controls.Add(this.pnlRightImage);
			this.pnlBrowserHost.Controls.Add(this.pnlLeftImage);
			this.pnlBrowserHost.Dock = ((DockStyle)(resources.GetObject("pnlBrowserHost.Dock")));
			this.pnlBrowserHost.Enabled = ((bool)(resources.GetObject("pnlBrowserHost.Enabled")));
			this.pnlBrowserHost.Font = ((System.Drawing.Font)(resources.GetObject("pnlBrowserHost.Font")));
			this.pnlBrowserHost.ImeMode = ((ImeMode)(resources.GetObject("pnlBrowserHost.ImeMode")));
			this.pnlBrowserHost.Location = ((System.Drawing.Point)(resources.GetObject("pnlBrowserHost.Location")));
			this.pnlBrowserHost.Name = "pnlBrowserHost";
			this.pnlBrowserHost.RightToLeft = ((RightToLeft)(resources.GetObject("pnlBrowserHost.RightToLeft")));
			this.pnlBrowserHost.Size = ((System.Drawing.Size)(resources.GetObject("pnlBrowserHost.Size")));
			this.pnlBrowserHost.TabIndex = ((int)(resources.GetObject("pnlBrowserHost.TabIndex")));
			this.pnlBrowserHost.Text = resources.GetString("pnlBrowserHost.Text");
			this.pnlBrowserHost.Visible = ((bool)(resources.GetObject("pnlBrowserHost.Visible")));
			// 
			// pnlRichTextCtrlHost
			// 
			this.pnlRichTextCtrlHost.AccessibleDescription = resources.GetString("pnlRichTextCtrlHost.AccessibleDescription");
			this.pnlRichTextCtrlHost.AccessibleName = resources.GetString("pnlRichTextCtrlHost.AccessibleName");
			this.pnlRichTextCtrlHost.Anchor = ((AnchorStyles)(resources.GetObject("pnlRichTextCtrlHost.Anchor")));
			this.pnlRichTextCtrlHost.AutoScroll = ((bool)(resources.GetObject("pnlRichTextCtrlHost.AutoScroll")));
			this.pnlRichTextCtrlHost.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlRichTextCtrlHost.AutoScrollMargin")));
			this.pnlRichTextCtrlHost.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlRichTextCtrlHost.AutoScrollMinSize")));
			this.pnlRichTextCtrlHost.BackgroundImage = ((Image)(resources.GetObject("pnlRichTextCtrlHost.BackgroundImage")));
			this.pnlRichTextCtrlHost.Controls.Add(this.rtcOnScreenText);
			this.pnlRichTextCtrlHost.Dock = ((DockStyle)(resources.GetObject("pnlRichTextCtrlHost.Dock")));
			this.pnlRichTextCtrlHost.Enabled = ((bool)(resources.GetObject("pnlRichTextCtrlHost.Enabled")));
			this.pnlRichTextCtrlHost.Font = ((System.Drawing.Font)(resources.GetObject("pnlRichTextCtrlHost.Font")));
			this.pnlRichTextCtrlHost.ImeMode = ((ImeMode)(resources.GetObject("pnlRichTextCtrlHost.ImeMode")));
			this.pnlRichTextCtrlHost.Location = ((System.Drawing.Point)(resources.GetObject("pnlRichTextCtrlHost.Location")));
			this.pnlRichTextCtrlHost.Name = "pnlRichTextCtrlHost";
			this.pnlRichTextCtrlHost.RightToLeft = ((RightToLeft)(resources.GetObject("pnlRichTextCtrlHost.RightToLeft")));
			this.pnlRichTextCtrlHost.Size = ((System.Drawing.Size)(resources.GetObject("pnlRichTextCtrlHost.Size")));
			this.pnlRichTextCtrlHost.TabIndex = ((int)(resources.GetObject("pnlRichTextCtrlHost.TabIndex")));
			this.pnlRichTextCtrlHost.Text = resources.GetString("pnlRichTextCtrlHost.Text");
			this.pnlRichTextCtrlHost.Visible = ((bool)(resources.GetObject("pnlRichTextCtrlHost.Visible")));
			// 
			// rtcOnScreenText
			// 
			this.rtcOnScreenText.AccessibleDescription = resources.GetString("rtcOnScreenText.AccessibleDescription");
			this.rtcOnScreenText.AccessibleName = resources.GetString("rtcOnScreenText.AccessibleName");
			this.rtcOnScreenText.Anchor = ((AnchorStyles)(resources.GetObject("rtcOnScreenText.Anchor")));
			this.rtcOnScreenText.AutoSize = ((bool)(resources.GetObject("rtcOnScreenText.AutoSize")));
			this.rtcOnScreenText.BackColor = System.Drawing.SystemColors.Window;
			this.rtcOnScreenText.BackgroundImage = ((Image)(resources.GetObject("rtcOnScreenText.BackgroundImage")));
			this.rtcOnScreenText.BorderStyle = BorderStyle.None;
			this.rtcOnScreenText.BulletIndent = ((int)(resources.GetObject("rtcOnScreenText.BulletIndent")));
			this.rtcOnScreenText.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.rtcOnScreenText.Dock = ((DockStyle)(resources.GetObject("rtcOnScreenText.Dock")));
			this.rtcOnScreenText.Enabled = ((bool)(resources.GetObject("rtcOnScreenText.Enabled")));
			this.rtcOnScreenText.Font = ((System.Drawing.Font)(resources.GetObject("rtcOnScreenText.Font")));
			this.rtcOnScreenText.ImeMode = ((ImeMode)(resources.GetObject("rtcOnScreenText.ImeMode")));
			this.rtcOnScreenText.Location = ((System.Drawing.Point)(resources.GetObject("rtcOnScreenText.Location")));
			this.rtcOnScreenText.MaxLength = ((int)(resources.GetObject("rtcOnScreenText.MaxLength")));
			this.rtcOnScreenText.Multiline = ((bool)(resources.GetObject("rtcOnScreenText.Multiline")));
			this.rtcOnScreenText.Name = "rtcOnScreenText";
			this.rtcOnScreenText.ProvideContextMenu = ((bool)(resources.GetObject("rtcOnScreenText.ProvideContextMenu")));
			this.rtcOnScreenText.ReadOnly = true;
			this.rtcOnScreenText.RightMargin = ((int)(resources.GetObject("rtcOnScreenText.RightMargin")));
			this.rtcOnScreenText.RightToLeft = ((RightToLeft)(resources.GetObject("rtcOnScreenText.RightToLeft")));
			this.rtcOnScreenText.ScrollBars = ((RichTextBoxScrollBars)(resources.GetObject("rtcOnScreenText.ScrollBars")));
			this.rtcOnScreenText.Size = ((System.Drawing.Size)(resources.GetObject("rtcOnScreenText.Size")));
			this.rtcOnScreenText.TabIndex = ((int)(resources.GetObject("rtcOnScreenText.TabIndex")));
			this.rtcOnScreenText.TabStop = false;
			this.rtcOnScreenText.Text = resources.GetString("rtcOnScreenText.Text");
			this.rtcOnScreenText.Visible = ((bool)(resources.GetObject("rtcOnScreenText.Visible")));
			this.rtcOnScreenText.WordWrap = ((bool)(resources.GetObject("rtcOnScreenText.WordWrap")));
			this.rtcOnScreenText.ZoomFactor = ((float)(resources.GetObject("rtcOnScreenText.ZoomFactor")));
			// 
			// pnlBufferTop
			// 
			this.pnlBufferTop.AccessibleDescription = resources.GetString("pnlBufferTop.AccessibleDescription");
			this.pnlBufferTop.AccessibleName = resources.GetString("pnlBufferTop.AccessibleName");
			this.pnlBufferTop.Anchor = ((AnchorStyles)(resources.GetObject("pnlBufferTop.Anchor")));
			this.pnlBufferTop.AutoScroll = ((bool)(resources.GetObject("pnlBufferTop.AutoScroll")));
			this.pnlBufferTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBufferTop.AutoScrollMargin")));
			this.pnlBufferTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBufferTop.AutoScrollMinSize")));
			this.pnlBufferTop.BackgroundImage = ((Image)(resources.GetObject("pnlBufferTop.BackgroundImage")));
			this.pnlBufferTop.Dock = ((DockStyle)(resources.GetObject("pnlBufferTop.Dock")));
			this.pnlBufferTop.Enabled = ((bool)(resources.GetObject("pnlBufferTop.Enabled")));
			this.pnlBufferTop.Font = ((System.Drawing.Font)(resources.GetObject("pnlBufferTop.Font")));
			this.pnlBufferTop.ImeMode = ((ImeMode)(resources.GetObject("pnlBufferTop.ImeMode")));
			this.pnlBufferTop.Location = ((System.Drawing.Point)(resources.GetObject("pnlBufferTop.Location")));
			this.pnlBufferTop.Name = "pnlBufferTop";
			this.pnlBufferTop.RightToLeft = ((RightToLeft)(resources.GetObject("pnlBufferTop.RightToLeft")));
			this.pnlBufferTop.Size = ((System.Drawing.Size)(resources.GetObject("pnlBufferTop.Size")));
			this.pnlBufferTop.TabIndex = ((int)(resources.GetObject("pnlBufferTop.TabIndex")));
			this.pnlBufferTop.Text = resources.GetString("pnlBufferTop.Text");
			this.pnlBufferTop.Visible = ((bool)(resources.GetObject("pnlBufferTop.Visible")));
			// 
			// pnlTitle
			// 
			this.pnlTitle.AccessibleDescription = resources.GetString("pnlTitle.AccessibleDescription");
			this.pnlTitle.AccessibleName = resources.GetString("pnlTitle.AccessibleName");
			this.pnlTitle.Anchor = ((AnchorStyles)(resources.GetObject("pnlTitle.Anchor")));
			this.pnlTitle.AutoScroll = ((bool)(resources.GetObject("pnlTitle.AutoScroll")));
			this.pnlTitle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTitle.AutoScrollMargin")));
			this.pnlTitle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTitle.AutoScrollMinSize")));
			this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
			this.pnlTitle.BackgroundImage = ((Image)(resources.GetObject("pnlTitle.BackgroundImage")));
			this.pnlTitle.Controls.Add(this.lblInfoTipTitle);
			this.pnlTitle.Dock = ((DockStyle)(resources.GetObject("pnlTitle.Dock")));
			this.pnlTitle.Enabled = ((bool)(resources.GetObject("pnlTitle.Enabled")));
			this.pnlTitle.Font = ((System.Drawing.Font)(resources.GetObject("pnlTitle.Font")));
			this.pnlTitle.ImeMode = ((ImeMode)(resources.GetObject("pnlTitle.ImeMode")));
			this.pnlTitle.Location = ((System.Drawing.Point)(resources.GetObject("pnlTitle.Location")));
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.RightToLeft = ((RightToLeft)(resources.GetObject("pnlTitle.RightToLeft")));
			this.pnlTitle.Size = ((System.Drawing.Size)(resources.GetObject("pnlTitle.Size")));
			this.pnlTitle.TabIndex = ((int)(resources.GetObject("pnlTitle.TabIndex")));
			this.pnlTitle.Text = resources.GetString("pnlTitle.Text");
			this.pnlTitle.Visible = ((bool)(resources.GetObject("pnlTitle.Visible")));
			// 
			// lblInfoTipTitle
			// 
			this.lblInfoTipTitle.AccessibleDescription = resources.GetString("lblInfoTipTitle.AccessibleDescription");
			this.lblInfoTipTitle.AccessibleName = resources.GetString("lblInfoTipTitle.AccessibleName");
			this.lblInfoTipTitle.Anchor = ((AnchorStyles)(resources.GetObject("lblInfoTipTitle.Anchor")));
			this.lblInfoTipTitle.AutoSize = ((bool)(resources.GetObject("lblInfoTipTitle.AutoSize")));
			this.lblInfoTipTitle.Dock = ((DockStyle)(resources.GetObject("lblInfoTipTitle.Dock")));
			this.lblInfoTipTitle.Enabled = ((bool)(resources.GetObject("lblInfoTipTitle.Enabled")));
			this.lblInfoTipTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblInfoTipTitle.Font")));
			this.lblInfoTipTitle.Image = ((Image)(resources.GetObject("lblInfoTipTitle.Image")));
			this.lblInfoTipTitle.ImageAlign = ((ContentAlignment)(resources.GetObject("lblInfoTipTitle.ImageAlign")));
			this.lblInfoTipTitle.ImageIndex = ((int)(resources.GetObject("lblInfoTipTitle.ImageIndex")));
			this.lblInfoTipTitle.ImeMode = ((ImeMode)(resources.GetObject("lblInfoTipTitle.ImeMode")));
			this.lblInfoTipTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblInfoTipTitle.Location")));
			this.lblInfoTipTitle.Name = "lblInfoTipTitle";
			this.lblInfoTipTitle.RightToLeft = ((RightToLeft)(resources.GetObject("lblInfoTipTitle.RightToLeft")));
			this.lblInfoTipTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblInfoTipTitle.Size")));
			this.lblInfoTipTitle.TabIndex = ((int)(resources.GetObject("lblInfoTipTitle.TabIndex")));
			this.lblInfoTipTitle.Text = resources.GetString("lblInfoTipTitle.Text");
			this.lblInfoTipTitle.TextAlign = ((ContentAlignment)(resources.GetObject("lblInfoTipTitle.TextAlign")));
			this.lblInfoTipTitle.Visible = ((bool)(resources.GetObject("lblInfoTipTitle.Visible")));
			// 
			// pnlBufferLeft
			// 
			this.pnlBufferLeft.AccessibleDescription = resources.GetString("pnlBufferLeft.AccessibleDescription");
			this.pnlBufferLeft.AccessibleName = resources.GetString("pnlBufferLeft.AccessibleName");
			this.pnlBufferLeft.Anchor = ((AnchorStyles)(resources.GetObject("pnlBufferLeft.Anchor")));
			this.pnlBufferLeft.AutoScroll = ((bool)(resources.GetObject("pnlBufferLeft.AutoScroll")));
			this.pnlBufferLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBufferLeft.AutoScrollMargin")));
			this.pnlBufferLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBufferLeft.AutoScrollMinSize")));
			this.pnlBufferLeft.BackgroundImage = ((Image)(resources.GetObject("pnlBufferLeft.BackgroundImage")));
			this.pnlBufferLeft.Dock = ((DockStyle)(resources.GetObject("pnlBufferLeft.Dock")));
			this.pnlBufferLeft.Enabled = ((bool)(resources.GetObject("pnlBufferLeft.Enabled")));
			this.pnlBufferLeft.Font = ((System.Drawing.Font)(resources.GetObject("pnlBufferLeft.Font")));
			this.pnlBufferLeft.ImeMode = ((ImeMode)(resources.GetObject("pnlBufferLeft.ImeMode")));
			this.pnlBufferLeft.Location = ((System.Drawing.Point)(resources.GetObject("pnlBufferLeft.Location")));
			this.pnlBufferLeft.Name = "pnlBufferLeft";
			this.pnlBufferLeft.RightToLeft = ((RightToLeft)(resources.GetObject("pnlBufferLeft.RightToLeft")));
			this.pnlBufferLeft.Size = ((System.Drawing.Size)(resources.GetObject("pnlBufferLeft.Size")));
			this.pnlBufferLeft.TabIndex = ((int)(resources.GetObject("pnlBufferLeft.TabIndex")));
			this.pnlBufferLeft.Text = resources.GetString("pnlBufferLeft.Text");
			this.pnlBufferLeft.Visible = ((bool)(resources.GetObject("pnlBufferLeft.Visible")));
			// 
			// pnlRightImage
			// 
			this.pnlRightImage.AccessibleDescription = resources.GetString("pnlRightImage.AccessibleDescription");
			this.pnlRightImage.AccessibleName = resources.GetString("pnlRightImage.AccessibleName");
			this.pnlRightImage.Anchor = ((AnchorStyles)(resources.GetObject("pnlRightImage.Anchor")));
			this.pnlRightImage.AutoScroll = ((bool)(resources.GetObject("pnlRightImage.AutoScroll")));
			this.pnlRightImage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlRightImage.AutoScrollMargin")));
			this.pnlRightImage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlRightImage.AutoScrollMinSize")));
			this.pnlRightImage.BackColor = System.Drawing.Color.Transparent;
			this.pnlRightImage.BackgroundImage = ((Image)(resources.GetObject("pnlRightImage.BackgroundImage")));
			this.pnlRightImage.Controls.Add(this.pctRightImage);
			this.pnlRightImage.Dock = ((DockStyle)(resources.GetObject("pnlRightImage.Dock")));
			this.pnlRightImage.Enabled = ((bool)(resources.GetObject("pnlRightImage.Enabled")));
			this.pnlRightImage.Font = ((System.Drawing.Font)(resources.GetObject("pnlRightImage.Font")));
			this.pnlRightImage.ImeMode = ((ImeMode)(resources.GetObject("pnlRightImage.ImeMode")));
			this.pnlRightImage.Location = ((System.Drawing.Point)(resources.GetObject("pnlRightImage.Location")));
			this.pnlRightImage.Name = "pnlRightImage";
			this.pnlRightImage.RightToLeft = ((RightToLeft)(resources.GetObject("pnlRightImage.RightToLeft")));
			this.pnlRightImage.Size = ((System.Drawing.Size)(resources.GetObject("pnlRightImage.Size")));
			this.pnlRightImage.TabIndex = ((int)(resources.GetObject("pnlRightImage.TabIndex")));
			this.pnlRightImage.Text = resources.GetString("pnlRightImage.Text");
			this.pnlRightImage.Visible = ((bool)(resources.GetObject("pnlRightImage.Visible")));
			// 
			// pctRightImage
			// 
			this.pctRightImage.AccessibleDescription = resources.GetString("pctRightImage.AccessibleDescription");
			this.pctRightImage.AccessibleName = resources.GetString("pctRightImage.AccessibleName");
			this.pctRightImage.Anchor = ((AnchorStyles)(resources.GetObject("pctRightImage.Anchor")));
			this.pctRightImage.BackgroundImage = ((Image)(resources.GetObject("pctRightImage.BackgroundImage")));
			this.pctRightImage.Dock = ((DockStyle)(resources.GetObject("pctRightImage.Dock")));
			this.pctRightImage.Enabled = ((bool)(resources.GetObject("pctRightImage.Enabled")));
			this.pctRightImage.Font = ((System.Drawing.Font)(resources.GetObject("pctRightImage.Font")));
			this.pctRightImage.Image = ((Image)(resources.GetObject("pctRightImage.Image")));
			this.pctRightImage.ImeMode = ((ImeMode)(resources.GetObject("pctRightImage.ImeMode")));
			this.pctRightImage.Location = ((System.Drawing.Point)(resources.GetObject("pctRightImage.Location")));
			this.pctRightImage.Name = "pctRightImage";
			this.pctRightImage.RightToLeft = ((RightToLeft)(resources.GetObject("pctRightImage.RightToLeft")));
			this.pctRightImage.Size = ((System.Drawing.Size)(resources.GetObject("pctRightImage.Size")));
			this.pctRightImage.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("pctRightImage.SizeMode")));
			this.pctRightImage.TabIndex = ((int)(resources.GetObject("pctRightImage.TabIndex")));
			this.pctRightImage.TabStop = false;
			this.pctRightImage.Text = resources.GetString("pctRightImage.Text");
			this.pctRightImage.Visible = ((bool)(resources.GetObject("pctRightImage.Visible")));
			// 
			// pnlLeftImage
			// 
			this.pnlLeftImage.AccessibleDescription = resources.GetString("pnlLeftImage.AccessibleDescription");
			this.pnlLeftImage.AccessibleName = resources.GetString("pnlLeftImage.AccessibleName");
			this.pnlLeftImage.Anchor = ((AnchorStyles)(resources.GetObject("pnlLeftImage.Anchor")));
			this.pnlLeftImage.AutoScroll = ((bool)(resources.GetObject("pnlLeftImage.AutoScroll")));
			this.pnlLeftImage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLeftImage.AutoScrollMargin")));
			this.pnlLeftImage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLeftImage.AutoScrollMinSize")));
			this.pnlLeftImage.BackColor = System.Drawing.Color.Transparent;
			this.pnlLeftImage.BackgroundImage = ((Image)(resources.GetObject("pnlLeftImage.BackgroundImage")));
			this.pnlLeftImage.Controls.Add(this.detInformationalImage);
			this.pnlLeftImage.Dock = ((DockStyle)(resources.GetObject("pnlLeftImage.Dock")));
			this.pnlLeftImage.Enabled = ((bool)(resources.GetObject("pnlLeftImage.Enabled")));
			this.pnlLeftImage.Font = ((System.Drawing.Font)(resources.GetObject("pnlLeftImage.Font")));
			this.pnlLeftImage.ImeMode = ((ImeMode)(resources.GetObject("pnlLeftImage.ImeMode")));
			this.pnlLeftImage.Location = ((System.Drawing.Point)(resources.GetObject("pnlLeftImage.Location")));
			this.pnlLeftImage.Name = "pnlLeftImage";
			this.pnlLeftImage.RightToLeft = ((RightToLeft)(resources.GetObject("pnlLeftImage.RightToLeft")));
			this.pnlLeftImage.Size = ((System.Drawing.Size)(resources.GetObject("pnlLeftImage.Size")));
			this.pnlLeftImage.TabIndex = ((int)(resources.GetObject("pnlLeftImage.TabIndex")));
			this.pnlLeftImage.Text = resources.GetString("pnlLeftImage.Text");
			this.pnlLeftImage.Visible = ((bool)(resources.GetObject("pnlLeftImage.Visible")));
			// 
			// detInformationalImage
			// 
			this.detInformationalImage.AccessibleDescription = resources.GetString("detInformationalImage.AccessibleDescription");
			this.detInformationalImage.AccessibleName = resources.GetString("detInformationalImage.AccessibleName");
			this.detInformationalImage.Anchor = ((AnchorStyles)(resources.GetObject("detInformationalImage.Anchor")));
			this.detInformationalImage.AutoScroll = ((bool)(resources.GetObject("detInformationalImage.AutoScroll")));
			this.detInformationalImage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("detInformationalImage.AutoScrollMargin")));
			this.detInformationalImage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("detInformationalImage.AutoScrollMinSize")));
			this.detInformationalImage.BackColor = System.Drawing.SystemColors.Window;
			this.detInformationalImage.BackgroundImage = ((Image)(resources.GetObject("detInformationalImage.BackgroundImage")));
			this.detInformationalImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.detInformationalImage.Dock = ((DockStyle)(resources.GetObject("detInformationalImage.Dock")));
			this.detInformationalImage.Enabled = ((bool)(resources.GetObject("detInformationalImage.Enabled")));
			this.detInformationalImage.Font = ((System.Drawing.Font)(resources.GetObject("detInformationalImage.Font")));
			this.detInformationalImage.ImeMode = ((ImeMode)(resources.GetObject("detInformationalImage.ImeMode")));
			this.detInformationalImage.Location = ((System.Drawing.Point)(resources.GetObject("detInformationalImage.Location")));
			this.detInformationalImage.Name = "detInformationalImage";
			this.detInformationalImage.RightToLeft = ((RightToLeft)(resources.GetObject("detInformationalImage.RightToLeft")));
			this.detInformationalImage.Size = ((System.Drawing.Size)(resources.GetObject("detInformationalImage.Size")));
			this.detInformationalImage.TabIndex = ((int)(resources.GetObject("detInformationalImage.TabIndex")));
			this.detInformationalImage.TabStop = false;
			this.detInformationalImage.TipWindowFilePath = null;
			this.detInformationalImage.Visible = ((bool)(resources.GetObject("detInformationalImage.Visible")));
			// 
			// OnScreenTextControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pnlBrowserHost);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "OnScreenTextControl";
			this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.pnlBrowserHost.ResumeLayout(false);
			this.pnlRichTextCtrlHost.ResumeLayout(false);
			this.pnlTitle.ResumeLayout(false);
			this.pnlRightImage.ResumeLayout(false);
			this.pnlLeftImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
			
		#region Event Handlers
		
		/// <summary>
		/// Dock is Fill, but the size is copied from the host panel whenever the browser becomes
		/// visible, so it matches the panel at once.
		/// </summary>
		private void browserCtrl_VisibleChanged(object sender, EventArgs e)
		{
			AxSHDocVw.AxWebBrowser axBrowser = sender as AxSHDocVw.AxWebBrowser;
			if(axBrowser != null && axBrowser.Visible)
			{				
				axBrowser.Size = this.pnlRichTextCtrlHost.Size;
			}
		}	

		#endregion
	}
}
