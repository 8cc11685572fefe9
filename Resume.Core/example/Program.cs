/*
 * Runs the core library as a short demonstration. It fills a shopping cart and prints its lines
 * and grand total through ShoppingCartResource. It builds a résumé Content from a sidebar profile
 * and five HTML sections, then prints what ContentHtml renders for each. With exactly two
 * arguments it also sends the cart's total by e-mail.
 */
using System;
using System.Threading.Tasks;
using Resume.Core.Models.Entity;
using Resume.Core.Models.NonEntity;
using Resume.Core.Models.Resource;
using Resume.Core.Services;
using Resume.Core.Services.ContentServiceSegments;

namespace Resume.Core.Example
{
    /// <summary>
    /// The library's example: a shopping cart, the résumé's HTML and, given a SendGrid host and key, one e-mail.
    /// Usage: Resume.Core.Example [sendGridHost apiKey]
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var cart = new ShoppingCart("user-1");
            // The cart calls this step after each change; here it does nothing, so nothing is
            // stored.
            Func<Task> save = () => Task.CompletedTask;
            await cart.AddCartItem(new Item("Coffee", "user-1", 2.50m) { Id = 1 }, 2, save);
            await cart.AddCartItem(new Item("Tea", "user-1", 1.50m) { Id = 2 }, 1, save);
            await cart.RemoveCartItem(2, 1, save);

            // Before the removal, the two adds total 2 × 2.50 + 1 × 1.50 = 6.50, the GrandTotal
            // the tests check for this cart.
            var cartResource = new ShoppingCartResource(cart);
            foreach (var cartItem in cartResource.CartItems)
                Console.WriteLine(cartItem);
            Console.WriteLine("GrandTotal: $" + cartResource.GrandTotal);

            var content = new Content(
                new ContentSideBarProfile("Jane Doe", "Developer", "Hello,", "I build things.", "C# and Android.", "Shop and résumé.", "Contact me.", "pluralsight.png"),
                new ContentSectionEducation { HtmlFromSource = "<p>BSc Computing</p>" },
                new ContentSectionExpertise { HtmlFromSource = "<p>C#, Xamarin</p>" },
                new ContentSectionIntrests { HtmlFromSource = "<p>Chess</p>" },
                new ContentSectionIntro { HtmlFromSource = "<p>Welcome</p>" },
                new ContentContactDetails { HtmlFromSource = "<p>jane@mail.example</p>" });
            // The tests show that each section comes back as its HtmlFromSource unchanged, and
            // that the profile is rendered with the name in an h1 and the image file name.
            var html = new ContentHtml(content);
            Console.WriteLine(html.ContentSideBarProfileHtml);
            Console.WriteLine(html.ContentSectionIntroHtml);
            Console.WriteLine(html.ContentSectionEducationHtml);
            Console.WriteLine(html.ContentSectionExpertiseHtml);
            Console.WriteLine(html.ContentSectionIntrestsHtml);
            Console.WriteLine(html.ContentContactDetailsHtml);

            // The host comes first and the key second. Any other argument count skips the send, so
            // the example runs without a network.
            if (args.Length == 2)
            {
                var email = new Email { ReciverEmail = "jane@mail.example", Subject = "Your order", ContentPlain = "GrandTotal: $" + cartResource.GrandTotal };
                // The tests show that SendEmail posts to the host's /v3/mail/send with the key as
                // a Bearer token.
                await new EmailServiceCore { SendGridHost = args[0] }.SendEmail(args[1], email);
                Console.WriteLine("E-mail handed to SendGrid at " + args[0]);
            }
        }
    }
}
