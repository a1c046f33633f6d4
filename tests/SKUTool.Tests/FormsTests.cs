/*
 * Drives the program's forms inside the test process: each form is shown modelessly, its private
 * controls are reached by field name through reflection, and menus and buttons are fired with
 * PerformClick and PerformSelect. The tests cover the agreement dialog's stored answer, MainForm's
 * assessment run, the menu hints on the status bar, and the Help and About dialogs, which
 * Modal.CloseNext reads and closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SKUTool.Tests
{
	public class FormsTests
	{
		static T Field<T>(object owner, string name)
		{
			// GetField returns null for a renamed or missing field, so a name that no longer
			// matches fails here with a NullReferenceException.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void AgreementStoresAcceptAndDecline()
		{
			// Read before any click so the finally block can put the earlier answer back.
			bool acceptedBefore = CommonRegistry.EualAccepted;
			using (EulaDialog dialog = new EulaDialog())
			{
				// Shown modelessly, so the button clicks below run straight away instead of
				// waiting for a modal loop to end.
				dialog.Show();
				Button accept = (Button)dialog.Controls["btnAccept"];
				Button decline = (Button)dialog.Controls["btnDecline"];
				try
				{
					Assert.StartsWith("END-USER LICENSE AGREEMENT", dialog.Controls["EulaDisplay"].Text);

					accept.PerformClick();
					Assert.True(CommonRegistry.EualAccepted);
					Assert.Equal(DialogResult.OK, dialog.DialogResult);

					// The same dialog takes both clicks in turn, so the decline has to overwrite
					// the acceptance just stored.
					decline.PerformClick();
					Assert.False(CommonRegistry.EualAccepted);
					Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
				}
				finally
				{
					// An acceptance given before the test comes back through the agreement's own
					// button; otherwise the test leaves no answer behind.
					if (acceptedBefore)
						accept.PerformClick();
					else
						using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"software\Microsoft\Platform Builder\5.00\LicenseTool"))
							key.DeleteValue("EulaAccepted", false);
				}
			}
		}

		[Fact]
		public void AssessMenuFillsResultsAndEnablesSave()
		{
			// This class has no shared fixture, so the test makes and deletes its own folder.
			string folder = Path.Combine(Path.GetTempPath(), "skutool-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string config = Path.Combine(folder, "ceconfig.h");
			File.WriteAllText(config, "#define VIEWERS_MODULES_DOCVIEWER 1\n#define VOIP_MODULES_MSMSGS 1\n");
			try
			{
				using (MainForm form = new MainForm())
				{
					form.Show();
					// Assess stays disabled until a path is entered, and Save stays disabled even
					// after that, until an assessment has run.
					Assert.False(Field<MenuItem>(form, "menuAssess").Enabled);
					Field<TextBox>(form, "PlatformFile").Text = config;
					Assert.False(Field<MenuItem>(form, "menuSave").Enabled);

					Field<MenuItem>(form, "menuAssess").PerformClick();

					ListView results = Field<ListView>(form, "ResultView");
					// Two enabled defines give two rows; a row's Text holds the tier and
					// SubItems[1] the feature name.
					Assert.Equal(2, results.Items.Count);
					Assert.Equal("Pro", results.Items[0].Text);
					Assert.Equal("Windows Messenger", results.Items[0].SubItems[1].Text);
					// The label shows ProPlus although the first row is a Pro feature, so the
					// other feature sets the required tier.
					Assert.Equal("ProPlus license", Field<Label>(form, "lblComment").Text);
					Assert.Equal("Assessment complete.", Field<StatusBar>(form, "StatusBar").Text);
					Assert.True(Field<MenuItem>(form, "menuSave").Enabled);
					Assert.True(Field<ToolBarButton>(form, "tbPrint").Enabled);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void MenuHintsGiveBackTheStatusTextWhenTheMenuCloses()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				StatusBar status = Field<StatusBar>(form, "StatusBar");
				MainMenu menu = Field<MainMenu>(form, "mainMenu1");
				// OnCollapse is protected, so it is called by reflection to raise the menu's
				// Collapse event as closing the menu does.
				MethodInfo collapse = typeof(MainMenu).GetMethod("OnCollapse", BindingFlags.NonPublic | BindingFlags.Instance);

				// The top menu is selected before its item so the item's hint is shown in the same
				// way as when a user opens the menu.
				Field<MenuItem>(form, "MainMenu").PerformSelect();
				Field<MenuItem>(form, "menuOpen").PerformSelect();
				Assert.Equal("Choose the ceconfig.h file of a platform build", status.Text);
				collapse.Invoke(menu, new object[] { EventArgs.Empty });
				Assert.Equal("Ready", status.Text);

				// Setting a different text first shows that collapsing restores the text held
				// before the menu opened, not a fixed "Ready".
				status.Text = "Assessment complete.";
				Field<MenuItem>(form, "menuMainHelp").PerformSelect();
				Assert.Equal("Help and program information", status.Text);
				collapse.Invoke(menu, new object[] { EventArgs.Empty });
				Assert.Equal("Assessment complete.", status.Text);
			}
		}

		[Fact]
		public void HelpAndAboutOpenWithTheirTexts()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();

				string help = null, about = null;
				// The callback runs while the dialog is still open, before CloseNext closes it;
				// title and text are joined with "|" so one assert checks both.
				Modal.CloseNext(() => Field<MenuItem>(form, "menuHelp").PerformClick(),
					dialog => help = dialog.Text + "|" + dialog.Controls["txtHelp"].Text);
				Assert.StartsWith("Help|Using the program", help);

				Modal.CloseNext(() => Field<MenuItem>(form, "menuAbout").PerformClick(),
					dialog => about = dialog.Text + "|" + dialog.Controls["lblVersion"].Text);
				Assert.Equal("About|Version 1.0", about);
			}
		}
	}
}
