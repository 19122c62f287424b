/*
 * Tests the on-screen text control and the data entry tip control on a shown form. They cover
 * token resolution through a string formatter, browser mode, tip images and titles, the hover tip
 * window, opening the tip file on a click and the designer action list. Mouse and hover input is
 * posted as window messages through Ui.Post. Help requests and message boxes are captured by
 * Ui.RecordHelp and Ui.Answering.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.Windows.Forms.CompositeControls.Example;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class TextAndTipTests : IDisposable
    {
        readonly Form _form = new Form();

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Adds the control to the shared form, shows the form and pumps messages, so child
        /// controls exist before a test looks them up.
        /// </summary>
        T Show<T>(T control) where T : Control
        {
            _form.Controls.Add(control);
            _form.Show();
            Ui.Pump();
            return control;
        }

        [Fact]
        public void OnScreenTextShowsItsTextSourcesWithTheirTokensResolved()
        {
            OnScreenTextControl text = Show(new OnScreenTextControl { StringFormatter = new CompanyFormatter() });
            RichTextBox box = Ui.Find<RichTextBox>(text);

            // A known {{ }} token is replaced by the formatter's value, while an unknown token is
            // left as written.
            text.StaticTextSource = "Welcome to {{Company}}, {{Unknown}}.";
            Assert.Equal("Welcome to Northwind Traders, {{Unknown}}.", box.Text);
            // A collection is shown one entry per line, each resolved, with an empty line after
            // the last.
            text.TextSourceColection = new StringCollection { "One", "{{Company}}" };
            Assert.Equal(new[] { "One", "Northwind Traders", "" }, box.Text.Split('\n').Select(line => line.TrimEnd('\r')));
            // RTF input is shown as its plain text.
            text.SetRtfText(@"{\rtf1\ansi Plain {\b bold}}");
            Assert.Equal("Plain bold", box.Text.Trim());

            // Setting the left image also sets InfoTipTitle from the tip type.
            text.SetLeftImage(DataEntryTipType.ImportantInfo);
            Assert.Equal("Important Information", text.InfoTipTitle);
        }

        [Fact]
        public void BrowserModeDropsTheTextSourcesAndShowsThePage()
        {
            OnScreenTextControl text = Show(new OnScreenTextControl());
            text.StaticTextSource = "Text";
            // Browser mode clears StaticTextSource and hides the rich text box. The HTML file path
            // then becomes the browser's text.
            text.BrowserMode = true;
            Assert.Null(text.StaticTextSource);
            Assert.False(Ui.Find<RichTextBox>(text).Visible);

            text.SetHtmlFileSource("/help/page.htm");
            AxSHDocVw.AxWebBrowser browser = Ui.Find<AxSHDocVw.AxWebBrowser>(text);
            Assert.True(browser.Visible);
            Assert.Equal("/help/page.htm", browser.Text);
        }

        [Fact]
        public void ATipShowsTheImageAndDescriptionOfItsType()
        {
            DataEntryTipControl tip = Show(new DataEntryTipControl());
            PictureBox image = Ui.Find<PictureBox>(tip);
            Assert.Equal(DataEntryTipType.DidYouKnow, tip.TipType);
            foreach (DataEntryTipType type in Enum.GetValues(typeof(DataEntryTipType)))
            {
                // The image is cleared first, so each assert proves that this type set an image,
                // not an earlier one.
                image.Image = null;
                tip.TipType = type;
                Assert.NotNull(image.Image);
            }
            // The description follows the last type set in the loop, not the DidYouKnow default.
            Assert.Equal("Show me how", tip.GetTipTypeDescription());
        }

        [Fact]
        public void HoverTextShowsInATipWindowUntilTheMouseLeaves()
        {
            DataEntryTipControl tip = Show(new DataEntryTipControl { StringFormatter = new CompanyFormatter() });
            tip.SetHoverTipText("Ask {{Company}}.");
            PictureBox image = Ui.Find<PictureBox>(tip);

            // The first posted message shows the TipForm with the formatted hover text, and the
            // second hides it.
            Ui.Post(image, 0x2A1);
            Form window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "TipForm");
            Assert.True(window.Visible);
            Assert.Equal("Ask Northwind Traders.", window.Controls[0].Text);

            Ui.Post(image, 0x2A3);
            Assert.False(window.Visible);
        }

        [Fact]
        public void AClickOpensTheTipFileOrSaysThatItIsMissing()
        {
            Func<int, string[]> help = Ui.RecordHelp();
            DataEntryTipControl tip = Show(new DataEntryTipControl { TipWindowFilePath = "/no/such/tip.htm" });
            PictureBox image = Ui.Find<PictureBox>(tip);
            // If the tip file is missing, a click shows one OK message.
            Assert.Equal(new[] { "No Help topic is associated with this item." },
                Ui.Answering(() => { Ui.Post(image, 0x201, 1); Ui.Post(image, 0x202); }, "OK"));

            // GetTempFileName creates the file, so this path exists, and a click passes it to the
            // help viewer.
            tip.TipWindowFilePath = Path.GetTempFileName();
            Ui.Post(image, 0x201, 1);
            Ui.Post(image, 0x202);
            Assert.Equal(new[] { tip.TipWindowFilePath }, help(1));
        }

        [Fact]
        public void TheDesignerActionListOffersTheTipSettings()
        {
            DataEntryTipControl tip = new DataEntryTipControl();
            DataEntryTipActionList actions = new DataEntryTipActionList(tip);
            // The action list offers exactly these three properties in this order. Setting TipType
            // through it sets the control's TipType.
            Assert.Equal(new[] { "TipWindowFilePath", "TipWindowHelpPage", "TipType" },
                actions.GetSortedActionItems().OfType<DesignerActionPropertyItem>().Select(item => item.MemberName));

            actions.TipType = DataEntryTipType.ShowMeHow;
            Assert.Equal(DataEntryTipType.ShowMeHow, tip.TipType);
        }
    }
}
