/*
 * The licence wizard's manual activation panel: the entry panel of EnterLicense, where the two
 * registration codes go to the licensing library's manual activation instead.
 */
namespace _Mod_Registration
{
    public class ManualActivation : EnterLicense
    {
        public ManualActivation()
        {
            this.Name = "ManualActivation";
            this.lblLicenseID.Values.Text = "Code 1";
            this.lblPassword.Values.Text = "Code 2";
            this.tbLicenseID.Name = "tbCode1";
            this.tbPassword.Name = "tbCode2";
            this.tbPassword.UseSystemPasswordChar = false;
        }

        protected override bool activate(string code1, string code2)
        {
            return LFile1.ActivateManual(code1, code2);
        }
    }
}
