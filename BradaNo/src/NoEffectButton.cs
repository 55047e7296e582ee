using System.Windows.Forms;
namespace BradaNo
{
    /// <summary>
    /// Button that never reports itself as the form's default, so it never gets the default-button
    /// highlight.
    /// </summary>
    class NoEffectButton : Button
    {
        public override void NotifyDefault(bool value)
        {
            // Passing false whatever the form asks keeps the default look off.
            base.NotifyDefault(false);
        }
    }
}
