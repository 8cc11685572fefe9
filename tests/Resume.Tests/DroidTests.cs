using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.Widget;
using IdentityModel.Client;
using Resume.AndroidHost;
using Resume.Core.Models.Dto;
using Resume.Droid;
using Resume.Droid.Data;
using Resume.Droid.ListViewAdapters;
using Resume.Droid.Models.Entity;
using Resume.Droid.Repos;
using Xunit;

// The app keeps resume.db in the personal folder (under $HOME), which each test makes in a fresh $HOME.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resume.Tests
{
    public class DroidTests : IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "resume-tests-" + Guid.NewGuid());

        public DroidTests()
        {
            // HOME must be set before any ApplicationDbContext opens, because on Unix .NET
            // resolves the Personal folder from HOME. The Create option makes the folder.
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
        }

        public void Dispose()
        {
            Directory.Delete(home, true);
        }

        [Fact]
        public async Task RepoLoginCredentialsAddsThenUpdatesTheOneRow()
        {
            using (var db = new ApplicationDbContext())
            {
                var repo = new RepoLoginCredentials(db);
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "one")));
                // Both calls give the same result, and afterwards the one row holds "two", so a
                // second save with the same email updates rather than adds.
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "two")));
            }
            using (var db = new ApplicationDbContext())
            {
                Assert.Equal("two", Assert.Single(db.LoginCredentials).Password);
                // With saveChanges false the call gives (true, true) and writes nothing: the fresh
                // context below still reads "two".
                var pending = await new RepoLoginCredentials(db).AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "three"), saveChanges: false);
                Assert.Equal((true, true), pending);
            }
            // A new context reads from the file rather than from entities tracked by the previous
            // one.
            using (var db = new ApplicationDbContext())
                Assert.Equal("two", new RepoLoginCredentials(db).GetFirstOrDefault().Password);
        }

        [Fact]
        public async Task RepoTokenReplacesTheStoredToken()
        {
            using (var db = new ApplicationDbContext())
            {
                var repo = new RepoToken(db);
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(await TokenFromServer("first")));
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(await TokenFromServer("second")));
            }
            using (var db = new ApplicationDbContext())
            {
                // A single row holding the second token's fields shows the replacement.
                var token = Assert.Single(db.Token);
                Assert.Equal(("second", "refresh-second", 3600), (token.AccessToken, token.RefreshToken, token.ExpiresIn));
                // Raw keeps the response's JSON text.
                Assert.Contains("\"access_token\":\"second\"", token.Raw);
            }
        }

        private static async Task<Token> TokenFromServer(string accessToken)
        {
            // IdentityModel parses a canned 200 JSON response, so no server is needed. The refresh
            // token is "refresh-" plus the access token.
            var json = $"{{\"access_token\":\"{accessToken}\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"refresh_token\":\"refresh-{accessToken}\"}}";
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            return new Token(await ProtocolResponse.FromHttpResponseAsync<TokenResponse>(response));
        }

        [Fact]
        public void ItemDtoAdapterShowsEachItemAsARow()
        {
            var items = new List<ItemDto> { new ItemDto { Id = 4, Name = "Coffee", Price = 2.5m }, new ItemDto { Id = 9, Name = "Tea", Price = 1.5m } };
            // The activity is never created here, since the adapter only needs it as a context.
            var adapter = new ItemDtoAdapter(new MainActivity(), items);

            Assert.Equal(2, adapter.Count);
            // GetItemId gives the item's Id, 9 for position 1, not the position.
            Assert.Equal(9, adapter.GetItemId(1));
            var row = adapter.GetView(0, null, null);
            // A row reads as the name, " - $" and the price with two decimals: 2.5 gives "Coffee -
            // $2.50".
            Assert.Equal("Coffee - $2.50", row.FindViewById<TextView>(Resource.Id.lblDisplay).Text);
            // Passing the row back as convertView returns that same view, refilled with the tea.
            Assert.Same(row, adapter.GetView(1, row, null));
            Assert.Equal("Tea - $1.50", row.FindViewById<TextView>(Resource.Id.lblDisplay).Text);
        }

        [Fact]
        public void MainActivityLogsInStoresTheTokenAndListsTheItems()
        {
            // The stand-in servers, on the development URLs that IdentityVariables gives the app
            var servers = Process.Start(new ProcessStartInfo("dotnet", "Resume.Servers.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            });
            try
            {
                // The server process takes time to bind, and without this wait the login would
                // fail to connect.
                WaitForPort(5000);
                var device = new Device();
                var activity = device.Launch();

                // The wrong password gets invalid_grant, so no token is stored and the list stays
                // empty. The credentials are still saved, because the click saves them before
                // requesting the token.
                device.LogIn(activity, "jane@mail.example", "wrong");
                Assert.Empty(Device.Rows(activity));
                using (var db = new ApplicationDbContext())
                    Assert.Empty(db.Token);

                device.LogIn(activity, "jane@mail.example", "Pass123$");
                // Device.Run drives the UI loop until the async handlers finish, so the rows are
                // ready when LogIn returns. The three rows come from the servers' data.json in its
                // order.
                Assert.Equal(new[] { "Coffee - $2.50", "Tea - $1.50", "Cake - $3.00" }, Device.Rows(activity));
                using (var db = new ApplicationDbContext())
                {
                    Assert.Equal("Pass123$", Assert.Single(db.LoginCredentials).Password);
                    Assert.NotEmpty(Assert.Single(db.Token).AccessToken);
                }

                // Started again, the stored credentials fill the fields and the stored token lists the items
                var restarted = device.Launch();
                Assert.Equal("jane@mail.example", restarted.FindViewById<EditText>(Resource.Id.txtEmail).Text);
                // The second launch is a new activity over the same database. It fills its fields
                // from the stored credentials, and its stored token loads the items without a
                // login.
                Assert.Equal(3, Device.Rows(restarted).Count());
            }
            finally
            {
                // Kill(true) stops the whole process tree, and being in finally it runs even when
                // an assert fails.
                servers.Kill(true);
            }
        }

        private static void WaitForPort(int port)
        {
            // The connection is retried every 100 ms. After 300 failures, about 30 seconds, the
            // filter no longer matches and the SocketException fails the test.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    using var client = new TcpClient("localhost", port);
                    return;
                }
                catch (SocketException) when (tries < 300)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
    }
}
