/*
 * Shows a promotional dialog when the package is removed, then runs the standard uninstall;
 * installation goes straight to the base class with no extra steps.
 */
using System.Collections.Generic;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Reflection;

namespace Calrizo.Common
{
    /// <summary>
    /// RunInstaller(true) lets installer tools find this class and call its Install and Uninstall
    /// overrides.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerPromotion : Installer
    {
        public InstallerPromotion()
        { }


        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Any exception thrown while loading the embedded logo or showing the dialog is caught
            // and ignored, so the promotion cannot stop removal.
            try
            {
                // The last two strings are mail-link fragments in which each %0D%0A encodes a line
                // break in the message body.
                PromotionBox.Show("Thank You",
                    	"We hope you found the Unicode Icons Development Kit to be useful.  Please take a moment to tell a friend about Calrizo Software, or to tell us what you think.  Visit http://www.vendorsoftware.example any time for a current list of products and updates!",
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("UnicodeIconsPromotions.UI_Logo_B.png"), true,
                        "Download Collectioneer Cartography", "http://vendorsoftware.example/downloads/cartography",
                        "Download Collectioneer UltraName", "http://vendorsoftware.example/downloads/ultraname",
                        "your_friends@email.address.here?subject=Calrizo Software&body=Greetings!  I've just tried a product from Calrizo Software and I thought you might like to see it yourself.%0D%0A%0D%0APlease visit http://vendorsoftware.example and take a look!",
                        "info@vendorsoftware.example?subject=Feedback on Unicode Icons&body=Software:  Unicode Icons Development Kit%0D%0A%0D%0AVersion:  3.1%0D%0A%0D%0A%0D%0AComments:  ");
            }
            catch
            {
            }
            finally
            {
                // Calling this in finally makes the standard uninstall run whether or not the
                // dialog succeeded.
                base.Uninstall(savedState);
            }
        }
    }
}
