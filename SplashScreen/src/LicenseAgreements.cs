/*
 * Builds the full text of a license agreement for one of the three byte codes in LicenseTypes. A
 * single template holds the shared clauses with angle-bracket tags. Each switch case supplies four
 * clause blocks (grant, cost, the end of the damages clause and the software list), splices them
 * in, then replaces the remaining tags with that license's names, agreement kind, product name and
 * governing state. The result is a plain string that SplashScreen.label2_Click places in a
 * scrollable label. Nothing is cached, so each call rebuilds the text from the template.
 */
namespace SplashScreen

{
  /// <summary>
  /// Stateless holder: every call to GetLicAgree works only on its own local strings.
  /// </summary>
  public static class LicenseAgreements
  {
    /// <summary>
    /// Returns the agreement text for type. Any value other than 0, 1 or 2 (such as 255) matches no
    /// case. The template then comes back unchanged, with every tag such as &lt;licensegrant&gt;
    /// and &lt;Company1&gt; still in it, and no exception is raised.
    /// </summary>
    public static string GetLicAgree(byte type)
    {
      // Template shared by all three licenses. Clauses 1 and 9 are absent because <licensegrant>
      // and <softcost> supply them. Clause 10 stops mid-sentence after "OR" so that <cutsec> can
      // finish it, so the numbering and that break point must stay in step with the per-case
      // blocks. <Company2> marks places that need the all-caps form of the name, inside the
      // capitalised liability text.
      string agree = @"IMPORTANT - READ CAREFULLY: This <agreetype> License Agreement (""<agreetag>"") is a legal
agreement between you(either an individual or a single entity) and
<Company1> for the software products identified above, which
includes computer software and may include associated media, printed materials,
and ""online"" or electronic documentation(""Product""). An amendment or addendum
to this <agreetag> may accompany the Product.

YOU AGREE TO BE BOUND BY THE TERMS OF THIS <agreetag> BY INSTALLING, COPYING, OR
OTHERWISE USING THE PRODUCT. IF YOU DO NOT AGREE, DO NOT INSTALL OR USE THE
PRODUCT AND RETURN IT TO <Company2>.

<softcontains>
<licensegrant>
2.   UPGRADES/PATCHES. To utilize Product upgrades and patches, you must first be
      licensed for the originally installed product. After upgrading, you may no
      longer use the product that formed the basis for your upgrade eligibility.

3.   ADDITIONAL SOFTWARE/COMPONENT LICENSES. This <agreetag> applies to updates, supplements
      or components to the original Product that <Company1> may
      provide to you or make available to you after the date you obtain your initial
      copy of the Product, unless we provide other terms along with the update,
      supplement or component.The Product may contain certain components that include
      a separate end user license agreement.

4.   TRANSFER-Internal. You may move the Server Software to a different Server.

5.   LIMITATION ON REVERSE ENGINEERING, DECOMPILATION, AND DISASSEMBLY. You may not
      reverse engineer, decompile, or disassemble the Product, except and only to the
      extent that it is expressly permitted by applicable law notwithstanding this
      limitation.

6.   TERMINATION. Without prejudice to any other rights, <Company1>
      may cancel this <agreetag> if you do not abide by the terms and conditions of this <agreetag>,
      in which case you must destroy all copies of the Product and all of its component
      parts.

7.   CONSENT TO USE OF DATA. You agree that <Company1> may collect
      and use technical information gathered in any manner as part of the product
      support services provided to you, if any, related to the Product.
      <Company1> may use this information solely to improve our
      products or to provide customized services or technologies to you and will
      not disclose this information in a form that personally identifies you.

8.   NOT FOR RESALE SOFTWARE. Product may not be resold or transferred to any other
      dealer, end-user or any other entity.

<softcost>
10. EXCLUSION OF INCIDENTAL, CONSEQUENTIAL AND CERTAIN OTHER DAMAGES. TO THE MAXIMUM
      EXTENT PERMITTED BY APPLICABLE LAW, IN NO EVENT SHALL <Company2>
      BE LIABLE FOR ANY SPECIAL, INCIDENTAL, INDIRECT, PUNITIVE OR CONSEQUENTIAL DAMAGES
      WHATSOEVER (INCLUDING, BUT NOT LIMITED TO, DAMAGES FOR LOSS OF PROFITS OR
      CONFIDENTIAL OR OTHER INFORMATION, FOR BUSINESS INTERRUPTION, FOR PERSONAL INJURY,
      FOR LOSS OF PRIVACY, FOR FAILURE TO MEET ANY DUTY INCLUDING OF GOOD FAITH OR OF
      REASONABLE CARE, FOR NEGLIGENCE, AND FOR ANY OTHER PECUNIARY OR OTHER LOSS
      WHATSOEVER) ARISING OUT OF OR IN ANY WAY RELATED TO THE USE OF OR INABILITY TO
      USE THE PRODUCT, THE PROVISION OF OR FAILURE TO PROVIDE SUPPORT SERVICES, OR
      OTHERWISE UNDER OR IN CONNECTION WITH ANY PROVISION OF THIS <agreetag>, EVEN IN THE EVENT
      OF THE FAULT, TORT(INCLUDING NEGLIGENCE), STRICT LIABILITY, BREACH OF CONTRACT OR
<cutsec>
11. APPLICABLE LAW. This <agreetag> is governed by the laws of the State of <statename>.

12. ENTIRE AGREEMENT. This <agreetag> (including any addendum or amendment to this <agreetag> which
      is included with the Product) (if applicable) are the entire agreement between you
      and <Company1> relating to the Product and the support
      services(if any) and they supersede all prior or contemporaneous oral or written
      communications, proposals and representations with respect to the Product or any
      other subject matter covered by this <agreetag>. To the extent, the terms of any
      <Company1> policies or programs for support services conflict
      with the terms of this <agreetag>, the terms of this <agreetag> shall control.

13. The Product is protected by copyright and other intellectual property laws and
      treaties. <Company1> owns the title, copyright, and other
      intellectual property rights in the Product.The Product is licensed, not sold.";

      // Declared outside the switch and assigned in every case block. C# only allows them to be
      // read where they are definitely assigned, so they are used solely inside the cases.
      string licensegrant, softcost, cutsec, softcontains;


      // The byte is compared against the const byte fields of LicenseTypes; being constants is
      // what lets those fields serve as case labels.
      switch(type)
      {
        // Code 0 is a dealer agreement with separate server and client software, so its grant has
        // four items and its software list has two entries.
        case LicenseTypes.TALVONIAStudio: 
          {
            // Becomes clause 1. It still contains <Company1> and <agreetag>, which the constant
            // replacements further down fill in.
            licensegrant = @"1.   GRANT OF LICENSE. <Company1> grants you the following rights
      provided you comply with all terms and conditions of this <agreetag>:
         a.Server Software. You may install one copy of the Server Software on a single
            Server.
         b.Client Software. You may install and use the Client Software on any number of
            internal Devices so long as it is being used only in conjunction with the
            Server Software.
         c.Device Access. Any number of Devices (example:  iLink units) may use or access
            the services of a Server running the Server Software.
         d.Reservation of Rights. <Company1> reserves all rights not
            expressly granted to you in this <agreetag>.
";

            // Clause 9 for this code ties the free cost to a minimum of 24 units bought in each
            // 12-month period; code 1 uses the same wording.
            softcost = @"9.   COST OF SOFTWARE. <softname> as a whole is provided FREE of charge to active
      authorized <Company1> dealers as long as a minimum of 24
      units are purchased every 12-month period. These units may consist of any
      products that are currently supported by <softname>. Dealers not meeting these
      minimums may incur costs to access support and future updates of the software.
";

            // Closes the sentence that clause 10 leaves open after "BREACH OF CONTRACT OR". The
            // leading spaces match the indentation of the clause it continues.
            cutsec = @"      BREACH OF WARRANTY OF <Company2>, AND EVEN IF FABRIKAM LABS
      INC. HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.
";

            softcontains = @"<softname> contains the following software:
• ""Server Software"" provides services or functionality on your server
   (your computers capable of running the Server Software are ""Servers"")
• ""Client Software"" allows an electronic device (""Device"") to access or
   utilize the Server Software.
";

            // Clause blocks must be spliced in before the constant replacements because they carry
            // <Company1>, <Company2>, <agreetag> and <softname> themselves. Reversing the order
            // would leave those tags as literal text in the output. string.Replace swaps every
            // occurrence, is case-sensitive and returns a new string, hence the reassignment.
            agree = agree.Replace("<licensegrant>", licensegrant);
            agree = agree.Replace("<softcost>", softcost);
            agree = agree.Replace("<cutsec>", cutsec);
            agree = agree.Replace("<softcontains>", softcontains);
            
            //constants
            agree = agree.Replace("<agreetype>", "Dealer");
            // Every <agreetag> becomes the short tag, including those inside the spliced clauses.
            // <agreetype> appears only once, in the opening sentence.
            agree = agree.Replace("<agreetag>", "DLA");
            agree = agree.Replace("<Company1>", "Fabrikam Labs Inc.");
            agree = agree.Replace("<Company2>", "FABRIKAM LABS INC.");
            agree = agree.Replace("<softname>", "iConnect Studio");
            agree = agree.Replace("<statename>", "New Hampshire");

            break;
          }
        // Code 1 has one combined client/server component, so its grant has three items and its
        // software list a single entry. Its cost and damages blocks match code 0, and among the
        // constants only the product name differs.
        case LicenseTypes.iScentral:
          {
            licensegrant = @"1.   GRANT OF LICENSE. <Company1> grants you the following rights
      provided you comply with all terms and conditions of this <agreetag>:
         a.Client/Server Software. You may install one copy of the Server Software on a single
            Server.
         b.Device Access. Any number of Devices (example:  iScent units) may use or access
            the services of a Server running the Server Software.
         c.Reservation of Rights. <Company1> reserves all rights not
            expressly granted to you in this <agreetag>.
";

            softcost = @"9.   COST OF SOFTWARE. <softname> as a whole is provided FREE of charge to active
      authorized <Company1> dealers as long as a minimum of 24
      units are purchased every 12-month period. These units may consist of any
      products that are currently supported by <softname>. Dealers not meeting these
      minimums may incur costs to access support and future updates of the software.
";

            cutsec = @"      BREACH OF WARRANTY OF <Company2>, AND EVEN IF FABRIKAM LABS
      INC. HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.
";

            softcontains = @"<softname> contains the following software:
• ""Client/Server Software"" provides services or functionality on your server
   (your computers capable of running the Server Software are ""Servers"") and
   allows an electronic device (""Device"") to access or utilize the Server Software
";

            agree = agree.Replace("<licensegrant>", licensegrant);
            agree = agree.Replace("<softcost>", softcost);
            agree = agree.Replace("<cutsec>", cutsec);
            agree = agree.Replace("<softcontains>", softcontains);

            //constants
            agree = agree.Replace("<agreetype>", "Dealer");
            agree = agree.Replace("<agreetag>", "DLA");
            agree = agree.Replace("<Company1>", "Fabrikam Labs Inc.");
            agree = agree.Replace("<Company2>", "FABRIKAM LABS INC.");
            agree = agree.Replace("<softname>", "iScentral");
            agree = agree.Replace("<statename>", "New Hampshire");

            break;
          }
        // Code 2 is a Software rather than a Dealer agreement with a different licensor, and its
        // clause 9 sets no purchase minimum. label2_Click picks the matching dialog title for this
        // code.
        case LicenseTypes.AE4000:
          {
            licensegrant = @"1.   GRANT OF LICENSE. <Company1> grants you the following rights
      provided you comply with all terms and conditions of this <agreetag>:
         a.Server Software. You may install one copy of the Server Software on a single
            Server.
         b.Device Access. Any number of Devices (example:  AE4000 units) may use or access
            the services of a Server running the Server Software.
         c.Reservation of Rights. <Company1> reserves all rights not
            expressly granted to you in this <agreetag>.
";

            softcost = @"9.   COST OF SOFTWARE. <softname> as a whole is provided FREE of charge to active
      authorized <Company1> clients
";

            cutsec = @"      BREACH OF WARRANTY OF <Company2>, AND EVEN IF CONTOSO AROMA
      HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.
";

            softcontains = @"<softname> contains the following software:
• ""Server Software"" provides services or functionality on your server
   (your computers capable of running the Server Software are ""Servers"")
";

            agree = agree.Replace("<licensegrant>", licensegrant);
            agree = agree.Replace("<softcost>", softcost);
            agree = agree.Replace("<cutsec>", cutsec);
            agree = agree.Replace("<softcontains>", softcontains);

            //constants
            agree = agree.Replace("<agreetype>", "Software");
            // With these values the opening sentence reads: This Software License Agreement
            // ("SLA"), and every later <agreetag> becomes SLA.
            agree = agree.Replace("<agreetag>", "SLA");
            agree = agree.Replace("<Company1>", "Contoso Aroma");
            agree = agree.Replace("<Company2>", "CONTOSO AROMA");
            agree = agree.Replace("<softname>", "AE4000 Management Studio");
            agree = agree.Replace("<statename>", "Florida");

            break;
          }
      }




      // Returned whether or not a case matched. An unknown type is visible to callers only through
      // the unreplaced tags.
      return agree;
    }

  }
}
