/*
 * Tests the Register wizard: the trial and Close buttons, the switch between the option panel and
 * the entry panels, and refused activations. Each test shows a new wizard over a rebuilt database.
 * Panels are found by type, since the option panel is removed while an entry panel is shown.
 */
using System.Linq;
using System.Windows.Forms;
using _Mod_Registration;
using SolteRia.Dialogues.License;
using Xunit;

namespace SolteRia.Tests
{
    public class RegisterTests
    {
        static Register Open()
        {
            TestDb.Fresh();
            var register = new Register { LFile1 = new SKCLNET.LFile() };
            register.Show();
            Application.DoEvents();
            return register;
        }

        static T Panel<T>(Register register) where T : Control
        {
            // SingleOrDefault gives null when no panel of that type is shown and throws if two are
            // present.
            return UI.All(register).OfType<T>().SingleOrDefault();
        }

        [Fact]
        public void TrialStartsTheProgramAndCloseDoesNot()
        {
            // Both the trial and Close dispose the wizard, but only the trial sets _startApp.
            Register register = Open();
            UI.Click(Panel<PurchaseOptions>(register), "Continue the trial");
            Assert.True(register._startApp);
            Assert.True(register.IsDisposed);

            register = Open();
            UI.Click(register, "Close");
            Assert.False(register._startApp);
            Assert.True(register.IsDisposed);
        }

        [Fact]
        public void EachChoiceShowsItsPanelAndBackBringsTheSameOptionsBack()
        {
            Register register = Open();
            PurchaseOptions options = Panel<PurchaseOptions>(register);

            UI.Click(options, "Purchase a licence");
            Assert.IsType<EnterLicense>(Panel<EnterLicense>(register));
            // The option panel is removed while an entry panel is shown, and Back restores the
            // same instance rather than a new one.
            Assert.Null(Panel<PurchaseOptions>(register));
            UI.Click(register, "<<Back");
            Assert.Same(options, Panel<PurchaseOptions>(register));

            UI.Click(options, "Register with a licence ID and password");
            Assert.IsType<EnterLicense>(Panel<EnterLicense>(register));
            UI.Click(register, "<<Back");

            UI.Click(options, "Manual activation with two codes");
            Assert.NotNull(Panel<ManualActivation>(register));
            UI.Click(register, "<<Back");
            Assert.Same(options, Panel<PurchaseOptions>(register));
            // Back is hidden again once the options are showing.
            Assert.False(UI.Find<Button>(register, "btnBack").Visible);
            register.Close();
        }

        [Fact]
        public void ActivationsAreRefusedAndTheProgramDoesNotStart()
        {
            Register register = Open();
            UI.Click(Panel<PurchaseOptions>(register), "Register with a licence ID and password");
            // Both activation routes are expected to be refused with a message box.
            UI.Find<TextBox>(register, "tbLicenseID").Text = "ID-1234";
            UI.Find<TextBox>(register, "tbPassword").Text = "secret";
            UI.Answer(() => UI.Click(register, "Activate"), UI.Press("OK", text => Assert.Contains("refused", text)));

            UI.Click(register, "<<Back");
            UI.Click(Panel<PurchaseOptions>(register), "Manual activation with two codes");
            UI.Find<TextBox>(register, "tbCode1").Text = "1111";
            UI.Find<TextBox>(register, "tbCode2").Text = "2222";
            UI.Answer(() => UI.Click(register, "Activate"), UI.Press("OK", text => Assert.Contains("refused", text)));

            Assert.False(register._startApp);
            // After both refusals the wizard is still open and the program has not started.
            Assert.False(register.IsDisposed);
            register.Close();
        }
    }
}
