/*
 * An installer class that adds nothing at install time, but on uninstall loads a logo embedded in
 * the running assembly and passes it to PromotionBox.Show with a thank-you message, two download
 * offers and two prefilled message templates. Any exception from that step is discarded, and the
 * base uninstall always runs afterwards.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;

namespace Calrizo.Common
{
    /// <summary>
    /// The attribute lets installer tools pick up this class from the assembly.
    /// </summary>
    [RunInstaller( true )]
    public class InstallerPromotion : Installer
    {
        public InstallerPromotion()
        {
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                System.Reflection.Assembly asm;
                Stream png;

                // Fetch our icon
                asm = System.Reflection.Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null if no resource has this exact name; that
                // null is passed along unchecked.
                png = asm.GetManifestResourceStream("UnicodeIconsPromotions.UI_Logo_B.png");


                // In the two message templates, %0D%0A is an encoded line break inside the body
                // text.
                PromotionBox.Show( "Thank You",
                    "We hope you found the Unicode Icons Development Kit to be useful.  Please take a moment to tell a friend about Calrizo Software, or to tell us what you think.  Visit http://www.products-home.example any time for a current list of products and updates!",
                    png,
                    true,
                    "Download the FREE Console\nColor System Development Kit",
                    "http://dl.winsite.com/bin/downl?21500000036673",
                    "Download the FREE\nJotPage Text Editor",
                    "http://dl.winsite.com/bin/downl?21500000036674",
                    "your_friends@email.address.here?subject=Calrizo Software&body=Greetings!  I've just tried a product from Calrizo Software and I thought you might like to see it yourself.%0D%0A%0D%0APlease visit http://www.products-home.example and take a look!",
                    "feedback@products-home.example?subject=Feedback on Unicode Icons&body=Software:  Unicode Icons Development Kit%0D%0A%0D%0AVersion:  3.1%0D%0A%0D%0A%0D%0AComments:  " );
            }
            catch
            {
            }
            finally
            {
                // Because this runs in finally, a failure in the dialog step cannot stop the
                // actual uninstall.
                base.Uninstall (savedState);
            }
        }
    }
}
