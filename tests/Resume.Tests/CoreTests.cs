/*
 * Checks the core library without storage or network. The cart is built through a save step that
 * counts its calls, and is read back through its JSON item list and its resource totals. Item
 * mapping and data-annotation rules, the résumé HTML and the SendGrid request are also checked.
 * The SendGrid request is caught by a local HttpListener on a free port.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Resume.Core.Models.Dto;
using Resume.Core.Models.Entity;
using Resume.Core.Models.NonEntity;
using Resume.Core.Models.Resource;
using Resume.Core.Services;
using Resume.Core.Services.ContentServiceSegments;
using Xunit;

namespace Resume.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// xUnit makes a new CoreTests for each fact, so this count starts at zero in every test.
        /// </summary>
        private int saves;

        private Task Save()
        {
            saves++;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gives two coffees at 2.50 with Id 1 and one tea at 1.50 with Id 2, after two calls of
        /// Save.
        /// </summary>
        private async Task<ShoppingCart> CartOfCoffeeAndTea()
        {
            var cart = new ShoppingCart("user-1");
            await cart.AddCartItem(new Item("Coffee", "user-1", 2.50m) { Id = 1 }, 2, Save);
            await cart.AddCartItem(new Item("Tea", "user-1", 1.50m) { Id = 2 }, 1, Save);
            return cart;
        }

        [Fact]
        public async Task CartAddsRemovesAndClears()
        {
            var cart = await CartOfCoffeeAndTea();
            await cart.RemoveCartItem(2, 0, Save);
            // The cart's items are read back by deserialising JSListOfCartItem, its JSON text.
            Assert.Equal(2, JsonConvert.DeserializeObject<List<CartItem>>(cart.JSListOfCartItem).Count);

            await cart.RemoveCartItem(1, 0, Save);
            var items = JsonConvert.DeserializeObject<List<CartItem>>(cart.JSListOfCartItem);
            // 4 is the two adds in CartOfCoffeeAndTea plus the two removes, so each call saves
            // once.
            Assert.Equal(4, saves);
            var tea = Assert.Single(items);
            Assert.Equal(("Tea", 1, 1.50m), (tea.Name, tea.Quantity, tea.CartItemTotal));

            var oldRef = cart.Ref;
            // A null save step is passed, so the clear is expected to complete without one.
            await cart.ClearShoppingCart(null);
            Assert.Equal("[]", cart.JSListOfCartItem);
            // Clearing leaves the list as the JSON text "[]" and gives the cart a new Ref.
            Assert.NotEqual(oldRef, cart.Ref);
        }

        [Fact]
        public async Task CartAndOrderResources()
        {
            var resource = new ShoppingCartResource(await CartOfCoffeeAndTea());
            Assert.Equal(new[] { "Coffee", "Tea" }, resource.CartItems.ConvertAll(c => c.Name));
            // 2 × 2.50 + 1 × 1.50 = 6.50.
            Assert.Equal(6.50m, resource.GrandTotal);

            // The order's list is malformed JSON, and OrderResource is expected to give an empty
            // list rather than throw.
            var order = new Order("user-1") { JSListOfShoppingCartResource = "[{not json" };
            Assert.Empty(new OrderResource(order).ShoppingCartResources);
        }

        [Fact]
        public void ItemMappingAndRules()
        {
            var item = new ItemDto { Id = 7, Name = "Coffee", Sub = "user-1", Price = 2.50m }.Map();
            // Map copies Name, Sub and Price but not Id, so an Id of 7 comes out as the default 0.
            // The next line sets it so that the mappings back from Item can be checked.
            Assert.Equal(("Coffee", "user-1", 2.50m, 0), (item.Name, item.Sub, item.Price, item.Id));
            item.Id = 7;
            var dto = new ItemDto(item);
            Assert.Equal((7, "Coffee", 2.50m), (dto.Id, dto.Name, dto.Price));
            var resource = new ItemResource(dto, "user-2");
            // Sub comes from the second argument, "user-2", not from the DTO.
            Assert.Equal(("Coffee", "user-2", 2.50m), (resource.Name, resource.Sub, resource.Price));
            Assert.Equal(7, Assert.Single(ItemResource.Map(new[] { item })).Id);
            Assert.Equal(2.50m, Assert.Single(CartItem.Map(new[] { item })).Price);

            // 0.50 passes and 0.49 fails, so the lower limit on Price lies between them, for
            // ItemDto and Item alike. A missing Name also fails.
            Assert.True(IsValid(new ItemDto { Name = "Coffee", Price = 0.50m }));
            Assert.False(IsValid(new ItemDto { Name = "Coffee", Price = 0.49m }));
            Assert.False(IsValid(new ItemDto { Price = 2.50m }));
            Assert.False(IsValid(new Item("Coffee", "user-1", 0.49m)));
        }

        private static bool IsValid(object model)
        {
            // With validateAllProperties false, Validator checks only Required attributes, so the
            // price limit would go unchecked.
            return Validator.TryValidateObject(model, new ValidationContext(model), new List<ValidationResult>(), validateAllProperties: true);
        }

        [Fact]
        public void ContentHtmlRendersEachSection()
        {
            var content = new Content(
                new ContentSideBarProfile("Jane Doe", "Developer", "a", "b", "c", "d", "e", "img.png"),
                new ContentSectionEducation { HtmlFromSource = "<p>education</p>" },
                new ContentSectionExpertise { HtmlFromSource = "<p>expertise</p>" },
                new ContentSectionIntrests { HtmlFromSource = "<p>interests</p>" },
                new ContentSectionIntro { HtmlFromSource = "<p>intro</p>" },
                new ContentContactDetails { HtmlFromSource = "<p>contact</p>" });

            var html = new ContentHtml(content);

            Assert.Contains("<h1>Jane Doe</h1>", html.ContentSideBarProfileHtml);
            Assert.Contains("img.png", html.ContentSideBarProfileHtml);
            Assert.Equal("<p>education</p>", html.ContentSectionEducationHtml);
            Assert.Equal("<p>expertise</p>", html.ContentSectionExpertiseHtml);
            Assert.Equal("<p>interests</p>", html.ContentSectionIntrestsHtml);
            Assert.Equal("<p>intro</p>", html.ContentSectionIntroHtml);
            Assert.Equal("<p>contact</p>", html.ContentContactDetailsHtml);
        }

        [Fact]
        public async Task SendEmailFillsTheDefaultsAndSendsWithTheKey()
        {
            var port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            // The listener is started and waiting before SendEmail runs, so the request has
            // somewhere to land.
            var receiving = listener.GetContextAsync();

            var sending = new EmailServiceCore { SendGridHost = $"http://localhost:{port}" }
                .SendEmail("SG.test-key", new Email { ReciverEmail = "jane@mail.example", ContentPlain = "Hello" });
            // The request is awaited first. The sending task completes only after a response, so
            // the test answers 202 and closes before awaiting it.
            var context = await receiving;
            var mail = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
            context.Response.StatusCode = 202;
            context.Response.Close();
            await sending;

            Assert.Equal("/v3/mail/send", context.Request.Url.AbsolutePath);
            Assert.Equal("Bearer SG.test-key", context.Request.Headers["Authorization"]);
            // No subject was set, so the default is sent. The sender address is fixed rather than
            // taken from the Email.
            Assert.Equal("No Subject Provided", (string)mail.SelectToken("personalizations[0].subject"));
            Assert.Equal("sender@mail.example", (string)mail.SelectToken("from.email"));
            Assert.Equal("jane@mail.example", (string)mail.SelectToken("personalizations[0].to[0].email"));
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port. Stopping the listener releases the port for
            // the HttpListener.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
